// Stand-in for the MB Trading COM server as 023 calls it: MBTCOMLib.MiroliaComMgr and the TordeRex order client with
// its accounts, open orders and order history (022 holds the interop's interfaces; the client implements
// IMiroliaOrderClient). One broker in memory for the process: DoLogin logs a user on (the first password given for a
// user is its password from then on) and raises the manager's and the order client's OnLogonSucceed; an account's
// Load raises OnAccountLoaded. Submit hands back the order's token and then adds its history: Live, and a market
// order Filled at once; Replace changes a live order (Successfully Replaced, or Replace Reject once it is no longer
// open); Cancel takes it off the open orders (OnCancelPlaced, or OnCancelRejected once it is no longer open).
// Events come one at a time on the server's own thread, after the call that caused them has been taken.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using TordeRex;

namespace MBTCOMLib
{
    public delegate void IMiroliaComMgrEvents_OnLogonSucceedEventHandler();

    public class MiroliaComMgr
    {
        public event IMiroliaComMgrEvents_OnLogonSucceedEventHandler OnLogonSucceed;
        public MiroliaOrderClient OrderClient { get; } = new MiroliaOrderClient();

        public bool DoLogin(int lHostID, string bstrUser, string bstrPass, string bstrHostVersion)
        {
            if (!OrderClient.LogOn(bstrUser, bstrPass)) return false;
            MiroliaOrderClient.Raise(() => OnLogonSucceed?.Invoke());
            OrderClient.Connect();
            return true;
        }
    }
}

namespace TordeRex
{
    public delegate void _IMiroliaOrderClientEvents_OnLogonSucceedEventHandler();
    public delegate void _IMiroliaOrderClientEvents_OnAccountLoadedEventHandler(MiroliaAccount pAcct);
    public delegate void _IMiroliaOrderClientEvents_OnHistoryAddedEventHandler(MiroliaOrderHistory pHist);
    public delegate void _IMiroliaOrderClientEvents_OnCancelPlacedEventHandler(MiroliaOpenOrder pOrd);
    public delegate void _IMiroliaOrderClientEvents_OnCancelRejectedEventHandler(MiroliaOpenOrder pOrd);

    public class MiroliaAccount
    {
        internal string User, Password;
        internal MiroliaOrderClient Client;
        internal readonly List<MiroliaOpenOrder> Orders = new List<MiroliaOpenOrder>();
        internal readonly List<MiroliaOrderHistory> History = new List<MiroliaOrderHistory>();

        public void Load()
        {
            MiroliaOrderClient client = Client;
            MiroliaOrderClient.Raise(() => client.RaiseAccountLoaded(this));
        }
    }

    public class MiroliaAccounts
    {
        public MiroliaAccount DefaultAccount { get; internal set; }
    }

    public class MiroliaOpenOrder
    {
        public string OrderNumber { get; internal set; }
        public string CurrentEvent { get; internal set; }
        public int OrderType { get; internal set; }
        public double Price { get; internal set; }
        public int Quantity { get; internal set; }
        public int SharesFilled { get; internal set; }
        public int TimeInForce { get; internal set; }
        public double DiscPrice { get; internal set; }
        internal string Token, Symbol;
        internal bool Open;
    }

    public class MiroliaOpenOrders : IEnumerable
    {
        readonly List<MiroliaOpenOrder> orders;
        internal MiroliaOpenOrders(List<MiroliaOpenOrder> orders) { this.orders = orders; }
        public IEnumerator GetEnumerator() { return orders.GetEnumerator(); }
    }

    public class MiroliaOrderHistory
    {
        public string Token { get; internal set; }
        public string Message { get; internal set; }
        public string OrderNumber { get; internal set; }
        public string Event { get; internal set; }
        public int Quantity { get; internal set; }
        public int OrderType { get; internal set; }
        public double Price { get; internal set; }
    }

    // Named by 022's interfaces only.
    public class MiroliaPosition { }
    public class MiroliaRoute { }
    public class MiroliaSubmitStrategyLegs { }
    public class MiroliaPositionStrategyLeg { }
    public class MiroliaPositionStrategyGroup { }
    public class MiroliaStrategyLeg { }

    public class MiroliaOrderClient : IMiroliaOrderClient
    {
        const int Market = 10031;
        static readonly Dictionary<string, MiroliaAccount> accounts = new Dictionary<string, MiroliaAccount>();
        static int lastOrderNumber;
        static Task events = Task.FromResult(0);
        bool connected;

        public event _IMiroliaOrderClientEvents_OnLogonSucceedEventHandler OnLogonSucceed;
        public event _IMiroliaOrderClientEvents_OnAccountLoadedEventHandler OnAccountLoaded;
        public event _IMiroliaOrderClientEvents_OnHistoryAddedEventHandler OnHistoryAdded;
        public event _IMiroliaOrderClientEvents_OnCancelPlacedEventHandler OnCancelPlaced;
        public event _IMiroliaOrderClientEvents_OnCancelRejectedEventHandler OnCancelRejected;

        public MiroliaAccounts Accounts { get; } = new MiroliaAccounts();

        public MiroliaOpenOrders OpenOrders
        {
            get { lock (accounts) return new MiroliaOpenOrders(Accounts.DefaultAccount.Orders.FindAll(o => o.Open)); }
        }

