/*
 * Builds the "Edit Message Structure" dialog, which is a layout with no event handling in this
 * class. The layout has a name combo box and a MsgType text box at the top left, and two radio
 * buttons at the top right. Below them, two detail-view lists sit side by side, with small image
 * buttons between them and OK, Apply and Cancel along the bottom. The constructor runs
 * InitializeComponent, which creates every control, assigns each one through its property,
 * positions it and adds it to the form, all inside a single SuspendLayout/ResumeLayout pair.
 * Dispose releases the component container and then the controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuickFix
{
	public class MessageForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Holds components that are not controls, here only ErrorProvider1. It is null until
        /// InitializeComponent creates it, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region /* GUI-components */
        /// <summary>
        /// Every control below follows the same pattern: an internal virtual property backed by a
        /// private field. InitializeComponent assigns each control through its property rather than
        /// its field, so each setter runs once during construction.
        /// </summary>
        internal virtual System.Windows.Forms.ColumnHeader chMsgTagName
		{
			get
			{
				return this._chMsgTagName;
			}
			set
			{
				if (this._chMsgTagName != null)
				{}
				this._chMsgTagName = value;
				if (this._chMsgTagName != null)
				{}
			}
		}
        private System.Windows.Forms.ColumnHeader _chMsgTagName;
        internal virtual System.Windows.Forms.Label lblAllTags
		{
			get
			{
				return this._lblAllTags;
			}
			set
			{
				if (this._lblAllTags != null)
				{}
				this._lblAllTags = value;
				if (this._lblAllTags != null)
				{}
			}
		}
        private System.Windows.Forms.Label _lblAllTags;
        internal virtual System.Windows.Forms.ComboBox cbxMessageName
		{
			get
			{
				return this._cbxMessageName;
			}
			set
			{
				if (this._cbxMessageName != null)
				{
				}
				this._cbxMessageName = value;
				if (this._cbxMessageName != null)
				{
				}
			}
		}
        private System.Windows.Forms.ComboBox _cbxMessageName;
        internal virtual System.Windows.Forms.Label lblGroupTags
		{
			get
			{
				return this._lblGroupTags;
			}
			set
			{
				if (this._lblGroupTags != null)
				{}
				this._lblGroupTags = value;
				if (this._lblGroupTags != null)
				{}
			}
		}
        private System.Windows.Forms.Label _lblGroupTags;
        /// <summary>
        /// Left-hand list. FullRowSelect lets a click anywhere on a row select it. HideSelection is
        /// false, so the chosen row stays highlighted after focus moves to the order or add/remove
        /// buttons.
        /// </summary>
        internal virtual System.Windows.Forms.ListView lvMessageTags
		{
			get
			{
				return this._lvMessageTags;
			}
			set
			{
				if (this._lvMessageTags != null)
				{}
				this._lvMessageTags = value;
				if (this._lvMessageTags != null)
				{}
			}
		}
        private System.Windows.Forms.ListView _lvMessageTags;
        internal virtual System.Windows.Forms.ColumnHeader chAllTagNum
		{
			get
			{
				return this._chAllTagNum;
			}
			set
			{
				if (this._chAllTagNum != null)
				{}
				this._chAllTagNum = value;
				if (this._chAllTagNum != null)
				{}
			}
		}
        private System.Windows.Forms.ColumnHeader _chAllTagNum;
        internal virtual System.Windows.Forms.Label Label1
		{
			get
			{
				return this._Label1;
			}
			set
			{
				if (this._Label1 != null)
				{}
				this._Label1 = value;
				if (this._Label1 != null)
				{}
			}
		}
        private System.Windows.Forms.Label _Label1;
        /// <summary>
        /// rdoAppMsg and rdoAdminMsg are both added directly to the form, so Windows Forms treats
        /// them as one group: checking one clears the other. InitializeComponent checks neither of
        /// them.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton rdoAppMsg
		{
			get
			{
				return this._rdoAppMsg;
			}
			set
			{
				if (this._rdoAppMsg != null)
				{}
				this._rdoAppMsg = value;
				if (this._rdoAppMsg != null)
				{}
			}
		}
        private System.Windows.Forms.RadioButton _rdoAppMsg;
        internal virtual System.Windows.Forms.RadioButton rdoAdminMsg
		{
			get
			{
				return this._rdoAdminMsg;
			}
			set
			{
				if (this._rdoAdminMsg != null)
				{}
				this._rdoAdminMsg = value;
				if (this._rdoAdminMsg != null)
				{}
			}
		}
        private System.Windows.Forms.RadioButton _rdoAdminMsg;
        internal virtual System.Windows.Forms.TextBox txtMsgType
		{
			get
			{
				return this._txtMsgType;
			}
			set
			{
				if (this._txtMsgType != null)
				{}
				this._txtMsgType = value;
				if (this._txtMsgType != null)
				{}
			}
		}
        private System.Windows.Forms.TextBox _txtMsgType;
        /// <summary>
        /// ErrorProvider1 is built with the components container, so it is disposed along with that
        /// container. Its ContainerControl is the form itself.
        /// </summary>
        internal virtual System.Windows.Forms.ErrorProvider ErrorProvider1
		{
			get
			{
				return this._ErrorProvider1;
			}
			set
			{
				if (this._ErrorProvider1 != null)
				{}
				this._ErrorProvider1 = value;
				if (this._ErrorProvider1 != null)
				{}
			}
		}
        private System.Windows.Forms.ErrorProvider _ErrorProvider1;
        internal virtual System.Windows.Forms.Label Label2
		{
			get
			{
				return this._Label2;
			}
			set
			{
				if (this._Label2 != null)
				{}
				this._Label2 = value;
				if (this._Label2 != null)
				{}
			}
		}
        private System.Windows.Forms.Label _Label2;
        /// <summary>
        /// btnCancel, btnOK and btnApply are anchored to the bottom edge. They keep their distance
        /// from it while the form's height varies between the minimum of 350 and the maximum of
        /// 800. The width is fixed at 552 in both limits, so only vertical movement occurs.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnCancel
		{
			get
			{
				return this._btnCancel;
			}
			set
			{
				if (this._btnCancel != null)
				{}
				this._btnCancel = value;
				if (this._btnCancel != null)
				{}
			}
		}
        private System.Windows.Forms.Button _btnCancel;
        internal virtual System.Windows.Forms.Button btnOK
		{
			get
			{
				return this._btnOK;
			}
			set
			{
				if (this._btnOK != null)
				{}
				this._btnOK = value;
				if (this._btnOK != null)
				{}
			}
		}
        private System.Windows.Forms.Button _btnOK;
        internal virtual System.Windows.Forms.ColumnHeader chAllTagName
		{
			get
			{
				return this._chAllTagName;
			}
			set
			{
				if (this._chAllTagName != null)
				{}
				this._chAllTagName = value;
				if (this._chAllTagName != null)
				{}
			}
		}
        private System.Windows.Forms.ColumnHeader _chAllTagName;
        /// <summary>
        /// Right-hand list, labelled "All Tags and Components". It uses the same two columns,
        /// widths and selection settings as lvMessageTags. It is anchored top and bottom, so it
        /// grows in height as the form does.
        /// </summary>
        internal virtual System.Windows.Forms.ListView lvAllTags
		{
			get
			{
				return this._lvAllTags;
			}
			set
			{
				if (this._lvAllTags != null)
				{}
				this._lvAllTags = value;
				if (this._lvAllTags != null)
				{}
			}
		}
        private System.Windows.Forms.ListView _lvAllTags;
        internal virtual System.Windows.Forms.Button btnApply
		{
			get
			{
				return this._btnApply;
			}
			set
			{
				if (this._btnApply != null)
				{}
				this._btnApply = value;
				if (this._btnApply != null)
				{}
			}
		}
        private System.Windows.Forms.Button _btnApply;
        /// <summary>
        /// btnOrderUp, btnOrderDown, btnAddTag and btnRemoveTag carry no text. Their images come
        /// from the form's resources under keys such as "btnOrderUp.Image", so renaming a button
        /// means renaming its resource key too.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnOrderUp
		{
			get
			{
				return this._btnOrderUp;
			}
			set
			{
				if (this._btnOrderUp != null)
				{}
				this._btnOrderUp = value;
				if (this._btnOrderUp != null)
				{}
			}
		}
        private System.Windows.Forms.Button _btnOrderUp;
        internal virtual System.Windows.Forms.ColumnHeader chMsgTagNum
		{
			get
			{
				return this._chMsgTagNum;
			}
			set
			{
				if (this._chMsgTagNum != null)
				{}
				this._chMsgTagNum = value;
				if (this._chMsgTagNum != null)
				{}
			}
		}
        private System.Windows.Forms.ColumnHeader _chMsgTagNum;
        internal virtual System.Windows.Forms.Button btnOrderDown
		{
			get
			{
				return this._btnOrderDown;
			}
			set
			{
				if (this._btnOrderDown != null)
				{}
				this._btnOrderDown = value;
				if (this._btnOrderDown != null)
				{}
			}
		}
        private System.Windows.Forms.Button _btnOrderDown;
        internal virtual System.Windows.Forms.Button btnRemoveTag
		{
			get
			{
				return this._btnRemoveTag;
			}
			set
			{
				if (this._btnRemoveTag != null)
				{}
				this._btnRemoveTag = value;
				if (this._btnRemoveTag != null)
				{}
			}
		}
        private System.Windows.Forms.Button _btnRemoveTag;
        internal virtual System.Windows.Forms.Button btnAddTag
		{
			get
			{
				return this._btnAddTag;
			}
			set
			{
				if (this._btnAddTag != null)
				{}
				this._btnAddTag = value;
				if (this._btnAddTag != null)
				{}
			}
		}
        private System.Windows.Forms.Button _btnAddTag;
        #endregion
        /// <summary>
        /// Every control field is null until InitializeComponent runs. Any code added here must
        /// come after that call.
        /// </summary>
        public MessageForm()
		{
            //This call is required by the Windows Form Designer
			InitializeComponent();
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support. Do not modify the contents of this method 
		/// with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessageForm));
			this.cbxMessageName = new System.Windows.Forms.ComboBox();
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
			this.lvMessageTags = new System.Windows.Forms.ListView();
			this.chMsgTagName = new System.Windows.Forms.ColumnHeader();
			this.chMsgTagNum = new System.Windows.Forms.ColumnHeader();
			this.lblAllTags = new System.Windows.Forms.Label();
			this.lblGroupTags = new System.Windows.Forms.Label();
			this.txtMsgType = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.rdoAppMsg = new System.Windows.Forms.RadioButton();
			this.rdoAdminMsg = new System.Windows.Forms.RadioButton();
			this.components = new System.ComponentModel.Container();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.SuspendLayout();
			// 
			// cbxMessageName
			// 
			this.cbxMessageName.Location = new System.Drawing.Point(96, 16);
			this.cbxMessageName.Name = "cbxMessageName";
			this.cbxMessageName.Size = new System.Drawing.Size(240, 24);
			this.cbxMessageName.TabIndex = 71;
			// 
			// Label1
			// 
			this.Label1.Location = new System.Drawing.Point(16, 16);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(72, 23);
			this.Label1.TabIndex = 70;
			this.Label1.Text = "Name:";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.Location = new System.Drawing.Point(449, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 69;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOK.Location = new System.Drawing.Point(369, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 68;
			this.btnOK.Text = "OK";
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnApply.Location = new System.Drawing.Point(289, 272);
			this.btnApply.Name = "btnApply";
			this.btnApply.TabIndex = 67;
			this.btnApply.Text = "Apply";
			// 
			// btnRemoveTag
			// 
			this.btnRemoveTag.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveTag.Image")));
			this.btnRemoveTag.Location = new System.Drawing.Point(273, 216);
			this.btnRemoveTag.Name = "btnRemoveTag";
			this.btnRemoveTag.Size = new System.Drawing.Size(32, 24);
			this.btnRemoveTag.TabIndex = 66;
			// 
			// btnAddTag
			// 
			this.btnAddTag.Image = ((System.Drawing.Image)(resources.GetObject("btnAddTag.Image")));
			this.btnAddTag.Location = new System.Drawing.Point(241, 216);
			this.btnAddTag.Name = "btnAddTag";
			this.btnAddTag.Size = new System.Drawing.Size(32, 24);
			this.btnAddTag.TabIndex = 65;
			this.btnAddTag.Tag = "";
			// 
			// btnOrderDown
			// 
			this.btnOrderDown.Image = ((System.Drawing.Image)(resources.GetObject("btnOrderDown.Image")));
			this.btnOrderDown.Location = new System.Drawing.Point(241, 160);
			this.btnOrderDown.Name = "btnOrderDown";
			this.btnOrderDown.Size = new System.Drawing.Size(32, 24);
			this.btnOrderDown.TabIndex = 64;
			// 
			// btnOrderUp
			// 
			this.btnOrderUp.Image = ((System.Drawing.Image)(resources.GetObject("btnOrderUp.Image")));
			this.btnOrderUp.Location = new System.Drawing.Point(241, 136);
			this.btnOrderUp.Name = "btnOrderUp";
			this.btnOrderUp.Size = new System.Drawing.Size(32, 24);
			this.btnOrderUp.TabIndex = 63;
			// 
			// lvAllTags
			// 
			this.lvAllTags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lvAllTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.chAllTagName,
																						this.chAllTagNum});
			this.lvAllTags.FullRowSelect = true;
			this.lvAllTags.HideSelection = false;
			this.lvAllTags.Location = new System.Drawing.Point(313, 112);
			this.lvAllTags.Name = "lvAllTags";
			this.lvAllTags.Size = new System.Drawing.Size(216, 145);
			this.lvAllTags.TabIndex = 62;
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
			// lvMessageTags
			// 
			this.lvMessageTags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lvMessageTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.chMsgTagName,
																							this.chMsgTagNum});
			this.lvMessageTags.FullRowSelect = true;
			this.lvMessageTags.HideSelection = false;
			this.lvMessageTags.Location = new System.Drawing.Point(17, 112);
			this.lvMessageTags.Name = "lvMessageTags";
			this.lvMessageTags.Size = new System.Drawing.Size(216, 145);
			this.lvMessageTags.TabIndex = 61;
			this.lvMessageTags.View = System.Windows.Forms.View.Details;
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
			// lblAllTags
			// 
			this.lblAllTags.Location = new System.Drawing.Point(313, 88);
			this.lblAllTags.Name = "lblAllTags";
			this.lblAllTags.Size = new System.Drawing.Size(167, 23);
			this.lblAllTags.TabIndex = 60;
			this.lblAllTags.Text = "All Tags and Components:";
			// 
			// lblGroupTags
			// 
			this.lblGroupTags.Location = new System.Drawing.Point(15, 88);
			this.lblGroupTags.Name = "lblGroupTags";
			this.lblGroupTags.Size = new System.Drawing.Size(145, 23);
			this.lblGroupTags.TabIndex = 59;
			this.lblGroupTags.Text = "Message Tags:";
			// 
			// txtMsgType
			// 
			this.txtMsgType.Location = new System.Drawing.Point(96, 48);
			this.txtMsgType.Name = "txtMsgType";
			this.txtMsgType.TabIndex = 72;
			this.txtMsgType.Text = "";
			// 
			// Label2
			// 
			this.Label2.Location = new System.Drawing.Point(16, 48);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(72, 23);
			this.Label2.TabIndex = 73;
			this.Label2.Text = "MsgType:";
			// 
			// rdoAppMsg
			// 
			this.rdoAppMsg.Location = new System.Drawing.Point(376, 16);
			this.rdoAppMsg.Name = "rdoAppMsg";
			this.rdoAppMsg.Size = new System.Drawing.Size(152, 24);
			this.rdoAppMsg.TabIndex = 74;
			this.rdoAppMsg.Text = "Application message";
			// 
			// rdoAdminMsg
			// 
			this.rdoAdminMsg.Location = new System.Drawing.Point(376, 48);
			this.rdoAdminMsg.Name = "rdoAdminMsg";
			this.rdoAdminMsg.Size = new System.Drawing.Size(152, 24);
			this.rdoAdminMsg.TabIndex = 75;
			this.rdoAdminMsg.Text = "Admin message";
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// MessageForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(544, 342);
			this.ControlBox = false;
			this.Controls.Add(this.rdoAdminMsg);
			this.Controls.Add(this.rdoAppMsg);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.txtMsgType);
			this.Controls.Add(this.cbxMessageName);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnRemoveTag);
			this.Controls.Add(this.btnAddTag);
			this.Controls.Add(this.btnOrderDown);
			this.Controls.Add(this.btnOrderUp);
			this.Controls.Add(this.lvAllTags);
			this.Controls.Add(this.lvMessageTags);
			this.Controls.Add(this.lblAllTags);
			this.Controls.Add(this.lblGroupTags);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(552, 800);
			this.MinimumSize = new System.Drawing.Size(552, 350);
			this.Name = "MessageForm";
			this.Text = "Edit Message Structure";
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// When disposing is true, this releases the component container first. The base call then
        /// disposes the controls in the form's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form whose InitializeComponent threw before it created the
            // container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
