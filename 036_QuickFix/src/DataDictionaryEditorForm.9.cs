using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using Microsoft.VisualBasic;

namespace QuickFix
{
public partial class DataDictionaryEditorForm : System.Windows.Forms.Form
{
    #region "Component methods"

    /// <summary>
    /// For each selected entry in the component dialog's tag list, removes the tag from the edited
    /// component. Blue (group) entries ask for confirmation and are handed to DeleteGroupTag
    /// together with the list item. Red (component) entries remove the component reference and its
    /// child tree nodes. Any other entry is removed as a field.
    /// </summary>
    private void OnComponentFormRemoveTag(object sender, EventArgs e)
    {
        foreach (ListViewItem lvItem in frmComp.lvGroupTags.SelectedItems)
        {
            XmlNode node;
            XmlNodeList nl;
            // Looks up the entry's name among the fields of the component being edited; node is
            // null when nothing by that name is found.
            nl = GetFields(newComp.Node);
            node = GetField(nl, lvItem.Text);

            if (lvItem.ForeColor.Equals(Color.Blue))
            {
                MsgBoxStyle style;

                style = MsgBoxStyle.YesNo | MsgBoxStyle.Question;

                if (Interaction.MsgBox("Do you want to delete this group?", style, null) == MsgBoxResult.Yes && node != null)
                    DeleteGroupTag(node, newCompTreeNode, lvItem, frmComp.lvAllTags, newComp.Node, newComp.Name);
            }
            else if (lvItem.ForeColor.Equals(Color.Red))
            {
                // The component wrapper is built from the dictionary's components collection and
                // the matched node, so RemoveNode acts on that reference inside newComp.
                ComponentElement comp = new ComponentElement(GetComponents(), node);

                comp.RemoveNode();
                // We must remove any subordinate nodes (fields, groups, and
                // components) from the tree.
                for (int i = newCompTreeNode.Nodes.Count - 1; i >= 0; i--)
                {
                    TreeNode subNode = newCompTreeNode.Nodes[i];
                    if (subNode.Text.Equals(lvItem.Text))
                    {
                        subNode.Remove();
                    }
                }
            }
            else
            {
                FieldElement fld = new FieldElement(node);
                fld.RemoveNode();
            }

            // Group entries are skipped here because DeleteGroupTag received the list item and
            // handles it. Refreshing the missing-tags list puts the removed tag back among the
            // tags that can be added. When no node matched, the entry stays.
            if (node != null && !lvItem.ForeColor.Equals(Color.Blue))
            {
                lvItem.Remove();
                UpdateListViewTagsMissing(frmComp.lvAllTags, newComp.Node, newComp.Name);
            }
        }
    }

    #endregion "Component methods"

    #region "Group methods"

    /// <summary>
    /// The order matters: the form must exist before its errors are reset, CreateGroup must set
    /// newGrp before UpdateGroupForm reads it, and the lists must be filled before the modal dialog
    /// opens.
    /// </summary>
    private void cmDictCreateGroup_Click(object sender, EventArgs e)
    {
        InitializeGroupForm();
        ResetGroupValidationErrors();

        CreateGroup();

        UpdateGroupForm();
        frmGrp.ShowDialog();
        frmGrp.Activate();
    }

    /// <summary>
    /// Same sequence as creating a group, except SelectGroupToChange loads the group named by the
    /// selected tree node into newGrp.
    /// </summary>
    private void cmDictChangeGroup_Click(object sender, EventArgs e)
    {
        InitializeGroupForm();
        ResetGroupValidationErrors();

        SelectGroupToChange();

        UpdateGroupForm();
        frmGrp.ShowDialog();
        frmGrp.Activate();
    }

    /// <summary>
    /// Handlers are attached only when the form is first built. OK and Cancel hide the dialog
    /// rather than dispose it, so the same instance is reused and each button fires its handler
    /// once per click.
    /// </summary>
    private void InitializeGroupForm()
    {
        if (frmGrp == null)
        {
            frmGrp = new GroupForm();

            frmGrp.btnOK.Click += new System.EventHandler(OnGroupFormOK);
            frmGrp.btnCancel.Click += new System.EventHandler(OnGroupFormCancel);
            frmGrp.btnApply.Click += new System.EventHandler(OnGroupFormApply);
            frmGrp.btnOrderUp.Click += new System.EventHandler(OnGroupFormOrderUp);
            frmGrp.btnOrderDown.Click += new System.EventHandler(OnGroupFormOrderDown);
            frmGrp.btnAddTag.Click += new System.EventHandler(OnGroupFormAddTag);
            frmGrp.btnRemoveTag.Click += new System.EventHandler(OnGroupFormRemoveTag);

            frmGrp.cbxGroupName.SelectedValueChanged += new System.EventHandler(OncbxGroupName_SelectedValueChanged);
        }
    }

