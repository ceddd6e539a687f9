/*
 * Builds and keeps in step the data dictionary editor's tree view, context menus and tag lookup,
 * all from the loaded XML document in xmlDoc. UpdateDictionaryTreeView lays out fixed category
 * nodes under a FIX version root. It then recurses through groups and component references,
 * colouring group nodes blue and component nodes red. The menu setup methods disable everything
 * first and then enable items from the selected tree node's MessagePart, or from the ForeColor of
 * the selected list items, so that colour convention is what tells components, groups and plain
 * fields apart. The mark-as handlers toggle flags on the matching XML nodes and then reselect the
 * tree node so the list is rebuilt. The tags table maps each field name to a two-item list of
 * number and type.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace QuickFix
{
    public partial class DataDictionaryEditorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets the dictionary tree's context menu from the kind of node selected. Every branch
        /// calls DisableAllDictMenus before enabling anything, so items enabled for an earlier
        /// selection never carry over. Parts not listed here, and the zero value, leave every menu
        /// disabled.
        /// </summary>
        private void SetUpDictMenuTree()
        {
            MessagePart Cutive = GetMessagePartFromSelectedTreeNode(tvDictionary.SelectedNode);
            switch (Cutive)
            {
                // The version root only allows changing the version, and no create, delete or
                // insert.
                case MessagePart.VERSION:
                    DisableAllDictMenus();
                    EnableChangeMenu(true, false, false, false, false, false);
                    break;

                // Both message category nodes allow creating a message and nothing else.
                case MessagePart.ADMIN:
                case MessagePart.APPLICATION:
                    DisableAllDictMenus();
                    EnableCreateMenu(true, false, false, false);
                    break;

                // The Fields category only allows creating a field.
                case MessagePart.FIELDS:
                    DisableAllDictMenus();
                    EnableCreateMenu(false, false, false, true);
                    break;

                // Header and trailer allow creating a group inside them and editing themselves,
                // but they can't be deleted.
                case MessagePart.HEADER:
                    DisableAllDictMenus();
                    EnableCreateMenu(false, false, true, false);
                    EnableChangeMenu(false, true, false, false, false, false);
                    break;

                case MessagePart.TRAILER:
                    DisableAllDictMenus();
                    EnableCreateMenu(false, false, true, false);
                    EnableChangeMenu(false, false, true, false, false, false);
                    break;

                // A message node is the only selection that enables the Insert menu, with all
                // three of its flags set.
                case MessagePart.MESSAGE:
                    DisableAllDictMenus();
                    EnableCreateMenu(false, false, true, false);
                    EnableChangeMenu(false, false, false, true, false, false);
                    EnableDeleteMenu();
                    EnableInsertMenu(true, true, true);
                    break;

                // The Components category only allows creating a new component.
                case MessagePart.COMPONENTS:
                    DisableAllDictMenus();
                    EnableCreateMenu(false, true, false, false);
                    break;

                // Component and group nodes can have groups created inside them, can be edited
                // through their own Change entry and can be deleted.
                case MessagePart.COMPONENT:
                    DisableAllDictMenus();
                    EnableCreateMenu(false, false, true, false);
                    EnableChangeMenu(false, false, false, false, true, false);
                    EnableDeleteMenu();
                    break;

                case MessagePart.GROUP:
                    DisableAllDictMenus();
                    EnableCreateMenu(false, false, true, false);
                    EnableChangeMenu(false, false, false, false, false, true);
                    EnableDeleteMenu();
                    break;

                // Zero is handled on its own here, but it does the same as the default branch.
                case 0:
                    DisableAllDictMenus();
                    break;

                default:
                    DisableAllDictMenus();
                    break;
            }
        }

        /// <summary>
        /// Turns off the Create parent item as well as each child, so the submenu can't be opened
        /// at all.
        /// </summary>
        private void DisableCreateMenu()
        {
            cmDictCreate.Enabled = false;
            cmDictCreateMessage.Enabled = false;
            cmDictCreateComponent.Enabled = false;
            cmDictCreateGroup.Enabled = false;
            cmDictCreateField.Enabled = false;
        }

        /// <summary>
        /// Always enables the Create parent, while each flag sets one child in the order message,
        /// component, group, field. For example, EnableCreateMenu(false, false, true, false) leaves
        /// only Create Group usable.
        /// </summary>
        private void EnableCreateMenu(bool msg, bool comp, bool grp, bool fld)
        {
            cmDictCreate.Enabled = true;
            cmDictCreateMessage.Enabled = msg;
            cmDictCreateComponent.Enabled = comp;
            cmDictCreateGroup.Enabled = grp;
            cmDictCreateField.Enabled = fld;
        }

        /// <summary>
        /// Mirrors DisableCreateMenu for the Change submenu, turning off the parent and all six
        /// children.
        /// </summary>
        private void DisableChangeMenu()
        {
            cmDictChange.Enabled = false;
            cmDictChangeVersion.Enabled = false;
            cmDictChangeHeader.Enabled = false;
            cmDictChangeTrailer.Enabled = false;
            cmDictChangeMessage.Enabled = false;
            cmDictChangeComponent.Enabled = false;
            cmDictChangeGroup.Enabled = false;
        }

        /// <summary>
        /// Enables the Change parent. The six flags go in the order version, header, trailer,
        /// message, component, group.
        /// </summary>
        private void EnableChangeMenu(bool ver, bool hdr, bool tlr, bool msg, bool comp, bool grp)
        {
            cmDictChange.Enabled = true;
            cmDictChangeVersion.Enabled = ver;
            cmDictChangeHeader.Enabled = hdr;
            cmDictChangeTrailer.Enabled = tlr;
            cmDictChangeMessage.Enabled = msg;
            cmDictChangeComponent.Enabled = comp;
            cmDictChangeGroup.Enabled = grp;
        }

        private void DisableDeleteMenu()
        {
            cmDictDelete.Enabled = false;
        }

        /// <summary>
        /// Delete has no children, so one flag covers it.
        /// </summary>
        private void EnableDeleteMenu()
        {
            cmDictDelete.Enabled = true;
        }

        private void DisableInsertMenu()
        {
            cmDictInsert.Enabled = false;
            cmDictInsertMessageTemplate.Enabled = false;
            cmDictInsertReqTags.Enabled = false;
            cmDictInsertReqTags.Enabled = false;
        }

        /// <summary>
        /// Enables the Insert parent, and msgTmp and msgReq set the template and required-tags
        /// items.
        /// </summary>
        private void EnableInsertMenu(bool msgTmp, bool msgReq, bool msgImp)
        {
            cmDictInsert.Enabled = true;
            cmDictInsertMessageTemplate.Enabled = msgTmp;
            cmDictInsertReqTags.Enabled = msgReq;
            cmDictInsertReqTags.Enabled = msgReq;
        }

        /// <summary>
        /// Resets all four dictionary submenus, and every SetUpDictMenuTree branch begins with it.
        /// </summary>
        private void DisableAllDictMenus()
        {
            DisableChangeMenu();
            DisableCreateMenu();
            DisableDeleteMenu();
            DisableInsertMenu();
        }

        /// <summary>
        /// Recomputes the field menu each time it pops up, so it matches the list selection at that
        /// moment.
        /// </summary>
        private void FieldMenuTree_Popup(object sender, System.EventArgs e)
        {
            SetUpFieldMenuTree();
        }

        /// <summary>
        /// Sets the field list's context menu from the selected rows and the selected tree node.
        /// Each row disables the menu before enabling it again, so the last selected row decides
        /// the final state. With no rows selected the menu stays fully disabled.
        /// </summary>
        private void SetUpFieldMenuTree()
        {
            MessagePart editPart =
                GetMessagePartFromSelectedTreeNode(tvDictionary.SelectedNode);
            // Disables everything first, so that an empty selection leaves no item enabled.
            DisableFieldMenu();
            // Loop through all the selected items
            var enumerator = lvFields.SelectedItems.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var item = (ListViewItem) enumerator.Current;
                if (item == null)
                {
                    DisableFieldMenu();
                }
                else
                {
                    var selectedItemColor = item.ForeColor;

                    // Red rows are components and blue rows are groups. For both, only the
                    // required and implemented toggles apply, because they have no values and
                    // aren't edited as fields.
                    if (selectedItemColor.Equals(Color.Red))
                    {
                        DisableFieldMenu();
                        EnableFieldMenu(false, false, false, true, true);
                        continue;
                    }
                    
                    if (selectedItemColor.Equals(Color.Blue))
                    {
                        DisableFieldMenu();
                        EnableFieldMenu(false, false, false, true, true);
                        continue;
                    }

                    DisableFieldMenu();
                    // Under the Fields category the rows are field definitions, so values can be
                    // created and fields changed or deleted, but required and implemented don't
                    // apply there. Inside any other part, all five items are enabled.
                    if (editPart == MessagePart.FIELDS)
                        EnableFieldMenu(true, true, true, false, false);
                    else
                        EnableFieldMenu(true, true, true, true, true);
                }
            }
        }

        /// <summary>
        /// The flags go in the order create value, change field, delete field, mark required, mark
        /// implemented.
        /// </summary>
        private void EnableFieldMenu(bool createVal, bool changeFld, bool deleteFld, bool required,
            bool implemented)
        {
            cmFieldCreateValue.Enabled = createVal;
            cmFieldChangeField.Enabled = changeFld;
            cmFieldDeleteField.Enabled = deleteFld;
            cmFieldMarkAsRequired.Enabled = required;
            cmFieldMarkAsImplemented.Enabled = implemented;
        }

        private void DisableFieldMenu()
        {
            cmFieldCreateValue.Enabled = false;
            cmFieldChangeField.Enabled = false;
            cmFieldDeleteField.Enabled = false;
            cmFieldMarkAsRequired.Enabled = false;
            cmFieldMarkAsImplemented.Enabled = false;
        }

        /// <summary>
        /// Toggles the required flag of each selected row in the field list. It uses the row's
        /// colour to decide whether to look the name up as a component, group or field among the
        /// children of the XML node for the selected tree part. Then it rebuilds the list, restores
        /// the sort and scrolls back to the last selected row.
        /// </summary>
        private void cmFieldMarkAsRequired_Click(object sender, System.EventArgs e)
        {
            int selIndex = 0;
            TreeNode selNode = tvDictionary.SelectedNode;
            MessagePart editPart =
                GetMessagePartFromSelectedTreeNode(selNode);
            // The current sort column is kept so it can be restored once the list has been
            // rebuilt.
            int oldSortCol = this.sortColumn;
            XmlNodeList xnl = null;

            switch (editPart)
            {
                case MessagePart.HEADER:
                    xnl = GetFields(this.GetHeader());
                    break;
                case MessagePart.TRAILER:
                    xnl = GetFields(this.GetTrailer());
                    break;
                case MessagePart.MESSAGE:
                    xnl = GetFields(this.GetMessage(selNode.Text));
                    break;
                case MessagePart.COMPONENT:
                    xnl = GetFields(this.GetComponent(selNode.Text));
                    break;
                case MessagePart.GROUP:
                    xnl = GetFields(this.GetGroup(selNode.Text));
                    break;
            }
            // While the rows are processed, any active sort is switched to column 0. The saved
            // column is put back with SortOnColumn(oldSortCol) further down.
            if (sortColumn != -1) 
                this.SortOnColumn(0);
            var thisEnum = this.lvFields.SelectedItems.GetEnumerator();
            while (thisEnum.MoveNext())
            {
                var item = (ListViewItem) thisEnum.Current;
                // Only the last selected row's index survives the loop. It is the one reselected
                // afterwards, and if nothing was selected it stays 0.
                selIndex = item.Index;
                var selItemClrRemove = item.ForeColor;
                XmlNode xn;
                // Red is the component colour given by AddComponentElementToTree, and blue the
                // group colour given by AddGroupElementToTree.
                if (selItemClrRemove.Equals(Color.Red))
                {
                    xn = GetComponent(xnl, item.Text);
                    if (xn != null)
                    {
                        var component = new ComponentElement(GetComponents(), xn);
                        // Each selected item is flipped on its own, so a mixed selection of
                        // required and optional items swaps both ways rather than all becoming
                        // required.
                        component.Required = !component.Required;
                    }
                }
                else if (selItemClrRemove.Equals(Color.Blue))
                {
                    xn = GetGroup(xnl, item.Text);
                    if (xn != null)
                    {
                        var group = new GroupElement(xn);
                        group.Required = !group.Required;
                    }
                }
                else
                {
                    xn = GetField(xnl, item.Text);
                    if (xn != null)
                    {
                        var field = new FieldElement(xn);
                        field.Required = !field.Required;
                    }
                }
            }
            // Sets modified so the document counts as having unsaved changes.
            this.modified = true;
            // Setting the same node again does nothing on its own. Clearing the selection first
            // makes the TreeView register a fresh selection of selNode.
            this.tvDictionary.SelectedNode = null;
            this.tvDictionary.SelectedNode = selNode;

            // Reselects the row by its position in the rebuilt list, which is still sorted by
            // column 0 at this point.
            var itemsEnum = this.lvFields.Items[selIndex];
            itemsEnum.Selected = true;
            // Restores the earlier sort and then reads the row's new Index, since sorting can move
            // it.
            SortOnColumn(oldSortCol);
            selIndex = itemsEnum.Index;
            // Scrolling to the last row and then back to the chosen one places the chosen row near
            // the top of the visible area, not at the bottom edge.
            this.lvFields.EnsureVisible(this.lvFields.Items.Count - 1);
            this.lvFields.EnsureVisible(selIndex);
        }


        /// <summary>
        /// Works step for step like cmFieldMarkAsRequired_Click, but flips Implemented in place of
        /// Required.
        /// </summary>
        private void cmFieldMarkAsImplemented_Click(object sender, System.EventArgs e)
        {
            int selIndex = 0;
            TreeNode selNode = tvDictionary.SelectedNode;
            MessagePart editPart =
                GetMessagePartFromSelectedTreeNode(selNode);
            int oldSortCol = this.sortColumn;
            XmlNodeList xnl = null;

            switch (editPart)
            {
                case MessagePart.HEADER:
                    xnl = GetFields(this.GetHeader());
                    break;
                case MessagePart.TRAILER:
                    xnl = GetFields(this.GetTrailer());
                    break;
                case MessagePart.MESSAGE:
                    xnl = GetFields(this.GetMessage(selNode.Text));
                    break;
                case MessagePart.COMPONENT:
                    xnl = GetFields(this.GetComponent(selNode.Text));
                    break;
                case MessagePart.GROUP:
                    xnl = GetFields(this.GetGroup(selNode.Text));
                    break;
            }

            // Switches to column 0 while toggling, just as the required handler does.
            if (sortColumn != -1) 
                this.SortOnColumn(0);
            var colours = this.lvFields.SelectedItems.GetEnumerator();
            while (colours.MoveNext())
            {
                var item = (ListViewItem) colours.Current;
                selIndex = item.Index;
                var selectedItemColor = item.ForeColor;
                XmlNode xn;
                // Red means the selected item is a component.
                if (selectedItemColor.Equals(Color.Red))
                {
                    xn = GetComponent(xnl, item.Text);
                    if (xn != null)
                    {
                        var component = new ComponentElement(GetComponents(), xn);
                        // Each selected item's implemented flag is inverted on its own, so a mixed
                        // selection swaps both ways.
                        component.Implemented = !component.Implemented;
                    }
                }
                    //Blue means the selectedItemColor is a group.
                else if (selectedItemColor.Equals(Color.Blue))
                {
                    xn = GetGroup(xnl, item.Text);
                    if (xn != null)
                    {
                        var group = new GroupElement(xn);
                        group.Implemented = !group.Implemented;
                    }
                }
                    // Default process action on a field
                else
                {
                    xn = GetField(xnl, item.Text);
                    if (xn != null)
                    {
                        var field = new FieldElement(xn);
                        field.Implemented = !field.Implemented;
                    }
                }
            }
            this.modified = true;
            this.tvDictionary.SelectedNode = null;
            this.tvDictionary.SelectedNode = selNode;

            // Reselects the last processed row, restores the sort and scrolls it near the top, the
            // same way as the required handler.
            var enumerator = this.lvFields.Items[selIndex];
            enumerator.Selected = true;
            SortOnColumn(oldSortCol);
            selIndex = enumerator.Index;
            this.lvFields.EnsureVisible(this.lvFields.Items.Count - 1);
            this.lvFields.EnsureVisible(selIndex);
        }

        /// <summary>
        /// Recomputes the value menu each time it pops up, so it matches the current value
        /// selection.
        /// </summary>
        private void ValueMenuTree_Popup(object sender, System.EventArgs e)
        {
            SetUpValueMenuTree();
        }

        /// <summary>
        /// Any selected value enables both Change and Delete. With no selection, both stay
        /// disabled.
        /// </summary>
        private void SetUpValueMenuTree()
        {
            DisableValueMenu();
            // Loop through all the selected items
            var enumerator = lvValues.SelectedItems.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var item = (ListViewItem) enumerator.Current;
                if (item == null)
                {
                    DisableFieldMenu();
                }
                else
                {
                    DisableValueMenu();
                    EnableValueMenu(true, true);
                }
            }
        }

        /// <summary>
        /// The first flag enables Change Value and the second Delete Value.
        /// </summary>
        private void EnableValueMenu(bool changeVal, bool deleteVal)
        {
            cmValueChangeValue.Enabled = changeVal;
            cmValueDeleteValue.Enabled = deleteVal;
        }

        private void DisableValueMenu()
        {
            cmValueChangeValue.Enabled = false;
            cmValueDeleteValue.Enabled = false;
        }


        // Keep a cross-reference between tag names and tag numbers
        public void CreateTagLookUpTable()
        {
            string tagName;
            string tagNum;
            string tagType;
            try
            {
                // Emptying tags first means a rebuild starts from scratch, so renamed or deleted
                // fields don't linger.
                tags.Clear();
                foreach (XmlNode xn in xmlDoc.GetElementsByTagName("fields"))
                {

                    // Only the field children of each fields element are read. A field without a
                    // name, number or type attribute throws here and ends the whole build through
                    // the catch below.
                    foreach (XmlNode smallerxn in xn.SelectNodes("field"))
                    {
                        tagName = smallerxn.Attributes["name"].Value;
                        tagNum = smallerxn.Attributes["number"].Value;
                        tagType = smallerxn.Attributes["type"].Value;
                        AddTag(tagName, tagNum, tagType);
                    }
                }
            }
            catch (Exception exp)
            {
                stbDictionaryStatus.Text = "Failed to create Tag Look up table:" + exp.Message;
                // The status bar is updated before the exception is passed on, so the caller still
                // sees the failure.
                throw exp;
            }
        }

        /// <summary>
        /// Stores the field number and type under the field name. If tags.Add throws, the error is
        /// shown in the status bar and swallowed, so the caller's loop goes on with the next field.
        /// </summary>
        private void AddTag(string tagName, string tagNum, string tagType)
        {
            try
            {
                // The list order matters: slot 0 is the number read by the GetTagNum indexer, and
                // slot 1 is the type read by get_GetTagType.
                var tagParams = new ArrayList();
                tagParams.Clear();
                tagParams.Add(tagNum);
                tagParams.Add(tagType);

                tags.Add(tagName, tagParams); 
            }
            catch (Exception exp)
            {
                stbDictionaryStatus.Text = "failed to add tag[" + tagName +
                                           "] number[" + tagNum + "]/type[" + tagType + "]: " + exp.Message;
            }
        }

        /// <summary>
        /// Renames a tag entry by removing the old name and adding the new one with the given
        /// number and type.
        /// </summary>
        private void ReplaceTag(string oldtagName, string newtagName, string tagNum, string tagType)
        {
            try
            {
                tags.Remove(oldtagName);
                var tagParams = new ArrayList();
                tagParams.Clear();
                tagParams.Add(tagNum);
                tagParams.Add(tagType);
                // This Add runs after the Remove. If it throws, the old entry is already gone and
                // only the status bar message records the failure.
                tags.Add(newtagName, tagParams);
            }
            catch (Exception exp)
            {
                stbDictionaryStatus.Text = "failed to add tag[" + newtagName +
                                           "] number[" + tagNum + "]/type[" + tagType + "]: " + exp.Message;
            }
        }


        /// <summary>
        /// Each value is the two-item list that AddTag builds, holding the number and then the
        /// type.
        /// </summary>
        public System.Collections.ICollection GetTagValues
        {
            get { return tags.Values; }
        }

        /// <summary>
        /// The keys are the field names read from the name attributes.
        /// </summary>
        public System.Collections.ICollection GetTags
        {
            get { return tags.Keys; }
        }

        /// <summary>
        /// IndexerName sets only the name this indexer gets in compiled metadata. C# callers still
        /// write form[name] to get a field's number.
        /// </summary>
        [IndexerName("GetTagNum")]
        public string this[object vItem]
        {
            get
            {
                try
                {
                    // If the name isn't found, the lookup yields null, the element access then
                    // throws, and the catch turns that into a null result. Any other failure is
                    // turned into null the same way.
                    var tagParams = (ArrayList) tags[vItem];
                    return Convert.ToString(tagParams[0]);
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns slot 1 of the tag's list, the type, and returns null on any failure, the same
        /// way the GetTagNum indexer does for the number.
        /// </summary>
        public string get_GetTagType(object vItem)
        {
            try
            {
                var tagParams = (ArrayList) tags[vItem];
                return Convert.ToString(tagParams[1]);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        // Get the dictionary from the XML, and send it to the tree view

        private void UpdateDictionaryTreeView()
        {
            /*    <header>
		            <group name="LINES_OF_TEXT" required="Y">
		            <field name="TEXT" required="N"/>
		            <field name="ENCODED_TEXT_LEN" required="N"/>
		            <field name="ENCODED_TEXT" required="N"/>
	                </group>
	            </header>*/
            string fixVerMajor;
            string fixVerMinor;

            try
            {
                
                // BeginUpdate stops the tree from repainting while it is cleared and rebuilt. Both
                // the success path and the catch call EndUpdate, so painting always starts again.
                tvDictionary.BeginUpdate();
                tvDictionary.Nodes.Clear();

                // If there are several fix elements, the last one decides the version. If there
                // are none, currFixVersion keeps whatever value it had before.
                foreach (XmlNode smalxn in xmlDoc.GetElementsByTagName("fix"))
                {
                    fixVerMajor = smalxn.Attributes["major"].Value;
                    fixVerMinor = smalxn.Attributes["minor"].Value;
                    // For example, major "4" and minor "2" give the root label "FIX.4.2".
                    currFixVersion = "FIX." + fixVerMajor + "." + fixVerMinor;
                }
                // The six category nodes are stored in fields because GetComponentTreeNode,
                // GetMessageTreeNode and the selection logic use them directly.
                rootTreeNode = tvDictionary.Nodes.Add(currFixVersion);
                headerTreeNode = rootTreeNode.Nodes.Add("Header");
                trailerTreeNode = rootTreeNode.Nodes.Add("Trailer");
                adminMsgTreeNode = rootTreeNode.Nodes.Add("Admin Messages");
                appMsgTreeNode = rootTreeNode.Nodes.Add("Application Messages");
                compTreeNode = rootTreeNode.Nodes.Add("Components");
                // Nothing is added under the Fields node here.
                fieldTreeNode = rootTreeNode.Nodes.Add("Fields");

                // The header and trailer hold their groups and component references inline, so
                // both use AddStandardElementToTree.
                foreach (XmlNode xn in xmlDoc.GetElementsByTagName("header"))
                {
                    AddStandardElementToTree(xn, headerTreeNode);
                }
                foreach (XmlNode xn in xmlDoc.GetElementsByTagName("trailer"))
                {
                    AddStandardElementToTree(xn, trailerTreeNode);
                }
                foreach (XmlNode xn in xmlDoc.GetElementsByTagName("messages"))
                {
                    AddMessageElementToTree(xn, adminMsgTreeNode, appMsgTreeNode);
                }
                foreach (XmlNode xn in xmlDoc.GetElementsByTagName("components"))
                {
                    AddComponentElementToTree(xn, compTreeNode);
                }


                // The status text is cleared only after a build that finishes.
                tvDictionary.EndUpdate();
                stbDictionaryStatus.Text = "";
            }
            catch (Exception exp)
            {
                // Nodes added before the failure stay in the tree, so a failed build can leave a
                // partial tree on screen.
                stbDictionaryStatus.Text = "failed to update messages:" + exp.Message;
                tvDictionary.EndUpdate();
            }
        }

        /// <summary>
        /// Brings the editor back to its no-document state: empty views and text boxes, no file
        /// name, and the file menu items disabled.
        /// </summary>
        private void ClearDataDictionaryEditor()
        {
            try
            {
                tvDictionary.Nodes.Clear();
                lvFields.Items.Clear();
                lvValues.Items.Clear();
                txtDescription.Text = string.Empty;
                txtName.Text = string.Empty;
                txtType.Text = string.Empty;
                miFileClose.Enabled = false;
                miFileSave.Enabled = false;
                miFileSaveAs.Enabled = false;
                dictFileName = string.Empty;
                // Dropping xmlDoc removes the document that the tree building and tag lookup
                // methods read.
                xmlDoc = null;
                Text = "FIX Data Dictionary Editor";
                // These three run after the tree and lists are emptied, so the context menus are
                // set from an empty selection.
                SetUpDictMenuTree();
                SetUpFieldMenuTree();
                SetUpValueMenuTree();
                // Clearing modified comes last, so the clear itself isn't counted as an unsaved
                // change.
                modified = false;
            }
            catch (Exception exp)
            {
                stbDictionaryStatus.Text = "Failed to clear dictionary data:" + exp.Message;
            }
        }

        // Add an Xml document to a specified tree node

        private void AddStandardElementToTree(XmlNode xn, TreeNode tn)
        {
            // Only groups and component references become tree nodes. Plain fields inside the
            // header or trailer get no node of their own.
            AddGroupElementToTree(xn, tn);
            AddComponentElementToTree(xn, tn);
        }

        /// <summary>
        /// Places each message under the Admin or Application node depending on its msgcat
        /// attribute, then adds its groups and component references beneath it.
        /// </summary>
        private void AddMessageElementToTree(XmlNode xn, TreeNode tnAdmin, TreeNode tnApp)
        {
            TreeNode tn = null;
            foreach (XmlNode smalxn in xn.SelectNodes("message"))
            {
                string name = smalxn.Attributes["name"].Value;
                string messageType = smalxn.Attributes["msgtype"].Value;
                string category = smalxn.Attributes["msgcat"].Value;
                string txt = category;
                // The comparison is ordinal and case-sensitive, so only exactly "app" or "admin"
                // match. For any other category no node is added and tn keeps its earlier value.
                if (string.CompareOrdinal(txt, "app") == 0)
                {
                    tn = tnApp.Nodes.Add(name);
                }
                else if (string.CompareOrdinal(txt, "admin") == 0)
                {
                    tn = tnAdmin.Nodes.Add(name);
                }
                // The message's groups are added before its component references, the same order
                // AddStandardElementToTree uses.
                AddGroupElementToTree(smalxn, tn);
                AddComponentElementToTree(smalxn, tn);
            }
        }

        /// <summary>
        /// For each component child of xn, finds the definition with the same name among every
        /// component in the document's components sections, adds a red node for it, and expands the
        /// definition's own groups and component references beneath that node. When xn is the
        /// components section itself, each definition matches itself, so the Components category
        /// lists every definition fully expanded.
        /// </summary>
        private void AddComponentElementToTree(XmlNode xn, TreeNode tn)
        {
            /*</header> <components>
                <component name="INSTRMT" required="N">
                 <field name="Symbol" required="Y"/>
                 <field name="SymbolSfx" required="N"/>
                 <field name="SecurityID" required="N"/>
                 <field name="IDSource" required="N"/>
                 <field name="SecurityType" required="N"/>
                 <field name="MaturityMonthYear" required="N"/>
                 <field name="MaturityDay" required="N"/>
                 <field name="PutOrCall" required="N"/>
                 <field name="StrikePrice" required="N"/>
                 <field name="OptAttribute" required="N"/>
                 <field name="Currency" required="N"/>
                 <field name="CFICode" required="N"/>
                 <field name="MaturityDate" required="N"/>
                 <field name="SecurityDesc" required="N"/>
                </component>
			     <component name="UNDRLYING_INSTRMT">
				 <field name="UnderlyingSecurityID" required="N"/>
			  </component>
			  <component name="INSTRMT_BENCHMARK_CURVE"/>
			 </components>*/

            // Create a list of all components in the new tree
            XmlNode tnComp;
            // These are the component references directly under xn, each named by its name
            // attribute.
            var childElementList = xn.SelectNodes("component");
            string label;

            var ci = childElementList.GetEnumerator();
            while (ci.MoveNext())
            {
                tnComp = (XmlNode) ci.Current;
                label = tnComp.Attributes["name"].Value;

                // The whole document is searched for definitions each time, so a reference can
                // name a component defined in any components section.
                var xnl = xmlDoc.GetElementsByTagName("components");
                var availCompEnum = xnl.GetEnumerator();
                while (availCompEnum.MoveNext())
                {
                    var node = (XmlNode) availCompEnum.Current;
                    var availableComponentList = node.SelectNodes("component");
                    var itemsEnum = availableComponentList.GetEnumerator();
                    while (itemsEnum.MoveNext())
                    {
                        var availableComponent = (XmlNode) itemsEnum.Current;
                        var componentName = availableComponent.Attributes["name"].Value;
                        // Names are compared exactly, including case. If two definitions share a
                        // name, each one adds its own node.
                        if (label.Equals(componentName))
                        {
                            // Red marks the node as a component. SetUpFieldMenuTree, the mark-as
                            // handlers and ChangeTreeNodeLabel all tell components apart by this
                            // colour.
                            var newChild = tn.Nodes.Add(label);
                            newChild.ForeColor = Color.Red;
                            // The contents are read from the definition, not from the reference,
                            // so every use of a component shows the same children.
                            AddGroupElementToTree(availableComponent, newChild);
                            AddComponentElementToTree(availableComponent, newChild);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a blue node for each group directly under xn and recurses into it. Groups are
        /// defined inline, so unlike components there is no lookup by name.
        /// </summary>
        private void AddGroupElementToTree(XmlNode xn, TreeNode tn)
        {
            /*<message>
                  <group name="NoUnderlyings" required="N">
          	         <field name="UnderlyingSymbol" required="Y"/>
	                 <field name="UnderlyingSymbolSfx" required="N"/>
	             </group>
	         </message>*/


            // Create a list of all groups in the new tree
            var childElementList = xn.SelectNodes("group");

            // A group's nested groups are added before its component references, and each one is
            // expanded fully before the next sibling.
            foreach (XmlNode smalxn in childElementList)
            {
                var groupName = smalxn.Attributes["name"].Value;
                var newChild = tn.Nodes.Add(groupName);
                // Blue marks the node as a group for the menu and label logic that checks colours.
                newChild.ForeColor = Color.Blue;
                AddGroupElementToTree(smalxn, newChild);
                AddComponentElementToTree(smalxn, newChild);
            }
        }


        // Gets a Tree Node from a given Label
        private TreeNode GetComponentTreeNode(string label)
        {
            // Searches only the direct children of the Components category and returns the first
            // node whose text matches exactly, or null if none does.
            TreeNode node = null;
            foreach (TreeNode childNode in compTreeNode.Nodes)
            {
                if (childNode.Text.Equals(label))
                {
                    node = childNode;
                    break;
                }
            }
            return node;
        }

        /// <summary>
        /// Admin messages are searched before application messages, and the first exact text match
        /// is returned. If no message node matches, the result is null.
        /// </summary>
        private TreeNode GetMessageTreeNode(string label)
        {
            foreach (TreeNode childNode in adminMsgTreeNode.Nodes)
            {
                if (childNode.Text.Equals(label))
                {
                    return childNode;
                }
            }
            foreach (TreeNode childNode in appMsgTreeNode.Nodes)
            {
                if (childNode.Text.Equals(label))
                {
                    return childNode;
                }
            }
            return null;
        }


        // Changes the label of matching tree nodes of the given colour
        private void ChangeTreeNodeLabel(TreeNode tn, string oldLabel, string newLabel, Color labelcolor)
        {
            // Walks the whole subtree below tn and renames every node whose text equals oldLabel
            // and whose colour equals labelcolor. The colour check keeps a group and a component
            // that share a name from being renamed together.
            try
            {
                if (tn != null)
                {
                    foreach (TreeNode childNode in tn.Nodes)
                    {
                        if (childNode.Text.Equals(oldLabel))
                        {
                            Color nodeColour = childNode.ForeColor;
                            // Color.Equals also compares whether a colour is a named one, so it
                            // matches the Color.Red and Color.Blue values assigned when the nodes
                            // were built.
                            if (nodeColour.Equals(labelcolor)) childNode.Text = newLabel;
                        }
                        // Recursion runs for every child, matched or not, so deeper uses such as a
                        // component nested in a group are renamed too. An exception is caught at
                        // the level where it happens, so the walk carries on with the siblings
                        // above it.
                        ChangeTreeNodeLabel(childNode, oldLabel, newLabel, labelcolor);
                    }
                }
            }
            catch (Exception ex)
            {
                stbDictionaryStatus.Text = "Failed to change tree node label:" + ex.Message;
            }
        }

        /// <summary>
        /// Removes, anywhere below tn, every node with the given text and colour, together with its
        /// subtree.
        /// </summary>
        private void RemoveTreeNodeLabel(TreeNode tn, string label, Color labelcolor)
        {
            try
            {
                if (tn != null)
                {
                    // A copy of the child collection is iterated, because removing a node from
                    // tn.Nodes during a foreach over it would break the enumeration.
                    foreach (TreeNode childNode in new ArrayList(tn.Nodes))
                    {
                        if (childNode.Text.Equals(label))
                        {
                            Color nodeColour = childNode.ForeColor;
                            if (nodeColour.Equals(labelcolor)) childNode.Remove();
                        }
                        // The recursion also goes into a node that was just removed. Its children
                        // left the tree with it, so any changes there don't show.
                        RemoveTreeNodeLabel(childNode, label, labelcolor);
                    }
                }
            }
            catch (Exception ex)
            {
                stbDictionaryStatus.Text = "Failed to remove tree node:" + ex.Message;
            }
        }
    }
}
