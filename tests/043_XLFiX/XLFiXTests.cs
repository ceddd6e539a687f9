using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using QuickFix;
using Tests.Studio;
using XLFiX;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Tests.XLFiX
{
    // The XLFiX add-in (043) as the spreadsheet host stand-in loads and drives it; what lies behind its licence check
    // begins with the Session Manager opened the way InitializeManagerDialog does, against the TT acceptor on loopback.
    [Collection("Studio")]
    public class XLFiXTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "xlfix-" + Guid.NewGuid().ToString("N"));
        readonly Excel.Application excel = new Excel.Application();
        readonly Connect addIn = new Connect();
        Array custom = new object[0];
        TTAcceptor.Exchange exchange;

        public void Dispose()
        {
            if (Manager != null)        // a host process ends with its manager; here the next test opens its own
            {
                UiThread.Run(() => Manager.Close());
                typeof(Connect).GetField("frmManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            if (exchange != null) exchange.Stop();
            try { Directory.Delete(dir, true); } catch { }
        }

        static CommandBarControl Button(CommandBarControls controls, string caption) { return controls[caption]; }
        static SessionManagerForm Manager { get { return (SessionManagerForm)typeof(Connect).GetField("frmManager", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); } }
        static System.Collections.Generic.IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k))); }

        [Fact]
        public void ConnectsItsButtonsAboutRefusalWithoutAKeyAndDisconnects()
        {
            UiThread.Run(() => addIn.OnConnection(excel, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom));
            var menu = (CommandBarPopup)excel.CommandBars["XLFiX"].Controls[1];
            Assert.Equal(new[] { "Session Manager...", "Dictionary Editor...", "About XLFiX..." }, Enumerable.Range(1, 3).Select(i => menu.Controls[i].Caption));
            Assert.Equal("Send FIX Message(s)", excel.CommandBars["Cell"].Controls[1].Caption);

            UiThread.Run(() => Button(menu.Controls, "About XLFiX...").Execute());
            Assert.Contains(System.Windows.Forms.Application.OpenForms.OfType<AboutForm>(), f => f.Visible && All(f).Any(c => c.Text.Contains("XLFiX.4.1.11")));
            UiThread.Run(() => System.Windows.Forms.Application.OpenForms.OfType<AboutForm>().First().Close());
            foreach (string refused in new[] { "Session Manager...", "Dictionary Editor..." })
            {
                Assert.Single(UiThread.Run(() => Button(menu.Controls, refused).Execute()));    // "Activation Key is not valid"
                Assert.DoesNotContain(System.Windows.Forms.Application.OpenForms.Cast<Form>(), f => f is SessionManagerForm || f is DataDictionaryEditorForm);
            }
            UiThread.Run(() => excel.RightClick(((Excel.Worksheet)excel.Workbooks.Add().Worksheets[1]).get_Range("A1", "B2")));
            Assert.False(excel.CommandBars["Cell"].Controls[1].Enabled);    // no session manager to send to

            UiThread.Run(() => addIn.OnDisconnection(ext_DisconnectMode.ext_dm_UserClosed, ref custom));
            Assert.DoesNotContain(Enumerable.Range(1, excel.CommandBars.Count), i => excel.CommandBars[i].Name == "XLFiX");
            Assert.Equal(0, excel.CommandBars["Cell"].Controls.Count + excel.CommandBars["Row"].Controls.Count);
        }

        // An acceptor on loopback, the dictionary with every field marked implemented (so each message has its table and
        // sheet), a configuration of one session into book.xls, the add-in connected and the manager opened on it.
        SessionManagerForm Open(string autoParsing, string port, BlockingCollection<string> received, out Excel.Worksheet sheet)
        {
            string store = Path.Combine(dir, "store"), dictionary = Path.Combine(dir, "FIX42.xml"), config = Path.Combine(dir, "config.xml");
            Directory.CreateDirectory(store);
            File.WriteAllText(Path.Combine(dir, "book.xls"), "");
            string fix42 = Path.Combine(Path.GetDirectoryName(typeof(QuickFix.Message).Assembly.Location), "FIX42.xml");
            File.WriteAllText(dictionary, File.ReadAllText(fix42).Replace("required=", "implemented=\"Y\" required="));
            File.WriteAllText(Path.Combine(dir, "acceptor.ini"), "[DEFAULT]\nConnectionType=acceptor\nSocketAcceptPort=" + port + "\nHeartBtInt=30\n" +
                "FileStorePath=" + Path.Combine(dir, "acceptor") + "\nUseDataDictionary=Y\nDataDictionary=" + fix42 +
                "\n\n[SESSION]\nBeginString=FIX.4.2\nSenderCompID=TTDEV\nTargetCompID=XLFIX\n");
            exchange = new TTAcceptor.Exchange(Path.Combine(dir, "acceptor.ini"));
            exchange.Start();
            Func<string[], string> parameters = nv => string.Concat(Enumerable.Range(0, nv.Length / 2).Select(i => "<parameter name=\"" + nv[2 * i] + "\" value=\"" + nv[2 * i + 1] + "\"/>"));
            File.WriteAllText(config, "<configuration><general>" + parameters(new[] { "BeginString", "FIX.4.2", "FileStore", store, "DataDictionary", dictionary,
                "Workbook", Path.Combine(dir, "book.xls"), "AutoParsing", autoParsing, "LoggingLevel", "Detailed" }) +
                "</general><sessions><session name=\"FIX.4.2-XLFIX-TTDEV\">" + parameters(new[] { "BeginString", "FIX.4.2", "SenderCompID", "XLFIX",
                "TargetCompID", "TTDEV", "ConnectionType", "initiator", "SocketConnectHost", "127.0.0.1", "SocketAcceptPort", port }) +
                "</session></sessions><monitors/></configuration>");
            Excel.Worksheet orders = null;
            SessionManagerForm form = null;
            UiThread.Run(() =>
            {
                orders = (Excel.Worksheet)excel.Workbooks.Open(Path.Combine(dir, "book.xls")).Worksheets[1];
                string[] header = { "BeginString", "MsgType", "SenderCompID", "TargetCompID", "ClOrdID", "HandlInst", "Symbol", "Side", "OrderQty", "OrdType", "TransactTime" };
                foreach (int row in new[] { 1, 5 }) orders.get_Range("A" + row, "K" + row).Value2 = header;
                foreach (int row in new[] { 2, 6 }) orders.get_Range("A" + row, "K" + row).Value2 = new object[] { "FIX.4.2", "D", "XLFIX", "TTDEV", "C" + row, "1", "ES", "1", 2.0, "1", "20261218-14:00:00" };
                addIn.OnConnection(excel, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
                typeof(Connect).GetMethod("InitializeManagerDialog", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(addIn, null);
                form = Manager;
                form.MessageRcvd += (s, e) => received.Add(e.Message.getHeader().getField(35));
                form.Show();
                form.OpenConfigFile(config);
            });
            sheet = orders;
            return form;
        }

        static void Expect(BlockingCollection<string> received, string type)
        {
            string got = null;
            while (received.TryTake(out got, 10000) && got != type) { }
            Assert.Equal(type, got);
        }

        // Send of a range (as a macro does) and Send from a right click, the replies written into their message sheets,
        // Log, StartAll/StopAll.
        [Fact]
        public void SendsRangesAndTheRepliesFillTheirSheets()
        {
            var received = new BlockingCollection<string>();
            Excel.Worksheet orders;
            SessionManagerForm form = Open("Y", "10618", received, out orders);
            Excel.Workbook book = orders.Parent;
            Excel.Range reports = book.Names.Item("XLFiX_ExecutionReport", null, null).RefersToRange;
            Assert.Contains("ClOrdID", ((object[,])reports.Value2).Cast<object>());     // the sheet made for the table
            addIn.StartAll();
            Expect(received, "A");

            Assert.True(addIn.Send(orders.get_Range("A1", "K2")));
            UiThread.Run(() => excel.RightClick(orders.get_Range("A5", "K6")));
            Assert.True(excel.CommandBars["Row"].Controls[1].Enabled);
            UiThread.Run(() => excel.CommandBars["Cell"].Controls[1].Execute());
            addIn.Log("a macro's line", Logger.LogType.LOG_INFO);
            Func<object[]> clOrdIds = () =>
            {
                Excel.Range table = book.Names.Item("XLFiX_ExecutionReport", null, null).RefersToRange;
                int column = ((object[,])table.Value2).Cast<object>().Take(table.Columns.Count).ToList().IndexOf("ClOrdID") + 1;
                return Enumerable.Range(2, table.Rows.Count - 1).Select(r => ((Excel.Range)table[r, column]).Value2).ToArray();
            };
            UiThread.WaitFor(() => clOrdIds().Contains("C2") && clOrdIds().Contains("C6"));
            Assert.Contains("C6", clOrdIds());
            Assert.Equal(44, book.Names.Item("XLFiX_ExecutionReport", null, null).RefersToRange.get_Resize(1, null).Interior.ColorIndex);

            addIn.StopAll();
            Expect(received, "5");
            string log = File.ReadAllText(Path.Combine(dir, "store", "log", "XLFiX.log"));
            Assert.Contains("35=D\u000149=XLFIX", log);
            Assert.Contains("a macro's line", log);
        }
    }
}