    /// <summary>
    /// Fills the group-name combo with every dictionary field of type INT or NUMINGROUP, because
    /// only such fields can name a group. When nl is given, names already present in it are left
    /// out, so a group cannot repeat a tag of its parent. When nl is null, existing stays null and
    /// nothing is excluded.
    /// </summary>
    private void SetupcbxGroupName_DropDown(XmlNodeList nl)
    {
        
        XmlNode field;
        FieldElement fld;
        ComboBox.ObjectCollection items;

        XmlNode existing = default(XmlNode);

        ComboBox listbox = frmGrp.cbxGroupName;
        // BeginUpdate and EndUpdate stop the combo from redrawing after each added item.
        listbox.BeginUpdate();

        items = listbox.Items;
        items.Clear();

        XmlNodeList fields = GetFields();
        foreach (XmlNode itr_field in fields)
        {
            field = itr_field;

            fld = new FieldElement(field);
            
            if (nl != null)
            {
                existing = GetField(nl, fld.Name);
            }

            if (existing == null)
            {
                if (fld.GetDataType.Equals("INT"))
                {
                    frmGrp.cbxGroupName.Items.Add(fld.Name);
                }
                else if (fld.GetDataType.Equals("NUMINGROUP"))
                {
                    frmGrp.cbxGroupName.Items.Add(fld.Name);
                }
            }
        }

        items = null;

        // Sorting matters to SelectGroupToChange. FindString returns the first item that starts
        // with the text, and in a sorted list a name such as "AB" comes before "ABC", so an exact
        // name is found before longer names that share its prefix.
        listbox.Sorted = true;
        listbox.EndUpdate();
        listbox = null;
    }

    /// <summary>
    /// Both lists are built from newGrp, so this must run after newGrp has been set by CreateGroup
    /// or SelectGroupToChange.
    /// </summary>
    private void UpdateGroupForm()
    {
        UpdateListViewTagsPresent(frmGrp.lvGroupTags, GetFields(newGrp.Node));
        UpdateListViewTagsMissing(frmGrp.lvAllTags, newGrp.Node, newGrp.Name);
    }

