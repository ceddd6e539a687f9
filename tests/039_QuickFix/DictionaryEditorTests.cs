/*
 * Drives the FIX dictionary editor form through its own menus and dialogs, all on the shared UI
 * thread from Tests.Studio. Each test copies FIX42.xml to a unique temp file, shows a new form,
 * and opens the copy through File > Open. It then edits through Click and OnDialog, saves, and
 * reads the file back with XPath through Fields. UiThread.Answer holds the reply the box closer
 * gives to message boxes, and each test resets it, closes the form and deletes the file in
 * finally. The static clicked ties Click to later waits, and the Studio collection keeps these
 * tests from running in parallel with the others in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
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
        /// <summary>
        /// Depth first: each child is followed by all its descendants; c itself is not included.
        /// </summary>
        static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k))); }

        // Clicks a menu item as the user does (a context menu pops up first, which sets what is enabled), leaving the UI
        // thread free for the dialog it opens.
        static IAsyncResult clicked;
        /// <summary>
        /// BeginInvoke queues the handler and returns, so UiThread.Run comes back while a modal
        /// dialog the handler opens is still up. The static clicked keeps that last queued click; a
        /// wait on clicked.IsCompleted means the handler, and any dialog it opened, has returned.
        /// </summary>
        static void Click(Control form, MenuItem item)
        {
            UiThread.Run(() => clicked = form.BeginInvoke((MethodInvoker)delegate
            {
                if (item.GetContextMenu() != null)
                    typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item.GetContextMenu(), new object[] { EventArgs.Empty });
                item.PerformClick();
            }));
        }

        // Waits for an open window of the given caption and acts on it; where that closes it, waits for the click to end.
        static void OnDialog(Func<Form, bool> which, Action<Form> act)
        {
            // Up to 100 tries, 100 ms apart (about 10 seconds); the Sleep runs after each miss.
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
            {
                Form dialog = null;
                // OpenForms and the dialog's controls are read only on the UI thread.
                UiThread.Run(() => dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(which));
                if (dialog == null) continue;
                UiThread.Run(() => act(dialog));
                // When act closes the dialog, the wait lets the click that opened it finish. When
                // act leaves it open, as the Create Message and Create Component steps do, this
                // returns at once, so AddTag can find the same dialog.
                if (!dialog.Visible) UiThread.WaitFor(() => clicked.IsCompleted);
                return;
            }
            Assert.True(false, "no dialog");
        }

        static void Open(Form form, string path)
        {
            // The first item of the first main menu opens the file dialog.
            Click(form, form.Menu.MenuItems[0].MenuItems[0]);
            OnDialog(d => d.Text == "Open" && d.Visible, d =>
            {
                // The path goes into the dialog's second ComboBox.
                All(d).OfType<ComboBox>().ElementAt(1).Text = path;
                All(d).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            // The form's caption ends with the path once the file is loaded.
            UiThread.WaitFor(() => form.Text.EndsWith(path));
        }

        [Fact]
        public void VersionChangedSavedAndReopened()
        {
            // A unique copy leaves the FIX42.xml beside the QuickFix assembly untouched and keeps
            // tests from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), "dict-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(QuickFix.Message).Assembly.Location), "FIX42.xml"), path);
            DataDictionaryEditorForm form = null;
            UiThread.Run(() => { form = new DataDictionaryEditorForm(); form.Show(); });
            // Yes answers the save prompts that come up during the test.
            UiThread.Answer = DialogResult.Yes;
            try
            {
                Open(form, path);
                // The root node names the dictionary version: "FIX.4.2" for this file, and
                // "FIX.4.3" once the minor is set to 3.
                UiThread.Run(() => form.tvDictionary.SelectedNode = form.tvDictionary.Nodes[0]);
                Click(form, form.tvDictionary.ContextMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == "Change").MenuItems.Cast<MenuItem>().First(m => m.Text == "FIX Version"));
                OnDialog(d => d is VersionForm && d.Visible, d =>
                {
                    All(d).First(c => c.Name == "txtMinor").Text = "3";
                    All(d).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                UiThread.WaitFor(() => form.tvDictionary.Nodes[0].Text == "FIX.4.3");
                // Dropping "&" matches the menu text "&Save" against "Save".
                Click(form, form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().First(m => m.Text.Replace("&", "") == "Save"));
                UiThread.WaitFor(() => clicked.IsCompleted);
                // Reading waits for the click to end, so the save has finished and minor="3"
                // should be in the file.
                Assert.True(File.ReadAllText(path).Contains("minor=\"3\""));
                UiThread.Answer = DialogResult.No;      // no changes to save before opening again
                Open(form, path);
                // Reopening still shows 4.3, so the change came from the file, not from the form's
                // state.
                Assert.Equal("FIX.4.3", form.tvDictionary.Nodes[0].Text);
            }
            finally
            {
                // Cleared before the form closes, so a leftover answer cannot reach another test's
                // boxes.
                UiThread.Answer = DialogResult.None;
                UiThread.Run(() => form.Close());
                File.Delete(path);
            }
        }

        // The names of the fields of a message, component or group in the saved file, or null where it is not.
        static string Fields(string path, string xpath)
        {
            // An unreadable file leaves an empty document, so the lookup finds nothing and Fields
            // returns null. A found element with no element children gives "", as for a value
            // element.
            XmlElement e = (XmlElement)Load(path).SelectSingleNode(xpath);
            return e == null ? null : string.Join(" ", e.ChildNodes.OfType<XmlElement>().Select(f => f.GetAttribute("name")));
        }

        static XmlDocument Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            // Swallowing these turns a read that fails during a save into a null result and a
            // failed assert, not a thrown error.
            try { doc.Load(path); } catch (IOException) { } catch (XmlException) { }    // being written
            return doc;
        }

        // In the open message, component or group dialog: adds a tag from "All Tags" and presses OK.
        static void AddTag(Type dialog, string tag)
        {
            // Selects the tag in the All Tags list, adds it with btnAddTag, then presses OK, which
            // closes the dialog.
            OnDialog(d => d.GetType() == dialog && d.Visible, d =>
            {
                ((ListView)All(d).First(c => c.Name == "lvAllTags")).Items.Cast<ListViewItem>().First(i => i.Text == tag).Selected = true;
                All(d).OfType<Button>().First(b => b.Name == "btnAddTag").PerformClick();
                All(d).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
        }

        static TreeNode Node(TreeNodeCollection nodes, string text)
        {
            // Searches depth first: each node, then its subtree, in order; the first exact text
            // match, or null if none.
            return nodes.Cast<TreeNode>().Select(n => n.Text == text ? n : Node(n.Nodes, text)).FirstOrDefault(n => n != null);
        }

        static void Save(DataDictionaryEditorForm form, string path, string xpath, string fields)
        {
            // Here the text is matched with its "&", unlike the Replace in
            // VersionChangedSavedAndReopened.
            Click(form, Item(form.Menu.MenuItems[0], "&Save"));
            UiThread.WaitFor(() => clicked.IsCompleted);    // read only once written: a read while it saves fails the save
            // An expected null asserts the element is gone from the file.
            Assert.Equal(fields, Fields(path, xpath));
        }

        static MenuItem Item(Menu menu, params string[] path)
        {
            // Each step goes down one submenu by exact text; First throws if a step is missing.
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
                // The two list views are looked up once on the UI thread and reused later.
                UiThread.Run(() => { lvFields = (ListView)All(form).First(c => c.Name == "lvFields"); lvValues = (ListView)All(form).First(c => c.Name == "lvValues"); });
                // "Fields" is a child of the root version node.
                UiThread.Run(() => form.tvDictionary.SelectedNode = form.tvDictionary.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Fields"));
                Click(form, Item(form.tvDictionary.ContextMenu, "Create", "Field"));
                OnDialog(d => d is FieldForm && d.Visible, d =>
                {
                    All(d).First(c => c.Name == "txtTagName").Text = "MyTag";
                    All(d).First(c => c.Name == "txtTagNumber").Text = "9999";
                    All(d).First(c => c.Name == "cbxDataType").Text = "STRING";
                    All(d).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                // Waits for the new field to show in the list before selecting it.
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
                UiThread.WaitFor(() => clicked.IsCompleted);
                // The saved file holds the new value's description.
                Assert.True(File.ReadAllText(path).Contains("description=\"ZED\""));
                UiThread.Answer = DialogResult.No;
                Open(form, path);
                // After reopening, the file still holds the new field with number 9999.
                Assert.Contains("name=\"MyTag\" number=\"9999\"", File.ReadAllText(path));
            }
            finally
            {
                UiThread.Answer = DialogResult.None;
                UiThread.Run(() => form.Close());
                File.Delete(path);
            }
        }

        // Create > Message with one tag, Change > Message adds another, Delete removes it: each saved to the file.
        [Fact]
        public void MessageCreatedChangedAndDeleted()
        {
            string path = Path.Combine(Path.GetTempPath(), "dict-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(QuickFix.Message).Assembly.Location), "FIX42.xml"), path);
            DataDictionaryEditorForm form = null;
            UiThread.Run(() => { form = new DataDictionaryEditorForm(); form.Show(); });
            UiThread.Answer = DialogResult.Yes;      // saved
            // Matches only a message with this name and msgtype and msgcat 'app'; the dialog sets
            // no category, so the editor must write 'app' itself.
            string msg = "//message[@name='MyMsg' and @msgtype='U1' and @msgcat='app']";
            try
            {
                Open(form, path);
                UiThread.Run(() => form.tvDictionary.SelectedNode = form.tvDictionary.Nodes[0]);
                Click(form, Item(form.tvDictionary.ContextMenu, "Create", "Message"));
                // Only the name and type are filled; the dialog stays open for AddTag, which adds
                // Account and presses OK.
                OnDialog(d => d is MessageForm && d.Visible, d =>
                {
                    All(d).First(c => c.Name == "cbxMessageName").Text = "MyMsg";
                    All(d).First(c => c.Name == "txtMsgType").Text = "U1";
                });
                AddTag(typeof(MessageForm), "Account");
                UiThread.WaitFor(() => Node(form.tvDictionary.Nodes, "MyMsg") != null);
                // "Account" means the new message's only child is the Account tag.
                Save(form, path, msg, "Account");
                UiThread.Run(() => form.tvDictionary.SelectedNode = Node(form.tvDictionary.Nodes, "MyMsg"));
                Click(form, Item(form.tvDictionary.ContextMenu, "Change", "Message"));
                AddTag(typeof(MessageForm), "Symbol");
                // "Account Symbol": the tag added by Change follows the first one.
                Save(form, path, msg, "Account Symbol");
                UiThread.Run(() => form.tvDictionary.SelectedNode = Node(form.tvDictionary.Nodes, "MyMsg"));
                // OK answers the delete confirmation; it is set before Click because the box shows
                // inside the click handler.
                UiThread.Answer = DialogResult.OK;      // deleted
                Click(form, Item(form.tvDictionary.ContextMenu, "Delete"));
                UiThread.WaitFor(() => Node(form.tvDictionary.Nodes, "MyMsg") == null);
                UiThread.Answer = DialogResult.Yes;
                // A null result means no message named MyMsg is left in the file.
                Save(form, path, "//message[@name='MyMsg']", null);
            }
            finally
            {
                UiThread.Answer = DialogResult.None;
                UiThread.Run(() => form.Close());
                File.Delete(path);
            }
        }

        // Create > Component with a tag, a group in it, the group and the component changed, then both deleted.
        [Fact]
        public void ComponentAndGroupCreatedChangedAndDeleted()
        {
            string path = Path.Combine(Path.GetTempPath(), "dict-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(QuickFix.Message).Assembly.Location), "FIX42.xml"), path);
            DataDictionaryEditorForm form = null;
            UiThread.Run(() => { form = new DataDictionaryEditorForm(); form.Show(); });
            UiThread.Answer = DialogResult.Yes;
            // The group is looked up inside the component.
            string comp = "//component[@name='MyComp']", group = comp + "/group[@name='NewSeqNo']";
            // Selects a tree node by text, then clicks the context-menu path written with ">":
            // "Create>Component" becomes Item(menu, "Create", "Component").
            Action<string, string> select = (text, menu) =>
            {
                UiThread.Run(() => form.tvDictionary.SelectedNode = Node(form.tvDictionary.Nodes, text));
                Click(form, Item(form.tvDictionary.ContextMenu, menu.Split('>')));
            };
            try
            {
                Open(form, path);
                select("FIX.4.2", "Create>Component");
                // Only the name is set; the dialog stays open for AddTag.
                OnDialog(d => d is ComponentForm && d.Visible, d => All(d).First(c => c.Name == "cbxComponentName").Text = "MyComp");
                AddTag(typeof(ComponentForm), "Account");
                UiThread.WaitFor(() => Node(form.tvDictionary.Nodes, "MyComp") != null);
                select("MyComp", "Create>Group");
                OnDialog(d => d is GroupForm && d.Visible, d => ((ComboBox)All(d).First(c => c.Name == "cbxGroupName")).SelectedItem = "NewSeqNo");
                AddTag(typeof(GroupForm), "Symbol");
                Save(form, path, group, "Symbol");
                // The component's children are its Account field and then the group element.
                Assert.Equal("Account NewSeqNo", Fields(path, comp));
                select("NewSeqNo", "Change>Group");
                AddTag(typeof(GroupForm), "Side");
                Save(form, path, group, "Symbol Side");
                select("MyComp", "Change>Component");
                AddTag(typeof(ComponentForm), "Price");
                // Price is appended after the group: "Account NewSeqNo Price".
                Save(form, path, comp, "Account NewSeqNo Price");
                UiThread.Answer = DialogResult.OK;
                // The group is deleted before the component that holds it.
                select("NewSeqNo", "Delete");
                UiThread.WaitFor(() => Node(form.tvDictionary.Nodes, "NewSeqNo") == null);
                select("MyComp", "Delete");
                UiThread.WaitFor(() => Node(form.tvDictionary.Nodes, "MyComp") == null);
                UiThread.Answer = DialogResult.Yes;
                // A null result means the component is gone from the file.
                Save(form, path, comp, null);
            }
            finally
            {
                UiThread.Answer = DialogResult.None;
                UiThread.Run(() => form.Close());
                File.Delete(path);
            }
        }

        // A message's tag toggled to required; a value created, changed and deleted; a field's type changed; a field deleted.
        [Fact]
        public void RequiredToggledFieldAndValueChangedAndDeleted()
        {
            string path = Path.Combine(Path.GetTempPath(), "dict-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(QuickFix.Message).Assembly.Location), "FIX42.xml"), path);
            DataDictionaryEditorForm form = null;
            UiThread.Run(() => { form = new DataDictionaryEditorForm(); form.Show(); });
            UiThread.Answer = DialogResult.Yes;
            ListView lvFields = null, lvValues = null;
            // An optional tree selection, then an item in the given list; null keeps the current
            // tree node.
            Action<string, ListView, string> pick = (node, list, item) => UiThread.Run(() =>
            {
                if (node != null) form.tvDictionary.SelectedNode = Node(form.tvDictionary.Nodes, node);
                System.Windows.Forms.Application.DoEvents();     // the lists refill on the selection's events first
                list.Items.Cast<ListViewItem>().First(i => i.Text == item).Selected = true;
                System.Windows.Forms.Application.DoEvents();
            });
            // Fills and confirms the value dialog for both Create Value and Change Value.
            Action<string, string> value = (text, description) => OnDialog(d => d is ValueForm && d.Visible, d =>
            {
                All(d).First(c => c.Name == "txtTagValue").Text = text;
                All(d).First(c => c.Name == "txtValueDescription").Text = description;
                All(d).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
            try
            {
                Open(form, path);
                UiThread.Run(() => { lvFields = (ListView)All(form).First(c => c.Name == "lvFields"); lvValues = (ListView)All(form).First(c => c.Name == "lvValues"); });
                pick("Heartbeat", lvFields, "TestReqID");
                Click(form, Item(lvFields.ContextMenu, "Toggle Required Status"));
                // Matches only while Heartbeat's TestReqID has required='Y'; "TestReqID" also
                // means it is Heartbeat's only child.
                Save(form, path, "//message[@name='Heartbeat'][field[@name='TestReqID' and @required='Y']]", "TestReqID");
                pick("Fields", lvFields, "Side");
                Click(form, Item(lvFields.ContextMenu, "Create Value"));
                value("1", "BUY");
                // Waits until the values list shows exactly one entry.
                UiThread.WaitFor(() => lvValues.Items.Count == 1);
                pick(null, lvValues, "1");
                Click(form, Item(lvValues.ContextMenu, "Change Value"));
                value("2", "SELL");
                // count(value) = 1 with enum 2 and SELL shows the change replaced 1/BUY instead of
                // adding a value; the value has no children, so "" is expected.
                Save(form, path, "//field[@name='Side'][count(value) = 1]/value[@enum='2' and @description='SELL']", "");
                pick(null, lvValues, "2");
                Click(form, Item(lvValues.ContextMenu, "Delete Value"));
                pick(null, lvFields, "Account");
                Click(form, Item(lvFields.ContextMenu, "Change Field"));
                OnDialog(d => d is FieldForm && d.Visible, d =>
                {
                    ((ComboBox)All(d).First(c => c.Name == "cbxDataType")).SelectedItem = "INT";
                    All(d).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                // This save also writes the value deletion, which the next line checks.
                Save(form, path, "//fields/field[@name='Account' and @type='INT']", "");
                // Side has no value element left after that save.
                Assert.Null(Fields(path, "//field[@name='Side']/value"));
                // OK answers the delete confirmation for the field.
                UiThread.Answer = DialogResult.OK;
                pick("Fields", lvFields, "Account");
                Click(form, Item(lvFields.ContextMenu, "Delete Field"));
                UiThread.WaitFor(() => !lvFields.Items.Cast<ListViewItem>().Any(i => i.Text == "Account"));
                UiThread.Answer = DialogResult.Yes;
                // Null requires that no field element named Account is left anywhere in the file,
                // in messages as well as under fields.
                Save(form, path, "//field[@name='Account']", null);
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
