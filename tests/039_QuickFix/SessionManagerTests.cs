/*
 * Drives SessionManagerForm end to end on the shared UI thread. Each test writes an XML
 * configuration of general, session and monitor parameters into its own temporary folder, or
 * builds one through the form's menus, then checks what reaches the MessageRcvd event, the message
 * tables, the log view, the log file and the saved files. The constructor starts a
 * TTAcceptor.Exchange on port 10617 so initiator sessions can log on over loopback. Dispose waits
 * until no SessionManagerForm is open before stopping it. Menu clicks are posted with BeginInvoke,
 * so a dialog a click opens leaves the test thread free to find and fill it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QuickFix;
using Tests.Studio;
using Xunit;

namespace Tests.XLFiX
{
    // The FIX Session Manager (039) as the add-in drives it (opened behind the add-in's licence check): a configuration
    // with one initiator session against the TT acceptor stand-in on loopback, started, a spreadsheet row sent; a monitor.
    [Collection("Studio")]
    public class SessionManagerTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) gives each test instance its own
        /// folder; Dispose deletes it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "xlfix-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// FIX42.xml is taken from beside the QuickFix assembly and used both by the acceptor and
        /// by every configuration written here.
        /// </summary>
        readonly string dictionary = Path.Combine(Path.GetDirectoryName(typeof(QuickFix.Message).Assembly.Location), "FIX42.xml");
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts and stops its own
        /// acceptor on the same port; the Studio collection keeps these tests from running at the
        /// same time.
        /// </summary>
        readonly TTAcceptor.Exchange exchange;

        public SessionManagerTests()
        {
            // The configurations' FileStore points here, and the tests later read
            // store/log/XLFiX.log from it.
            Directory.CreateDirectory(Path.Combine(dir, "store"));
            // An empty file, so the Workbook parameter names a file that exists.
            File.WriteAllText(Path.Combine(dir, "book.xls"), "");
            // The acceptor's SenderCompID TTDEV and TargetCompID XLFIX mirror the initiator
            // session in the configurations; UseDataDictionary=Y validates incoming messages
            // against the same FIX42.xml.
            File.WriteAllText(Path.Combine(dir, "acceptor.ini"), "[DEFAULT]\nConnectionType=acceptor\nSocketAcceptPort=10617\nHeartBtInt=30\n" +
                "FileStorePath=" + Path.Combine(dir, "acceptor") + "\nUseDataDictionary=Y\nDataDictionary=" + dictionary +
                "\n\n[SESSION]\nBeginString=FIX.4.2\nSenderCompID=TTDEV\nTargetCompID=XLFIX\n");
            // Started before any test body runs, so a session's Start can connect straight away.
            exchange = new TTAcceptor.Exchange(Path.Combine(dir, "acceptor.ini"));
            exchange.Start();
        }

        public void Dispose()
        {
            bool open = true;       // a closed form stops its sessions on another thread, then closes: the next test waits for it
            // Checks up to 300 times, 100 ms apart (about 30 seconds), and stops at the first
            // check that finds no form; OpenForms is read on the UI thread that owns the forms.
            for (int i = 0; i < 300 && open; i++, Thread.Sleep(100))
                UiThread.Run(() => open = System.Windows.Forms.Application.OpenForms.OfType<SessionManagerForm>().Any());
            exchange.Stop();
            // A failed delete, for example of a file still held open, is ignored so it cannot fail
            // the test.
            try { Directory.Delete(dir, true); } catch { }
        }

        static string Parameters(params string[] nameValues)
        {
            return string.Concat(Enumerable.Range(0, nameValues.Length / 2).Select(i => "<parameter name=\"" + nameValues[2 * i] + "\" value=\"" + nameValues[2 * i + 1] + "\"/>"));
        }

        [Fact]
        public void SessionLogsOnSendsARowAndTablesTheReplies()
        {
            string config = Path.Combine(dir, "config.xml");
            // LoggingLevel Detailed is set because the log view and XLFiX.log are checked at the
            // end; the session name is BeginString-SenderCompID-TargetCompID, the same name the
            // logout line at the end quotes.
            File.WriteAllText(config, "<configuration><general>" + Parameters("BeginString", "FIX.4.2", "FileStore", Path.Combine(dir, "store"),
                "DataDictionary", dictionary, "Workbook", Path.Combine(dir, "book.xls"), "LoggingLevel", "Detailed") +
                "</general><sessions><session name=\"FIX.4.2-XLFIX-TTDEV\">" + Parameters("BeginString", "FIX.4.2", "SenderCompID", "XLFIX",
                "TargetCompID", "TTDEV", "ConnectionType", "initiator", "SocketConnectHost", "127.0.0.1", "SocketAcceptPort", "10617") +
                "</session></sessions><monitors/></configuration>");
            // Filled from the thread that raises MessageRcvd and drained by the test with
            // timeouts, so neither side waits on the other.
            var received = new BlockingCollection<string>();
            SessionManagerForm form = null;
            UiThread.Run(() =>
            {
                form = new SessionManagerForm();
                form.Show();
                // Records tag 35 (MsgType) of each received header; the handler is attached before
                // OpenConfigFile and Start, so the Logon reply cannot be missed.
                form.MessageRcvd += (s, e) => received.Add(e.Message.getHeader().getField(35));
                form.OpenConfigFile(config);
                form.Start();
            });
            string type;
            // The first message must arrive within 10 seconds and be the Logon reply, A.
            Assert.True(received.TryTake(out type, 10000));
            Assert.Equal("A", type);

            // A 2 x 11 array with lower bounds 1, shaped like the Value2 of a two-row spreadsheet
            // range: row 1 holds field names, row 2 holds values.
            var rows = Array.CreateInstance(typeof(object), new[] { 2, 11 }, new[] { 1, 1 });
            string[] header = { "BeginString", "MsgType", "SenderCompID", "TargetCompID", "ClOrdID", "HandlInst", "Symbol", "Side", "OrderQty", "OrdType", "TransactTime" };
            // A NewOrderSingle (MsgType D) from XLFIX to TTDEV whose ClOrdID is C1.
            string[] row = { "FIX.4.2", "D", "XLFIX", "TTDEV", "C1", "1", "ES", "1", "2", "1", "20261218-14:00:00" };
            // Column i + 1 gets the name in row 1 and the value in row 2; for i = 0, BeginString
            // goes to [1,1] and FIX.4.2 to [2,1].
            for (int i = 0; i < header.Length; i++) { rows.SetValue(header[i], 1, i + 1); rows.SetValue(row[i], 2, i + 1); }
            form.SendMessages(rows, false);
            Assert.True(received.TryTake(out type, 10000));
            Assert.Equal("8", type);    // the order acknowledged (then filled)

            Table all = form.MessageTables.GetTable("AllMessages");
            // Shown rows and still-queued rows are summed, so the wait holds whether or not the
            // table has drained its queue yet.
            UiThread.WaitFor(() => all.RowCount + all.QueueCount >= 4);     // logons, the order and its acknowledgement
            UiThread.Run(() => form.Stop());
            // Later execution reports are skipped until the Logout, 5; each take waits up to 10
            // seconds, and a timeout leaves type null so the next assert fails.
            while (received.TryTake(out type, 10000) && type != "5") { }
            Assert.Equal("5", type);    // logged out
            UiThread.Run(() =>          // the log view (the Log node) shows the session's messages and lines, typed by the logger's names
            {
                // Sub-items 1 and 2 are joined with no separator, so an entry's type name runs
                // straight into its text, as the second assertion expects.
                var view = Logger.LogListView.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + i.SubItems[2].Text).ToList();
                // MsgType D, then the SOH separator, then SenderCompID XLFIX: the order's raw text
                // appears in the view.
                Assert.Contains(view, l => l.Contains("35=D\u000149=XLFIX"));
                Assert.Contains("INFO...Logging out session: FIX.4.2-XLFIX-TTDEV", view);
            });
            // The file log lies under the FileStore folder of the general parameters.
            string log = File.ReadAllText(Path.Combine(dir, "store", "log", "XLFiX.log"));
            Assert.Contains("35=D\u000149=XLFIX", log);
            UiThread.Run(() => form.Close());
        }

        [Fact]
        public void MonitorTailsAFixLogIntoAnHtmlArchive()
        {
            string fixLog = Path.Combine(dir, "fix.log"), archive = Path.Combine(dir, "archive"), config = Path.Combine(dir, "monitor.xml");
            Directory.CreateDirectory(archive);
            // A FIX 4.2 Logon from ME to THEM with MsgSeqNum (34), SendingTime (52) and HeartBtInt
            // (108) set.
            var logon = new QuickFix42.Logon();
            logon.getHeader().setField(49, "ME");
            logon.getHeader().setField(56, "THEM");
            logon.getHeader().setField(34, "1");
            logon.getHeader().setField(52, "20261218-14:00:00");
            logon.setField(108, "30");
            // A line that is not FIX comes first; the Logon follows behind a bracketed timestamp,
            // and only it carries THEM.
            File.WriteAllText(fixLog, "some line\n[20261218-14:00:00.000]" + logon.ToString() + "\n");
            // No sessions, one monitor whose name and CompIDs match the logged Logon and whose
            // Archive folder receives the HTML output.
            File.WriteAllText(config, "<configuration><general>" + Parameters("BeginString", "FIX.4.2", "FileStore", Path.Combine(dir, "store"),
                "DataDictionary", dictionary, "Workbook", Path.Combine(dir, "book.xls")) + "</general><sessions/><monitors><session name=\"FIX.4.2-ME-THEM\">" +
                Parameters("BeginString", "FIX.4.2", "SenderCompID", "ME", "TargetCompID", "THEM", "MonitorFileName", fixLog, "Archive", archive) +
                "</session></monitors></configuration>");
            SessionManagerForm form = null;
            // The constructor that takes a path opens that configuration; the form is never shown.
            UiThread.Run(() => { form = new SessionManagerForm(config); form.Start(); });
            // "*.htm*" matches both .htm and .html, in the archive folder or any folder below it.
            UiThread.WaitFor(() => Directory.GetFiles(archive, "*.htm*", SearchOption.AllDirectories).Any(f => File.ReadAllText(f).Contains("THEM")));
            UiThread.Run(() => { form.Stop(); form.Close(); });
            // Checked again after Stop and Close, so the archive file has to outlast the monitor.
            Assert.Contains(Directory.GetFiles(archive, "*.htm*", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains("THEM"));
        }

        /// <summary>
        /// Depth-first: each child comes before its own descendants, which reaches controls nested
        /// in panels and tab pages; the root itself is left out.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k))); }

        static MenuItem Item(Form form, string menu, string item)
        {
            // Menu texts include the & mnemonic markers; First throws when no menu or item has
            // that text.
            return form.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == menu).MenuItems.Cast<MenuItem>().First(m => m.Text == item);
        }

        static void Click(Form form, string menu, string item)
        {
            // Posted with BeginInvoke rather than run in place, so UiThread.Run returns even when
            // the click opens a modal dialog that the test thread must then fill.
            UiThread.Run(() => form.BeginInvoke((MethodInvoker)Item(form, menu, item).PerformClick));
        }

        // Gives the file dialog of that caption ("Save As", "Open") the path and presses its button.
        static void FileDialog(string caption, string path)
        {
            bool done = false;
            // Up to 100 tries, 100 ms apart.
            for (int i = 0; i < 100 && !done; i++, Thread.Sleep(100))
                UiThread.Run(() =>
                {
                    Form d = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == caption);
                    if (d == null) return;
                    // The dialog's second ComboBox is taken as its file-name box.
                    All(d).OfType<ComboBox>().ElementAt(1).Text = path;
                    // The button's text is the caption's first word: "Save As" gives Save, "Open"
                    // gives Open.
                    All(d).OfType<Button>().First(b => b.Text == caption.Split(' ')[0]).PerformClick();
                    done = true;
                });
            Assert.True(done);
        }

        // Checks on the UI thread until true, for at most ten seconds.
        static void Until(Func<bool> done)
        {
            bool ok = false;
            // The check runs on the UI thread, because the controls it reads belong to that
            // thread.
            for (int i = 0; i < 100 && !ok; i++, Thread.Sleep(100)) UiThread.Run(() => ok = done());
            Assert.True(ok);
        }

        // File > New, General filled in and applied, Edit > Create of a monitor, File > Save through the dialog.
        [Fact]
        public void NewConfigurationWithAMonitorSaved()
        {
            string config = Path.Combine(dir, "new.xml");
            SessionManagerForm form = null;
            TreeView tree = null;
            // The TreeView is found by its Name, treeViewMain, anywhere in the form.
            UiThread.Run(() => { form = new SessionManagerForm(); form.Show(); tree = (TreeView)All(form).First(c => c.Name == "treeViewMain"); });
            // Looks up a group, such as Monitors, among the root node's children.
            Func<string, TreeNode> node = text => tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == text);
            // Reset to None in finally, so later tests do not inherit it.
            UiThread.Answer = DialogResult.Yes;
            try
            {
                Click(form, "&File", "&New");
                // GeneralPropertiesForm is found among the form's child controls, not among the
                // top-level windows.
                Until(() => All(form).OfType<GeneralPropertiesForm>().Any(g => g.Visible));
                foreach (string store in new[] { "nowhere", "store" })
                    UiThread.Run(() =>     // a user fills in General first: a store folder that does not exist fails, the panel stays for a second try
                    {
                        Control general = All(form).OfType<GeneralPropertiesForm>().First();
                        string[] values = { "FIX.4.2", dictionary, Path.Combine(dir, store), Path.Combine(dir, "book.xls") };
                        // The four inputs are the text boxes left of x = 300 whose tops run from
                        // 16 to 112 in 32-pixel steps, and (Top - 16) / 32 picks the value: 16
                        // gets BeginString, 48 the dictionary, 80 the store, 112 the workbook.
                        foreach (TextBox t in All(general).OfType<TextBox>().Where(t => t.Left < 300 && t.Top <= 112 && t.Top >= 16).OrderBy(t => t.Top)) t.Text = values[(t.Top - 16) / 32];
                        All(general).OfType<Button>().First(b => b.Text == "Apply").PerformClick();
                        // The status bar text becomes the failure message.
                        Assert.True(general.Visible && All(form).First(c => c.Name == "panelMain").Visible, form.Controls.OfType<StatusBar>().First().Text);
                    });
                // The selection is assigned and read back, and this is retried until the tree
                // keeps it.
                Until(() => (tree.SelectedNode = node("Monitors")) == node("Monitors"));
                Click(form, "&Edit", "Create");
                // Create adds its item under the selected Monitors group.
                Until(() => node("Monitors").Nodes.Count == 1);
                Click(form, "&File", "&Save");
                // The configuration has no file yet, so Save goes through the Save As dialog.
                FileDialog("Save As", config);
                // The title ends with the path once the save has finished.
                UiThread.WaitFor(() => File.Exists(config) && form.Text.EndsWith(config));
                string saved = File.ReadAllText(config);
                Assert.Contains("<monitors>", saved);
            }
            finally
            {
                UiThread.Answer = DialogResult.None;
                UiThread.Run(() => form.Close());
            }
        }

        // Edit > Create of a session (deleted at once, then again, filled in and applied) and of a monitor; File > Save As,
        // Close and Open of the saved file; Edit > Delete of both; File > Exit, saving the change.
        [Fact]
        public void SessionAndMonitorCreatedSavedReopenedAndDeleted()
        {
            string config = Path.Combine(dir, "general.xml"), saved = Path.Combine(dir, "saved.xml");
            File.WriteAllText(config, "<configuration><general>" + Parameters("BeginString", "FIX.4.2", "FileStore", Path.Combine(dir, "store"),
                "DataDictionary", dictionary, "Workbook", Path.Combine(dir, "book.xls")) + "</general><sessions/><monitors/></configuration>");
            SessionManagerForm form = null;
            TreeView tree = null;
            UiThread.Run(() => { form = new SessionManagerForm(config); form.Show(); tree = (TreeView)All(form).First(c => c.Name == "treeViewMain"); });
            Func<string, TreeNode> node = text => tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == text);
            // "Sessions" selects the group itself; "Sessions/" selects its first child.
            Func<string, TreeNode> select = text => { TreeNode n = node(text.Split('/')[0]); if (text.Contains("/")) n = n.Nodes[0]; Until(() => (tree.SelectedNode = n) == n); return n; };
            // Clicked in place rather than posted, so Run returns its list when the click is done.
            Func<List<string>> delete = () => UiThread.Run(() => Item(form, "&Edit", "Delete").PerformClick());    // the boxes it showed
            // Requires the group to be empty, then creates one item, sets the named controls' Text
            // from the name, value pairs and applies; a group therefore holds at most one item at
            // a time.
            Action<string, string[]> create = (root, values) =>
            {
                Until(() => select(root).Nodes.Count == 0);
                Click(form, "&Edit", "Create");
                Until(() => node(root).Nodes.Count == 1);
                UiThread.Run(() =>
                {
                    for (int i = 0; i < values.Length; i += 2) All(form).First(c => c.Name == values[i]).Text = values[i + 1];
                    All(form).OfType<Button>().First(b => b.Name == "btnApply").PerformClick();
                });
            };
            UiThread.Answer = DialogResult.Yes;
            try
            {
                // Created and then deleted at once; deleting shows exactly one box, Delete
                // Session.
                create("Sessions", new string[0]);      // a new session's placeholders left as they are
                select("Sessions/");
                Assert.Equal(new[] { "Delete Session" }, delete());
                // These CompIDs give the session name FIX.4.2-XLFIX-TTDEV, which is asserted after
                // reopening.
                create("Sessions", new[] { "txtSenderCompId", "XLFIX", "txtTargetCompId", "TTDEV", "txtHost", "127.0.0.1" });
                create("Monitors", new[] { "txtSenderCompId", "ME", "txtTargetCompId", "THEM", "txtMonitorFile", Path.Combine(dir, "fix.log"), "txtArchive", dir });
                Click(form, "&File", "Save &As");
                FileDialog("Save As", saved);
                UiThread.WaitFor(() => File.Exists(saved) && form.Text.EndsWith(saved));
                Click(form, "&File", "&Close");
                // Closing the configuration empties the tree.
                Until(() => tree.Nodes.Count == 0);
                Click(form, "&File", "&Open");
                FileDialog("Open", saved);
                // Opening is complete once the tree is back and the saved monitor is under
                // Monitors.
                Until(() => tree.Nodes.Count > 0 && node("Monitors").Nodes.Count == 1);
                Assert.Equal("FIX.4.2-XLFIX-TTDEV", select("Sessions/").Text);
                // The host comes back from the saved file.
                UiThread.Run(() => Assert.Equal("127.0.0.1", All(form).First(c => c.Name == "txtHost").Text));
                delete();
                select("Monitors/");
                delete();
                Until(() => node("Sessions").Nodes.Count + node("Monitors").Nodes.Count == 0);
                // Exit with the Yes answer saves the deletions into saved.xml, so XLFIX is gone
                // from it.
                Click(form, "&File", "E&xit");
                Until(() => form.IsDisposed || !form.Visible);
                Assert.DoesNotContain("XLFIX", File.ReadAllText(saved));
            }
            finally
            {
                UiThread.Answer = DialogResult.None;
                UiThread.Run(() => form.Close());
            }
        }
    }
}
