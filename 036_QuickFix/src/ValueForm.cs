/*
 * A fixed-size dialog, centred on its parent, with a value box, a description box, and OK, Cancel
 * and Apply buttons. The constructor builds the whole layout. The controls are internal fields, so
 * other code in the assembly reads and wires them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace QuickFix
{
    public class ValueForm : System.Windows.Forms.Form
    {

        #region Constructor
        public ValueForm()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();

        }
        #endregion

        #region Form Controls

        internal System.Windows.Forms.Label lblTagValue;
        internal System.Windows.Forms.Label lblValueDescription;
        internal System.Windows.Forms.TextBox txtTagValue;
        internal System.Windows.Forms.TextBox txtValueDescription;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnApply;
        /// <summary>
        /// Its ContainerControl is the form, so errors set on these controls show their icons
        /// inside this dialog.
        /// </summary>
        internal System.Windows.Forms.ErrorProvider ErrorProvider1;

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// components is only disposed when disposing is true and it is not null;
        /// InitializeComponent here never assigns it.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {

            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);

        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.lblTagValue = new System.Windows.Forms.Label();
            this.lblValueDescription = new System.Windows.Forms.Label();
            this.txtTagValue = new System.Windows.Forms.TextBox();
            this.txtValueDescription = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.SuspendLayout();
            //
            // lblTagValue
            //
            this.lblTagValue.Location = new System.Drawing.Point(16, 16);
            this.lblTagValue.Name = "lblTagValue";
            this.lblTagValue.Size = new System.Drawing.Size(80, 23);
            this.lblTagValue.Text = "Value:";
            //
            // txtTagValue
            //
            this.txtTagValue.Location = new System.Drawing.Point(104, 16);
            this.txtTagValue.Name = "txtTagValue";
            this.txtTagValue.Size = new System.Drawing.Size(120, 20);
            this.txtTagValue.TabIndex = 0;
            //
            // lblValueDescription
            //
            this.lblValueDescription.Location = new System.Drawing.Point(16, 48);
            this.lblValueDescription.Name = "lblValueDescription";
            this.lblValueDescription.Size = new System.Drawing.Size(80, 23);
            this.lblValueDescription.Text = "Description:";
            //
            // txtValueDescription
            //
            this.txtValueDescription.Location = new System.Drawing.Point(104, 48);
            this.txtValueDescription.Name = "txtValueDescription";
            this.txtValueDescription.Size = new System.Drawing.Size(232, 20);
            this.txtValueDescription.TabIndex = 1;
            //
            // btnOK
            //
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(104, 88);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            //
            // btnCancel
            //
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(184, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            //
            // btnApply
            //
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.Location = new System.Drawing.Point(264, 88);
            this.btnApply.Name = "btnApply";
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "Apply";
            //
            // ErrorProvider1
            //
            this.ErrorProvider1.ContainerControl = this;
            //
            // ValueForm
            //
            this.ClientSize = new System.Drawing.Size(360, 128);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblTagValue, this.txtTagValue, this.lblValueDescription, this.txtValueDescription, this.btnOK, this.btnCancel, this.btnApply });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValueForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Value";
            this.ResumeLayout(false);

        }

    }
}
