/*
 * Runs a separate web services process on a loopback port for this test class and points
 * WebRequest.DefaultWebProxy at it, so the Studio's account, password, logon, message board, news
 * and log upload calls reach it. The fixture's Data folder is handed to that process, and tests
 * read its mail and upload subfolders and write the news page into it. Most tests act on the UI
 * thread through UiThread.Run, which returns the captions of the message boxes closed during the
 * call, and compare those captions. Accounts live as long as the fixture, so each test uses its
 * own login, and creating an existing login fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using CynoNo.Fusion.Studio;
using CynoNo.Util.Interop;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Xunit;

namespace Tests.Studio
{
    // The web services stand-in, started on a free local port; the Studio reaches it as its proxy (what its
    // .config sets, set here for this port).
    public class WebServicesFixture : IDisposable
    {
        /// <summary>
        /// A unique folder for each fixture, deleted with all its contents in Dispose.
        /// </summary>
        public readonly string Data = Path.Combine(Path.GetTempPath(), "webservices-" + Guid.NewGuid().ToString("N"));
        readonly Process server;
        /// <summary>
        /// Captured at construction so Dispose can put the earlier proxy back.
        /// </summary>
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        public WebServicesFixture()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // server can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.Combine(Path.GetDirectoryName(typeof(WebServicesFixture).Assembly.Location), "StudioWebServices.exe");
            // Passes the server its path, port and data folder; standard output is redirected so
            // its first line can be read.
            server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{Data}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line, so no request is made before it
            // listens.
            server.StandardOutput.ReadLine();   // listening
            // Requests without a proxy of their own now go through the server on that port.
            WebRequest.DefaultWebProxy = new WebProxy("http://localhost:" + port);
        }

        public void Dispose()
        {
            // Restored before the kill so later tests do not send requests to a closed port.
            WebRequest.DefaultWebProxy = proxy;
            server.Kill();
            Directory.Delete(Data, true);
        }
    }

    [Collection("Studio")]
    public class WebServicesTests : IClassFixture<WebServicesFixture>
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// One fixture, and so one server and one data folder, is shared by all tests in this
        /// class.
        /// </summary>
        readonly WebServicesFixture services;
        public WebServicesTests(WebServicesFixture services) { this.services = services; }

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }
        static void Click(object form, string handler) { form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty }); }
        /// <summary>
        /// Writes Text through the Control base, so it works for text edits and memos alike.
        /// </summary>
        static void Set(object form, string edit, string text) { Field<Control>(form, edit).Text = text; }

        // An account made on the account page as a new user fills it in; its logon session is current.
        internal static FormUser CreateAccount(string login)
        {
            FormUser form = new FormUser();
            // Puts the page in create mode; the fields below are what a new user types in.
            form.ShowUserCreate();
            foreach (var field in new Dictionary<string, string> { ["textEditLogin"] = login, ["textEditEMail"] = login + "@mail.example",
                ["textEditPass"] = "secret1", ["textEditConfirm"] = "secret1", ["textEditFirstName"] = "Ann " + login,
                ["textEditLastName"] = "Lee", ["textEditOrganization"] = "Acme", ["textEditPosition"] = "Analyst",
                ["textEditAddress"] = "1 Main St", ["textEditCity"] = "Springfield", ["textEditZIP"] = "12345",
                ["textEditState"] = "IL", ["textEditCountry"] = "US", ["textEditPhone"] = "555-0100" })
                Set(form, field.Key, field.Value);
            // On success the page reads the account back, as the login check after this call
            // shows.
            Click(form, "buttonCreate_Click");
            return form;
        }

        static FormUser ReadAccount()
        {
            FormUser form = new FormUser();
            form.ShowUserUpdate();
            // Initial mode fills the page from the current session; after Logoff the login comes
            // back empty.
            form.UpdateForm(EUpdateMode.Initial);
            return form;
        }

        [Fact]
        public void AccountPageCreatesReadsBackAndUpdatesTheAccount()
        {
            List<string> boxes = UiThread.Run(() =>
            {
                FormUser form = CreateAccount("creator");
                Assert.Equal("creator", Field<TextEdit>(form, "textEditLogin").Text);   // read back after creation
                Assert.Equal("Not licensed", Field<Control>(form, "labelLicenseStatus").Text);
                Assert.NotEqual("", Field<Control>(form, "labelRegistrationDate").Text);

                Set(form, "textEditCity", "Shelbyville");
                Click(form, "buttonUpdate_Click");
                FormUser read = ReadAccount();
                Assert.Equal("Shelbyville", Field<TextEdit>(read, "textEditCity").Text);
                Assert.Equal("creator@mail.example", Field<TextEdit>(read, "textEditEMail").Text);

                // The same login a second time gives the error label and the third box, "Error".
                FormUser again = CreateAccount("creator");
                Assert.StartsWith("Error: User with such login already exists", Field<Control>(again, "labelError").Text);
            });
            Assert.Equal(new[] { "Registration successfull", "Update successfull", "Error" }, boxes);
        }

        [Fact]
        public void SetPasswordReplacesTheStoredOne()
        {
            // The registry key FormLogon saves to; removed in finally, and the false argument
            // means an absent key does not throw.
            const string key = @"Software\CynoNo\StockFusion\Studio\Logon";
            try
            {
                List<string> boxes = UiThread.Run(() =>
                {
                    FormUser form = CreateAccount("changer");
                    FormLogon logon = new FormLogon();     // remembers the logon as a successful one does
                    Set(logon, "textEditLogin", "changer");
                    Set(logon, "textEditPass", "secret1");
                    // SaveSettings stores the login and password as a successful logon would,
                    // before the password is changed.
                    logon.GetType().GetMethod("SaveSettings", Private).Invoke(logon, null);

                    Field<CheckEdit>(form, "checkResetPass").Checked = true;
                    // Ticking the reset box shows the current password in the password field.
                    Assert.Equal("secret1", Field<TextEdit>(form, "textEditPass").Text);
                    Set(form, "textEditPass", "secret2");
                    Set(form, "textEditConfirm", "secret2");
                    Click(form, "buttonSetPass_Click");
                    Assert.Equal("", Field<Control>(form, "labelError").Text);
                });
                Assert.Equal("Password changed", boxes.Last());
                // Global.Logon returns an empty string on failure: the old password is refused and
                // the new one accepted.
                Assert.Equal("", Global.Logon("changer", "secret1"));
                Assert.NotEqual("", Global.Logon("changer", "secret2"));
            }
            finally { Registry.CurrentUser.DeleteSubKeyTree(key, false); }
        }

        [Fact]
        public void LostPasswordIsMailedAsANewOne()
        {
            List<string> boxes = UiThread.Run(() =>
            {
                CreateAccount("forgetful");
                FormPassword form = new FormPassword();
                Set(form, "textEditFirstName", "Ann forgetful");
                Set(form, "textEditLastName", "Lee");
                Set(form, "textEditOrganization", "Acme");
                // The account was made with "Analyst", so this first send is refused and the retry
                // with "Analyst" passes.
                Set(form, "textEditPosition", "Manager");
                Click(form, "buttonSend_Click");
                Assert.Equal("User data are incorrect. Please try again.", Field<Control>(form, "labelError").Text);
                Set(form, "textEditPosition", "Analyst");
                Click(form, "buttonSend_Click");
            });
            Assert.Equal("Mail sent", boxes.Last());
            // The server writes each mail to mail/<login>.txt under Data.
            string mail = File.ReadAllText(Path.Combine(services.Data, "mail", "forgetful.txt"));
            Assert.Contains("To: forgetful@mail.example", mail);
            Assert.Equal("", Global.Logon("forgetful", "secret1"));
            // Substring(10) drops the ten characters of "Password: ", leaving the new password
            // sent by mail.
            Assert.NotEqual("", Global.Logon("forgetful", mail.Split('\n').Single(l => l.StartsWith("Password: ")).Substring(10)));
        }

        [Fact]
        public void LogonOpensASessionLogoffEndsItAndTheLicenceIsRefused()
        {
            UiThread.Run(() => CreateAccount("visitor"));
            Assert.Equal("", Global.Logon("visitor", "wrong pass"));
            // The account has no licence, so the Guard logon fails even with the right password.
            Assert.False(Guard.Logon("StockFusion Studio", "visitor", "secret1"));
            Assert.NotEqual("", Global.Logon("visitor", "secret1"));
            UiThread.Run(() => Assert.Equal("visitor", Field<TextEdit>(ReadAccount(), "textEditLogin").Text));
            Global.Logoff();
            UiThread.Run(() => Assert.Equal("", Field<TextEdit>(ReadAccount(), "textEditLogin").Text));
        }

        [Fact]
        public void UnlicensedLogonIsSentToTheAccountPage()
        {
            UiThread.Run(() => CreateAccount("member"));
            // Session is cleared as well, so the start below must log on afresh.
            Global.Logoff();
            Global.Session = "";
            StudioStartTests.OnUiThread(main =>
            {
                StudioStartTests.Logon(main, "member", "secret1");
                Assert.False(Global.bLicensed);
                Assert.Contains(main.MdiChildren, f => f is FormUser && f.Visible);
                Assert.All(Field<DevExpress.XtraBars.Ribbon.RibbonControl>(main, "mainRibbon").Pages.Cast<DevExpress.XtraBars.Ribbon.RibbonPage>(),
                    p => Assert.False(p.Visible));
            });
        }

        [Fact]
        public void MessageBoardPostsAndShowsMessages()
        {
            UiThread.Run(() =>
            {
                CreateAccount("poster");
                // CreateAccount leaves the new account's session current; both are kept so the
                // board can switch users.
                string poster = Global.Session;
                CreateAccount("reader");
                string reader = Global.Session;
                using (Form board = new Form())
                using (ControlMessage chat = new ControlMessage())
                {
                    board.Controls.Add(chat);
                    board.Show();
                    Global.Session = poster;
                    Set(chat, "memoMessage", "to support only");
                    // With bLicensed false the message goes to support only; the memo clears once
                    // it is sent.
                    Click(chat, "buttonSend_Click");      // unlicensed: to support
                    Assert.Equal("", Field<Control>(chat, "memoMessage").Text);
                    RichTextBox text = Field<RichTextBox>(chat, "richTextMessage");
                    UiThread.WaitFor(() => text.Text.Contains("to support only"));
                    // Licensed only for this send, then unset at once so the flag does not leak
                    // into later steps.
                    Global.bLicensed = true;             // what a successful logon sets
                    Set(chat, "memoMessage", "hello {all}");
                    Click(chat, "buttonSend_Click");
                    Global.bLicensed = false;
                    UiThread.WaitFor(() => text.Text.Contains("hello {all}"));
                    // Messages appear in sending order: the support message comes before the
                    // public one.
                    Assert.True(text.Text.IndexOf("to support only") < text.Text.IndexOf("hello {all}"));
                    Assert.True(chat.AllowSend);
                }
                using (Form board = new Form())
                using (ControlMessage chat = new ControlMessage())
                {
                    board.Controls.Add(chat);
                    board.Show();
                    Global.Session = reader;
                    chat.UpdateChat();
                    RichTextBox text = Field<RichTextBox>(chat, "richTextMessage");
                    UiThread.WaitFor(() => text.Text.Contains("hello {all}"));
                    Assert.StartsWith("poster", text.Text);
                    // The reader sees the poster's public message first, but not the support-only
                    // one.
                    Assert.DoesNotContain("to support only", text.Text);
                }
            });
        }

        [Fact]
        public void NewsPanelKeepsTheServedNews()
        {
            File.WriteAllText(Path.Combine(services.Data, "News.html"), "<html><body><h3>Product news</h3><p>Version 2 is out.</p></body></html>");
            string cached = Global.CachePath + "\\News.html";
            // Deleted so the wait below sees a copy written by this run.
            File.Delete(cached);
            UiThread.Run(() =>
            {
                using (Form form = new Form())
                using (ControlNews news = new ControlNews())
                {
                    form.Controls.Add(news);
                    form.Show();
                    // The control is disposed as soon as the cache file appears.
                    UiThread.WaitFor(() => File.Exists(cached));
                }
            });
            Assert.Contains("Version 2 is out.", File.ReadAllText(cached));
            Assert.StartsWith("<!-- saved from url=(0014)about:internet -->", File.ReadAllText(cached));    // shown in the internet zone
        }

        [Fact]
        public void LogIsUploadedAsAZip()
        {
            // A logged line so the log has content to upload.
            CynoNo.Util.Debug.Log("a line for support");
            Global.Login = "uploader";
            Global.SendLog();
            // The server keeps exactly one file for this upload, named with the login "uploader"
            // and an underscore first.
            string stored = Directory.GetFiles(Path.Combine(services.Data, "upload")).Single();
            Assert.StartsWith("uploader_", Path.GetFileName(stored));
            // The stored upload must match, byte for byte, the zip left in TempPath under the same
            // name.
            Assert.Equal(File.ReadAllBytes(Global.TempPath + "\\" + Path.GetFileName(stored)), File.ReadAllBytes(stored));
        }
    }
}
