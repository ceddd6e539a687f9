/*
 * A fixed-size dialog, centred on its parent, for entering a FIX major and minor version in two
 * text boxes, with OK and Cancel. The constructor builds the layout. Its internal fields let other
 * code in the assembly read the entered text and wire the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace QuickFix
{
    public class VersionForm : System.Windows.Forms.Form
    {

        #region Constructor
        public VersionForm()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();

        }
        #endregion

        #region Form Controls

        internal System.Windows.Forms.Label lblMajor;
        internal System.Windows.Forms.Label lblMinor;
        internal System.Windows.Forms.TextBox txtMajor;
        internal System.Windows.Forms.TextBox txtMinor;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Its ContainerControl is the form, so error icons for these fields appear in this dialog.
        /// </summary>
        internal System.Windows.Forms.ErrorProvider ErrorProvider1;

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// components stays null, since InitializeComponent does not create it, so only the base
        /// disposal runs.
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
            this.lblMajor = new System.Windows.Forms.Label();
            this.lblMinor = new System.Windows.Forms.Label();
            this.txtMajor = new System.Windows.Forms.TextBox();
            this.txtMinor = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.SuspendLayout();
            //
            // lblMajor
            //
            this.lblMajor.Location = new System.Drawing.Point(16, 16);
            this.lblMajor.Name = "lblMajor";
            this.lblMajor.Size = new System.Drawing.Size(80, 23);
            this.lblMajor.Text = "Major:";
            //
            // txtMajor
            //
            this.txtMajor.Location = new System.Drawing.Point(104, 16);
            this.txtMajor.Name = "txtMajor";
            this.txtMajor.Size = new System.Drawing.Size(120, 20);
            this.txtMajor.TabIndex = 0;
            //
            // lblMinor
            //
            this.lblMinor.Location = new System.Drawing.Point(16, 48);
            this.lblMinor.Name = "lblMinor";
            this.lblMinor.Size = new System.Drawing.Size(80, 23);
            this.lblMinor.Text = "Minor:";
            //
            // txtMinor
            //
            this.txtMinor.Location = new System.Drawing.Point(104, 48);
            this.txtMinor.Name = "txtMinor";
            this.txtMinor.Size = new System.Drawing.Size(120, 20);
            this.txtMinor.TabIndex = 1;
            //
            // btnOK
            //
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(184, 88);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            //
            // btnCancel
            //
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(264, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            //
            // ErrorProvider1
            //
            this.ErrorProvider1.ContainerControl = this;
            //
            // VersionForm
            //
            this.ClientSize = new System.Drawing.Size(360, 128);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblMajor, this.txtMajor, this.lblMinor, this.txtMinor, this.btnOK, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FIX Version";
            this.ResumeLayout(false);

        }

    }
}