    /// <summary>
    /// Looks up the group named by the selected tree node's text. It keeps the original element,
    /// its XML parent and its tree node for CommitNewGroup, and it points newGrp and newGrpTreeNode
    /// at copies. It returns false and leaves the shared state untouched when no group has that
    /// name. CommitNewGroup also calls it afterwards to rebase the editing state on the committed
    /// group.
    /// </summary>
    bool SelectGroupToChange()
    {
        XmlNode node;

        TreeNode currTreeNode = tvDictionary.SelectedNode;
        node = GetGroup(currTreeNode.Text);
        if (node != null)
        {
            // Remember old version of group for future update operations
            oldGrp = new GroupElement(node);
            oldGrpParent = oldGrp.Node.ParentNode;
            oldGrpTreeNode = currTreeNode;
            // Work with a clone of the node while editing
            XmlNode grpClone;
            grpClone = node.Clone();
            newGrp = new GroupElement(grpClone);

            // We need to clone the tree node because we will be adding
            // tags to it while modifying the group
            newGrpTreeNode = (TreeNode)oldGrpTreeNode.Clone();

            if (frmGrp != null)
            {
                frmGrp.Text = "Edit Group Structure - Change group";
                // Passing null excludes no names, so the group's own name is in the list and can
                // be selected.
                SetupcbxGroupName_DropDown(null);

                int i;
                // Select our group name in the combo box
                i = frmGrp.cbxGroupName.FindString(currTreeNode.Text);
                frmGrp.cbxGroupName.SelectedIndex = i;

                // Implicit by the fact we're changing an old group
                frmGrp.cbxGroupName.Enabled =  false;
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// Chooses the XML parent for a new group from the part of the dictionary the selected tree
    /// node belongs to. Message, component and group nodes are located by the tree node's text. It
    /// prepares an empty, unnamed group and tree node, and it returns false with oldGrpParent null
    /// when the selection is none of these parts.
    /// </summary>
    bool CreateGroup()
    {
        MessagePart mp;
        TreeNode tn;

        tn = tvDictionary.SelectedNode;
        mp = GetMessagePartFromSelectedTreeNode(tn);

        switch (mp)
        {
            case MessagePart.HEADER:
                oldGrpParent = GetHeader();
                break;

            case MessagePart.TRAILER:
                oldGrpParent = GetTrailer();
                break;

            case MessagePart.MESSAGE:
                oldGrpParent = GetMessage(tn.Text);
                break;

            case MessagePart.COMPONENT:
                oldGrpParent = GetComponent(tn.Text);
                break;

            case MessagePart.GROUP:
                oldGrpParent = GetGroup(tn.Text);
                break;
            default:
                oldGrpParent = null;
                break;
        }

        // Re-enabled because SelectGroupToChange disables the name combo on the same reused form.
        frmGrp.cbxGroupName.Enabled =  true;

        if (oldGrpParent != null)
        {
            frmGrp.Text = "Edit Group Structure - Create group";
            // There is no old group.
            oldGrp = null;

            // The name stays empty until a combo selection sets it through
            // OncbxGroupName_SelectedValueChanged.
            newGrp = new GroupElement(oldGrpParent, string.Empty, false);

            newGrpTreeNode = new TreeNode();
            newGrpTreeNode.Text = string.Empty;

            // Only names not already among the parent's fields are offered.
            SetupcbxGroupName_DropDown(GetFields(oldGrpParent));

            return true;
        }

        return false;
    }

    void ResetGroupValidationErrors()
    {
        frmGrp.ErrorProvider1.SetError(frmGrp.cbxGroupName, "");
    }

    /// <summary>
    /// The only rule checked is that a group name has been chosen; the combo content limits which
    /// names are possible.
    /// </summary>
    bool ValidateNewGroup()
    {
        bool valid = true;

        ResetGroupValidationErrors();

        if (frmGrp.cbxGroupName.Text.Equals(string.Empty))
        {
            frmGrp.ErrorProvider1.SetError(frmGrp.cbxGroupName, "Must Select a Name");
            valid = false;
        }

        return valid;
    }

    /// <summary>
    /// Writes the edited group into the document between BeginUpdate and EndUpdate. A new group
    /// (oldGrp null) is inserted into the XML and its tree node is added, blue, under the selected
    /// tree node. A changed group replaces the original XML node with the clone, and its tree node
    /// is removed and the clone appended, so it moves to the end of its parent's children. The
    /// catch block still calls EndUpdate and leaves success false.
    /// </summary>
    bool CommitNewGroup()
    {
        bool success = false;
        TreeNode selectedTreeNode = tvDictionary.SelectedNode;

        if (ValidateNewGroup())
        {
            try
            {
                tvDictionary.BeginUpdate();
                // oldGrp is null when we create a new group
                if (oldGrp == null)
                {
                    XmlNode new_node;
                    new_node = newGrp.InsertAfterSiblingNode(null);

                    newGrpTreeNode.ForeColor = Color.Blue;
                    selectedTreeNode.Nodes.Add(newGrpTreeNode);
                }
                else
                {
                    XmlNode old_node = oldGrp.ReplaceNode(newGrp.Node);

                    TreeNode parentTreeNode;

                    parentTreeNode = oldGrpTreeNode.Parent;

                    oldGrpTreeNode.Remove();

                    parentTreeNode.Nodes.Add(newGrpTreeNode);
                }

                // Selecting the committed node and rebasing on it makes a later Apply edit a fresh
                // clone of the group now in the document, with oldGrp pointing at it.
                tvDictionary.SelectedNode = newGrpTreeNode;
                SelectGroupToChange();

                tvDictionary.EndUpdate();
                modified = true;

                success = true;

            }
            catch (Exception ex)
            {
                tvDictionary.EndUpdate();
            }
        }

        return success;
    }

    /// <summary>
    /// Keeps the tree label and the XML name in step with the combo; both are read when the group
    /// is committed.
    /// </summary>
    private void OncbxGroupName_SelectedValueChanged(object sender, EventArgs e)
    {
        newGrpTreeNode.Text = frmGrp.cbxGroupName.Text;
        newGrp.Name = frmGrp.cbxGroupName.Text;
    }

    /// <summary>
    /// The dialog closes only on a successful commit, so validation errors stay visible.
    /// </summary>
    private void OnGroupFormOK(object sender, EventArgs e)
    {
        bool success = CommitNewGroup();
        if (success)
        {
            frmGrp.Hide();
        }
    }

    private void OnGroupFormCancel(object sender, EventArgs e)
    {
        frmGrp.Hide();
    }

    /// <summary>
    /// Commits but keeps the dialog open; on failure the ErrorProvider marks the cause.
    /// </summary>
    private void OnGroupFormApply(object sender, EventArgs e)
    {
        bool success;

        success = CommitNewGroup();
    }

    /// <summary>
    /// Moves each selected tag up one place, first in newGrp's XML (inserted before the field
    /// above) and then in the list. Selected items are visited from top to bottom, so with items 1
    /// and 2 selected, 1 goes to 0 and then 2 goes to 1, and the block moves together. An item at
    /// index 0 stays put.
    /// </summary>
    private void OnGroupFormOrderUp(object sender, EventArgs e)
    {
        foreach (ListViewItem lvItem in frmGrp.lvGroupTags.SelectedItems)
        {
            int i = lvItem.Index - 1;
            if (i >= 0)
            {
                ListViewItem item_above = frmGrp.lvGroupTags.Items[i];
                XmlNodeList fields = GetFields(newGrp.Node);
                var nodes = GetField(fields, lvItem.Text);
                if (nodes != null)
                {
                    FieldElement fe = new FieldElement(nodes);
                    XmlNode result = GetField(fields, item_above.Text);
                    if (result != null)
                    {
                        FieldElement fe_above = new FieldElement(result);
                        fe.InsertBeforeSiblingNode(fe_above.Node);

                        // After Remove, the item above keeps index i, so inserting at i puts the
                        // moved item just before it. For example, an item at 3 is removed and
                        // reinserted at 2, and the old item at 2 becomes 3.
                        lvItem.Remove();
                        frmGrp.lvGroupTags.Items.Insert(i, lvItem);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves selected tags down one place and visits them from last to first, so a block moves
    /// together. With 1 and 2 selected out of 4, 2 goes to 3 and then 1 goes to 2. Going forward
    /// instead would swap item 1 with the still-selected item 2. The last item (index iTags-1)
    /// stays put.
    /// </summary>
    private void OnGroupFormOrderDown(object sender, EventArgs e)
    {
        ListViewItem lvItem;

        int iTags = frmGrp.lvGroupTags.Items.Count;

        int k = frmGrp.lvGroupTags.SelectedItems.Count;
        for (int j = k - 1; j >= 0; j--)
        {
            lvItem = frmGrp.lvGroupTags.SelectedItems[j];

            int i = lvItem.Index + 1;
            if (i <= iTags - 1)
            {
                ListViewItem item_below = frmGrp.lvGroupTags.Items[i];
                XmlNodeList fields = GetFields(newGrp.Node);
                var nodes = GetField(fields, lvItem.Text);
                if (nodes != null)
                {
                    FieldElement fe = new FieldElement(nodes);
                    XmlNode result = GetField(fields, item_below.Text);
                    if (result != null)
                    {
                        FieldElement fe_below = new FieldElement(result);
                        fe.InsertAfterSiblingNode(fe_below.Node);

                        // For an item at 1 with i = 2, Remove shifts the item below to 1, and
                        // inserting at 2 places the moved item right after it, matching the XML
                        // move.
                        lvItem.Remove();
                        frmGrp.lvGroupTags.Items.Insert(i, lvItem);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds each selected available tag to the edited group. Red (component) entries add a
    /// component reference to the XML and a copy of that component's tree node under the group's
    /// tree node; other entries are added as fields. The cloned list item keeps its colour. The
    /// available list is rebuilt after each item so added tags drop out of it.
    /// </summary>
    private void OnGroupFormAddTag(object sender, EventArgs e)
    {
        foreach (ListViewItem lvItem in frmGrp.lvAllTags.SelectedItems)
        {
            if (lvItem.ForeColor.Equals(Color.Red))
            {
                AddComponent(newGrp.Node, lvItem.Text);
                TreeNode tn = GetComponentTreeNode(lvItem.Text);
                newGrpTreeNode.Nodes.Add((TreeNode)tn.Clone());
            }
            else
            {
                AddField(newGrp.Node, lvItem.Text);
            }
            frmGrp.lvGroupTags.Items.Add((ListViewItem)lvItem.Clone());

            UpdateListViewTagsMissing(frmGrp.lvAllTags, newGrp.Node, newGrp.Name);
        }
    }

    /// <summary>
    /// Same removal rules as the component dialog's remove handler, applied to newGrp and its tree
    /// node.
    /// </summary>
    private void OnGroupFormRemoveTag(object sender, EventArgs e)
    {
        foreach (ListViewItem lvItem in frmGrp.lvGroupTags.SelectedItems)
        {
            XmlNode node;
            XmlNodeList nl;
            nl = GetFields(newGrp.Node);
            node = GetField(nl, lvItem.Text);

            if (lvItem.ForeColor.Equals(Color.Blue))
            {
                MsgBoxStyle style;

                style = MsgBoxStyle.YesNo | MsgBoxStyle.Question;

                if (Interaction.MsgBox("Do you want to delete this group?", style, null) == MsgBoxResult.Yes && node != null)
                    DeleteGroupTag(node, newGrpTreeNode, lvItem, frmGrp.lvAllTags, newGrp.Node, newGrp.Name);
            }
            else if (lvItem.ForeColor.Equals(Color.Red))
            {
                ComponentElement comp = new ComponentElement(GetComponents(), node);

                comp.RemoveNode();
                // We must remove any subordinate nodes (fields, groups, and
                // components) from the tree.
                for (int i = newGrpTreeNode.Nodes.Count - 1; i >= 0; i--)
                {
                    TreeNode subNode = newGrpTreeNode.Nodes[i];
                    if (subNode.Text.Equals(lvItem.Text))
                    {
                        subNode.Remove();
                    }
                }
            }
            else
            {
                FieldElement fld = new FieldElement(node);
                fld.RemoveNode();
            }

            if (node != null && !lvItem.ForeColor.Equals(Color.Blue))
            {
                lvItem.Remove();
                UpdateListViewTagsMissing(frmGrp.lvAllTags, newGrp.Node, newGrp.Name);
            }
        }
    }
    #endregion "Group methods"

    #region "Version methods"

    /// <summary>
    /// Any exception while building or showing the version dialog is discarded, and the dialog
    /// simply does not appear.
    /// </summary>
    private void cmDictChangeVersion_Click(object sender, EventArgs e)
    {
        try
        {
            InitializeVersionForm();
            ResetVersionValidationErrors();

            frmVer.ShowDialog();
            frmVer.Activate();
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Unlike the group form, the text boxes are reloaded from the document's root element on every
    /// call, so edits from a cancelled dialog are dropped. newVer wraps the root itself, so a
    /// commit writes directly into the document.
    /// </summary>
    private void InitializeVersionForm()
    {
        if (frmVer == null)
        {
            frmVer = new VersionForm();
            frmVer.btnOK.Click += new System.EventHandler(OnVersionFormOK);
            frmVer.btnCancel.Click += new EventHandler(OnVersionFormCancel);
        }

        // With no document element, newVer and the text boxes keep whatever they last held.
        XmlNode versionNode = xmlDoc.DocumentElement;
        if (versionNode != null)
        {
            newVer = new FixVersionElement(versionNode);
            frmVer.txtMajor.Text = newVer.Major;
            frmVer.txtMinor.Text = newVer.Minor;
        }
    }

    private void ResetVersionValidationErrors()
    {
        frmVer.ErrorProvider1.SetError(frmVer.txtMajor, "");
        frmVer.ErrorProvider1.SetError(frmVer.txtMinor, "");
    }

    /// <summary>
    /// Checks only that both parts are filled in; their content is not checked as a number.
    /// </summary>
    private bool ValidateNewVersion()
    {
        bool valid = true;

        ResetVersionValidationErrors();

        if (frmVer.txtMajor.Text.Equals(string.Empty))
        {
            frmVer.ErrorProvider1.SetError(frmVer.txtMajor, "Must Enter a Major version number (e.g 4)");
            valid = false;
        }

        if (frmVer.txtMinor.Text.Equals(string.Empty))
        {
            frmVer.ErrorProvider1.SetError(frmVer.txtMinor, "Must Enter a Minor version number (e.g 1 - 4)");
            valid = false;
        }

        return valid;
    }

    /// <summary>
    /// Writes both parts into the root element and rebuilds the version label shown on the tree's
    /// root node. For example, major 4 and minor 4 give "FIX.4.4". Once validation passes it sets
    /// modified and returns true.
    /// </summary>
    private bool CommitNewVersion()
    {
        if (ValidateNewVersion())
        {
            try
            {
                newVer.Major = frmVer.txtMajor.Text;
                newVer.Minor = frmVer.txtMinor.Text;

                currFixVersion = "FIX." + newVer.Major + "." + newVer.Minor;
                rootTreeNode.Text = currFixVersion;
            }
            catch (Exception ex)
            {
            }

            modified = true;
            return true;
        }
        return false;
    }

    private void OnVersionFormOK(object sender, EventArgs e)
    {
        bool success;

        success = CommitNewVersion();

        if (success)
        {
            frmVer.Hide();
        }
    }

    private void OnVersionFormCancel(object sender, EventArgs e)
    {
        frmVer.Hide();
    }
    #endregion "Version methods"

    #region "Field methods"

    /// <summary>
    /// Clearing the selection first makes assigning fieldTreeNode a real change, so the tree's
    /// selection handling runs even if that node was already selected.
    /// </summary>
    private void cmDictCreateField_Click(object sender, EventArgs e)
    {
        try
        {
            tvDictionary.SelectedNode = null;

            tvDictionary.SelectedNode = fieldTreeNode;
            InitializeFieldForm();
            ResetFieldValidationErrors();

            frmField.ShowDialog();
            frmField.Activate();

        }
        catch (Exception ex)
        {
        }
    }

    private void cmFieldChangeField_Click(object sender, EventArgs e)
    {
        try
        {
            InitializeFieldForm();
            ResetFieldValidationErrors();

            frmField.ShowDialog();
            frmField.Activate();
        }
        catch (Exception ex)
        {
        }
    }

    private void cmFieldCreateValue_Click(object sender, EventArgs e)
    {
        try
        {
            InitializeValueForm();
            ResetValueValidationErrors();

            frmValue.ShowDialog();
            frmValue.Activate();
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// After confirmation, deletes the field selected in lvFields from the dictionary and removes
    /// its name through RemoveFieldName. SelectFieldToChange sets oldField to the original node, or
    /// to null when the name is not found, in which case nothing is removed. Reselecting the
    /// remembered tree node afterwards lets the selection handling run again.
    /// </summary>
    private void cmFieldDeleteField_Click(object sender, EventArgs e)
    {
        MsgBoxResult ret;
        MsgBoxStyle options;

        ListViewItem selectedItem = GetFirstSelectedListItem(lvFields);
        if (selectedItem == null)
            return;

        options = MsgBoxStyle.OkCancel | MsgBoxStyle.Exclamation;
        ret = Interaction.MsgBox("The '" + selectedItem.Text + "' tag will be deleted from all messages", options, null);
        if (ret == MsgBoxResult.Ok)
        {
            currTreeNode = tvDictionary.SelectedNode;

            if (selectedItem != null)
            {
                SelectFieldToChange(selectedItem.Text);
                if (oldField != null)
                {
                    oldField.RemoveNode();
                    RemoveFieldName(selectedItem.Text);

                    tvDictionary.SelectedNode = null;
                    tvDictionary.SelectedNode = currTreeNode;
                    modified = true;
                }
            }
        }
    }

    /// <summary>
    /// The data-type combo is filled only once, when the form is first built. The mode follows
    /// lvFields: with an item selected, the dialog edits that field from a clone; without one, it
    /// creates a field whose default type is DT_STRING, shown as "STRING". currTreeNode is saved so
    /// CommitNewField can reselect it afterwards.
    /// </summary>
    private void InitializeFieldForm()
    {
        if (frmField == null)
        {
            frmField = new FieldForm();

            frmField.btnOK.Click += new System.EventHandler(OnFieldFormOK);
            frmField.btnCancel.Click += new EventHandler(OnFieldFormCancel);
            frmField.btnApply.Click += new EventHandler(OnFieldFormApply);
            Initialise_cbxDataType();
        }

        currTreeNode = tvDictionary.SelectedNode;

        ListViewItem lvItem = GetFirstSelectedListItem(lvFields);
        if (lvItem != null)
        {
            SelectFieldToChange(lvItem.Text);

            frmField.Text = "Change field - " + lvItem.Text;
            frmField.txtTagName.Text = newField.Name;
            frmField.txtTagNumber.Text = newField.Number;

            int index;
            // Select our data type in the combo box
            index = frmField.cbxDataType.FindString(newField.GetDataType);
            frmField.cbxDataType.SelectedIndex = index;
        }
        else
        {
            SelectFieldToChange(string.Empty);

            frmField.Text = "Create field";
            frmField.txtTagName.Text = string.Empty;
            frmField.txtTagNumber.Text = string.Empty;

            int index;
            // Select our data type in the combo box
            index = frmField.cbxDataType.FindString(newField.GetDataType);
            frmField.cbxDataType.SelectedIndex = index;
        }
    }

    /// <summary>
    /// The loop leaves fields at the last "fields" element in the document, or null if there is
    /// none. That element is the parent for a new field. An unknown name, including the empty
    /// string, gives create mode: oldField is null and newField is a fresh field with number "0"
    /// and type string. A known name keeps the original in oldField and edits a clone that is told
    /// its original parent.
    /// </summary>
    private void SelectFieldToChange(string name)
    {
        XmlNode field;
        XmlNodeList nl = xmlDoc.GetElementsByTagName("fields");
        XmlNode fields = default(XmlNode), new_node;

        foreach (XmlNode itr_field in nl)
        {
            field = itr_field;
            fields = field;

        }

        field = GetField(name);

        if (field == null)
        {
            oldField = null;
            newField = new FieldElement(fields, "0", name, FieldElement.FieldDataType.DT_STRING);
        }
        else
        {
            oldField = new FieldElement(field);
            new_node = field.Clone();
            newField = new FieldElement(new_node, oldField.Node.ParentNode);
        }
    }

    private void ResetFieldValidationErrors()
    {
        frmField.ErrorProvider1.SetError(frmField.txtTagName, "");
        frmField.ErrorProvider1.SetError(frmField.txtTagNumber, "");
        frmField.ErrorProvider1.SetError(frmField.cbxDataType, "");
    }

    /// <summary>
    /// Runs every check, so each invalid box shows its own error at once. The number must parse as
    /// an Int32: "abc" throws FormatException and values above int.MaxValue throw
    /// OverflowException, and both are reported as "Invalid tag number". A number or name already
    /// in use is rejected unless it belongs to the field being edited. For example, keeping number
    /// 44 while editing field 44 finds oldField.Node itself, because newField is a clone, so no
    /// error is set.
    /// </summary>
    private bool ValidateNewField()
    {
        bool valid = true;

        try
        {
            ResetFieldValidationErrors();

            if (frmField.txtTagName.Text.Equals(string.Empty))
            {
                frmField.ErrorProvider1.SetError(frmField.txtTagName, "Must Enter a name");
                valid = false;
            }

            if (frmField.txtTagNumber.Text.Equals(string.Empty))
            {
                frmField.ErrorProvider1.SetError(frmField.txtTagNumber, "Must Enter a tag number");
                valid = false;
            }
            else
            {
                try
                {
                    int number = Convert.ToInt32(frmField.txtTagNumber.Text);
                    XmlNode existing = GetField(number);
                            
                    if(existing != null)
                    {
                        FieldElement fe = new FieldElement(existing);

                        if(oldField == null)
                        {

                            frmField.ErrorProvider1.SetError(frmField.txtTagNumber,
                                    "Number is already assigned to tag " + fe.Name);
                            valid = false;
                        }
                        else if (!ReferenceEquals(existing, oldField.Node))
                        {
                            frmField.ErrorProvider1.SetError(frmField.txtTagNumber,
                                    "Number is already assigned to tag " + fe.Name);
                            valid = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    frmField.ErrorProvider1.SetError(frmField.txtTagNumber, "Invalid tag number");
                    valid = false;
                }
            }

            if (frmField.cbxDataType.Text.Equals(string.Empty))
            {
                frmField.ErrorProvider1.SetError(frmField.cbxDataType, "Must Enter a data type");
                valid = false;
            }

            try
            {
                XmlNode existing = GetField(frmField.txtTagName.Text);
                if(existing != null)
                {
                    FieldElement fe = new FieldElement(existing);

                    if(oldField == null)
                    {
                        frmField.ErrorProvider1.SetError(frmField.txtTagName, 
                                "Name is already assigned to tag " + fe.Number);
                        valid = false;
                    }
                    else if (!ReferenceEquals(existing, oldField.Node))
                    {
                        frmField.ErrorProvider1.SetError(frmField.txtTagName, 
                                "Name is already assigned to tag " + fe.Number);
                        valid = false;
                    }
                }
            }
            catch (Exception ex)
            {
                frmField.ErrorProvider1.SetError(frmField.txtTagName, "Invalid tag name");
            }

        }
        catch (Exception ex)
        {
            valid = false;
        }

        return valid;
    }

    /// <summary>
    /// Copies the form values into newField. The type is rebuilt as "DT_" plus the combo text, so
    /// "INT" parses as DT_INT, and Enum.Parse throws for unknown names, which the catch reports in
    /// a message box. A new field is inserted after the sibling found by FindPreviouSibling and
    /// registered with AddTag. A changed field first replaces the original node and is then moved
    /// after that sibling, with the rename passed on through ReplaceTag and SetFieldName.
    /// </summary>
    private bool CommitNewField()
    {
        if (ValidateNewField())
        {
            try
            {
                XmlNode new_node;

                newField.Name = frmField.txtTagName.Text;
                newField.Number = frmField.txtTagNumber.Text;

                string s = "DT_" + frmField.cbxDataType.Text;
                FieldElement.FieldDataType fdt;
                fdt = (FieldElement.FieldDataType)System.Enum.Parse(typeof(FieldElement.FieldDataType), s);
                newField.SetDataType = fdt;

                if (oldField == null)
                {
                    XmlNode prev;

                    prev = newField.FindPreviouSibling();
                    new_node = newField.InsertAfterSiblingNode(prev);

                    AddTag(newField.Name, newField.Number, newField.GetDataType);
                }
                else
                {
                    XmlNode old_node;
                    XmlNode prev;

                    // The sibling is looked up before ReplaceNode while the original field is
                    // still in the document; the clone is then moved after it, so its position
                    // follows that lookup.
                    prev = newField.FindPreviouSibling();
                    old_node = oldField.ReplaceNode(newField.Node);
                    new_node = newField.InsertAfterSiblingNode(prev);

                    ReplaceTag(oldField.Name, newField.Name, newField.Number, newField.GetDataType);
                    SetFieldName(oldField.Name, newField.Name);
                }

                // Reselecting the saved tree node lets the selection handling run again, and
                // SelectFieldToChange rebases oldField and newField on the committed field so a
                // later Apply edits it rather than creating another.
                tvDictionary.SelectedNode = null;

                tvDictionary.SelectedNode = currTreeNode;

                SelectFieldToChange(frmField.txtTagName.Text);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
                return false;
            }

            modified = true;
            return true;
        }

        return false;

    }

    private void OnFieldFormOK(object sender, EventArgs e)
    {
        bool success;

        success = CommitNewField();

        if (success)
        {
            frmField.Hide();
        }
    }

    private void OnFieldFormCancel(object sender, EventArgs e)
    {
        frmField.Hide();
    }

    private void OnFieldFormApply(object sender, EventArgs e)
    {

        bool success;

        success = CommitNewField();
    }

    /// <summary>
    /// Lists every data type as its enum name without the first three characters, so "DT_INT"
    /// becomes "INT", and skips COMPONENT. CommitNewField depends on this form when it adds "DT_"
    /// back.
    /// </summary>
    private void Initialise_cbxDataType()
    {
        string s;
        string t;
        ComboBox.ObjectCollection items;

        ComboBox listbox = frmField.cbxDataType;
        listbox.BeginUpdate();

        items = listbox.Items;
        items.Clear();


        var names = Enum.GetNames(typeof(FieldElement.FieldDataType));
        for (int i = 0; i < names.Length; i++)
        {
            s = names[i];
            t = s.Remove(0, 3);

            if (!t.Equals("COMPONENT"))
                frmField.cbxDataType.Items.Add(t);
        }
        
        items = null;

        listbox.Sorted = true;
        listbox.EndUpdate();
        listbox = null;
    }
    #endregion "Field methods"

    #region "Value methods"

    /// <summary>
    /// Unlike the field and version handlers, errors here are shown to the user in a message box.
    /// </summary>
    private void cmValueChangeValue_Click(object sender, EventArgs e)
    {
        try
        {
            InitializeValueForm();
            ResetValueValidationErrors();

            frmValue.ShowDialog();
            frmValue.Activate();
        }
        catch (Exception ex)
        {
            Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
        }
    }

    /// <summary>
    /// Needs both a selected field and a selected value. SelectValueToChange sets oldValue from
    /// their names. When the value is found it is removed from the XML and the value list for that
    /// field is rebuilt.
    /// </summary>
    private void cmValueDeleteValue_Click(object sender, EventArgs e)
    {
        ListViewItem lv_fld = GetFirstSelectedListItem(lvFields);
        if (lv_fld != null)
        {
            ListViewItem lv_val = GetFirstSelectedListItem(lvValues);

            if (lv_val != null)
            {
                SelectValueToChange(lv_fld.Text, lv_val.Text);
                if (oldValue != null)
                {
                    oldValue.RemoveNode();
                    UpdateValueListView(lv_fld.Text);
                }
            }
        }
        modified = true;
    }
    #endregion "Value methods"
}
}
