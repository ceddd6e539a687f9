/*
 * Backs the data dictionary editor's tree view and field list views, mapping a selected tree node
 * to a part of the dictionary and refreshing the panes to match.
 * GetMessagePartFromSelectedTreeNode classifies a node by its fixed label or, failing that, by its
 * fore colour (blue for groups, red for components). SelectDictionaryTreeNode uses that class to
 * choose which fields to list and which description to show, and the tree event handlers call it
 * on selection and focus. Renames start in the tree label editor or the name box and pass through
 * ChangeName, which updates the XML and then relabels the tree. Double-clicking a node or field
 * row opens the matching modal editor form, and most handlers swallow errors into the status bar.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using QuickFix;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;


namespace QuickFix
{
    public partial class DataDictionaryEditorForm : Form
    {
        #region Menu Tree Utilities
        //  Need to do this because the tree and the and for message field names are different
        //  If messages are added, the tree doesn't get updated now either.
        //  Adding a message would require a new treenode
        private void ReplaceTreeNode(TreeNode tn, TreeNode newNode)
        {
            // Errors from the walk or the reselect are caught and discarded, so a failed
            // replacement leaves the tree partly updated without any message.
            try
            {
                if (tn != null)
                {
                    // The loop walks a copy of the child collection because Remove and Insert
                    // below change tn.Nodes while the loop runs. Children are matched by Text
                    // only, so every same-named node at any depth is replaced by its own clone of
                    // newNode, and a matched node is not searched further.
                    foreach (TreeNode treeChildNode in new ArrayList(tn.Nodes))
                    {
                        string matchStr = treeChildNode.Text;
                        if (treeChildNode.Text.Equals(newNode.Text))
                        {
                            var wasSelectNode = false;
                            if ((object)treeChildNode == tvDictionary.SelectedNode)
                            {
                                wasSelectNode = true;
                            }
                            // The old index is kept so the clone takes the same position among its
                            // siblings and the tree order stays as it was.
                            int childIndex = treeChildNode.Index;
                            treeChildNode.Remove();
                            // A clone is inserted rather than newNode itself, because one TreeNode
                            // can sit in only one place in the tree and several matches may each
                            // need a copy.
                            var childNode = (TreeNode)newNode.Clone();
                            tn.Nodes.Insert(childIndex, childNode);
                            // Removing the selected node moves the selection elsewhere, so the
                            // clone is selected again and the list and description panes are
                            // refreshed for it.
                            if (wasSelectNode)
                            {
                                tvDictionary.SelectedNode = childNode;
                                SelectDictionaryTreeNode(childNode);
                            }
                            
                        }
                        else
                        {
                            // Only non-matching children are searched further, so the whole
                            // subtree under each node is checked.
                            ReplaceTreeNode(treeChildNode, newNode);
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Fills the field list and description panes for a tree node and does nothing when the
        /// node is null. The category nodes (version, application, admin, components) have no field
        /// list of their own, so their list is emptied, and the description is updated for every
        /// node.
        /// </summary>
        private void SelectDictionaryTreeNode(TreeNode node)
        {
            try
            {
                if ((object)node != null)
                {
                    MessagePart msgPart;
                    string treeNodeText = node.Text;
                    msgPart = GetMessagePartFromSelectedTreeNode(node);
                    switch (msgPart)
                    {
                        case MessagePart.FIELDS:
                            {
                                UpdateFieldsListView();
                                break;
                            }

                        // Header and trailer are single fixed sections, so no name is passed for
                        // them.
                        case MessagePart.HEADER:
                        case MessagePart.TRAILER:
                            {
                                UpdateFieldsListView(msgPart, null);
                                break;
                            }

                        // A message, component or group node's text is its dictionary name, and it
                        // is used to find the matching XML element.
                        case MessagePart.MESSAGE:
                        case MessagePart.COMPONENT:
                        case MessagePart.GROUP:
                            {
                                UpdateFieldsListView(msgPart, treeNodeText);
                                break;
                            }

                        // Zero is what GetMessagePartFromSelectedTreeNode returns for empty node
                        // text.
                        case 0:
                        case MessagePart.VERSION:
                        case MessagePart.APPLICATION:
                        case MessagePart.ADMIN:
                        case MessagePart.COMPONENTS:
                            {
                                ClearFieldListView();
                                break;
                            }
                    }
                    UpdateDescriptionTextBox(msgPart, treeNodeText);
                }
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                stbDictionaryStatus.Text = "failed to find node contents:" + excep.Message;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Returns the rest of a node's full path below the category root\pthName, or null when the
        /// node is not under that category. InStr is 1-based, so a result of 1 means the path
        /// starts with the prefix.
        /// </summary>
        private string GetPathFromSelectTreeNode(TreeNode node, string pthName)
        {
            string nodePath = node.FullPath;
            string pathName = rootTreeNode.Text + tvDictionary.PathSeparator + pthName;

            if (Strings.InStr(nodePath, pathName, CompareMethod.Binary) == 1)
            {
                // calculate message name
                return nodePath.Remove(0, Math.Min(nodePath.Length, Strings.Len(pathName) + 1));
            }

            return null;
        }

        /// <summary>
        /// Finds the message a node belongs to by taking the first segment of its path under either
        /// message category, so a group nested inside a message still resolves to that message.
        /// </summary>
        private string GetMessageNameFromSelectTreeNode(TreeNode node)
        {
            string path = GetPathFromSelectTreeNode(node, "Application Messages");
            if (path == null)
            {
                path = GetPathFromSelectTreeNode(node, "Admin Messages");
            }
            if (path == null)
            {
                return null;
            }
            // InStr gives the 1-based position of the separator, so Substring(0, pos - 1) takes
            // the text before it: for "Logon\Grp", pos is 6 and the result is "Logon". With no
            // separator the node is the message itself and the whole path is returned.
            int pos = Strings.InStr(path, tvDictionary.PathSeparator.ToString(), CompareMethod.Binary);
            if (pos > 0)
            {
                return Strings.Trim(path.Substring(0, pos - 1));
            }
            return path;
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Works out which part of the dictionary a node stands for, from its label first and its
        /// fore colour second. The fixed labels are tested before the colours, so any node whose
        /// text equals one of these labels or the current version string is classed as that fixed
        /// part whatever its colour or place in the tree. A null node or empty text gives 0.
        /// </summary>
        private MessagePart GetMessagePartFromSelectedTreeNode(TreeNode node)
        {
            if ((object)node == null)
            {
                return 0;
            }
            
            string nodetxt = node.Text;
            Color nodeColour;

            // StrCmp with a false third argument compares case-sensitively, so "fields" would not
            // match "Fields".
            if (StringType.StrCmp(nodetxt, currFixVersion, false) == 0)
            {
                return MessagePart.VERSION;
            }
            else if (StringType.StrCmp(nodetxt, "Application Messages", false) == 0)
            {
                return MessagePart.APPLICATION;
            }
            else if (StringType.StrCmp(nodetxt, "Admin Messages", false) == 0)
            {
                return MessagePart.ADMIN;
            }
            else if (StringType.StrCmp(nodetxt, "Components", false) == 0)
            {
                return MessagePart.COMPONENTS;
            }
            else if (StringType.StrCmp(nodetxt, "Fields", false) == 0)
            {
                return MessagePart.FIELDS;
            }
            else if (StringType.StrCmp(nodetxt, "Header", false) == 0)
            {
                return MessagePart.HEADER;
            }
            else if (StringType.StrCmp(nodetxt, "Trailer", false) == 0)
            {
                return MessagePart.TRAILER;
            }
            else if (StringType.StrCmp(nodetxt, null, false) == 0 | StringType.StrCmp(nodetxt, "", false) == 0)
            {
                return 0;
            }

            // Group and component nodes are marked by their colour alone (blue and red, matching
            // the colours ChangeName and the field list use), and any other node under a category
            // counts as a message.
            nodeColour = node.ForeColor;
            if (nodeColour.Equals(System.Drawing.Color.Blue))
            {
                return MessagePart.GROUP;
            }

            nodeColour = node.ForeColor;
            if (nodeColour.Equals(System.Drawing.Color.Red))
            {
                return MessagePart.COMPONENT;
            }

            return MessagePart.MESSAGE;
        }

        /// <summary>
        /// Splits a node's path into an ArrayList whose first element is the MessagePart of its
        /// category, followed by one string per path segment below it. The categories are tried in
        /// a fixed order, and part is set together with each attempt so it names the category that
        /// matched. The result is null when the node is under none of them.
        /// </summary>
        private ArrayList GetTreePathArray(TreeNode tn)
        {
            ArrayList nodeArray;
            string path = null;
            MessagePart part;

            path = GetPathFromSelectTreeNode(tn, "Admin Messages");
            part = MessagePart.MESSAGE;
            if (path == null)
            {
                path = GetPathFromSelectTreeNode(tn, "Application Messages");
                part = MessagePart.MESSAGE;
                if (path == null)
                {
                    path = GetPathFromSelectTreeNode(tn, "Components");
                    part = MessagePart.COMPONENT;
                    if (path == null)
                    {
                        path = GetPathFromSelectTreeNode(tn, "Fields");
                        part = MessagePart.FIELDS;
                        if (path == null)
                        {
                            path = GetPathFromSelectTreeNode(tn, "Header");
                            part = MessagePart.HEADER;
                            if (path == null)
                            {
                                path = GetPathFromSelectTreeNode(tn, "Trailer");
                                part = MessagePart.TRAILER;
                            }
                        }
                    }
                }
            }

            if (path == null)
            {
                return null;
            }

            // A category node itself gives an empty path, so its array holds only the MessagePart.
            nodeArray = new ArrayList();
            nodeArray.Add(part);
            while (!(path.Equals("")))
            {
                // Each pass cuts off one segment. For "Logon\Grp", pos is 6, so "Logon" is added
                // and Remove(0, 6) drops it and the separator, leaving "Grp". The next pass finds
                // no separator and adds "Grp" as it is, and the loop ends.
                int pos = Strings.InStr(path, tvDictionary.PathSeparator.ToString(), CompareMethod.Binary);
                if (pos > 0)
                {
                    string pth = Strings.Trim(path.Substring(0, pos - 1));
                    nodeArray.Add(pth);
                    path = path.Remove(0, pos);
                }
                else
                {
                    nodeArray.Add(path);
                    path = "";
                }
            }
            return nodeArray;
        }

        #endregion

        #region Event Handling
        /// <summary>
        /// Each new selection refreshes the list and description panes first, then rebuilds the
        /// tree menu for the node now selected.
        /// </summary>
        private void tvDictionary_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode selectNode = tvDictionary.SelectedNode;
                SelectDictionaryTreeNode(selectNode);
                SetUpDictMenuTree();
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                stbDictionaryStatus.Text = "failed to find node contents:" + excep.Message;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Entering the tree refreshes the panes and menu for the node that is already selected,
        /// because AfterSelect does not fire when focus returns to the same node.
        /// </summary>
        private void tvDictionary_Enter(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectNode = tvDictionary.SelectedNode;
                SelectDictionaryTreeNode(selectNode);
                SetUpDictMenuTree();
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                stbDictionaryStatus.Text = "failed to find node contents:" + excep.Message;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Any mouse press on the tree sets sortColumn to -1, so the next fill of the field list is
        /// sorted by CompareByTag(-1).
        /// </summary>
        private void tvDictionary_MouseDown(object sender, MouseEventArgs e)
        {
            sortColumn = -1;
            if ((int)e.Button == (int)MouseButtons.Right)
            {
                // MousePosition is in screen coordinates and GetNodeAt needs client coordinates.
                // Selecting the clicked node raises AfterSelect, so the panes and the tree menu
                // reflect the right-clicked node.
                TreeNode rtClick = tvDictionary.GetNodeAt(tvDictionary.PointToClient(Control.MousePosition));
                if ((object)rtClick != null)
                {
                    tvDictionary.SelectedNode = rtClick;
                }
            }
        }

        /// <summary>
        /// Only message and component names can be edited in place, and every fixed category node
        /// and every group is locked. A node that classifies as 0 hits no case and keeps the
        /// event's default CancelEdit value.
        /// </summary>
        private void tvDictionary_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            MessagePart msgPart;
            TreeNode selectedNode = e.Node;
            msgPart = GetMessagePartFromSelectedTreeNode(selectedNode);
            switch (msgPart)
            {
                case MessagePart.VERSION:
                case MessagePart.APPLICATION:
                case MessagePart.ADMIN:
                case MessagePart.COMPONENTS:
                case MessagePart.HEADER:
                case MessagePart.TRAILER:
                case MessagePart.FIELDS:
                    e.CancelEdit = true;
                    break;

                case MessagePart.COMPONENT:
                    e.CancelEdit = false;
                    break;

                case MessagePart.MESSAGE:
                    e.CancelEdit = false;
                    break;

                case MessagePart.GROUP:
                    e.CancelEdit = true;
                    break;
            }
        }

        /// <summary>
        /// The edit keeps its new label only when ChangeName reports success, and an empty label is
        /// refused before any rename is tried. Any exception, including one from the rename,
        /// cancels the edit so the node goes back to its old text.
        /// </summary>
        private void tvDictionary_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                MessagePart msgPart;
                TreeNode selectedNode = e.Node;
                msgPart = GetMessagePartFromSelectedTreeNode(selectedNode);
                if (e.Label.Equals(string.Empty))
                {
                    e.CancelEdit = true;
                }
                else
                {
                    e.CancelEdit = !ChangeName(msgPart, e.Node.Text, e.Label);
                }
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                e.CancelEdit = true;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Leaving the name box throws away text that was not committed with Enter by copying the
        /// selected node's name back. With no node selected the error is swallowed and the box
        /// keeps its text.
        /// </summary>
        private void txtName_Leave(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.TreeNode selectedNode = tvDictionary.SelectedNode;
                txtName.Text = selectedNode.Text;
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The name box renames the selected message or component through the same ChangeName path
        /// as an in-place tree edit.
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                MessagePart msgPart;
                System.Windows.Forms.TreeNode selectedNode = tvDictionary.SelectedNode;
                msgPart = GetMessagePartFromSelectedTreeNode(selectedNode);

                // if different from before and user pressed enter...
                if (e.KeyChar == Convert.ToChar(13))
                {
                    // Handled is true only after a successful rename, so a failed or cancelled
                    // rename lets the Enter key go on to the text box as usual.
                    e.Handled = ChangeName(msgPart, selectedNode.Text, txtName.Text);
                }
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                e.Handled = false;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Renames the message or component oldName to newName after a confirmation box and returns
        /// true on success. On success it relabels every matching tree node and puts the new name
        /// in the name box. On refusal or failure it puts the old name back and returns false.
        /// </summary>
        private bool ChangeName(MessagePart msgPart, string oldName, string newName)
        {
            // The style is built by adding the exclamation flag and the OK/Cancel button flag, so
            // the box can return Cancel.
            MsgBoxStyle mbStyle = (MsgBoxStyle)((int)MsgBoxStyle.Exclamation + (int)Constants.vbOKCancel);

            MsgBoxResult msgResult = Interaction.MsgBox("Changing name to '" + newName + "'       ", mbStyle, null);

            if (msgResult == MsgBoxResult.Cancel)
            {
                return false;
            }

            bool isSetName;
            switch (msgPart)
            {
                case MessagePart.VERSION:
                case MessagePart.APPLICATION:
                case MessagePart.ADMIN:
                case MessagePart.COMPONENTS:
                case MessagePart.HEADER:
                case MessagePart.TRAILER:
                case MessagePart.FIELDS:
                    {
                        return false;
                    }

                case MessagePart.COMPONENT:
                    {
                        // SetComponentName returns false when the rename cannot be made, and the
                        // message below points the user to a name clash.
                        isSetName = SetComponentName(oldName, newName);
                        if (isSetName)
                        {
                            // Every tree node labelled oldName under the root is given the new
                            // text in red, which keeps it classed as a component by its colour.
                            ChangeTreeNodeLabel(rootTreeNode, oldName, newName, Color.Red);
                            txtName.Text = newName;
                            // EndUpdate lets the tree repaint with its new labels before the
                            // method returns.
                            tvDictionary.EndUpdate();
                            return true;
                        }
                        txtName.Text = oldName;
                        mbStyle = MsgBoxStyle.Exclamation;

                        Interaction.MsgBox("Unable to change name to '" + newName + "'" + "\n" + "\r" + "Check if name already exists", mbStyle, null);
                        return false;
                    }

                case MessagePart.MESSAGE:
                    {
                        isSetName = SetMessageName(oldName, newName);
                        if (isSetName)
                        {
                            // Color.Empty is passed for messages, so the relabelled node has no
                            // component or group colour and still classes as a message.
                            ChangeTreeNodeLabel(rootTreeNode, oldName, newName, Color.Empty);
                            txtName.Text = newName;
                            tvDictionary.EndUpdate();

                            // set the message type description too
                            string msgDescript = GetMsgTypeDescription(newName);
                            // mbStyle still includes OK/Cancel at this point, so the user can
                            // decline the description change. The description and the MsgType code
                            // are looked up through the new name.
                            string msgType = GetMessageType(newName);
                            msgResult = Interaction.MsgBox("Changing description for MsgType(" + msgType + ") to:  '" + msgDescript + "'", mbStyle, null);
                            if (msgResult == MsgBoxResult.Ok)
                            {
                                // The MsgType value element for this message's type code is found
                                // in the dictionary, and its description is set through the
                                // ValueElement wrapper. When no such value exists, only the rename
                                // is kept.
                                XmlNode msgTypeElem = GetValue("MsgType", msgType);
                                if ((object)msgTypeElem != null)
                                {
                                    ValueElement msgTypeValElem = new ValueElement(msgTypeElem);
                                    msgTypeValElem.Description = msgDescript;
                                }
                            }
                            // The rename counts as done whether or not the description change was
                            // accepted.
                            return true;
                        }
                        txtName.Text = oldName;
                        mbStyle = (MsgBoxStyle)((int)MsgBoxStyle.Exclamation);

                        Interaction.MsgBox("Unable to change name to '" + newName + "'" + "\n" + "\r" + "Check if name already exists", mbStyle, null);
                        return false;
                    }

                // Groups are named after their counter field, so they are never renamed here and
                // the name box is put back.
                case MessagePart.GROUP:
                    {
                        txtName.Text = oldName;
                        return false;
                    }

                default:
                    {
                        txtName.Text = oldName;
                        return false;
                    }
            }
        }

        /// <summary>
        /// Double-clicking opens the modal editor for the node's part. Each branch first
        /// initialises its form and clears old validation errors, then preloads any selection
        /// before ShowDialog, and Activate only runs after the dialog closes. Any failure is
        /// reported in the status bar.
        /// </summary>
        private void tvDictionary_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                MessagePart msgPart;
                System.Windows.Forms.TreeNode selectedNode = tvDictionary.SelectedNode;
                string treeNodeText = selectedNode.Text;
                msgPart = GetMessagePartFromSelectedTreeNode(selectedNode);
                switch (msgPart)
                {
                    case MessagePart.COMPONENTS:
                        {
                            // do _NOT_ show the component dialog if there are no components
                            if (ComponentsElementExists())
                            {
                                // The combobox's current text picks which component the dialog
                                // opens on.
                                InitializeComponentForm();
                                ResetComponentValidationErrors();
                                SelectComponentToChange(frmComp.cbxComponentName.Text);
                                UpdateComponentForm();
                                frmComp.ShowDialog();
                                frmComp.Activate();
                            }
                            break;
                        }

                    case MessagePart.APPLICATION:
                    case MessagePart.ADMIN:
                        {
                            InitializeMessageForm();
                            ResetMessageValidationErrors();
                            // Blanking the name and type boxes before SelectMessageToChange opens
                            // the form for a new message rather than the last one edited.
                            frmMsg.cbxMessageName.Text = string.Empty;
                            frmMsg.txtMsgType.Text = string.Empty;
                            SelectMessageToChange(frmMsg.cbxMessageName.Text);        // no name means add
                            UpdateMessageForm();
                            frmMsg.ShowDialog();
                            frmMsg.Activate();
                            break;
                        }

                    case MessagePart.FIELDS:
                        {
                            // forces a node changed event regardless of path
                            tvDictionary.SelectedNode = null;
                            // Setting the selection to null and then back to the Fields node
                            // raises AfterSelect even if that node was already selected, so the
                            // list is rebuilt before the field form opens.
                            tvDictionary.SelectedNode = fieldTreeNode;
                            InitializeFieldForm();
                            ResetFieldValidationErrors();
                            frmField.ShowDialog();
                            frmField.Activate();
                            break;
                        }

                    case MessagePart.COMPONENT:
                        {
                            InitializeComponentForm();
                            ResetComponentValidationErrors();

                            // force component form combobox to load with contents, changes current component 
                            frmComp.cbxComponentName.Text = selectedNode.Text;

                            SelectComponentToChange(frmComp.cbxComponentName.Text);
                            UpdateComponentForm();
                            frmComp.ShowDialog();
                            frmComp.Activate();
                            break;
                        }

                    case MessagePart.MESSAGE:
                        {
                            InitializeMessageForm();
                            ResetMessageValidationErrors();

                            // force message form combobox to load with contents, changes current component
                            frmMsg.cbxMessageName.Text = selectedNode.Text;

                            SelectMessageToChange(frmMsg.cbxMessageName.Text);
                            UpdateMessageForm();
                            frmMsg.ShowDialog();
                            frmMsg.Activate();

                            break;
                        }

                    case MessagePart.GROUP:
                        {
                            InitializeGroupForm();
                            ResetGroupValidationErrors();
                            // SelectGroupToChange and SelectStandardToChange take no name, so they
                            // work out their target from form state the caller does not pass here.
                            SelectGroupToChange();
                            UpdateGroupForm();
                            frmGrp.ShowDialog();
                            frmGrp.Activate();
                            break;
                        }

                    case MessagePart.VERSION:
                        {
                            InitializeVersionForm();
                            ResetVersionValidationErrors();
                            frmVer.ShowDialog();
                            frmVer.Activate();
                            break;
                        }

                    case MessagePart.HEADER:
                    case MessagePart.TRAILER:
                        {
                            InitializeStandardForm();
                            ResetStandardValidationErrors();
                            SelectStandardToChange();
                            UpdateStandardForm();
                            frmStd.ShowDialog();
                            frmStd.Activate();
                            break;
                        }
                }
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                stbDictionaryStatus.Text = "failed to open dialog:" + excep.Message;
                ProjectData.ClearProjectError();
            }
        }
        #endregion

        #region Listview methods
        /// <summary>
        /// Empties both list views inside one paint batch and locks the name and type boxes, for
        /// tree nodes that have no field list of their own.
        /// </summary>
        private void ClearFieldListView()
        {
            lvFields.BeginUpdate();
            lvValues.BeginUpdate();
            lvFields.Items.Clear();
            lvValues.Items.Clear();
            lvFields.EndUpdate();
            lvValues.EndUpdate();
            txtName.Text = "";
            txtName.ReadOnly = true;
            txtType.Text = "";
            txtType.ReadOnly = true;
        }

        /// <summary>
        /// Lists every field defined in the dictionary, one row each with name, number and data
        /// type. The Required and Implemented headers are blanked because those columns are not
        /// filled in this view.
        /// </summary>
        private void UpdateFieldsListView()
        {
            try
            {
                txtName.Text = "All Fields";
                txtName.ReadOnly = true;
                txtType.Text = "";
                txtType.ReadOnly = true;

                lvFields.BeginUpdate();
                // The sorter is removed while rows are added so the list is not sorted again after
                // every Add. It is put back and applied once at the end.
                lvFields.ListViewItemSorter = default;        // don't sort, for speed
                lvFields.Items.Clear();
                lvValues.Items.Clear();
                this.chRequired.Text = "";
                this.chImplemented.Text = "";

                XmlNodeList nodeList = GetFields();
                foreach (XmlNode node in nodeList)
                {
                    string nodeName = node.Name;
                    // group and component elements in the field list are shown as rows too.
                    // Description nodes add no row, since the description pane is filled
                    // separately.
                    if (StringType.StrCmp(nodeName, "field", false) == 0 | StringType.StrCmp(nodeName, "group", false) == 0 | StringType.StrCmp(nodeName, "component", false) == 0)
                    {
                        var field = new FieldElement(node);
                        System.Windows.Forms.ListViewItem li = lvFields.Items.Add(field.Name);
                        li.SubItems.Add(field.Number);
                        li.SubItems.Add(field.GetDataType);
                    }
                    else if (StringType.StrCmp(nodeName, "description", false) == 0)
                    {
                        // already updates description 
                    }
                }

                // A width of -2 makes the list view size the column to its header and contents
                // after the rows are added.
                chFieldName.Width = -2;
                chDataType.Width = -2;     // resize

                // Rows are sorted by the current sortColumn, then re-striped, because striping
                // depends on the order after sorting.
                lvFields.ListViewItemSorter = (IComparer)(new CompareByTag(sortColumn));
                lvFields.Sort();
                AlternateListViewRowColour(lvFields);
                lvFields.EndUpdate();
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                stbDictionaryStatus.Text = ("Failed to update Fields view:" + excep.Message);
                // On failure the list is emptied and EndUpdate is still called, which ends the
                // batch started with BeginUpdate.
                lvFields.Items.Clear();
                lvFields.EndUpdate();
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Lists the direct children of one header, trailer, message, component or group, with
        /// requirement and implementation columns, and sets up the name and type boxes. Only
        /// message and component names are left editable, which lets txtName_KeyPress rename them.
        /// SelectDictionaryTreeNode only calls this with HEADER, TRAILER, MESSAGE, COMPONENT or
        /// GROUP.
        /// </summary>
        private void UpdateFieldsListView(MessagePart part, string name)
        {
            try
            {
                lvFields.BeginUpdate();
                lvFields.ListViewItemSorter = default;        // don't sort, for speed
                lvFields.Items.Clear();
                lvValues.Items.Clear();
                this.chRequired.Text = "Req'd";
                this.chImplemented.Text = "Impl'd";

                XmlNodeList nodeList = null;
                switch (part)
                {
                    case MessagePart.HEADER:
                        {
                            txtName.Text = "Header";
                            txtName.ReadOnly = true;
                            txtType.Text = "";
                            txtType.ReadOnly = true;
                            nodeList = GetFields(GetHeader());

                            break;
                        }

                    case MessagePart.TRAILER:
                        {
                            txtName.Text = "Trailer";
                            txtName.ReadOnly = true;
                            txtType.Text = "";
                            txtType.ReadOnly = true;
                            nodeList = GetFields(GetTrailer());

                            break;
                        }

                    case MessagePart.MESSAGE:
                        {
                            txtName.Text = name;
                            txtName.ReadOnly = false;
                            // The type box shows the message's MsgType code, worked out from its
                            // name.
                            txtType.Text = "MsgType = " + GetMessageType(name);
                            txtType.ReadOnly = true;
                            nodeList = GetFields(GetMessage(name));

                            break;
                        }

                    case MessagePart.COMPONENT:
                        {
                            txtName.Text = name;
                            txtName.ReadOnly = false;
                            txtType.Text = ("Component");
                            txtType.ReadOnly = true;
                            nodeList = GetFields(GetComponent(name));
                            break;
                        }

                    case MessagePart.GROUP:
                        {
                            txtName.Text = name;
                            txtName.ReadOnly = true;
                            txtType.Text = ("Group");
                            txtType.ReadOnly = true;
                            nodeList = GetFields(GetGroup(name));
                            break;
                        }

                    case MessagePart.VERSION:
                        {
                            txtName.Text = "Version";
                            txtName.ReadOnly = true;
                            txtType.Text = rootTreeNode.Text;
                            txtType.ReadOnly = true;
                            break;
                        }
                }

                foreach (XmlNode node in nodeList)
                {
                    string nodeName = node.Name;
                    if (StringType.StrCmp(nodeName, "field", false) == 0 | StringType.StrCmp(nodeName, "group", false) == 0 | StringType.StrCmp(nodeName, "component", false) == 0)
                    {
                        var field = new FieldElement(node);
                        // The field number comes from the form's name-keyed indexer, and the type
                        // from get_GetTagType, because a child reference element may not carry
                        // them itself.
                        string number = this[field.Name];
                        var type = string.Empty;

                        type = get_GetTagType(field.Name);

                        System.Windows.Forms.ListViewItem li = lvFields.Items.Add(field.Name);
                        li.SubItems.Add(number);
                        // Groups are drawn blue and components red, and component rows show
                        // "COMPONENT" as their type. lvFields_DoubleClick uses these colours to
                        // open the field editor only for plain fields.
                        if (node.Name.Equals("group"))
                        {
                            li.ForeColor = System.Drawing.Color.Blue;
                        }
                        else if (node.Name.Equals("component"))
                        {
                            li.ForeColor = System.Drawing.Color.Red;
                            type = "COMPONENT";
                        }
                        li.SubItems.Add(type);
                        // Required and Implemented are converted with VB conversion rules, so
                        // booleans show as "True" or "False".
                        li.SubItems.Add(Conversions.ToString(field.Required));
                        li.SubItems.Add(Conversions.ToString(field.Implemented));
                    }
                    else if (StringType.StrCmp(nodeName, "description", false) == 0)
                    {
                        // already updates description 
                    }
                }

                chFieldName.Width = -2;
                chDataType.Width = -2;     // resize

                lvFields.ListViewItemSorter = (IComparer)(new CompareByTag(sortColumn));
                lvFields.Sort();
                AlternateListViewRowColour(lvFields);
                lvFields.EndUpdate();
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                stbDictionaryStatus.Text = ("Failed to update Fields view:" + excep.Message);
                lvFields.Items.Clear();
                lvFields.EndUpdate();
                ProjectData.ClearProjectError();
            }
        }
        #endregion

        #region Values listview
        /// <summary>
        /// Returns the first selected item in a list view, or null when nothing is selected. The
        /// finally block disposes the enumerator whether the loop returns early or ends.
        /// </summary>
        private ListViewItem GetFirstSelectedListItem(ListView lv)
        {
            IEnumerator en = null;
            try
            {
                en = lv.SelectedItems.GetEnumerator();
                while(en.MoveNext())
                {
	                ListViewItem li = (ListViewItem)en.Current;
                    return li;
                }
            } finally {
                if (en is IDisposable) {
      	            ((IDisposable) en).Dispose();
                }
            }            
            return null;
        }

        /// <summary>
        /// Makes the selected field row current: it rebuilds the field and value menus, highlights
        /// the row, and fills the values list and description for it. If more than one row is
        /// selected, the last one enumerated wins. With no selection fieldname stays null and
        /// nothing else changes, including currFieldName.
        /// </summary>
        private void SelectField()
        {
            SetUpFieldMenuTree();
            SetUpValueMenuTree();
            string fieldname = default;
            bool fieldsUpdating = false;
            try
            {
                // Set value list view
                IEnumerator en;

                en = lvFields.SelectedItems.GetEnumerator();
                while (en.MoveNext())
                {
                    var li = (ListViewItem)en.Current;
                    fieldname = li.Text;

                    lvFields.BeginUpdate();
                    // fieldsUpdating records that a BeginUpdate has no matching EndUpdate yet, so
                    // the catch can end the batch if striping or highlighting throws.
                    fieldsUpdating = true;
                    // All rows are re-striped first to clear the highlight from the row chosen
                    // before, then the current row is marked light blue.
                    AlternateListViewRowColour(lvFields);
                    li.BackColor = Color.LightBlue;
                    lvFields.EndUpdate();
                    fieldsUpdating = false;
                }

                if (fieldname != null)
                {
                    UpdateValueListView(fieldname);
                    UpdateDescriptionTextBox(fieldname);
                    // currFieldName is set only after the values and description have loaded, so a
                    // failure leaves it naming the previous field.
                    currFieldName = fieldname;
                }
            }
            catch (Exception excep)
            {
                ProjectData.SetProjectError(excep);
                lvValues.Items.Clear();
                if (fieldsUpdating)
                {
                    lvFields.EndUpdate();
                }
                stbDictionaryStatus.Text = "Failed to update Values view:" + excep.Message;
                ProjectData.ClearProjectError();
            }
        }
                
        /// <summary>
        /// Selection changes and focus both send the list through SelectField, so the values pane
        /// follows the highlighted row either way.
        /// </summary>
        private void lvFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SelectField();
        }

        private void lvFields_Enter(object sender, System.EventArgs e)
        {
            SelectField();
        }

        /// <summary>
        /// Opens the field editor for each selected row that is a plain field. Red component rows
        /// and blue group rows are skipped because the field form does not edit them. Errors from
        /// the dialog are swallowed, so a failed dialog leaves no trace.
        /// </summary>
        private void lvFields_DoubleClick(object sender, System.EventArgs e)
        {
            IEnumerator en = null;
            try
            {
                // Set value list view
                en = lvFields.SelectedItems.GetEnumerator();
                while(en.MoveNext())
                {
	                ListViewItem li = (ListViewItem)en.Current;
                    var col = (System.Drawing.Color)li.ForeColor;
                    if (!(col.Equals(System.Drawing.Color.Red) | col.Equals(System.Drawing.Color.Blue)))
                    {
                        try
                        {
                            InitializeFieldForm();
                            ResetFieldValidationErrors();
                            frmField.ShowDialog();
                            frmField.Activate();
                        }
                        catch (Exception excep)
                        {
                            ProjectData.SetProjectError(excep);

                            ProjectData.ClearProjectError();
                        }
                    }
                }

            }
            finally {
                if (en is IDisposable) {
      	            ((IDisposable) en).Dispose();
                }
            }            
        }

        /// <summary>
        /// A column header click passes the clicked column's index to SortOnColumn.
        /// </summary>
        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortOnColumn(e.Column);
        }
        #endregion


    }
}
