/*
 * Defines the "Edit Component Structure" dialog, which lays out a name combo box, two detail-view
 * tag lists side by side, image buttons for adding, removing and reordering tags, and Apply, OK
 * and Cancel buttons. The constructor runs InitializeComponent, which creates each control by
 * assigning it through its wrapper property, then sets positions, sizes, anchors and tab order,
 * and adds the controls to the form between SuspendLayout and ResumeLayout. The property setters
 * only store the control, so no events are wired in this code. The form has no control box, and
 * its equal minimum and maximum widths of 552 leave only the height resizable.
 */
namespace QuickFix
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	
	/// <summary>
	/// Holds each control in a private underscore field and exposes it through an internal virtual
	/// property of the same name without the underscore; InitializeComponent always goes through
	/// the property.
	/// </summary>
	public class ComponentForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button _btnRemoveTag;
		private System.Windows.Forms.Button _btnOrderDown;
		private System.Windows.Forms.Button _btnOrderUp;
		private System.Windows.Forms.ListView _lvAllTags;
		private System.Windows.Forms.ColumnHeader _chAllTagNum;
		private System.Windows.Forms.Button _btnAddTag;
		private System.Windows.Forms.Button _btnApply;
		private System.Windows.Forms.ListView _lvGroupTags;
		private System.Windows.Forms.ColumnHeader _chMsgTagName;
		private System.Windows.Forms.ColumnHeader _chMsgTagNum;
		private System.Windows.Forms.Label _lblAllTags;
		private System.Windows.Forms.Label _lblGroupTags;
		private System.Windows.Forms.ColumnHeader _chAllTagName;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.Label _Label1;
		/// <summary>
		/// Editable combo box for the component name, placed to the right of the "Name:" label at
		/// the top of the form.
		/// </summary>
		private System.Windows.Forms.ComboBox _cbxComponentName;
		/// <summary>
		/// Set up with this form as its ContainerControl, so any error icon it shows is placed on
		/// this form's controls.
		/// </summary>
		private System.Windows.Forms.ErrorProvider _ErrorProvider1;
		private System.Windows.Forms.Button _btnOK;
		
		public ComponentForm()
		{
			// Must run before any control property is read, because every backing field stays null
			// until InitializeComponent assigns it.
			InitializeComponent();
		}

		/// <summary>
		/// The components container is released only when disposing is true; base.Dispose still
		/// runs in both cases so the form's own resources are freed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// InitializeComponent never assigns components, so it stays null here, and this
				// check stops Dispose from throwing a NullReferenceException.
				if (components  !=  null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		
		internal virtual System.Windows.Forms.Button btnCancel
		{
			get
			{
				return _btnCancel;
			}
			// Synchronized locks on this form instance for the whole setter, so concurrent
			// assignments run one at a time; the getter takes no lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Both null checks around the assignment have empty bodies, so assigning only
				// replaces the stored reference; the same pattern repeats in every property below.
				if (_btnCancel  !=  null)
				{
				}
				_btnCancel = value;
				if (_btnCancel  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Button btnOK
		{
			get
			{
				return _btnOK;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_btnOK  !=  null)
				{
				}
				_btnOK = value;
				if (_btnOK  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Button btnApply
		{
			get
			{
				return _btnApply;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_btnApply  !=  null)
				{
				}
				_btnApply = value;
				if (_btnApply  !=  null)
				{
				}
			}
		}
		
		/// <summary>
		/// Remove and Add sit side by side at y 208, at x 273 and 241, in the gap between the two
		/// lists, and show images loaded from the form's resources instead of text.
		/// </summary>
		internal virtual System.Windows.Forms.Button btnRemoveTag
		{
			get
			{
				return _btnRemoveTag;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_btnRemoveTag  !=  null)
				{
				}
				_btnRemoveTag = value;
				if (_btnRemoveTag  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Button btnAddTag
		{
			get
			{
				return _btnAddTag;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_btnAddTag  !=  null)
				{
				}
				_btnAddTag = value;
				if (_btnAddTag  !=  null)
				{
				}
			}
		}
		
		/// <summary>
		/// Down sits directly below Up (y 128 against 104), both at x 241, next to the left-hand
		/// list.
		/// </summary>
		internal virtual System.Windows.Forms.Button btnOrderDown
		{
			get
			{
				return _btnOrderDown;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_btnOrderDown  !=  null)
				{
				}
				_btnOrderDown = value;
				if (_btnOrderDown  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Button btnOrderUp
		{
			get
			{
				return _btnOrderUp;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_btnOrderUp  !=  null)
				{
				}
				_btnOrderUp = value;
				if (_btnOrderUp  !=  null)
				{
				}
			}
		}
		
		/// <summary>
		/// Right-hand list at x 313 showing name and number columns; FullRowSelect and
		/// HideSelection false keep the whole selected row highlighted after focus leaves the list.
		/// </summary>
		internal virtual System.Windows.Forms.ListView lvAllTags
		{
			get
			{
				return _lvAllTags;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_lvAllTags  !=  null)
				{
				}
				_lvAllTags = value;
				if (_lvAllTags  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ColumnHeader chAllTagName
		{
			get
			{
				return _chAllTagName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_chAllTagName  !=  null)
				{
				}
				_chAllTagName = value;
				if (_chAllTagName  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ColumnHeader chAllTagNum
		{
			get
			{
				return _chAllTagNum;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_chAllTagNum  !=  null)
				{
				}
				_chAllTagNum = value;
				if (_chAllTagNum  !=  null)
				{
				}
			}
		}
		
		/// <summary>
		/// Left-hand list at x 17, labelled "Component Tags:", with the same columns and selection
		/// settings as the right-hand list.
		/// </summary>
		internal virtual System.Windows.Forms.ListView lvGroupTags
		{
			get
			{
				return _lvGroupTags;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_lvGroupTags  !=  null)
				{
				}
				_lvGroupTags = value;
				if (_lvGroupTags  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ColumnHeader chMsgTagName
		{
			get
			{
				return _chMsgTagName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_chMsgTagName  !=  null)
				{
				}
				_chMsgTagName = value;
				if (_chMsgTagName  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ColumnHeader chMsgTagNum
		{
			get
			{
				return _chMsgTagNum;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_chMsgTagNum  !=  null)
				{
				}
				_chMsgTagNum = value;
				if (_chMsgTagNum  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Label lblAllTags
		{
			get
			{
				return _lblAllTags;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_lblAllTags  !=  null)
				{
				}
				_lblAllTags = value;
				if (_lblAllTags  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.Label lblGroupTags
		{
			get
			{
				return _lblGroupTags;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_lblGroupTags  !=  null)
				{
				}
				_lblGroupTags = value;
				if (_lblGroupTags  !=  null)
				{
				}
			}
		}
		
		/// <summary>
		/// Plain caption reading "Name:" for the combo box.
		/// </summary>
		internal virtual System.Windows.Forms.Label Label1
		{
			get
			{
				return _Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label1  !=  null)
				{
				}
				_Label1 = value;
				if (_Label1  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ComboBox cbxComponentName
		{
			get
			{
				return _cbxComponentName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_cbxComponentName  !=  null)
				{
				}
				_cbxComponentName = value;
				if (_cbxComponentName  !=  null)
				{
				}
			}
		}
		
		internal virtual System.Windows.Forms.ErrorProvider ErrorProvider1
		{
			get
			{
				return _ErrorProvider1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_ErrorProvider1  !=  null)
				{
				}
				_ErrorProvider1 = value;
				if (_ErrorProvider1  !=  null)
				{
				}
			}
		}
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ComponentForm));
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
            this.lblAllTags = new System.Windows.Forms.Label();
            this.lblGroupTags = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.cbxComponentName = new System.Windows.Forms.ComboBox();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(449, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 55;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(369, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 54;
            this.btnOK.Text = "OK";
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnApply.Location = new System.Drawing.Point(289, 256);
            this.btnApply.Name = "btnApply";
            this.btnApply.TabIndex = 53;
            this.btnApply.Text = "Apply";
            // 
            // btnRemoveTag
            // 
            this.btnRemoveTag.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveTag.Image")));
            this.btnRemoveTag.Location = new System.Drawing.Point(273, 208);
            this.btnRemoveTag.Name = "btnRemoveTag";
            this.btnRemoveTag.Size = new System.Drawing.Size(32, 24);
            this.btnRemoveTag.TabIndex = 52;
            // 
            // btnAddTag
            // 
            this.btnAddTag.Image = ((System.Drawing.Image)(resources.GetObject("btnAddTag.Image")));
            this.btnAddTag.Location = new System.Drawing.Point(241, 208);
            this.btnAddTag.Name = "btnAddTag";
            this.btnAddTag.Size = new System.Drawing.Size(32, 24);
            this.btnAddTag.TabIndex = 51;
            this.btnAddTag.Tag = "";
            // 
            // btnOrderDown
            // 
            this.btnOrderDown.Image = ((System.Drawing.Image)(resources.GetObject("btnOrderDown.Image")));
            this.btnOrderDown.Location = new System.Drawing.Point(241, 128);
            this.btnOrderDown.Name = "btnOrderDown";
            this.btnOrderDown.Size = new System.Drawing.Size(32, 24);
            this.btnOrderDown.TabIndex = 50;
            // 
            // btnOrderUp
            // 
            this.btnOrderUp.Image = ((System.Drawing.Image)(resources.GetObject("btnOrderUp.Image")));
            this.btnOrderUp.Location = new System.Drawing.Point(241, 104);
            this.btnOrderUp.Name = "btnOrderUp";
            this.btnOrderUp.Size = new System.Drawing.Size(32, 24);
            this.btnOrderUp.TabIndex = 49;
            // 
            // lvAllTags
            // 
            this.lvAllTags.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.lvAllTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[2] {
                                        this.chAllTagName,
                                        this.chAllTagNum});
            this.lvAllTags.FullRowSelect = true;
            this.lvAllTags.HideSelection = false;
            this.lvAllTags.Location = new System.Drawing.Point(313, 80);
            this.lvAllTags.Name = "lvAllTags";
            this.lvAllTags.Size = new System.Drawing.Size(216, 160);
            this.lvAllTags.TabIndex = 48;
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
            this.lvGroupTags.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.lvGroupTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[2] {
                                        this.chMsgTagName,
                                        this.chMsgTagNum});
            this.lvGroupTags.FullRowSelect = true;
            this.lvGroupTags.HideSelection = false;
            this.lvGroupTags.Location = new System.Drawing.Point(17, 80);
            this.lvGroupTags.Name = "lvGroupTags";
            this.lvGroupTags.Size = new System.Drawing.Size(216, 160);
            this.lvGroupTags.TabIndex = 47;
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
            // lblAllTags
            // 
            this.lblAllTags.Location = new System.Drawing.Point(313, 56);
            this.lblAllTags.Name = "lblAllTags";
            this.lblAllTags.Size = new System.Drawing.Size(167, 23);
            this.lblAllTags.TabIndex = 46;
            this.lblAllTags.Text = "All Tags and Components:";
            // 
            // lblGroupTags
            // 
            this.lblGroupTags.Location = new System.Drawing.Point(15, 56);
            this.lblGroupTags.Name = "lblGroupTags";
            this.lblGroupTags.Size = new System.Drawing.Size(145, 23);
            this.lblGroupTags.TabIndex = 45;
            this.lblGroupTags.Text = "Component Tags:";
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(16, 16);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(72, 23);
            this.Label1.TabIndex = 57;
            this.Label1.Text = "Name:";
            // 
            // cbxComponentName
            // 
            this.cbxComponentName.Location = new System.Drawing.Point(96, 16);
            this.cbxComponentName.Name = "cbxComponentName";
            this.cbxComponentName.Size = new System.Drawing.Size(264, 24);
            this.cbxComponentName.TabIndex = 58;
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // ComponentForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(544, 296);
            this.ControlBox = false;
            this.Controls.Add(this.cbxComponentName);
            this.Controls.Add(this.Label1);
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
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(552, 800);
            this.MinimumSize = new System.Drawing.Size(552, 0);
            this.Name = "ComponentForm";
            this.Text = "Edit Component Structure";
            this.ResumeLayout(false);
        }
		
		#endregion
		
	}
	
}