        // Events in the order they were caused, on the server's thread.
        internal static void Raise(Action raise)
        {
            lock (accounts) events = events.ContinueWith(t => raise());
        }

        internal bool LogOn(string user, string password)
        {
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password)) return false;
            lock (accounts)
            {
                MiroliaAccount account;
                if (!accounts.TryGetValue(user, out account))
                    accounts[user] = account = new MiroliaAccount { User = user, Password = password };
                if (account.Password != password) return false;
                account.Client = this;
                Accounts.DefaultAccount = account;
                return true;
            }
        }

        internal void RaiseAccountLoaded(MiroliaAccount account)
        {
            OnAccountLoaded?.Invoke(account);
        }

        public void Connect()
        {
            connected = true;
            Raise(() => OnLogonSucceed?.Invoke());
        }

        public void Disconnect() { connected = false; }

        public bool IsConnected() { return connected; }

        public bool GotInitialLogonSucceed() { return connected; }

        public bool Submit(int lBuySell, int lVolume, string bstrSymbol, double dPrice, double dStopPrice, int lTif, int lCapacity, int lOrdType, int lVolType, int lDisplayQty, MiroliaAccount pAcct, string bstrMarket, string bstrPrefMMID, double dPriceOther, double dPriceOther2, DateTime timeActivate, DateTime timeExpire, int lExpMonth, int lExpYear, double dStrikePrice, string bstrCondSymbol, int lCondType, double dCondPrice, int lGroupType, string bstrGroupID, bool bManuallyPlaced, ref string pbstrRetMsg)
        {
            if (!connected || pAcct != Accounts.DefaultAccount)
            {
                pbstrRetMsg = "Not logged on to this account";
                return false;
            }
            if (lVolume <= 0 || string.IsNullOrEmpty(bstrSymbol))
            {
                pbstrRetMsg = "Order needs a symbol and a quantity";
                return false;
            }
            var order = new MiroliaOpenOrder { Token = Guid.NewGuid().ToString("N"), Symbol = bstrSymbol, Quantity = lVolume, Price = dPrice, OrderType = lOrdType, TimeInForce = lTif };
            pbstrRetMsg = order.Token;
            Raise(() =>
            {
                lock (accounts)
                {
                    order.OrderNumber = (++lastOrderNumber).ToString();
                    order.Open = true;
                    pAcct.Orders.Add(order);
                }
                AddHistory(order, "Live", "Order accepted");
                if (lOrdType == Market)
                {
                    order.Open = false;
                    order.SharesFilled = order.Quantity;
                    AddHistory(order, "Filled", "Order filled");
                }
            });
            return true;
        }

        public bool Replace(string bstrOrdNum, int lQuantity, int lDisplayQty, int lOrdType, int lTif, double dPrice, double dStopPrice, double dPriceOther, double dPriceOther2, int lCondType, double dCondPrice, bool bManuallyPlaced, ref string pbstrRetMsg)
        {
            MiroliaOpenOrder order = Find(bstrOrdNum, ref pbstrRetMsg);
            if (order == null) return false;
            if (lQuantity <= 0)
            {
                pbstrRetMsg = "Order needs a quantity";
                return false;
            }
            Raise(() =>
            {
                if (!order.Open)
                {
                    AddHistory(order, "Replace Reject", "Order is no longer open");
                    return;
                }
                order.Quantity = lQuantity;
                order.OrderType = lOrdType;
                order.TimeInForce = lTif;
                order.Price = dPrice;
                AddHistory(order, "Successfully Replaced", "Order replaced");
            });
            return true;
        }

        public bool Cancel(string bstrOrdNum, ref string pbstrRetMsg)
        {
            MiroliaOpenOrder order = Find(bstrOrdNum, ref pbstrRetMsg);
            if (order == null) return false;
            Raise(() =>
            {
                if (!order.Open)
                {
                    OnCancelRejected?.Invoke(order);
                    return;
                }
                order.Open = false;
                order.CurrentEvent = "Order Cancelled";
                OnCancelPlaced?.Invoke(order);
            });
            return true;
        }

        public bool SubmitStrategy(int lOpenClose, int lVolume, string bstrUnderlier, double dPrice, int lTif, int lCapacity, int lOrdType, int lVolType, MiroliaAccount pAcct, string bstrMarket, string bstrCondSymbol, int lCondType, double dCondPrice, DateTime timeActivate, MiroliaSubmitStrategyLegs pLegs, ref string pbstrRetMsg)
        {
            throw new NotSupportedException("Strategy orders are not kept by this stand-in");
        }

        MiroliaOpenOrder Find(string orderNumber, ref string message)
        {
            lock (accounts)
            {
                MiroliaOpenOrder order = connected ? Accounts.DefaultAccount.Orders.Find(o => o.OrderNumber == orderNumber) : null;
                if (order == null) message = "No order " + orderNumber + " on this account";
                else message = order.Token;
                return order;
            }
        }

        void AddHistory(MiroliaOpenOrder order, string eventName, string message)
        {
            order.CurrentEvent = eventName;
            var history = new MiroliaOrderHistory { Token = order.Token, OrderNumber = order.OrderNumber, Event = eventName, Message = message, Quantity = order.Quantity, OrderType = order.OrderType, Price = order.Price };
            lock (accounts) Accounts.DefaultAccount.History.Add(history);
            OnHistoryAdded?.Invoke(history);
        }
    }
}
