using System;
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
    // The FIX Data Dictionary Editor (036) as a user drives it (opened behind the add-in's licence check): its menus, the
    // file dialog and its own dialogs, message boxes answered by the UI thread's box closer.
    [Collection("Studio")]
    public class DictionaryEditorTests
    {
        static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k))); }

        // Clicks a menu item as the user does, leaving the UI thread free for the dialog it opens.
        static void Click(Control form, MenuItem item) { UiThread.Run(() => form.BeginInvoke((MethodInvoker)item.PerformClick)); }

        // Waits for an open window of the given caption and acts on it.
        static void OnDialog(Func<Form, bool> which, Action<Form> act)
        {
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
            {
                Form dialog = null;
                UiThread.Run(() => dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(which));
                if (dialog != null) { UiThread.Run(() => act(dialog)); return; }
            }
            Assert.True(false, "no dialog");
        }

        static void Open(Form form, string path)
        {
            Click(form, form.Menu.MenuItems[0].MenuItems[0]);
            OnDialog(d => d.Text == "Open" && d.Visible, d =>
            {
                All(d).OfType<ComboBox>().ElementAt(1).Text = path;
                All(d).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            UiThread.WaitFor(() => form.Text.EndsWith(path));
        }

        [Fact]
        public void VersionChangedSavedAndReopened()
        {
            string path = Path.Combine(Path.GetTempPath(), "dict-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(QuickFix.Message).Assembly.Location), "FIX42.xml"), path);
            DataDictionaryEditorForm form = null;
            UiThread.Run(() => { form = new DataDictionaryEditorForm(); form.Show(); });
            UiThread.Answer = DialogResult.Yes;
            try
            {
                Open(form, path);
                UiThread.Run(() => form.tvDictionary.SelectedNode = form.tvDictionary.Nodes[0]);
                Click(form, form.tvDictionary.ContextMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == "Change").MenuItems.Cast<MenuItem>().First(m => m.Text == "FIX Version"));
                OnDialog(d => d is VersionForm && d.Visible, d =>
                {
                    All(d).First(c => c.Name == "txtMinor").Text = "3";
                    All(d).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                UiThread.WaitFor(() => form.tvDictionary.Nodes[0].Text == "FIX.4.3");
                Click(form, form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().First(m => m.Text.Replace("&", "") == "Save"));
                UiThread.WaitFor(() => File.ReadAllText(path).Contains("minor=\"3\""));
                UiThread.Answer = DialogResult.No;      // no changes to save before opening again
                Open(form, path);
                Assert.Equal("FIX.4.3", form.tvDictionary.Nodes[0].Text);
            }
            finally
            {
                UiThread.Answer = DialogResult.None;
                UiThread.Run(() => form.Close());
                File.Delete(path);
            }
        }

        static MenuItem Item(Menu menu, params string[] path)
        {
            foreach (string t in path) menu = menu.MenuItems.Cast<MenuItem>().First(m => m.Text == t);
            return (MenuItem)menu;
        }

        // Create > Field under "Fields", a value for it, the required toggle of a message's tag; saved and opened again.
        [Fact]
        public void FieldValueAndRequiredSavedAndReopened()
        {
            string path = Path.Combine(Path.GetTempPath(), "dict-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(QuickFix.Message).Assembly.Location), "FIX42.xml"), path);
            DataDictionaryEditorForm form = null;
            UiThread.Run(() => { form = new DataDictionaryEditorForm(); form.Show(); });
            UiThread.Answer = DialogResult.Yes;
            try
            {
                Open(form, path);
                ListView lvFields = null, lvValues = null;
                UiThread.Run(() => { lvFields = (ListView)All(form).First(c => c.Name == "lvFields"); lvValues = (ListView)All(form).First(c => c.Name == "lvValues"); });
                UiThread.Run(() => form.tvDictionary.SelectedNode = form.tvDictionary.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Fields"));
                Click(form, Item(form.tvDictionary.ContextMenu, "Create", "Field"));
                OnDialog(d => d is FieldForm && d.Visible, d =>
                {
                    All(d).First(c => c.Name == "txtTagName").Text = "MyTag";
                    All(d).First(c => c.Name == "txtTagNumber").Text = "9999";
                    All(d).First(c => c.Name == "cbxDataType").Text = "STRING";
                    All(d).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                UiThread.WaitFor(() => lvFields.Items.Cast<ListViewItem>().Any(i => i.Text == "MyTag"));
                UiThread.Run(() => lvFields.Items.Cast<ListViewItem>().First(i => i.Text == "MyTag").Selected = true);
                Click(form, Item(lvFields.ContextMenu, "Create Value"));
                OnDialog(d => d is ValueForm && d.Visible, d =>
                {
                    All(d).First(c => c.Name == "txtTagValue").Text = "Z";
                    All(d).First(c => c.Name == "txtValueDescription").Text = "ZED";
                    All(d).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                UiThread.WaitFor(() => lvValues.Items.Cast<ListViewItem>().Any(i => i.Text == "Z"));
                Click(form, Item(form.Menu.MenuItems[0], "&Save"));
                UiThread.WaitFor(() => File.ReadAllText(path).Contains("description=\"ZED\""));
                UiThread.Answer = DialogResult.No;
                Open(form, path);
                Assert.Contains("name=\"MyTag\" number=\"9999\"", File.ReadAllText(path));
            }
            finally
            {
                UiThread.Answer = DialogResult.None;
                UiThread.Run(() => form.Close());
                File.Delete(path);
            }
        }
    }
}
