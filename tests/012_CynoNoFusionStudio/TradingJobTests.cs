using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CynoNo.Fusion.Studio;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Xunit;

namespace Tests.Studio
{
    // The Trading jobs of the main window, behind the logon: the brokers screen, the Trade ribbon and the order book,
    // against the broker modules beside the program on their stand-ins.
    [Collection("Studio")]
    public class TradingJobTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly string Dir = Path.GetDirectoryName(typeof(TradingJobTests).Assembly.Location);

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }
        static object Handler(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Private).Invoke(o, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });
        }
        static void Set(FormMain main, string item, object value) { Field<BarEditItem>(main, item).EditValue = value; }
        static void Click(FormMain main, string item) { Field<BarItem>(main, item).PerformClick(); }

        // The broker dialog filled in and confirmed: provider (on a new broker), name, login, password, logon parameters.
        static void Fill(FormBroker form, string provider, string name, string login, string password, params string[] param)
        {
            ControlBroker broker = Field<ControlBroker>(form, "controlBroker");
            if (provider != null)
            {
                Field<ComboBoxEdit>(broker, "comboProvider").EditValue = provider;
                Handler(broker, "comboProvider_SelectedIndexChanged");
                Field<TextEdit>(broker, "textEditName").Text = name;
            }
            Field<TextEdit>(broker, "textEditLogin").Text = login;
            Field<TextEdit>(broker, "textEditPass").Text = password;
            for (int i = 0; i < param.Length; i++)
                Field<TextEdit>(broker, "textEditParam_" + (i + 1)).Text = param[i];
            Handler(form, "buttonOK_Click");
        }

        // The order book filled again from the broker, each half second, until done (at most 10 s).
        static void Refill(FormOrders book, Func<bool> done)
        {
            for (int i = 0; i < 20 && !done(); i++)
            {
                System.Threading.Thread.Sleep(500);
                Application.DoEvents();
                book.UpdateForm(EUpdateMode.Table);
            }
        }

        static string[] Brokers(FormMain main) { return Field<RepositoryItemComboBox>(main, "repComboBroker").Items.Cast<object>().Select(i => i.ToString()).ToArray(); }

        // Behind the logon, the broker modules loaded; the brokers named are removed afterwards.
        static void BehindTheLogon(FormMain main, Action test, params string[] brokers)
        {
            Global.bLicensed = true;    // what a successful logon sets
            try
            {
                Global.SFCore.Trading.LoadModules(Dir);     // as the start does from the program's folder, not the test host's
                test();
            }
            finally
            {
                Global.bLicensed = false;
                foreach (string name in brokers)
                    Global.SFCore.Brokers.Item(name)?.Delete();
            }
        }

        // Brokers: a broker added with its logon parameter, edited (its password shown decoded, kept encoded), listed on
        // the Trade ribbon, then removed.
        [Fact]
        public void TheBrokersScreenAddsEditsAndRemovesABroker()
        {
            StudioStartTests.OnUiThread(main => BehindTheLogon(main, () =>
            {
                main.ShowFormHome();
                ChartJobTests.WhenShown<FormBrokers>(screen =>
                {
                    ControlBrokers list = Field<ControlBrokers>(screen, "controlBrokerList");
                    ListView view = Field<ListView>(list, "listViewBrokers");
                    ChartJobTests.WhenShown<FormBroker>(form => Fill(form, "TD Ameritrade", "TDA test", "tduser", "pw2", "SRC1"));
                    Handler(list, "buttonAdd_Click");
                    Assert.Equal("TDA test", view.SelectedItems.Cast<ListViewItem>().Single().Text);
                    ChartJobTests.WhenShown<FormBroker>(form =>
                    {
                        ControlBroker broker = Field<ControlBroker>(form, "controlBroker");
                        Assert.Equal(new object[] { "TD Ameritrade", false, "pw2", "SRC1", "Source ID:" }, new object[] {
                            Field<ComboBoxEdit>(broker, "comboProvider").EditValue, Field<TextEdit>(broker, "textEditName").Enabled,
                            Field<TextEdit>(broker, "textEditPass").Text, Field<TextEdit>(broker, "textEditParam_1").Text, Field<LabelControl>(broker, "labelParamName_1").Text });
                        Fill(form, null, null, "tduser2", "pw3", "SRC1");
                    });
                    Handler(list, "buttonEdit_Click");
                    Handler(screen, "buttonDone_Click");
                });
                Click(main, "barButtonBrokerSetup");
                CynoNo.Fusion.Studio.Storage.Broker saved = Global.SFCore.Brokers.Item("TDA test");
                Assert.Equal(new object[] { "tduser2", "SRC1" }, new object[] { saved.Login, saved.Param_1 });
                Assert.NotEqual("pw3", saved.Password);
                Assert.Contains("TDA test", Brokers(main));

                ChartJobTests.WhenShown<FormBrokers>(screen =>
                {
                    ControlBrokers list = Field<ControlBrokers>(screen, "controlBrokerList");
                    ListView view = Field<ListView>(list, "listViewBrokers");
                    view.Items["TDA test"].Selected = true;
                    Handler(list, "buttonRemove_Click");
                    Assert.Null(view.Items["TDA test"]);
                    Handler(screen, "buttonDone_Click");
                });
                Click(main, "barButtonBrokerSetup");
                Assert.Null(Global.SFCore.Brokers.Item("TDA test"));
                Assert.DoesNotContain("TDA test", Brokers(main));
            }, "TDA test"));
        }

        // The Trade ribbon with the order book open: a saved broker of each module connected (the status bar full), a
        // limit buy (with its maturity where the broker trades futures), a stop sell and a market short sent, the open buy listed in the order book and cancelled there, the
        // rest by Cancel All, and the broker disconnected (the status bar empty).
        [Theory]
        [InlineData("MB Trading", "studio", "Stop", "MSFT", "0/0", "9", "1.0")]
        [InlineData("TD Ameritrade", "studio", "StopLimit", "MSFT", "0/0", "SRC1")]
        [InlineData("Trading Technologies (FIX)", "ACC1", "StopLimit", "ES", "3/2027")]
        public void TheTradeRibbonTradesThroughEachBrokerAndTheOrderBookCancels(string provider, string login, string stop, string symbol, string maturity, params string[] param)
        {
            TTAcceptor.Exchange exchange = new TTAcceptor.Exchange(Path.Combine(Dir, "ttacceptor.ini"));
            if (provider.StartsWith("Trading Tech")) exchange.Start();
            try
            {
                StudioStartTests.OnUiThread(main => BehindTheLogon(main, () =>
                {
                    main.ShowFormHome();
                    using (FormBroker form = new FormBroker { CreateNew = true })
                        Fill(form, provider, "Studio " + provider, login, "secret", param);
                    Click(main, "barButtonOrders");
                    FormOrders book = Assert.IsType<FormOrders>(main.ActiveMdiChild);
                    Set(main, "barComboBroker", "Studio " + provider);
                    Handler(main, "barEditBroker_HiddenEditor", null, null);
                    Click(main, "barButtonBrokerConnect");
                    Assert.Equal(new object[] { 100, "Connected", provider }, new object[] {
                        Field<BarEditItem>(main, "barBrokerConnectionStatus").EditValue, Field<Control>(book, "labelStatus").Text, Field<Control>(book, "labelConnection").Text });

                    Set(main, "barEditOrderSymbol", symbol);
                    Set(main, "barEditOrderVolume", "10");
                    Set(main, "barChooseOrderMaturityMonth", "3");
                    Set(main, "barChooseOrderMaturityYear", "2027");
                    Set(main, "barEditOrderLimit", "25.5");
                    Click(main, "barButtonOrderBuy");
                    Set(main, "barEditOrderType", stop);
                    Set(main, "barEditOrderActivation", "26");
                    Click(main, "barButtonOrderSell");
                    Set(main, "barEditOrderType", "Market");
                    Click(main, "barButtonOrderShort");
                    Assert.DoesNotContain("Order error", UiThread.Shown);

                    DataTable orders = (DataTable)Field<DevExpress.XtraGrid.GridControl>(book, "gridTable").DataSource;
                    Func<DataRow> buy = () => orders.Rows.Cast<DataRow>().FirstOrDefault(r => (string)r["Order"] == "Limit" && (long)r["Quantity"] == 10);
                    Refill(book, () => buy() != null && orders.Rows.Count >= 2);
                    Assert.Equal("Open", buy()["Status"]);
                    Assert.Equal(new[] { "25.5", maturity }, new[] { buy()["Stop"], buy()["Maturity"] });

                    Field<DevExpress.XtraGrid.Views.Grid.GridView>(book, "gridViewTable").FocusedRowHandle = orders.Rows.IndexOf(buy());
                    string number = (string)buy()["N"];
                    Handler(book, "buttonCancel_Click");
                    UiThread.WaitFor(() => UiThread.Shown.Contains("Cancellation success"));
                    Refill(book, () => orders.Rows.Find(number) == null || (string)orders.Rows.Find(number)["Status"] != "Open");
                    DataRow cancelled = orders.Rows.Find(number);
                    Assert.True(cancelled == null || (string)cancelled["Status"] == "Canceled", number);
                    main.ShowFormHome();     // another window in front: Cancel All still refills the book behind it
                    Assert.IsNotType<FormOrders>(main.ActiveMdiChild);
                    Click(main, "barButtonExitAll");     // Cancel All: the stop sell too, the book refilled by it
                    Assert.DoesNotContain("Open", orders.Rows.Cast<DataRow>().Select(r => r["Status"]));

                    Click(main, "barButtonBrokerDisconnect");
                    Assert.Equal(new object[] { 0, CynoNo.Trade.Status.Disconnected, "Disconnected", 0 }, new object[] {
                        Field<BarEditItem>(main, "barBrokerConnectionStatus").EditValue, Global.SFCore.Trading.GetModule(provider).Status,
                        Field<Control>(book, "labelStatus").Text, orders.Rows.Count });
                }, "Studio " + provider));
            }
            finally { if (provider.StartsWith("Trading Tech")) exchange.Stop(); }
        }
    
        // Trading from an intraday chart: its Trade Broker page, selected, shows a saved broker's order fields, and a
        // buy goes out; Expert Trade turns automatic trading on for the chart, which sends its market orders itself.
        [Fact]
        public void AnIntradayChartTradesFromItsTradePageAndAutomatically()
        {
            ChartJobTests.OnChart("TRDM", (main, chart) => BehindTheLogon(main, () =>
            {
                using (FormBroker form = new FormBroker { CreateNew = true })
                    Fill(form, "MB Trading", "Studio chart", "studio", "secret", "9", "1.0");
                Field<DevExpress.XtraBars.Ribbon.RibbonControl>(main, "mainRibbon").SelectedPage = Field<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "ribbonPageTrade");
                Assert.Equal("Limit", Field<BarEditItem>(main, "barEditOrderType").EditValue);     // the first saved broker's
                Set(main, "barComboBroker", "Studio chart");
                Handler(main, "barEditBroker_HiddenEditor", null, null);
                Click(main, "barButtonBrokerConnect");
                Set(main, "barEditOrderSymbol", "TRDM");
                Set(main, "barEditOrderVolume", "7");
                CynoNo.Trade.Module module = Global.SFCore.Trading.GetModule("MB Trading");
                Set(main, "barEditOrderLimit", "x");     // no price: the limit buy is refused, not sent at zero
                Click(main, "barButtonOrderBuy");
                Assert.Contains("Order error", UiThread.Shown);
                Assert.DoesNotContain(module.Orders, o => o.Quantity == 7);
                Set(main, "barEditOrderLimit", "90");
                Click(main, "barButtonOrderBuy");
                Assert.Contains(module.Orders, o => o.Quantity == 7);

                Click(main, "barCheckAutoTrade");
                Assert.True(chart.AutoTrade);
                Assert.True((bool)Handler(chart, "SendOrder", CynoNo.Trade.TradeType.Buy, "TRDM", 1L), module.Error);
                Assert.True((bool)Handler(chart, "SendOrder", CynoNo.Trade.TradeType.Sell, "TRDM", 1L), module.Error);
                Click(main, "barButtonBrokerDisconnect");
            }, "Studio chart"), minutes: true);
        }
    }
}
