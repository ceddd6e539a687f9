using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CynoNo.Trade;
using JalvaDor.OMS.Interface;
using JalvaDor.OMS.MBTrading;
using Xunit;
using Module = CynoNo.Trade.Module;
using Status = CynoNo.Trade.Status;
using TradeType = CynoNo.Trade.TradeType;
using OrderType = CynoNo.Trade.OrderType;
using SecurityType = CynoNo.Trade.SecurityType;
using ExpirationType = CynoNo.Trade.ExpirationType;
using OrderStatus = JalvaDor.OMS.Interface.OrderStatus;

namespace Tests.MBTrading
{
    // The MB Trading module (023) as the Studio joins it: the trade engine loads it from the program's folder and logs
    // in with Fusion's logon parameters (host id, host version); orders go through Fusion; the broker is the MB Trading
    // COM server stand-in.
    public class MBTradingJobTests : IDisposable
    {
        const string MBT = "MB Trading";
        readonly Engine engine = new Engine();
        readonly Module mbt;
        readonly BlockingCollection<Tuple<string, Guid, OrderCommandResult>> results = new BlockingCollection<Tuple<string, Guid, OrderCommandResult>>();

        public MBTradingJobTests()
        {
            engine.LoadModules(Path.GetDirectoryName(typeof(OmsMBTrading).Assembly.Location));
            mbt = engine.GetModule(MBT);
            IOms oms = (IOms)typeof(Fusion).GetField("oms_module", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mbt);
            oms.OrderSubmited += (o, id, r) => results.Add(Tuple.Create("submitted", id, r));
            oms.OrderEdited += (o, id, r) => results.Add(Tuple.Create("edited", id, r));
            oms.OrderCanceled += (o, id, r) => results.Add(Tuple.Create("canceled", id, r));
            Assert.True(engine.Login(null, MBT, "trader", "secret", "9", "1.0"), engine.Error);
        }

        public void Dispose()
        {
            engine.Logout(MBT);
        }

        OrderCommandResult Next(string what, Guid id)
        {
            Tuple<string, Guid, OrderCommandResult> r;
            Assert.True(results.TryTake(out r, 10000), "no " + what);
            Assert.Equal(Tuple.Create(what, id), Tuple.Create(r.Item1, r.Item2));
            return r.Item3;
        }

        string Place(Guid id)
        {
            Assert.True(mbt.PlaceOrder(id, null, "MSFT", 10, 0, TradeType.Buy, OrderType.Limit, SecurityType.Stock, 25.5m, 0, "MBTX", ExpirationType.Day, 0, 0, 0, 0, 0), mbt.Error);
            OrderCommandResult placed = Next("submitted", id);
            Assert.Equal(OrderStatus.Accepted, placed.OrderStatus);
            return placed.OrderNumber;
        }

        [Fact]
        public void LogInLoadsTheAccount()
        {
            Assert.True(SpinWait.SpinUntil(() => mbt.Status == Status.Connected, 5000));
        }

        [Fact]
        public void PlaceGetsAnOrderNumber()
        {
            Assert.NotEmpty(Place(Guid.NewGuid()));
        }

        [Fact]
        public void EditReplacesTheOrder()
        {
            Guid id = Guid.NewGuid();
            string number = Place(id);
            Assert.True(mbt.EditOrder(id, number, "MSFT", 20, 0, TradeType.Buy, OrderType.Limit, SecurityType.Stock, 26m, 0, "MBTX", ExpirationType.GTC, 0, 0), mbt.Error);
            OrderCommandResult edited = Next("edited", id);
            Assert.Equal(new object[] { number, OrderStatus.Replaced, 20L, 26m }, new object[] { edited.OrderNumber, edited.OrderStatus, edited.NewQuantity, edited.NewStopPrice });
        }

        [Fact]
        public void CancelTakesTheOrderOffTheOpenOrders()
        {
            Guid id = Guid.NewGuid();
            string number = Place(id);
            Assert.True(mbt.CancelOrder(id, number), mbt.Error);
            Assert.Equal(OrderStatus.Canceled, Next("canceled", id).OrderStatus);
            Assert.DoesNotContain(number, mbt.Orders.Select(o => o.OrderNumber));
        }

        [Fact]
        public void OrdersListsTheOpenOrders()
        {
            string number = Place(Guid.NewGuid());
            Order order = mbt.Orders.Single(o => o.OrderNumber == number);
            Assert.Equal(new object[] { 10L, OrderType.Limit, ExpirationType.Day, 25.5m }, new object[] { order.Quantity, order.OrderType, order.ExpirationType, order.StopPrice });
        }

        [Fact]
        public void LogOutDisconnects()
        {
            engine.Logout(MBT);
            Assert.Equal(Status.Disconnected, mbt.Status);
        }
    }
}
