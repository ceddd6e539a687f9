/*
 * Builds a fixed-size dialog for editing a group's tags. It has a group tag list, an all-tags
 * list, image buttons for adding, removing and reordering tags, and Apply, OK and Cancel buttons.
 * No event handlers are attached here, and the title bar has no control box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace QuickFix
{
    public class GroupForm : System.Windows.Forms.Form
    {

        #region Constructor
        public GroupForm()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();

        }
        #endregion

        #region Form Controls

        /// <summary>
        /// Controls are internal so other code in the assembly can fill the lists and handle the
        /// buttons.
        /// </summary>
        internal System.Windows.Forms.Label lblAllTags;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label lblGroupTags;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnApply;
        internal System.Windows.Forms.Button btnRemoveTag;
        internal System.Windows.Forms.Button btnAddTag;
        internal System.Windows.Forms.Button btnOrderDown;
        internal System.Windows.Forms.Button btnOrderUp;
        internal System.Windows.Forms.ColumnHeader chAllTagName;
        internal System.Windows.Forms.ColumnHeader chAllTagNum;
        internal System.Windows.Forms.ColumnHeader chMsgTagName;
        internal System.Windows.Forms.ColumnHeader chMsgTagNum;
        internal System.Windows.Forms.ListView lvAllTags;
        internal System.Windows.Forms.ListView lvGroupTags;
        internal System.Windows.Forms.ComboBox cbxGroupName;
        internal System.Windows.Forms.ErrorProvider ErrorProvider1;

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose passes straight to
        /// the base form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        protected override void Dispose(Boolean disposing)
        {

            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);

        }

        /// <summary>
        /// Button images and the icon come from resources keyed by GroupForm. The group-name box is
        /// a disabled drop-down list, so the user can neither type nor pick a name.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GroupForm));
            this.lblAllTags = new System.Windows.Forms.Label();
            this.lblGroupTags = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnRemoveTag = new System.Windows.Forms.Button();
            this.btnAddTag = new System.Windows.Forms.Button();
            this.btnOrderDown = new System.Windows.Forms.Button();
            this.btnOrderUp = new System.Windows.Forms.Button();
            this.lvAllTags = new System.Windows.Forms.ListView();
            this.chAllTagName = new System.Windows.Forms.ColumnHeader();
            this.chAllTagNum = new System.Windows.Forms.ColumnHeader();
            this.lvGroupTags = new System.Windows.Forms.ListView();
            this.chMsgTagName = new System.Windows.Forms.ColumnHeader();
            this.chMsgTagNum = new System.Windows.Forms.ColumnHeader();
            this.cbxGroupName = new System.Windows.Forms.ComboBox();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.SuspendLayout();
            //
            // lblAllTags
            //
            this.lblAllTags.Location = new System.Drawing.Point(312, 56);
            this.lblAllTags.Name = "lblAllTags";
            this.lblAllTags.Size = new System.Drawing.Size(208, 23);
            this.lblAllTags.TabIndex = 35;
            this.lblAllTags.Text = "All Tags and Components:";
            //
            // lblGroupTags
            //
            this.lblGroupTags.Location = new System.Drawing.Point(14, 56);
            this.lblGroupTags.Name = "lblGroupTags";
            this.lblGroupTags.TabIndex = 34;
            this.lblGroupTags.Text = "Group Tags:";
            //
            // Label1
            //
            this.Label1.Location = new System.Drawing.Point(14, 16);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(90, 23);
            this.Label1.TabIndex = 31;
            this.Label1.Text = "Group Name:";
            //
            // btnCancel
            //
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(448, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 44;
            this.btnCancel.Text = "Cancel";
            //
            // btnOK
            //
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(368, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 43;
            this.btnOK.Text = "OK";
            //
            // btnApply
            //
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.Location = new System.Drawing.Point(288, 256);
            this.btnApply.Name = "btnApply";
            this.btnApply.TabIndex = 42;
            this.btnApply.Text = "Apply";
            //
            // btnRemoveTag
            //
            this.btnRemoveTag.Image = (System.Drawing.Image)resources.GetObject("btnRemoveTag.Image");
            this.btnRemoveTag.Location = new System.Drawing.Point(272, 208);
            this.btnRemoveTag.Name = "btnRemoveTag";
            this.btnRemoveTag.Size = new System.Drawing.Size(32, 24);
            this.btnRemoveTag.TabIndex = 41;
            //
            // btnAddTag
            //
            this.btnAddTag.Image = (System.Drawing.Image)resources.GetObject("btnAddTag.Image");
            this.btnAddTag.Location = new System.Drawing.Point(240, 208);
            this.btnAddTag.Name = "btnAddTag";
            this.btnAddTag.Size = new System.Drawing.Size(32, 24);
            this.btnAddTag.TabIndex = 40;
            this.btnAddTag.Tag = "";
            //
            // btnOrderDown
            //
            this.btnOrderDown.Image = (System.Drawing.Image)resources.GetObject("btnOrderDown.Image");
            this.btnOrderDown.Location = new System.Drawing.Point(240, 128);
            this.btnOrderDown.Name = "btnOrderDown";
            this.btnOrderDown.Size = new System.Drawing.Size(32, 24);
            this.btnOrderDown.TabIndex = 39;
            //
            // btnOrderUp
            //
            this.btnOrderUp.Image = (System.Drawing.Image)resources.GetObject("btnOrderUp.Image");
            this.btnOrderUp.Location = new System.Drawing.Point(240, 104);
            this.btnOrderUp.Name = "btnOrderUp";
            this.btnOrderUp.Size = new System.Drawing.Size(32, 24);
            this.btnOrderUp.TabIndex = 38;
            //
            // lvAllTags
            //
            this.lvAllTags.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvAllTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chAllTagName, this.chAllTagNum });
            this.lvAllTags.FullRowSelect = true;
            this.lvAllTags.Location = new System.Drawing.Point(312, 80);
            this.lvAllTags.Name = "lvAllTags";
            this.lvAllTags.Size = new System.Drawing.Size(216, 160);
            this.lvAllTags.TabIndex = 37;
            this.lvAllTags.View = System.Windows.Forms.View.Details;
            //
            // chAllTagName
            //
            this.chAllTagName.Text = "Tag Name";
            this.chAllTagName.Width = 124;
            //
            // chAllTagNum
            //
            this.chAllTagNum.Text = "Tag No.";
            this.chAllTagNum.Width = 64;
            //
            // lvGroupTags
            //
            this.lvGroupTags.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvGroupTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chMsgTagName, this.chMsgTagNum });
            this.lvGroupTags.FullRowSelect = true;
            this.lvGroupTags.Location = new System.Drawing.Point(16, 80);
            this.lvGroupTags.Name = "lvGroupTags";
            this.lvGroupTags.Size = new System.Drawing.Size(216, 160);
            this.lvGroupTags.TabIndex = 36;
            this.lvGroupTags.View = System.Windows.Forms.View.Details;
            //
            // chMsgTagName
            //
            this.chMsgTagName.Text = "Tag Name";
            this.chMsgTagName.Width = 124;
            //
            // chMsgTagNum
            //
            this.chMsgTagNum.Text = "Tag No.";
            this.chMsgTagNum.Width = 64;
            //
            // cbxGroupName
            //
            this.cbxGroupName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGroupName.Enabled = false;
            this.cbxGroupName.Location = new System.Drawing.Point(104, 16);
            this.cbxGroupName.Name = "cbxGroupName";
            this.cbxGroupName.Size = new System.Drawing.Size(264, 24);
            this.cbxGroupName.TabIndex = 46;
            //
            // ErrorProvider1
            //
            this.ErrorProvider1.ContainerControl = this;
            //
            // GroupForm
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(544, 296);
            this.ControlBox = false;
            this.Controls.Add(this.cbxGroupName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnRemoveTag);
            this.Controls.Add(this.btnAddTag);
            this.Controls.Add(this.btnOrderDown);
            this.Controls.Add(this.btnOrderUp);
            this.Controls.Add(this.lvAllTags);
            this.Controls.Add(this.lvGroupTags);
            this.Controls.Add(this.lblAllTags);
            this.Controls.Add(this.lblGroupTags);
            this.Controls.Add(this.Label1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "GroupForm";
            this.Text = "Edit Group Structure";
            this.ResumeLayout(false);

        }
    }
}
