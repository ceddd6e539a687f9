/*
 * Builds the dictionary editor window and handles its File menu: opening, closing, saving and
 * exiting. Opening a file first offers to save any loaded document, then clears the editor. It
 * then reads the chosen XML file into xmlDoc, builds the tag lookup table, refreshes the tree and
 * enables Close, Save and Save As. Both save paths write xmlDoc and reset the modified flag.
 * xmlDoc, dictFileName and modified are shared across the form's partial files.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Microsoft.VisualBasic;

namespace QuickFix
{
	public partial class DataDictionaryEditorForm : System.Windows.Forms.Form
	{

        #region designer 

        /// <summary>
        /// Most menu items start disabled, so other code must enable them. Open does this for
        /// Close, Save and Save As, and the tree's context menu is set up each time it pops up.
        /// </summary>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataDictionaryEditorForm));
            this.MainMenu1 = new System.Windows.Forms.MainMenu();
            this.miFile = new System.Windows.Forms.MenuItem();
            this.miFileOpen = new System.Windows.Forms.MenuItem();
            this.miFileClose = new System.Windows.Forms.MenuItem();
            this.MenuItem8 = new System.Windows.Forms.MenuItem();
            this.miFileSave = new System.Windows.Forms.MenuItem();
            this.miFileSaveAs = new System.Windows.Forms.MenuItem();
            this.MenuItem9 = new System.Windows.Forms.MenuItem();
            this.miExit = new System.Windows.Forms.MenuItem();
            this.miEdit = new System.Windows.Forms.MenuItem();
            this.MenuItem11 = new System.Windows.Forms.MenuItem();
            this.MenuItem12 = new System.Windows.Forms.MenuItem();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.stbDictionaryStatus = new System.Windows.Forms.StatusBar();
            this.tvDictionary = new System.Windows.Forms.TreeView();
            this.DictMenuTree = new System.Windows.Forms.ContextMenu();
            this.cmDictCreate = new System.Windows.Forms.MenuItem();
            this.cmDictCreateMessage = new System.Windows.Forms.MenuItem();
            this.cmDictCreateComponent = new System.Windows.Forms.MenuItem();
            this.cmDictCreateGroup = new System.Windows.Forms.MenuItem();
            this.cmDictCreateField = new System.Windows.Forms.MenuItem();
            this.cmDictChange = new System.Windows.Forms.MenuItem();
            this.cmDictChangeVersion = new System.Windows.Forms.MenuItem();
            this.cmDictChangeHeader = new System.Windows.Forms.MenuItem();
            this.cmDictChangeTrailer = new System.Windows.Forms.MenuItem();
            this.cmDictChangeMessage = new System.Windows.Forms.MenuItem();
            this.cmDictChangeComponent = new System.Windows.Forms.MenuItem();
            this.cmDictChangeGroup = new System.Windows.Forms.MenuItem();
            this.cmDictDelete = new System.Windows.Forms.MenuItem();
            this.MenuItem5 = new System.Windows.Forms.MenuItem();
            this.cmDictInsert = new System.Windows.Forms.MenuItem();
            this.cmDictInsertMessageTemplate = new System.Windows.Forms.MenuItem();
            this.cmDictInsertReqTags = new System.Windows.Forms.MenuItem();
            this.cmDictInsertImpTags = new System.Windows.Forms.MenuItem();
            this.MenuItem3 = new System.Windows.Forms.MenuItem();
            this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
            this.Splitter1 = new System.Windows.Forms.Splitter();
            this.lvFields = new System.Windows.Forms.ListView();
            this.chFieldName = new System.Windows.Forms.ColumnHeader();
            this.chFieldNumber = new System.Windows.Forms.ColumnHeader();
            this.chDataType = new System.Windows.Forms.ColumnHeader();
            this.chRequired = new System.Windows.Forms.ColumnHeader();
            this.chImplemented = new System.Windows.Forms.ColumnHeader();
            this.FieldMenuTree = new System.Windows.Forms.ContextMenu();
            this.cmFieldChangeField = new System.Windows.Forms.MenuItem();
            this.cmFieldDeleteField = new System.Windows.Forms.MenuItem();
            this.MenuItem1 = new System.Windows.Forms.MenuItem();
            this.cmFieldMarkAsRequired = new System.Windows.Forms.MenuItem();
            this.cmFieldMarkAsImplemented = new System.Windows.Forms.MenuItem();
            this.MenuItem4 = new System.Windows.Forms.MenuItem();
            this.cmFieldCreateValue = new System.Windows.Forms.MenuItem();
            this.lvValues = new System.Windows.Forms.ListView();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.ValueMenuTree = new System.Windows.Forms.ContextMenu();
            this.cmValueChangeValue = new System.Windows.Forms.MenuItem();
            this.cmValueDeleteValue = new System.Windows.Forms.MenuItem();
            this.Splitter2 = new System.Windows.Forms.Splitter();
            this.Splitter3 = new System.Windows.Forms.Splitter();
            this.txtType = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu1
            // 
            this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miFile,
            this.miEdit,
            this.MenuItem11});
            // 
            // miFile
            // 
            this.miFile.Index = 0;
            this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miFileOpen,
            this.miFileClose,
            this.MenuItem8,
            this.miFileSave,
            this.miFileSaveAs,
            this.MenuItem9,
            this.miExit});
            this.miFile.Text = "&File";
            // 
            // miFileOpen
            // 
            this.miFileOpen.Index = 0;
            this.miFileOpen.Text = "&Open";
            // 
            // miFileClose
            // 
            this.miFileClose.Enabled = false;
            this.miFileClose.Index = 1;
            this.miFileClose.Text = "&Close";
            // 
            // MenuItem8
            // 
            this.MenuItem8.Index = 2;
            this.MenuItem8.Text = "-";
            // 
            // miFileSave
            // 
            this.miFileSave.Enabled = false;
            this.miFileSave.Index = 3;
            this.miFileSave.Text = "&Save";
            // 
            // miFileSaveAs
            // 
            this.miFileSaveAs.Enabled = false;
            this.miFileSaveAs.Index = 4;
            this.miFileSaveAs.Text = "Save &As";
            // 
            // MenuItem9
            // 
            this.MenuItem9.Index = 5;
            this.MenuItem9.Text = "-";
            // 
            // miExit
            // 
            this.miExit.Index = 6;
            this.miExit.Text = "E&xit";
            // 
            // miEdit
            // 
            this.miEdit.Index = 1;
            this.miEdit.Text = "&Edit";
            // 
            // MenuItem11
            // 
            this.MenuItem11.Index = 2;
            this.MenuItem11.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuItem12});
            this.MenuItem11.Text = "&Help";
            // 
            // MenuItem12
            // 
            this.MenuItem12.Index = 0;
            this.MenuItem12.Text = "&About FIX Data Dictionary Editor";
            // 
            // stbDictionaryStatus
            // 
            this.stbDictionaryStatus.Location = new System.Drawing.Point(0, 426);
            this.stbDictionaryStatus.Name = "stbDictionaryStatus";
            this.stbDictionaryStatus.Size = new System.Drawing.Size(632, 22);
            this.stbDictionaryStatus.TabIndex = 1;
            // 
            // tvDictionary
            // 
            this.tvDictionary.ContextMenu = this.DictMenuTree;
            this.tvDictionary.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvDictionary.HideSelection = false;
            this.tvDictionary.ImageList = this.ImageList1;
            this.tvDictionary.LabelEdit = true;
            this.tvDictionary.Location = new System.Drawing.Point(0, 0);
            this.tvDictionary.Name = "tvDictionary";
            this.tvDictionary.SelectedImageIndex = 1;
            this.tvDictionary.Size = new System.Drawing.Size(224, 426);
            this.tvDictionary.Sorted = true;
            this.tvDictionary.TabIndex = 1;
            // 
            // DictMenuTree
            // 
            this.DictMenuTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmDictCreate,
            this.cmDictChange,
            this.cmDictDelete,
            this.MenuItem5,
            this.cmDictInsert,
            this.MenuItem3});
            // 
            // cmDictCreate
            // 
            this.cmDictCreate.Enabled = false;
            this.cmDictCreate.Index = 0;
            this.cmDictCreate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmDictCreateMessage,
            this.cmDictCreateComponent,
            this.cmDictCreateGroup,
            this.cmDictCreateField});
            this.cmDictCreate.Text = "Create";
            // 
            // cmDictCreateMessage
            // 
            this.cmDictCreateMessage.Enabled = false;
            this.cmDictCreateMessage.Index = 0;
            this.cmDictCreateMessage.Text = "Message";
            // 
            // cmDictCreateComponent
            // 
            this.cmDictCreateComponent.Enabled = false;
            this.cmDictCreateComponent.Index = 1;
            this.cmDictCreateComponent.Text = "Component";
            // 
            // cmDictCreateGroup
            // 
            this.cmDictCreateGroup.Enabled = false;
            this.cmDictCreateGroup.Index = 2;
            this.cmDictCreateGroup.Text = "Group";
            // 
            // cmDictCreateField
            // 
            this.cmDictCreateField.Enabled = false;
            this.cmDictCreateField.Index = 3;
            this.cmDictCreateField.Text = "Field";
            // 
            // cmDictChange
            // 
            this.cmDictChange.Enabled = false;
            this.cmDictChange.Index = 1;
            this.cmDictChange.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmDictChangeVersion,
            this.cmDictChangeHeader,
            this.cmDictChangeTrailer,
            this.cmDictChangeMessage,
            this.cmDictChangeComponent,
            this.cmDictChangeGroup});
            this.cmDictChange.Text = "Change";
            // 
            // cmDictChangeVersion
            // 
            this.cmDictChangeVersion.Enabled = false;
            this.cmDictChangeVersion.Index = 0;
            this.cmDictChangeVersion.Text = "FIX Version";
            // 
            // cmDictChangeHeader
            // 
            this.cmDictChangeHeader.Enabled = false;
            this.cmDictChangeHeader.Index = 1;
            this.cmDictChangeHeader.Text = "Header";
            // 
            // cmDictChangeTrailer
            // 
            this.cmDictChangeTrailer.Enabled = false;
            this.cmDictChangeTrailer.Index = 2;
            this.cmDictChangeTrailer.Text = "Trailer";
            // 
            // cmDictChangeMessage
            // 
            this.cmDictChangeMessage.Enabled = false;
            this.cmDictChangeMessage.Index = 3;
            this.cmDictChangeMessage.Text = "Message";
            // 
            // cmDictChangeComponent
            // 
            this.cmDictChangeComponent.Enabled = false;
            this.cmDictChangeComponent.Index = 4;
            this.cmDictChangeComponent.Text = "Component";
            // 
            // cmDictChangeGroup
            // 
            this.cmDictChangeGroup.Enabled = false;
            this.cmDictChangeGroup.Index = 5;
            this.cmDictChangeGroup.Text = "Group";
            // 
            // cmDictDelete
            // 
            this.cmDictDelete.Enabled = false;
            this.cmDictDelete.Index = 2;
            this.cmDictDelete.Text = "Delete";
            // 
            // MenuItem5
            // 
            this.MenuItem5.Index = 3;
            this.MenuItem5.Text = "-";
            // 
            // cmDictInsert
            // 
            this.cmDictInsert.Enabled = false;
            this.cmDictInsert.Index = 4;
            this.cmDictInsert.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmDictInsertMessageTemplate,
            this.cmDictInsertReqTags,
            this.cmDictInsertImpTags});
            this.cmDictInsert.Text = "Insert";
            // 
            // cmDictInsertMessageTemplate
            // 
            this.cmDictInsertMessageTemplate.Enabled = false;
            this.cmDictInsertMessageTemplate.Index = 0;
            this.cmDictInsertMessageTemplate.Text = "Message Template";
            // 
            // cmDictInsertReqTags
            // 
            this.cmDictInsertReqTags.Enabled = false;
            this.cmDictInsertReqTags.Index = 1;
            this.cmDictInsertReqTags.Text = "Message Template (Required Tags)";
            // 
            // cmDictInsertImpTags
            // 
            this.cmDictInsertImpTags.Index = 2;
            this.cmDictInsertImpTags.Text = "Message Template (Implemented Tags)";
            // 
            // MenuItem3
            // 
            this.MenuItem3.Index = 5;
            this.MenuItem3.Text = "-";
            // 
            // ImageList1
            // 
            this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
            this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Splitter1
            // 
            this.Splitter1.Location = new System.Drawing.Point(224, 0);
            this.Splitter1.Name = "Splitter1";
            this.Splitter1.Size = new System.Drawing.Size(3, 426);
            this.Splitter1.TabIndex = 3;
            this.Splitter1.TabStop = false;
            // 
            // lvFields
            // 
            this.lvFields.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lvFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFieldName,
            this.chFieldNumber,
            this.chDataType,
            this.chRequired,
            this.chImplemented});
            this.lvFields.ContextMenu = this.FieldMenuTree;
            this.lvFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvFields.FullRowSelect = true;
            this.lvFields.GridLines = true;
            this.lvFields.Location = new System.Drawing.Point(227, 24);
            this.lvFields.MultiSelect = false;
            this.lvFields.Name = "lvFields";
            this.lvFields.Size = new System.Drawing.Size(405, 136);
            this.lvFields.TabIndex = 4;
            this.lvFields.View = System.Windows.Forms.View.Details;
            // 
            // chFieldName
            // 
            this.chFieldName.Text = "Tag Name";
            this.chFieldName.Width = 163;
            // 
            // chFieldNumber
            // 
            this.chFieldNumber.Text = "Tag No.";
            this.chFieldNumber.Width = 61;
            // 
            // chDataType
            // 
            this.chDataType.Text = "Data Type";
            this.chDataType.Width = 76;
            // 
            // chRequired
            // 
            this.chRequired.Text = "Req\'d";
            this.chRequired.Width = 50;
            // 
            // chImplemented
            // 
            this.chImplemented.Text = "Impl\'d";
            this.chImplemented.Width = 50;
            // 
            // FieldMenuTree
            // 
            this.FieldMenuTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmFieldChangeField,
            this.cmFieldDeleteField,
            this.MenuItem1,
            this.cmFieldMarkAsRequired,
            this.cmFieldMarkAsImplemented,
            this.MenuItem4,
            this.cmFieldCreateValue});
            // 
            // cmFieldChangeField
            // 
            this.cmFieldChangeField.Enabled = false;
            this.cmFieldChangeField.Index = 0;
            this.cmFieldChangeField.Text = "Change Field";
            // 
            // cmFieldDeleteField
            // 
            this.cmFieldDeleteField.Enabled = false;
            this.cmFieldDeleteField.Index = 1;
            this.cmFieldDeleteField.Text = "Delete Field";
            // 
            // MenuItem1
            // 
            this.MenuItem1.Index = 2;
            this.MenuItem1.Text = "-";
            // 
            // cmFieldMarkAsRequired
            // 
            this.cmFieldMarkAsRequired.Enabled = false;
            this.cmFieldMarkAsRequired.Index = 3;
            this.cmFieldMarkAsRequired.Text = "Toggle Required Status";
            // 
            // cmFieldMarkAsImplemented
            // 
            this.cmFieldMarkAsImplemented.Enabled = false;
            this.cmFieldMarkAsImplemented.Index = 4;
            this.cmFieldMarkAsImplemented.Text = "Toggle Implemented Status";
            // 
            // MenuItem4
            // 
            this.MenuItem4.Index = 5;
            this.MenuItem4.Text = "-";
            // 
            // cmFieldCreateValue
            // 
            this.cmFieldCreateValue.Enabled = false;
            this.cmFieldCreateValue.Index = 6;
            this.cmFieldCreateValue.Text = "Create Value";
            // 
            // lvValues
            // 
            this.lvValues.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.lvValues.AutoArrange = false;
            this.lvValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chValue,
            this.chDescription});
            this.lvValues.ContextMenu = this.ValueMenuTree;
            this.lvValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvValues.FullRowSelect = true;
            this.lvValues.GridLines = true;
            this.lvValues.Location = new System.Drawing.Point(227, 163);
            this.lvValues.MultiSelect = false;
            this.lvValues.Name = "lvValues";
            this.lvValues.Size = new System.Drawing.Size(405, 140);
            this.lvValues.TabIndex = 6;
            this.lvValues.View = System.Windows.Forms.View.Details;
            // 
            // chValue
            // 
            this.chValue.Text = "Value";
            this.chValue.Width = 61;
            // 
            // chDescription
            // 
            this.chDescription.Text = "Description";
            this.chDescription.Width = 339;
            // 
            // ValueMenuTree
            // 
            this.ValueMenuTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmValueChangeValue,
            this.cmValueDeleteValue});
            // 
            // cmValueChangeValue
            // 
            this.cmValueChangeValue.Enabled = false;
            this.cmValueChangeValue.Index = 0;
            this.cmValueChangeValue.Text = "Change Value";
            // 
            // cmValueDeleteValue
            // 
            this.cmValueDeleteValue.Enabled = false;
            this.cmValueDeleteValue.Index = 1;
            this.cmValueDeleteValue.Text = "Delete Value";
            // 
            // Splitter2
            // 
            this.Splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Splitter2.Location = new System.Drawing.Point(227, 303);
            this.Splitter2.Name = "Splitter2";
            this.Splitter2.Size = new System.Drawing.Size(405, 3);
            this.Splitter2.TabIndex = 8;
            this.Splitter2.TabStop = false;
            // 
            // Splitter3
            // 
            this.Splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.Splitter3.Location = new System.Drawing.Point(227, 160);
            this.Splitter3.Name = "Splitter3";
            this.Splitter3.Size = new System.Drawing.Size(405, 3);
            this.Splitter3.TabIndex = 9;
            this.Splitter3.TabStop = false;
            // 
            // txtType
            // 
            this.txtType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.txtType.Location = new System.Drawing.Point(288, 0);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            this.txtType.Size = new System.Drawing.Size(112, 22);
            this.txtType.TabIndex = 2;
            this.txtType.Text = "";
            // 
            // txtName
            // 
            this.txtName.AcceptsReturn = true;
            this.txtName.Location = new System.Drawing.Point(0, 0);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(288, 22);
            this.txtName.TabIndex = 0;
            this.txtName.Text = "";
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.txtType);
            this.Panel1.Controls.Add(this.txtName);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(227, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(405, 24);
            this.Panel1.TabIndex = 7;
            // 
            // txtDescription
            // 
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtDescription.Location = new System.Drawing.Point(227, 306);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(405, 120);
            this.txtDescription.TabIndex = 10;
            this.txtDescription.Text = "";
            // 
            // DataDictionaryEditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(632, 448);
            this.Controls.Add(this.lvValues);
            this.Controls.Add(this.Splitter2);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.Splitter3);
            this.Controls.Add(this.lvFields);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.Splitter1);
            this.Controls.Add(this.tvDictionary);
            this.Controls.Add(this.stbDictionaryStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.MainMenu1;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "DataDictionaryEditorForm";
            this.Text = "FIX Data Dictionary Editor";
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void miFileNew_Click(System.Object sender, System.EventArgs e)
        {
        }

        private void miFileOpen_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Any loaded document triggers this prompt, whether or not it has been modified.
                if (!(xmlDoc == null))
                {
                    MsgBoxResult result = Interaction.MsgBox("Do you want to save the changes? ", MsgBoxStyle.YesNoCancel | MsgBoxStyle.Exclamation, null);
                    if (result == MsgBoxResult.Yes)
                    {
                        // SaveXmlDocument returns false when the user cancels its own confirmation
                        // or the write throws, and either case aborts the open.
                        if (!SaveXmlDocument())
                        {
                            return;
                        }
                    }
                    else if (result == MsgBoxResult.Cancel)
                    {
                        return;
                    }
                }
                // The editor is cleared before the file dialog appears, so cancelling the dialog
                // still leaves an empty editor with the plain title.
                ClearDataDictionaryEditor();
                OpenFileDialog1.Filter = "XML files (*.xml)|*.xml";
                if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    stbDictionaryStatus.Text = "Loading...";
                    dictFileName = OpenFileDialog1.FileName.ToString();

                    using (FileStream fstream = new System.IO.FileStream(dictFileName,
                        System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fstream))
                    {
                        xmlDoc = xmlImp.CreateDocument();
                        // With no resolver, external resources such as DTDs referenced by the file
                        // are not fetched while it loads.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.LoadXml(sr.ReadToEnd());
                        sr.Close();
                    }

                    this.Text = "FIX Data Dictionary Editor - " + dictFileName;
                    // The lookup table is rebuilt from the newly loaded document before the tree
                    // is redrawn.
                    CreateTagLookUpTable();
                    this.UpdateDictionaryTreeView();
                    miFileClose.Enabled = true;
                    miFileSave.Enabled = true;
                    miFileSaveAs.Enabled = true;

                }
                else
                {
                    dictFileName = "";
                    this.Text = "FIX Data Dictionary Editor";
                }
            }
            catch (Exception exc)
            {
                // A failure in the dialog, the file read or the XML parse ends up here, and the
                // editor is cleared again.
                stbDictionaryStatus.Text = "Failed to load dictionary:" + exc.Message;
                ClearDataDictionaryEditor();
            }
        }

        private void miFileClose_Click(System.Object sender, System.EventArgs e)
        {
            bool success = false;
            if (!(xmlDoc == null))
            {
                // Unlike Open, Close only asks about saving when the modified flag is set.
                if (modified)
                {
                    MsgBoxResult result = Interaction.MsgBox("Do you want to save the changes? ", MsgBoxStyle.YesNoCancel | MsgBoxStyle.Exclamation, null);
                    if (result == MsgBoxResult.Yes)
                    {
                        if (!SaveXmlDocument())
                        {
                            return;
                        }
                    }
                    else if (result == MsgBoxResult.Cancel)
                    {
                        return;
                    }
                }
            }
            ClearDataDictionaryEditor();
        }

        private void miFileSave_Click(System.Object sender, System.EventArgs e)
        {
            bool success = SaveXmlDocument();
        }

        private void miFileSaveAs_Click(System.Object sender, System.EventArgs e)
        {
            SaveXmlDocument(true);
        }

        /// <summary>
        /// Returns true when the user answers Yes and the write succeeds, or answers No, which
        /// means go on without saving. It returns false on Cancel or when Save throws, and puts the
        /// exception message in the status bar. For example, answering No while closing discards
        /// the changes.
        /// </summary>
        private bool SaveXmlDocument()
        {
            bool success = false;
            try
            {
                MsgBoxResult result = Interaction.MsgBox("Saving a dictionary in use will automatically result in active sessions being stopped. Save? ", MsgBoxStyle.YesNoCancel | MsgBoxStyle.Exclamation, "Data Dictionary Editor");
                if (result == MsgBoxResult.Yes)
                {
                    xmlDoc.Save(dictFileName);
                    modified = false;
                    success = true;
                }
                else if (result == MsgBoxResult.No)
                {
                    success = true;
                }
                else
                {
                    success = false;
                }
            }
            catch (Exception exc)
            {
                stbDictionaryStatus.Text = "Save failed:" + exc.Message;
            }
            return success;
        }

        /// <summary>
        /// The dialog picks a new path, and dictFileName and the title switch to it before the
        /// write. If the dialog is cancelled, nothing changes.
        /// </summary>
        private void SaveXmlDocument(bool overwritePrompt)
        {
            try
            {
                SaveFileDialog1.Filter = "XML files (*.xml)|*.xml";
                SaveFileDialog1.RestoreDirectory = true;
                SaveFileDialog1.OverwritePrompt = overwritePrompt;
                if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    dictFileName = SaveFileDialog1.FileName.ToString();
                    this.Text = "FIX Data Dictionary Editor - " + dictFileName;
                    xmlDoc.Save(dictFileName);
                    modified = false;
                }
            }
            catch (Exception exc)
            {
                stbDictionaryStatus.Text = "Save failed:" + exc.Message;
            }
        }

        /// <summary>
        /// Exit clears the editor and closes the form without asking about unsaved changes.
        /// </summary>
        private void miExit_Click(System.Object sender, System.EventArgs e)
        {
            ClearDataDictionaryEditor();
            this.Close();
        }

        private void miAddMessage_Click(System.Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The context menu's items are set up again each time it opens, so their state follows the
        /// current selection.
        /// </summary>
        private void DictMenuTree_Popup(System.Object sender, System.EventArgs e)
        {
            SetUpDictMenuTree();
        }
    }
}
