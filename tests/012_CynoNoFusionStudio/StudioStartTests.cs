/*
 * Builds the Studio as its start does: one Engine, created and started on first use and then
 * shared by every test in the process, and then a FormMain shown on the UI thread. OnUiThread is
 * the entry point that the chart and data tests use too, and Logon drives the logon form and waits
 * for its answer. The tests here check a refused logon and, with the licence flag set, the
 * ribbon's pages and handler wiring.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CynoNo.Fusion.Studio;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.Studio
{
    // The Studio's start as Program.Main makes it (engine, then the main window), on the tests' UI thread.
    [Collection("Studio")]
    public class StudioStartTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Lazy starts the engine once; later tests reuse it along with whatever state earlier
        /// tests left in it.
        /// </summary>
        static readonly Lazy<Engine> engine = new Lazy<Engine>(() => { Engine e = new Engine(); e.Start(); return e; });

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }

        internal static void OnUiThread(Action<FormMain> test)
        {
            UiThread.Run(() =>
            {
                Global.SFCore = engine.Value;
                // the latest portfolio, which a logon opens: the storage tests leave gone ones among the recent files
                Global.SFCore.Storage.Open(CynoNo.Fusion.Studio.Storage.Manager.DefaultFile());
                // Disposed after test returns, so each test gets a new main window.
                using (FormMain main = new FormMain())
                {
                    typeof(Global).GetField("frmMain", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);  // the one main window the Studio finds
                    main.Show();
                    // Lets the messages from Show run before the test acts on the window.
                    Application.DoEvents();
                    test(main);
                }
            });
        }

        // The user logs on in the logon window and waits for its check to answer.
        internal static FormLogon Logon(FormMain main, string login, string password)
        {
            FormLogon logon = main.MdiChildren.OfType<FormLogon>().Single();
            Field<TextEdit>(logon, "textEditLogin").Text = login;
            Field<TextEdit>(logon, "textEditPass").Text = password;
            // Invoked directly with a null sender, as the logon button's click would.
            logon.GetType().GetMethod("buttonLogon_Click", Private).Invoke(logon, new object[] { null, EventArgs.Empty });
            // The logon form stays disabled while its check runs; messages are pumped every 20 ms
            // for at most two minutes until it is enabled again.
            for (DateTime end = DateTime.Now.AddMinutes(2); !logon.Enabled && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(logon.Enabled);     // the check has answered
            return logon;
        }

        [Fact]
        public void StartOpensTheMainWindowWithTheLogonAndTheLicenceServerRefuses()
        {
            OnUiThread(main =>
            {
                // The engine has loaded its predictors before the window is used.
                Assert.NotEmpty(Global.SFCore.Algorithms.PredictorNames());
                FormLogon logon = Logon(main, "user", "secret");
                Assert.False(Global.bLicensed);
                Assert.NotEmpty(Field<Control>(logon, "labelError").Text);
                // After the refusal, no ribbon page is visible.
                Assert.All(Field<RibbonControl>(main, "mainRibbon").Pages.Cast<RibbonPage>(), p => Assert.False(p.Visible));
            });
        }

        [Fact]
        public void BehindTheLogonTheRibbonHasItsPagesGroupsAndHandlers()
        {
            OnUiThread(main =>
            {
                Global.bLicensed = true;    // what a successful logon sets
                try
                {
                    main.ShowFormHome();
                    Application.DoEvents();
                    RibbonControl ribbon = Field<RibbonControl>(main, "mainRibbon");
                    // Eight pages in this order, each with its group count; adding a page or a
                    // group changes this list.
                    Assert.Equal(new[] { "ribbonPageFile:8", "ribbonPageData:3", "ribbonPageChart:7", "ribbonPageLine:4",
                        "ribbonPageChartStyle:5", "ribbonPageStrategy:9", "ribbonPageTrade:7", "ribbonPageExport:2" },
                        ribbon.Pages.Cast<RibbonPage>().Select(p => p.Name + ":" + p.Groups.Count));
                    Assert.True(Field<RibbonPage>(main, "ribbonPageFile").Visible && Field<RibbonPage>(main, "ribbonPageData").Visible);

                    // every handler the designer wires to a ribbon item is there, a method of the main window
                    var wired = ribbon.Items.Cast<BarItem>()
                        .SelectMany(i => new[] { "ItemClick", "CheckedChanged", "HiddenEditor", "EditValueChanged" }
                            .Select(ev => i.GetType().GetField(ev, Private) ?? typeof(BarItem).GetField(ev, Private))
                            .Where(f => f != null).Select(f => (Delegate)f.GetValue(i)).Where(d => d != null))
                        .SelectMany(d => d.GetInvocationList()).ToList();
                    // Ninety-eight handlers in all.
                    Assert.Equal(72 + 6 + 11 + 9, wired.Count);
                    // Every handler's target is the main window, so each is an instance method of
                    // that window.
                    Assert.All(wired, d => Assert.Same(main, d.Target));
                }
                finally { Global.bLicensed = false; }
            });
        }
    }
}
