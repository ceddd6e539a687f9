/*
 * Drives the Studio's account, message board, log and update jobs through its own windows on the
 * UI thread supplied by StudioStartTests.OnUiThread, against the web services fixture. Private
 * fields and event handlers of the forms are reached by reflection, so a handler runs as if its
 * button had been pressed. Dialog answers, the remembered logon, the log-sending flag and the
 * cross-thread check are shared settings, so tests that change them restore them in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CynoNo.Fusion.Studio;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Xunit;

namespace Tests.Studio
{
    // The account, message board and system log jobs from the Studio's own windows, on the web services stand-in.
    [Collection("Studio")]
    public class AccountJobTests : IClassFixture<WebServicesFixture>
    {
        /// <summary>
        /// Binding flags for private instance members, the only kind Field and Click look up.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly WebServicesFixture services;
        public AccountJobTests(WebServicesFixture services) { this.services = services; }

        /// <summary>
        /// Reads a private field of the object's runtime type and casts it to T.
        /// </summary>
        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }
        /// <summary>
        /// Invokes a private handler with a null sender and empty event arguments.
        /// </summary>
        static void Click(object o, string handler) { o.GetType().GetMethod(handler, Private).Invoke(o, new object[] { null, EventArgs.Empty }); }

        [Fact]
        public void SignUpOpensTheNewAccountPageAndTheLogonIsRemembered()
        {
            try
            {
                // The whole test body runs on the main window's UI thread.
                StudioStartTests.OnUiThread(main =>
                {
                    FormLogon logon = main.MdiChildren.OfType<FormLogon>().Single();
                    Click(logon, "buttonSubscribe_Click");      // Sign Up
                    FormUser page = main.MdiChildren.OfType<FormUser>().Single();
                    Assert.True(Field<Control>(page, "buttonCreate").Visible);
                    WebServicesTests.CreateAccount("keeper");
                    Global.Session = "";
                    // Ticking Remember before logging on is what stores the login and password for
                    // the next start.
                    Field<CheckEdit>(logon, "checkRemember").Checked = true;
                    StudioStartTests.Logon(main, "keeper", "secret1");
                    // A new logon window stands for the next start and must show the stored login
                    // and password.
                    using (FormLogon next = new FormLogon())   // the next start's logon window
                    {
                        next.Show();
                        Assert.Equal("keeper", Field<TextEdit>(next, "textEditLogin").Text);
                        Assert.Equal("secret1", Field<TextEdit>(next, "textEditPass").Text);
                    }
                });
            }
            finally { Registry.CurrentUser.DeleteSubKeyTree(@"Software\CynoNo\StockFusion\Studio\Logon", false); }
        }

        [Fact]
        public void MessageBoardOpensFromTheTrayBalloonAndPosts()
        {
            StudioStartTests.OnUiThread(main =>
            {
                WebServicesTests.CreateAccount("boarder");
                // The chat form is not an MDI child, so it is looked up among the application's
                // open forms.
                Click(main, "notifyMessage_Click");
                FormChat chat = Application.OpenForms.OfType<FormChat>().Single();
                // Closing the chat in finally keeps a later Single lookup from finding two chat
                // forms.
                try
                {
                    ControlMessage board = Field<ControlMessage>(chat, "controlMessages");
                    UiThread.WaitFor(() => board.AllowSend);    // the account's history is read
                    Field<Control>(board, "memoMessage").Text = "a question";
                    Click(board, "buttonSend_Click");
                    RichTextBox text = Field<RichTextBox>(board, "richTextMessage");
                    UiThread.WaitFor(() => text.Text.Contains("a question"));
                    // The posted message appears in the board prefixed by the account name.
                    Assert.StartsWith("boarder", text.Text);
                }
                finally { chat.Close(); }
            });
        }

        [Fact]
        public void SystemLogListsTheLogAndSendUploadsItOnExit()
        {
            CynoNo.Util.Debug.Log("a line for the log window");
            Global.Login = "sender";
            try
            {
                StudioStartTests.OnUiThread(main =>
                {
                    FormLog log = main.ShowFormLog();
                    // Column 1 of the log table holds the message text.
                    Assert.Contains(Field<DataTable>(log, "DataLog").Rows.Cast<DataRow>(), r => r[1].ToString().Contains("a line for the log window"));
                    Click(log, "buttonSend_Click");
                    // Calls the main window's closing handler directly with an application-exit
                    // reason, the point at which the upload happens.
                    main.GetType().GetMethod("FormMain_Closing", Private).Invoke(main, new object[] { main, new FormClosingEventArgs(CloseReason.ApplicationExitCall, false) });
                });
            }
            finally { Global.bSendLogs = false; }
            // Exactly one file reaches the upload folder, named from the login followed by an
            // underscore.
            Assert.StartsWith("sender_", Path.GetFileName(Directory.GetFiles(Path.Combine(services.Data, "upload")).Single()));
        }

        [Fact]
        public void UpdateIsDownloadedAndCanBeDownloadedAgain()
        {
            // 30000 bytes counting 0 to 255 over and over, since the cast to byte keeps the low
            // eight bits.
            byte[] update = Enumerable.Range(0, 30000).Select(i => (byte)i).ToArray();
            Directory.CreateDirectory(Path.Combine(services.Data, "update"));
            File.WriteAllBytes(Path.Combine(services.Data, "update", "StudioUpdate.zip"), update);
            File.Delete(Path.Combine(Global.DownloadPath, "StudioUpdate.zip"));
            List<string> boxes = new List<string>();
            // Answering No skips installing after the download.
            UiThread.Answer = DialogResult.No;      // not installed now
            Control.CheckForIllegalCrossThreadCalls = true;     // the progress and the answers are the window's, on its thread
            try
            {
                StudioStartTests.OnUiThread(main =>
                {
                    FormLog log = main.ShowFormLog();
                    // The download runs twice (n = 2, then 4), each run showing two boxes, so the
                    // second run checks that an existing download can be fetched again.
                    for (int n = 2; n <= 4; n += 2)
                    {
                        log.DownloadUpdate("http://tracker.example/tracker/update/StudioUpdate.zip");
                        UiThread.WaitFor(() => UiThread.Shown.Count == n);
                    }
                    boxes.AddRange(UiThread.Shown);
                    // an update past 21 MB: 22 of 25 MB read
                    log.GetType().GetMethod("DownloadProgressCallback", Private).Invoke(log, new object[] { 22000000, 25000000 });
                    // 22000000 × 100 is beyond the Int32 range, so the expected 88 (22 of 25 MB)
                    // requires the percentage be computed without overflowing 32-bit arithmetic.
                    Assert.Equal(88, Field<ProgressBarControl>(log, "progressDownload").Position);
                });
            }
            finally { UiThread.Answer = DialogResult.None; Control.CheckForIllegalCrossThreadCalls = false; }
            // Each download shows the update box and then an error box.
            Assert.Equal(new[] { "Update application", "Error", "Update application", "Error" }, boxes);
            // The downloaded file must match the served bytes exactly.
            Assert.Equal(update, File.ReadAllBytes(Path.Combine(Global.DownloadPath, "StudioUpdate.zip")));
        }
    }
}
