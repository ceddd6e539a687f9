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
    }
}