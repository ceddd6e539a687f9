// Stand-in for the "VeltaLia" host SDK: a connection as the host runs it. It creates the adapter through
// the add-on's loader, connects it, hands it orders, subscriptions, bar requests and instrument lookups,
// and takes what the adapter reports back (status, orders, executions, positions, market data and depth,
// instruments). Reports may come on any thread; Changed is pulsed after each.
using System;
using System.Collections.Generic;
using System.Threading;
using VeltaLia.Adapter;
using VeltaLia.Data;

namespace VeltaLia.Cbi
{
    // The settings of a connection; an adapter's own options derive from it.
    [Serializable]
    public class OptionsBase
    {
        /// <summary>
        /// Runs an adapter made by the loader passed to the constructor. The request methods call
        /// the adapter, casting it to the interface each one needs, after setting Status, setting
        /// the order's pending state or adding the subscription to its list. The Process methods
        /// record what the adapter reports, except ProcessBars, which records nothing, and then
        /// pulse Changed. WaitFor holds the Changed lock and rechecks its condition after each
        /// pulse, or at least every 200 ms, until the condition holds or the time runs out, so
        /// reports arriving on other threads wake any caller that is waiting.
        /// </summary>
        public string Name = "";
        public string User = "";
        public string Password = "";
    }

    public class Connection
    {
        public readonly OptionsBase Options;
        public readonly IAdapter Adapter;
        public ConnectionStatus Status = ConnectionStatus.Disconnected;
        public ConnectionStatus PriceStatus = ConnectionStatus.Disconnected;
        public ErrorCode Error;
        public string ErrorMessage = "";
        public readonly List<Account> Accounts = new List<Account>();
        public readonly List<Instrument> Instruments = new List<Instrument>();
        public readonly List<MarketData> MarketData = new List<MarketData>();
        public readonly List<MarketDepth> MarketDepth = new List<MarketDepth>();
        public readonly List<string> Messages = new List<string>();
        public readonly object Changed = new object();

        public Connection(ILoader loader, OptionsBase options)
        {
            Options = options;
            Adapter = loader.Create(this);
        }

        void Pulse() { lock (Changed) Monitor.PulseAll(Changed); }

        // Waits until the condition holds (checked after each report), or the time is out.
        public bool WaitFor(Func<bool> condition, int milliseconds)
        {
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            lock (Changed)
                while (!condition())
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return false;
                    Monitor.Wait(Changed, left < TimeSpan.FromMilliseconds(200) ? left : TimeSpan.FromMilliseconds(200));
                }
            return true;
        }

        public void Connect() { Status = ConnectionStatus.Connecting; Adapter.Connect(); }

        public void Disconnect() { Adapter.Disconnect(); }

        public Account GetAccount(string name)
        {
            lock (Accounts)
            {
                var a = Accounts.Find(x => x.Name == name);
                if (a == null) Accounts.Add(a = new Account(this, name));
                return a;
            }
        }

        public Order CreateOrder(Account account, Instrument instrument, Action action, OrderType orderType, TimeInForce tif, int quantity, double limitPrice, double stopPrice)
        {
            var order = new Order(this, account, instrument, action, orderType, tif, quantity, limitPrice, stopPrice);
            lock (account.Orders) account.Orders.Add(order);
            return order;
        }

        public void Submit(Order order) { order.OrderState = OrderState.PendingSubmit; ((IOrder)Adapter).Submit(order); }

        public void Change(Order order) { order.OrderState = OrderState.PendingChange; ((IOrderChange)Adapter).Change(order); }

        public void Cancel(Order order) { order.OrderState = OrderState.PendingCancel; ((IOrder)Adapter).Cancel(order); }

        public MarketData Subscribe(Instrument instrument)
        {
            var md = new MarketData(this, instrument);
            lock (MarketData) MarketData.Add(md);
            ((IMarketData)Adapter).Subscribe(md);
            return md;
        }

        public void Unsubscribe(MarketData marketData)
        {
            lock (MarketData) MarketData.Remove(marketData);
            ((IMarketData)Adapter).Unsubscribe(marketData);
        }

        public MarketDepth SubscribeDepth(Instrument instrument)
        {
            var md = new MarketDepth(this, instrument);
            lock (MarketDepth) MarketDepth.Add(md);
            ((IMarketDepth)Adapter).Subscribe(md);
            return md;
        }

        public void UnsubscribeDepth(MarketDepth marketDepth)
        {
            lock (MarketDepth) MarketDepth.Remove(marketDepth);
            ((IMarketDepth)Adapter).Unsubscribe(marketDepth);
        }

        public void Request(Bars bars) { ((IBars)Adapter).Request(bars); }

        public void InstrumentLookup(Instrument template) { Adapter.InstrumentLookup(template); }

        // What the adapter reports.
        public void ProcessConnectionStatus(ConnectionStatus status, ConnectionStatus priceStatus, ErrorCode error, string message)
        {
            Status = status; PriceStatus = priceStatus; Error = error; ErrorMessage = message ?? "";
            Pulse();
        }

        public void ProcessMessage(string message) { lock (Messages) Messages.Add(message); Pulse(); }

        public void ProcessOrderStatus(Order order, ErrorCode error, string nativeError, string orderId, double limitPrice, double stopPrice, int quantity, double avgFillPrice, int filled, OrderState state, DateTime time)
        {
            lock (order)
            {
                order.Error = error; order.NativeError = nativeError ?? ""; order.OrderId = orderId ?? order.OrderId;
                order.LimitPrice = limitPrice; order.StopPrice = stopPrice; order.Quantity = quantity;
                order.AvgFillPrice = avgFillPrice; order.Filled = filled; order.OrderState = state; order.Time = time;
            }
            Pulse();
        }

        public void ProcessExecution(Account account, Instrument instrument, string executionId, Exchange exchange, MarketPosition marketPosition, string orderId, int quantity, double price, DateTime time)
        {
            lock (account.Executions)
                account.Executions.Add(new Execution { Account = account, Instrument = instrument, ExecutionId = executionId, Exchange = exchange, MarketPosition = marketPosition, OrderId = orderId, Quantity = quantity, Price = price, Time = time });
            Pulse();
        }

        public void ProcessPosition(Account account, Instrument instrument, MarketPosition marketPosition, int quantity, Currency currency, double avgPrice)
        {
            lock (account.Positions)
            {
                var p = account.GetPosition(instrument);
                if (p == null) account.Positions.Add(p = new Position { Account = account, Instrument = instrument });
                p.MarketPosition = marketPosition; p.Quantity = quantity; p.Currency = currency; p.AvgPrice = avgPrice;
                if (quantity == 0) account.Positions.Remove(p);
            }
            Pulse();
        }

        public void ProcessMarketData(Instrument instrument, MarketDataType marketDataType, double price, long volume, DateTime time)
        {
            lock (MarketData)
                foreach (var md in MarketData)
                    if (md.Instrument.FullName == instrument.FullName) md.Update(marketDataType, price, volume, time);
            Pulse();
        }

        public void ProcessMarketDepth(Instrument instrument, MarketDataType marketDataType, int position, Operation operation, double price, long volume, DateTime time)
        {
            lock (MarketDepth)
                foreach (var md in MarketDepth)
                    if (md.Instrument.FullName == instrument.FullName) md.Update(marketDataType, position, operation, price, volume, time);
            Pulse();
        }

        public void ProcessInstrument(Instrument instrument)
        {
            lock (Instruments) Instruments.Add(instrument);
            Pulse();
        }

        public void ProcessBars(Bars bars) { Pulse(); }
    }
}
