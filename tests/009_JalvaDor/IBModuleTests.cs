/*
 * Tests the IB trading module end to end: the trade engine loads it from the assembly's folder and
 * logs in on a WinForms form, and orders go to the workstation control, whose prices come from the
 * CSV files WriteBars writes. LoggedIn runs each order test on the UI thread with a new engine and
 * a queue filled from the OMS status event, and logs out afterwards. Until drains that queue, and
 * Field and Oms read private state by reflection to check what the workstation received. The last
 * two facts drive the history feed directly and the Studio's broker screen and Trade ribbon.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AxTWSLib;
using CynoNo.Fusion.Studio;
using CynoNo.Trade;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using JalvaDor.DS.IB;
using JalvaDor.OMS.Interface;
using Tests.Studio;
using Xunit;
using TradeType = CynoNo.Trade.TradeType;
using OrderType = CynoNo.Trade.OrderType;
using SecurityType = CynoNo.Trade.SecurityType;
using ExpirationType = CynoNo.Trade.ExpirationType;
using Module = CynoNo.Trade.Module;
using Engine = CynoNo.Trade.Engine;
using OrderStatus = JalvaDor.OMS.Interface.OrderStatus;

namespace Tests.JalvaDor
{
    // The Interactive Brokers module (009) as the Studio joins it: the trade engine loads it from the program's folder and
    // logs in on a form; orders go through Fusion; the workstation is the TWS stand-in, its data in TWS/<symbol>.csv.
    [Collection("Studio")]
    public class IBModuleTests
    {
        const string IB = "Interactive Brokers";
        /// <summary>
        /// The test assembly's folder, from which the modules are loaded and under which the TWS
        /// data folder is written.
        /// </summary>
        static readonly string Dir = Path.GetDirectoryName(typeof(IBModuleTests).Assembly.Location);
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // Daily bars of a symbol up to today, the last close being the price the workstation holds.
        internal static void WriteBars(string symbol, int days, double lastClose)
        {
            Directory.CreateDirectory(Path.Combine(Dir, "TWS"));
            // Writes one line per day, oldest first: i runs from days - 1 down to 0, so today's
            // close is lastClose and each earlier day is 1 lower. The fields are date, open, high
            // (+2), low (-2), close and volume 1000 + i; with 5 days and 118, the first line
            // closes at 114.
            File.WriteAllLines(Path.Combine(Dir, "TWS", symbol + ".csv"), Enumerable.Range(0, days).Reverse().Select(i =>
                $"{DateTime.Today.AddDays(-i):yyyyMMdd},{lastClose - i},{lastClose - i + 2},{lastClose - i - 2},{lastClose - i},{1000 + i}"));
        }

        // Logged in to IB through the engine, on a form, with the order results the module reports.
        static void LoggedIn(Action<Module, Form, BlockingCollection<OrderCommandResult>> test)
        {
            // The engine, the form and the test body are all created and run inside UiThread.Run.
            UiThread.Run(() =>
            {
                Engine engine = new Engine();
                engine.LoadModules(Dir);
                using (Form form = new Form())
                {
                    // The engine is given the form to log in on; if login fails, its Error becomes
                    // the assert message.
                    Assert.True(engine.Login(form, IB, "DU12345", "secret"), engine.Error);
                    Module ib = engine.GetModule(IB);
                    var results = new BlockingCollection<OrderCommandResult>();
                    // Copies the four reported fields into a new object when the event fires, so
                    // each queued entry keeps the values of its own report.
                    Oms(ib).OrderStatusChanged += (oms, guid, result) => results.Add(new OrderCommandResult {
                        OrderNumber = result.OrderNumber, OrderStatus = result.OrderStatus, NewQuantity = result.NewQuantity, NewLimitPrice = result.NewLimitPrice });
                    // Logout is in finally, so the module logs out even when the test body throws.
                    try { test(ib, form, results); }
                    finally { engine.Logout(IB); }
                }
            });
        }

        /// <summary>
        /// Reads a private instance field by name and casts it to T; a wrong name fails with an
        /// exception.
        /// </summary>
        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }

        /// <summary>
        /// The order system is read from the private oms_module field declared on Fusion.
        /// </summary>
        static IOms Oms(Module module) { return (IOms)typeof(Fusion).GetField("oms_module", Private).GetValue(module); }

        // The module reports each status on the thread pool with the order's one result object: wait for the status.
        static OrderCommandResult Until(BlockingCollection<OrderCommandResult> results, OrderStatus status)
        {
            OrderCommandResult result;
            // Waits up to 5 s for each report and skips reports of any other status; five seconds
            // with no report fails the test with the status it waited for.
            do Assert.True(results.TryTake(out result, 5000), "no " + status + " order");
            while (result.OrderStatus != status);
            return result;
        }

        static Guid Buy(Module ib, string symbol, decimal limit, ExpirationType expiration)
        {
            Guid id = Guid.NewGuid();
            // Places a stock buy limit order on SMART with quantities 100 and 100, a stop price of
            // 0m and the remaining numeric arguments 0; on failure the module's Error is the
            // assert message.
            Assert.True(ib.PlaceOrder(id, "", symbol, 100, 100, TradeType.Buy, OrderType.Limit, SecurityType.Stock, limit, 0m, "SMART",
                expiration, 0, 0, 0, 0, 0), ib.Error);
            return id;
        }

        [Fact]
        public void TheEngineLoadsTheIBModuleFromTheProgramsFolder()
        {
            Engine engine = new Engine();
            // At least one module must load, and the IB module must be a FusionIB that starts
            // Disconnected.
            Assert.True(engine.LoadModules(Dir) >= 1);
            Assert.Contains(IB, engine.ModuleNames);
            Module ib = engine.GetModule(IB);
            Assert.IsType<FusionIB>(ib);
            Assert.Equal(CynoNo.Trade.Status.Disconnected, ib.Status);
            // The module itself lists Unknown among its expiration types.
            Assert.Equal("Day DayExt GTC GTCExt Unknown", string.Join(" ", ib.SupportedExpirationTypes));
        }

        [Fact]
        public void LoginConnectsToTheWorkstationOnTheFormTheEngineHandsIt()
        {
            LoggedIn((ib, form, results) =>
            {
                Assert.Equal(CynoNo.Trade.Status.Connected, ib.Status);
                Assert.NotEmpty(form.Controls.OfType<AxTws>().Single().TwsConnectionTime);
            });
        }

        [Fact]
        public void ALimitOrderIsFilledAtItsPriceGoodTillCancelled()
        {
            // With the last close at 118, a buy limited at 120.5 must be reported Executed, for
            // 100 shares at 120.5.
            WriteBars("IBM", 5, 118);
            LoggedIn((ib, form, results) =>
            {
                Guid id = Buy(ib, "IBM", 120.5m, ExpirationType.GTC);
                OrderCommandResult filled = Until(results, OrderStatus.Executed);
                Assert.Equal(100, filled.NewQuantity);
                Assert.Equal(120.5m, filled.NewLimitPrice);

                // the order the workstation got
                object placed = ((System.Collections.IDictionary)Oms(ib).GetType().GetField("_orders", Private).GetValue(Oms(ib)))[id];
                object ibInfo = placed.GetType().GetField("O").GetValue(placed);
                TWSLib.IOrder order = (TWSLib.IOrder)ibInfo.GetType().GetField("_orderIB").GetValue(ibInfo);
                // The decimal limit arrives as the double 120.5, and GTC becomes a timeInForce of
                // "GTC".
                Assert.Equal(new object[] { "BUY", "LMT", 120.5, "GTC" }, new object[] { order.action, order.orderType, order.lmtPrice, order.timeInForce });
                Assert.Equal("IBM", ((TWSLib.IContract)ibInfo.GetType().GetField("_contractIB").GetValue(ibInfo)).symbol);
            });
        }

        [Fact]
        public void AStopLimitOrderGoesOutWithItsLimitAndStopPrices()
        {
            WriteBars("IBM", 5, 118);
            LoggedIn((ib, form, results) =>
            {
                Guid id = Guid.NewGuid();
                // For a StopLimit order, 121.5 is passed first and 120.5 second; they must arrive
                // as lmtPrice and auxPrice with type STPLMT.
                Assert.True(ib.PlaceOrder(id, "", "IBM", 100, 100, TradeType.Buy, OrderType.StopLimit, SecurityType.Stock, 121.5m, 120.5m, "SMART",
                    ExpirationType.Day, 0, 0, 0, 0, 0), ib.Error);
                Until(results, OrderStatus.Open);
                object placed = ((System.Collections.IDictionary)Oms(ib).GetType().GetField("_orders", Private).GetValue(Oms(ib)))[id];
                object ibInfo = placed.GetType().GetField("O").GetValue(placed);
                TWSLib.IOrder order = (TWSLib.IOrder)ibInfo.GetType().GetField("_orderIB").GetValue(ibInfo);
                Assert.Equal(new object[] { "STPLMT", 121.5, 120.5 }, new object[] { order.orderType, order.lmtPrice, order.auxPrice });
            });
        }

        [Fact]
        public void AnOrderBelowTheMarketIsCancelled()
        {
            WriteBars("KO", 5, 60);
            LoggedIn((ib, form, results) =>
            {
                // A buy limited at 50 with the market at 60 is reported Open, which supplies the
                // order number the cancel needs.
                Guid id = Buy(ib, "KO", 50m, ExpirationType.Day);
                OrderCommandResult open = Until(results, OrderStatus.Open);
                Assert.True(ib.CancelOrder(id, open.OrderNumber), ib.Error);
                Assert.Equal(open.OrderNumber, Until(results, OrderStatus.Canceled).OrderNumber);
            });
        }

        [Fact]
        public void ListingOrdersRefreshesTheOpenOnesAndTheListIsNotSupported()
        {
            WriteBars("KO", 5, 60);
            LoggedIn((ib, form, results) =>
            {
                Buy(ib, "KO", 50m, ExpirationType.Day);
                OrderCommandResult open = Until(results, OrderStatus.Open);
                // Enumerating Orders throws NotSupportedException, yet the module reports the open
                // order again with the same number.
                Assert.Throws<NotSupportedException>(() => ib.Orders.ToList());
                Assert.Equal(open.OrderNumber, Until(results, OrderStatus.Open).OrderNumber);     // reported again
                // Cancels by order number alone, with Guid.Empty.
                Assert.True(ib.CancelOrder(Guid.Empty, open.OrderNumber));
            });
        }

        [Fact]
        public void LogoutDisconnectsFromTheWorkstation()
        {
            LoggedIn((ib, form, results) =>
            {
                ib.Logout();
                Assert.Equal(CynoNo.Trade.Status.Disconnected, ib.Status);
                // After logout the workstation control reports an empty connection time.
                Assert.Empty(form.Controls.OfType<AxTws>().Single().TwsConnectionTime);
            });
        }

        // Holds the thread pool's threads until released, so that work queued meanwhile waits behind them.
        static ManualResetEvent HoldThreadPool()
        {
            // Queues pool work items that block on release until one fails to start within 200 ms,
            // which means every worker is busy. Setting the returned event frees them all.
            var release = new ManualResetEvent(false);
            for (var started = new AutoResetEvent(false); ; )
            {
                ThreadPool.QueueUserWorkItem(_ => { started.Set(); release.WaitOne(); });
                if (!started.WaitOne(200)) return release;
            }
        }

        // The history feed on the workstation: daily bars of the last two weeks, each of two requests sent together
        // answered with its own symbol's.
        [Fact]
        public void TheHistoryFeedGivesEachRequestItsSymbolsDailyBars()
        {
            WriteBars("MSFT", 30, 300);
            WriteBars("AAPL", 30, 200);
            var answers = new BlockingCollection<List<BarData>>();
            UiThread.Run(() =>
            {
                using (Form form = new Form())
                {
                    DsIB feed = new DsIB();
                    feed.Start("", "", new HostWindow(form));
                    Assert.Equal(DataFeedStatus.Enabled, feed.DataFeedStatus);
                    // While the pool is held, both requests are queued before either can be
                    // answered.
                    ManualResetEvent pool = HoldThreadPool();
                    foreach (string symbol in new[] { "MSFT", "AAPL" })
                        feed.GetHistory(new HistoryRequest { Symbol = symbol, Periodicity = Periodicity.DAILY, BarSize = 1, BarCount = 10 }, answers.Add);
                    pool.Set();
                    List<BarData>[] bars = { null, null };
                    Assert.True(answers.TryTake(out bars[0], 5000) && answers.TryTake(out bars[1], 5000), "no history");
                    // The answers can arrive in either order, so they are sorted by the first
                    // bar's symbol (an empty list sorts first) and paired with AAPL and then MSFT.
                    Assert.All(bars.OrderBy(b => b.Count == 0 ? "" : b[0].Symbol).Zip(new[] { "AAPL", "MSFT" }, (b, symbol) => new { b, symbol }), a =>
                    {
                        double last = a.symbol == "MSFT" ? 300 : 200;
                        // Thirty days are written and 10 bars asked for, but 14 arrive: today and
                        // the 13 days before it, with closes from last - 13 to last.
                        Assert.Equal(14, a.b.Count);     // "2 W" back from now
                        Assert.Equal(new object[] { a.symbol, DateTime.Today.AddDays(-13), last - 13, DateTime.Today, last },
                            new object[] { a.b[0].Symbol, a.b[0].TradeDate, a.b[0].ClosePrice, a.b[13].TradeDate, a.b[13].ClosePrice });
                    });
                    // bars of two days each: the request goes back over the span of all the bars asked for
                    feed.GetHistory(new HistoryRequest { Symbol = "MSFT", Periodicity = Periodicity.DAILY, BarSize = 2, BarCount = 7 }, answers.Add);
                    Assert.True(answers.TryTake(out bars[0], 5000), "no history");
                    // BarSize 2 × BarCount 7 covers 14 days, so at least 7 bars must come back.
                    Assert.True(bars[0].Count >= 7, bars[0].Count + " bars");
                    feed.Stop();
                    // started again: each bar comes once; stopped with a request not yet sent: its waiter gets no bars
                    feed.Start("", "", new HostWindow(form));
                    feed.GetHistory(new HistoryRequest { Symbol = "MSFT", Periodicity = Periodicity.DAILY, BarSize = 1, BarCount = 10 }, answers.Add);
                    // After a restart, the same request still returns exactly 14 bars.
                    Assert.True(answers.TryTake(out bars[0], 5000) && bars[0].Count == 14, "no history once");
                    pool = HoldThreadPool();
                    // With the pool held, the request has not gone out when Stop runs; once the
                    // pool is released, its callback gets an empty list.
                    feed.GetHistory(new HistoryRequest { Symbol = "MSFT", Periodicity = Periodicity.DAILY, BarSize = 1, BarCount = 10 }, answers.Add);
                    feed.Stop();
                    pool.Set();
                    Assert.True(answers.TryTake(out bars[0], 5000) && bars[0].Count == 0, "history left waiting");
                }
            });
        }

        // As a user: the brokers screen lists the IB module and saves a broker of it; the Trade ribbon connects to it
        // (decoding the password saved) and buys at a limit, good till cancelled.
        [Fact]
        public void TheStudiosTradeRibbonConnectsToASavedIBBrokerAndBuys()
        {
            WriteBars("IBM", 5, 118);
            StudioStartTests.OnUiThread(main =>
            {
                // Reset in finally, so later tests start unlicensed.
                Global.bLicensed = true;    // what a successful logon sets
                try
                {
                    Global.SFCore.Trading.LoadModules(Dir);     // as the start does from the program's folder, not the test host's
                    main.ShowFormHome();
                    using (FormBroker screen = new FormBroker { CreateNew = true })
                    {
                        // Fills the broker screen's private editors and invokes its OK handler
                        // directly, which saves a broker named "IB paper" for the module.
                        ControlBroker broker = Field<ControlBroker>(screen, "controlBroker");
                        Assert.Contains(IB, Field<ComboBoxEdit>(broker, "comboProvider").Properties.Items.Cast<object>());
                        Field<ComboBoxEdit>(broker, "comboProvider").EditValue = IB;
                        Field<TextEdit>(broker, "textEditName").Text = "IB paper";
                        Field<TextEdit>(broker, "textEditLogin").Text = "DU12345";
                        Field<TextEdit>(broker, "textEditPass").Text = "secret";
                        screen.GetType().GetMethod("buttonOK_Click", Private).Invoke(screen, new object[] { null, EventArgs.Empty });
                    }
                    Global.SFCore.Brokers.Items.Reload();     // as the brokers screen does
                    Field<BarItem>(main, "barButtonOrders").PerformClick();     // the order book, under the Trade ribbon
                    Field<BarEditItem>(main, "barComboBroker").EditValue = "IB paper";
                    main.UpdateRibbonTrade();
                    // With the broker chosen, UpdateRibbonTrade fills the expiration list, which
                    // has no Unknown entry.
                    Assert.Equal("Day DayExt GTC GTCExt", string.Join(" ", Field<DevExpress.XtraEditors.Repository.RepositoryItemComboBox>(main, "repComboExpirationType").Items.Cast<object>()));
                    Field<BarItem>(main, "barButtonBrokerConnect").PerformClick();
                    Module ib = Global.SFCore.Trading.GetModule(IB);
                    Assert.Equal(CynoNo.Trade.Status.Connected, ib.Status);

                    // Each entry is an editor name and a value separated by a colon; the value is
                    // set on that ribbon editor.
                    foreach (var edit in new[] { "barEditOrderSymbol:IBM", "barEditOrderVolume:100", "barEditOrderLimit:120.5", "barEditExpirationType:GTC" })
                        Field<BarEditItem>(main, edit.Split(':')[0]).EditValue = edit.Split(':')[1];
                    Field<BarItem>(main, "barButtonOrderBuy").PerformClick();
                    // The OMS must hold exactly one order; its R field is cast to
                    // OrderCommandResult and must show Executed, 100 and 120.5.
                    object placed = ((System.Collections.IDictionary)Field<object>(Oms(ib), "_orders")).Values.Cast<object>().Single();
                    OrderCommandResult result = (OrderCommandResult)placed.GetType().GetField("R").GetValue(placed);
                    Assert.Equal(new object[] { OrderStatus.Executed, 100L, 120.5m }, new object[] { result.OrderStatus, result.NewQuantity, result.NewLimitPrice });

                    Field<BarItem>(main, "barButtonBrokerDisconnect").PerformClick();
                    Assert.Equal(CynoNo.Trade.Status.Disconnected, ib.Status);
                }
                finally
                {
                    Global.bLicensed = false;
                    // Deletes the saved broker if it exists, so a later run can save it again.
                    Global.SFCore.Brokers.Item("IB paper")?.Delete();
                }
            });
        }
    }
}
