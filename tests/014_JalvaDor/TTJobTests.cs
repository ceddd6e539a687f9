using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JalvaDor.OMS.Interface;
using JalvaDor.OMS.TT;
using Xunit;

namespace Tests.TT
{
    // The TT module (014) against the TT acceptor stand-in on loopback (settings.ini beside the module).
    [Collection("Studio")]     // the acceptor's port, which the Studio's trading tests use too
    public class TTJobTests : IDisposable
    {
        /// <summary>
        /// The acceptor reads its settings from ttacceptor.ini in the directory the module's
        /// assembly was loaded from.
        /// </summary>
        readonly TTAcceptor.Exchange exchange = new TTAcceptor.Exchange(Path.Combine(Path.GetDirectoryName(typeof(OmsTT).Assembly.Location), "ttacceptor.ini"));
        readonly OmsTT oms = new OmsTT();
        /// <summary>
        /// Both event handlers below fill this queue and Next drains it, so status changes and
        /// cancels for every order land in one sequence.
        /// </summary>
        readonly BlockingCollection<Tuple<Guid, OrderCommandResult>> results = new BlockingCollection<Tuple<Guid, OrderCommandResult>>();

        public TTJobTests()
        {
            exchange.Start();
            oms.OrderStatusChanged += (o, id, r) => results.Add(Tuple.Create(id, r));
            oms.OrderCanceled += (o, id, r) => results.Add(Tuple.Create(id, r));
        }

        public void Dispose()
        {
            // Logs out while the acceptor is still running, then stops the acceptor.
            oms.Logout();
            exchange.Stop();
        }

        void LogIn()
        {
            Assert.True(oms.Login("ACC1", "secret"));
            // Login returning true does not mean connected, so the status is polled until it reads
            // Connected.
            WaitFor(() => oms.Status == OmsStatus.Connected);
        }

        static void WaitFor(Func<bool> condition)
        {
            // Polls up to 100 times, 100 ms apart (about 10 seconds), then asserts the condition
            // once more so that a timeout fails the test.
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
            Assert.True(condition());
        }

        OrderStatus Next(Guid id)
        {
            Tuple<Guid, OrderCommandResult> r;
            // Waits at most 10 seconds for the next event, so a missing event fails here instead
            // of hanging.
            Assert.True(results.TryTake(out r, 10000));
            Assert.Equal(id, r.Item1);
            return r.Item2.OrderStatus;
        }

        Guid Place(OrderType type, decimal price)
        {
            // The price goes into StopPrice for both order types; the market test passes 0.
            var id = Guid.NewGuid();
            oms.PlaceOrder(new OrderPlaceCommand
            {
                OrderUniqueId = id, Symbol = "ES", Quantity = 2, TradeType = TradeType.Buy, OrderType = type, StopPrice = price,
                SecurityType = SecurityType.Future, OrderDestination = "CME", ExpirationType = ExpirationType.Day, MaturityYear = 2027, MaturityMonth = 3
            });
            // Every placed order must first report New, so the caller's next call to Next sees the
            // event after it.
            Assert.Equal(OrderStatus.New, Next(id));
            return id;
        }

        [Fact]
        public void MarketOrderIsFilled()
        {
            LogIn();
            var id = Place(OrderType.Market, 0);
            Assert.Equal(OrderStatus.Filled, Next(id));
        }

        [Fact]
        public void LimitOrderIsEditedListedAndCancelled()
        {
            LogIn();
            var id = Place(OrderType.Limit, 4500m);
            // Single also checks that the module lists exactly one order.
            var order = oms.OrdersCollection.Single();
            Assert.Equal(id, order.UniqueId);

            oms.EditOrder(new OrderEditCommand
            {
                OrderUniqueId = id, OrderNumber = order.OrderNumber, Symbol = "ES", Quantity = 3, TradeType = TradeType.Buy, OrderType = OrderType.Limit,
                StopPrice = 4490m, SecurityType = SecurityType.Future, Exchange = "CME", ExpirationType = ExpirationType.Day, MaturityYear = 2027, MaturityMonth = 3
            });
            // After the replace, the listed order carries quantity 3 and price 4490 instead of 2
            // and 4500.
            Assert.Equal(OrderStatus.Replaced, Next(id));
            order = oms.OrdersCollection.Single();
            Assert.Equal(3, order.Quantity);
            Assert.Equal(4490m, order.StopPrice);

            // FIX 4.2 requires Symbol, Side and TransactTime in the cancel request; the acceptor rejects it without them.
            oms.CancelOrder(new OrderCancelCommand { OrderUniqueId = id, OrderNumber = order.OrderNumber });
            Assert.Equal(OrderStatus.Cancelled, Next(id));
            // A cancelled order leaves the module's order list.
            Assert.Empty(oms.OrdersCollection);
        }

        // As the Studio does: the trade engine loads the module beside it, logs in, out and in again.
        [Fact]
        public void TheEngineLogsInOutAndInAgain()
        {
            const string TT = "Trading Technologies (FIX)";
            var engine = new CynoNo.Trade.Engine();
            // Modules are loaded from the same directory as the TT assembly and picked out by
            // their display name.
            engine.LoadModules(Path.GetDirectoryName(typeof(OmsTT).Assembly.Location));
            var module = engine.GetModule(TT);
            // Two rounds show that a logout leaves the module able to log in again.
            for (int i = 0; i < 2; i++)
            {
                Assert.True(engine.Login(null, TT, "ACC1", "secret"), engine.Error);
                WaitFor(() => module.Status == CynoNo.Trade.Status.Connected);
                // Gives the QuickFIX session half a second beyond the module's Connected status
                // before its own logon state is checked.
                Thread.Sleep(500);
                Assert.True(Session().isLoggedOn());
                engine.Logout(TT);
                // Logout is confirmed on the QuickFIX session itself, polled for up to about 10
                // seconds.
                WaitFor(() => !Session().isLoggedOn());
            }
        }

        [Fact]
        public void OrdersListEndsWhenTheCounterpartyIsGone()
        {
            LogIn();
            exchange.Stop();
            WaitFor(() => oms.Status != OmsStatus.Connected);
            // The listing runs on a task bounded at 15 seconds, so a listing that never returns
            // fails the test instead of blocking it; with the counterparty gone it must come back
            // empty.
            var list = Task.Run(() => oms.OrdersCollection.ToList());
            Assert.True(list.Wait(15000));
            Assert.Empty(list.Result);
        }

        static QuickFix.Session Session()
        {
            // Finds the live QuickFIX session by its FIX 4.2 begin string and its sender and
            // target comp ids.
            return QuickFix.Session.lookupSession(new QuickFix.SessionID("FIX.4.2", "CYNONO", "TTDEV"));
        }
    }
}
