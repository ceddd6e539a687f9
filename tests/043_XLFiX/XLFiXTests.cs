/*
 * Loads the Connect add-in into an Excel interop Application and drives it as the host would:
 * OnConnection adds its command bar and its cell and row commands, and Open writes an acceptor, a
 * dictionary and a configuration, fills a workbook with orders, and opens the manager by invoking
 * the private InitializeManagerDialog through reflection. The manager lives in Connect's private
 * static frmManager field, read through Manager, and Dispose closes it through OnBeginShutdown
 * whenever it is still open. MessageRcvd pushes each received MsgType into a BlockingCollection
 * that Expect drains. Each test that opens a session uses its own acceptor port, 10618 or 10619.
 */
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
        /// <summary>
        /// A GUID folder for each test instance; Dispose deletes it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "xlfix-" + Guid.NewGuid().ToString("N"));
        readonly Excel.Application excel = new Excel.Application();
        readonly Connect addIn = new Connect();
        /// <summary>
        /// The ref array the add-in's connection methods take; left empty.
        /// </summary>
        Array custom = new object[0];
        /// <summary>
        /// Set only by Open, so Dispose stops it only when a test used one.
        /// </summary>
        TTAcceptor.Exchange exchange;

        public void Dispose()
        {
            UiThread.Answer = DialogResult.No;      // the changes left unsaved
            if (Manager != null) UiThread.Run(() => addIn.OnBeginShutdown(ref custom));    // the host closing: returns once the manager has closed
            UiThread.Answer = DialogResult.None;
            if (exchange != null) exchange.Stop();
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// The controls collection's indexer finds the control by caption.
        /// </summary>
        static CommandBarControl Button(CommandBarControls controls, string caption) { return controls[caption]; }
        /// <summary>
        /// Null when no manager is open, as after the workbook that owns it has been closed.
        /// </summary>
        static SessionManagerForm Manager { get { return (SessionManagerForm)typeof(Connect).GetField("frmManager", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); } }
        static System.Collections.Generic.IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k))); }

        [Fact]
        public void ConnectsItsButtonsAboutRefusalWithoutAKeyAndDisconnects()
        {
            UiThread.Run(() => addIn.OnConnection(excel, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom));
            // The first control of the XLFiX bar is the popup holding the three menu items.
            var menu = (CommandBarPopup)excel.CommandBars["XLFiX"].Controls[1];
            Assert.Equal(new[] { "Session Manager...", "Dictionary Editor...", "About XLFiX..." }, Enumerable.Range(1, 3).Select(i => menu.Controls[i].Caption));
            Assert.Equal("Send FIX Message(s)", excel.CommandBars["Cell"].Controls[1].Caption);

            // Run on the UI thread, where the About form it opens stays.
            UiThread.Run(() => Button(menu.Controls, "About XLFiX...").Execute());
            Assert.Contains(System.Windows.Forms.Application.OpenForms.OfType<AboutForm>(), f => f.Visible && All(f).Any(c => c.Text.Contains("XLFiX.4.1.11")));
            UiThread.Run(() => System.Windows.Forms.Application.OpenForms.OfType<AboutForm>().First().Close());
            foreach (string refused in new[] { "Session Manager...", "Dictionary Editor..." })
            {
                // Exactly one box appears, and neither form opens.
                Assert.Single(UiThread.Run(() => Button(menu.Controls, refused).Execute()));    // "Activation Key is not valid"
                Assert.DoesNotContain(System.Windows.Forms.Application.OpenForms.Cast<Form>(), f => f is SessionManagerForm || f is DataDictionaryEditorForm);
            }
            UiThread.Run(() => excel.RightClick(((Excel.Worksheet)excel.Workbooks.Add().Worksheets[1]).get_Range("A1", "B2")));
            // Right-clicking a range with no manager open leaves the send command disabled.
            Assert.False(excel.CommandBars["Cell"].Controls[1].Enabled);    // no session manager to send to

            UiThread.Run(() => addIn.OnDisconnection(ext_DisconnectMode.ext_dm_UserClosed, ref custom));
            Assert.DoesNotContain(Enumerable.Range(1, excel.CommandBars.Count), i => excel.CommandBars[i].Name == "XLFiX");
            // Disconnecting removes the XLFiX bar and every control the add-in put on the Cell and
            // Row bars.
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
            // Inserts implemented="Y" before each required= attribute, so <field ...
            // required="Y"/> becomes <field ... implemented="Y" required="Y"/>; the acceptor keeps
            // the unmodified dictionary.
            File.WriteAllText(dictionary, File.ReadAllText(fix42).Replace("required=", "implemented=\"Y\" required="));
            File.WriteAllText(Path.Combine(dir, "acceptor.ini"), "[DEFAULT]\nConnectionType=acceptor\nSocketAcceptPort=" + port + "\nHeartBtInt=30\n" +
                "FileStorePath=" + Path.Combine(dir, "acceptor") + "\nUseDataDictionary=Y\nDataDictionary=" + fix42 +
                "\n\n[SESSION]\nBeginString=FIX.4.2\nSenderCompID=TTDEV\nTargetCompID=XLFIX\n");
            exchange = new TTAcceptor.Exchange(Path.Combine(dir, "acceptor.ini"));
            exchange.Start();
            Func<string[], string> parameters = nv => string.Concat(Enumerable.Range(0, nv.Length / 2).Select(i => "<parameter name=\"" + nv[2 * i] + "\" value=\"" + nv[2 * i + 1] + "\"/>"));
            // AutoParsing comes from the caller: Y writes replies into sheets, N leaves them
            // queued in tables for Receive.
            File.WriteAllText(config, "<configuration><general>" + parameters(new[] { "BeginString", "FIX.4.2", "FileStore", store, "DataDictionary", dictionary,
                "Workbook", Path.Combine(dir, "book.xls"), "AutoParsing", autoParsing, "LoggingLevel", "Detailed" }) +
                "</general><sessions><session name=\"FIX.4.2-XLFIX-TTDEV\">" + parameters(new[] { "BeginString", "FIX.4.2", "SenderCompID", "XLFIX",
                "TargetCompID", "TTDEV", "ConnectionType", "initiator", "SocketConnectHost", "127.0.0.1", "SocketAcceptPort", port }) +
                "</session></sessions><monitors/></configuration>");
            Excel.Worksheet orders = null;
            SessionManagerForm form = null;
            UiThread.Run(() =>
            {
                // Opens the empty book.xls that the configuration names as its workbook.
                orders = (Excel.Worksheet)excel.Workbooks.Open(Path.Combine(dir, "book.xls")).Worksheets[1];
                string[] header = { "BeginString", "MsgType", "SenderCompID", "TargetCompID", "ClOrdID", "HandlInst", "Symbol", "Side", "OrderQty", "OrdType", "TransactTime" };
                // Field names in A to K of rows 1 and 5, orders in rows 2 and 6; ClOrdID is "C"
                // plus the row, giving C2 and C6, and OrderQty is written as the number 2.
                foreach (int row in new[] { 1, 5 }) orders.get_Range("A" + row, "K" + row).Value2 = header;
                foreach (int row in new[] { 2, 6 }) orders.get_Range("A" + row, "K" + row).Value2 = new object[] { "FIX.4.2", "D", "XLFIX", "TTDEV", "C" + row, "1", "ES", "1", 2.0, "1", "20261218-14:00:00" };
                addIn.OnConnection(excel, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
                // Type.EmptyTypes picks the overload that takes no parameters.
                typeof(Connect).GetMethod("InitializeManagerDialog", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(addIn, null);
                form = Manager;
                // Attached before OpenConfigFile, so no reply is missed.
                form.MessageRcvd += (s, e) => received.Add(e.Message.getHeader().getField(35));
                form.Show();
                form.OpenConfigFile(config);
            });
            // An out parameter cannot be assigned inside a lambda, so the sheet goes through a
            // local.
            sheet = orders;
            return form;
        }

        static void Expect(BlockingCollection<string> received, string type)
        {
            string got = null;
            // Skips other types; each take waits up to 10 seconds, and a timeout leaves got null
            // so the assert fails.
            while (received.TryTake(out got, 10000) && got != type) { }
            Assert.Equal(type, got);
        }

        // Send of a range (as a macro does) and Send from a right click, the replies written into their message sheets,
        // Log, StartAll/StopAll; closing the workbook resets its sheets' headers and closes the manager; the workbook saved
        // with its configuration and opened again has its sheets and names back and opens the manager on it.
        [Fact]
        public void SendsRangesAndTheRepliesFillTheirSheets()
        {
            var received = new BlockingCollection<string>();
            Excel.Worksheet orders;
            SessionManagerForm form = Open("Y", "10618", received, out orders);
            Excel.Workbook book = orders.Parent;
            // With AutoParsing Y, opening the configuration defined this named range for the
            // ExecutionReport table.
            Excel.Range reports = book.Names.Item("XLFiX_ExecutionReport", null, null).RefersToRange;
            Assert.Contains("ClOrdID", ((object[,])reports.Value2).Cast<object>());     // the sheet made for the table
            addIn.StartAll();
            Expect(received, "A");

            // A header row plus an order row, sent as a macro would send them.
            Assert.True(addIn.Send(orders.get_Range("A1", "K2")));
            // Right-clicking A5:K6 enables the command on the Row bar; executing the Cell bar's
            // command sends the selected rows.
            UiThread.Run(() => excel.RightClick(orders.get_Range("A5", "K6")));
            Assert.True(excel.CommandBars["Row"].Controls[1].Enabled);
            UiThread.Run(() => excel.CommandBars["Cell"].Controls[1].Execute());
            // This line goes into XLFiX.log and is checked after StopAll.
            addIn.Log("a macro's line", Logger.LogType.LOG_INFO);
            Func<object[]> clOrdIds = () =>
            {
                // Read again on every call, because the named range grows as reports are written.
                Excel.Range table = book.Names.Item("XLFiX_ExecutionReport", null, null).RefersToRange;
                // Value2 is a 2-D array whose Cast enumerates row by row, so the first
                // Columns.Count items are the header row; the zero-based index plus one is the
                // sheet column, e.g. index 4 gives column 5.
                int column = ((object[,])table.Value2).Cast<object>().Take(table.Columns.Count).ToList().IndexOf("ClOrdID") + 1;
                return Enumerable.Range(2, table.Rows.Count - 1).Select(r => ((Excel.Range)table[r, column]).Value2).ToArray();
            };
            UiThread.WaitFor(() => clOrdIds().Contains("C2") && clOrdIds().Contains("C6"));
            Assert.Contains("C6", clOrdIds());
            // The header row's colour index while the manager is open; after the workbook closes
            // it is back to 0.
            Assert.Equal(44, book.Names.Item("XLFiX_ExecutionReport", null, null).RefersToRange.get_Resize(1, null).Interior.ColorIndex);

            addIn.StopAll();
            Expect(received, "5");
            string log = File.ReadAllText(Path.Combine(dir, "store", "log", "XLFiX.log"));
            Assert.Contains("35=D\u000149=XLFIX", log);
            Assert.Contains("a macro's line", log);
            // Captured before closing, so it can be checked once the manager has reset it.
            Excel.Range header = book.Names.Item("XLFiX_ExecutionReport", null, null).RefersToRange.get_Resize(1, null);
            // Sheet names and defined names together, sorted, so the comparison ignores order.
            Func<string[]> kept = () => book.Worksheets.Select(s => s.Name).Concat(book.Names.Select(n => n.Name)).OrderBy(n => n).ToArray();
            string[] saved = kept();
            // Closing the workbook closes the manager and clears frmManager.
            UiThread.Run(() => { book.Save(); book.Close(); });
            Assert.Null(Manager);
            Assert.Equal(0, header.Interior.ColorIndex);
            UiThread.Run(() => book = excel.Workbooks.Open(Path.Combine(dir, "book.xls")));    // opened again, the manager opens on its configuration
            Assert.Equal(saved, kept());
            // E6 is the ClOrdID cell of the second order row, written before saving.
            Assert.Equal("C6", ((Excel.Worksheet)book.Worksheets[1]).get_Range("E6", null).Value2);
            // Reopening the workbook reopens the manager on the configuration saved with it.
            Assert.Equal("FIX Session Manager - " + Path.Combine(dir, "config.xml"), Manager.Text);
        }

        // Waits for a window of that caption, then acts on it on the UI thread.
        static void OnWindow(string caption, Action<Form> act)
        {
            Form window = null;
            // Up to 100 checks, 100 ms apart, for a visible form with that exact caption.
            for (int i = 0; i < 100 && window == null; i++, Thread.Sleep(100))
                UiThread.Run(() => window = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == caption));
            Assert.NotNull(window);
            UiThread.Run(() => act(window));
        }

        // The Logon tags range picked through the host's input box goes into the Logon sent; with no parsing into sheets,
        // a macro told of new messages gets a table's queued replies by Receive.
        [Fact]
        public void LogonTagsFromAPickedRangeAndReceiveOfTheReplies()
        {
            var received = new BlockingCollection<string>();
            Excel.Worksheet orders;
            SessionManagerForm form = Open("N", "10619", received, out orders);
            Control properties = null;
            UiThread.Run(() =>
            {
                orders.get_Range("A8", "A9").Value2 = new object[,] { { "383" }, { "8192" } };    // MaxMessageSize
                // Selecting the session node brings up its SessionPropertiesForm.
                var tree = (TreeView)All(form).First(c => c.Name == "treeViewMain");
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Sessions").Nodes[0];
                properties = All(form).OfType<SessionPropertiesForm>().First();
                // Walks up from the button, selecting every TabPage it lies on, so the button is
                // on the visible tab.
                for (Control page = All(properties).First(c => c.Name == "btnBrowse2"); page != null; page = page.Parent)    // its tab
                    if (page is TabPage) ((TabControl)page.Parent).SelectedTab = (TabPage)page;
                // Posted, so the input box the click opens does not block UiThread.Run.
                form.BeginInvoke((MethodInvoker)((Button)All(properties).First(c => c.Name == "btnBrowse2")).PerformClick);
            });
            OnWindow("Select Message List", box =>
            {
                // The typed address covers the tag in A8 and the value in A9.
                All(box).OfType<TextBox>().First().Text = "Sheet1!$A$8:$A$9";
                All(box).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
            string tags = "";
            // The box closes on its own thread, so this checks until the field holds the picked
            // address.
            for (int i = 0; i < 100 && tags == ""; i++, Thread.Sleep(100)) UiThread.Run(() => tags = All(properties).First(c => c.Name == "txtLogOnTags").Text);
            Assert.Equal("Sheet1!$A$8:$A$9", tags);
            UiThread.Run(() => ((Button)All(properties).First(c => c.Name == "btnApply")).PerformClick());
            var told = new ManualResetEvent(false);
            addIn.GetMessageEvents.OnMessage += () => told.Set();
            addIn.StartAll();
            Expect(received, "A");

            // Sent as the raw Value2 array rather than as a range.
            Assert.True(addIn.Send(orders.get_Range("A1", "K2").Value2));
            Assert.True(told.WaitOne(20000));
            MessageTable reports = addIn.Receive("ExecutionReport");
            // Up to 10 seconds of retries until the table has a row.
            for (int i = 0; i < 100 && reports.RowCount == 0; i++, Thread.Sleep(100)) reports = addIn.Receive("ExecutionReport");
            // Row 0 is the report for the first order, C2.
            Assert.Equal("C2", reports.Field("ClOrdID", 0));
            addIn.StopAll();
            Expect(received, "5");
            // The first log line that carries 383=8192 is a Logon, so the tag in A8 and the value
            // in A9 went into the Logon sent.
            Assert.Contains("35=A", File.ReadAllLines(Path.Combine(dir, "store", "log", "XLFiX.log")).First(l => l.Contains("383=8192")));
        }
    }
}
