/*
 * Password-recovery dialog that collects a first name, last name, organization and position and
 * sends them, together with the current Global.Session, to a web handler through Net.GetWebResult.
 * The server reply decides the outcome. An exact "OK" shows a confirmation box and closes the
 * form. Any other reply keeps the form open and shows red error text in labelError. The session
 * sent is whatever Global.Logon stored, so logon is expected to have run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace CynoNo.Fusion.Studio
{
    public class FormPassword : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonSend;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit textEditPosition;
        private DevExpress.XtraEditors.TextEdit textEditOrganization;
        private DevExpress.XtraEditors.TextEdit textEditLastName;
        private DevExpress.XtraEditors.TextEdit textEditFirstName;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelError;

        public FormPassword()
        {
            InitializeComponent();
        }

        private void FormPassword_Load(object sender, System.EventArgs e)
        {
            // The layout code sets this label to the placeholder "Error", so it is cleared here to
            // stay invisible until a send fails.
            labelError.Text = "";
        }


        /// <summary>
        /// Builds a form-encoded parameter string from the four fields and returns true only when
        /// the server answers with exactly "OK". Case or surrounding whitespace differences count
        /// as failure.
        /// </summary>
        private bool SendPass()
        {
            string sParams = "Session=" + Global.Session;
            // Each value is escaped so that characters like '&' or '=' cannot split a parameter;
            // for example "A&B" becomes "A%26B". A null Text becomes an empty value rather than
            // being dropped.
            sParams += "&FirstName=" + Uri.EscapeDataString(textEditFirstName.Text ?? "");
            sParams += "&LastName=" + Uri.EscapeDataString(textEditLastName.Text ?? "");
            sParams += "&CompanyName=" + Uri.EscapeDataString(textEditOrganization.Text ?? "");
            sParams += "&Position=" + Uri.EscapeDataString(textEditPosition.Text ?? "");

            string url = "http://tracker.example/tracker/password.ashx";
            string result = CynoNo.Util.Net.GetWebResult(url, sParams);
            if (result != "OK")
                return false;
            return true;
        }

        private void buttonSend_Click(object sender, System.EventArgs e)
        {
            // On success, the error label is reset before closing, so it is clean if the same
            // instance is shown again.
            bool sent = SendPass();
            if (sent)
            {
                labelError.Text = "";
                Global.ShowMessage(this, "Mail has been sent successfully. \nPlease check your mailbox.",
                                "Mail sent", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Runs only after the modal message box has been dismissed.
                Close();
            }
            else
                labelError.Text = "User data are incorrect. Please try again.";
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the dialog. AcceptButton makes Enter trigger Send, and CancelButton plus
        /// DialogResult.Cancel make Escape close the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPassword));
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSend = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.textEditPosition = new DevExpress.XtraEditors.TextEdit();
            this.textEditOrganization = new DevExpress.XtraEditors.TextEdit();
            this.textEditLastName = new DevExpress.XtraEditors.TextEdit();
            this.textEditFirstName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelError = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOrganization.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFirstName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::CynoNo.Fusion.Studio.Properties.Resources.delete2;
            this.buttonCancel.Location = new System.Drawing.Point(218, 235);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(92, 26);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSend
            // 
            this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSend.Image = global::CynoNo.Fusion.Studio.Properties.Resources.mail_add_16;
            this.buttonSend.Location = new System.Drawing.Point(328, 235);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(92, 26);
            this.buttonSend.TabIndex = 1;
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.textEditPosition);
            this.groupControl1.Controls.Add(this.textEditOrganization);
            this.groupControl1.Controls.Add(this.textEditLastName);
            this.groupControl1.Controls.Add(this.textEditFirstName);
            this.groupControl1.Controls.Add(this.labelControl15);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Location = new System.Drawing.Point(12, 52);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(408, 168);
            this.groupControl1.TabIndex = 18;
            this.groupControl1.Text = "User details";
            // 
            // textEditPosition
            // 
            this.textEditPosition.EditValue = "";
            this.textEditPosition.Location = new System.Drawing.Point(106, 130);
            this.textEditPosition.Name = "textEditPosition";
            this.textEditPosition.Size = new System.Drawing.Size(285, 20);
            this.textEditPosition.TabIndex = 17;
            // 
            // textEditOrganization
            // 
            this.textEditOrganization.EditValue = "";
            this.textEditOrganization.Location = new System.Drawing.Point(106, 98);
            this.textEditOrganization.Name = "textEditOrganization";
            this.textEditOrganization.Size = new System.Drawing.Size(285, 20);
            this.textEditOrganization.TabIndex = 16;
            // 
            // textEditLastName
            // 
            this.textEditLastName.EditValue = "";
            this.textEditLastName.Location = new System.Drawing.Point(106, 66);
            this.textEditLastName.Name = "textEditLastName";
            this.textEditLastName.Size = new System.Drawing.Size(285, 20);
            this.textEditLastName.TabIndex = 15;
            // 
            // textEditFirstName
            // 
            this.textEditFirstName.EditValue = "";
            this.textEditFirstName.Location = new System.Drawing.Point(106, 33);
            this.textEditFirstName.Name = "textEditFirstName";
            this.textEditFirstName.Size = new System.Drawing.Size(285, 20);
            this.textEditFirstName.TabIndex = 14;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(18, 133);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(41, 13);
            this.labelControl15.TabIndex = 13;
            this.labelControl15.Text = "Position:";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(18, 101);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(65, 13);
            this.labelControl14.TabIndex = 12;
            this.labelControl14.Text = "Organization:";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(19, 69);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(53, 13);
            this.labelControl7.TabIndex = 5;
            this.labelControl7.Text = "Last name:";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(19, 36);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(54, 13);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "First name:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(399, 26);
            this.labelControl1.TabIndex = 19;
            this.labelControl1.Text = "Please fill below your user details exactly as they appear on your registration " +
                "form.\r\nPassword will be sent to the mail address, which you entered during regis" +
                "tration.";
            // 
            // labelError
            // 
            this.labelError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelError.Appearance.Options.UseForeColor = true;
            this.labelError.Location = new System.Drawing.Point(12, 240);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(24, 13);
            this.labelError.TabIndex = 20;
            this.labelError.Text = "Error";
            // 
            // FormPassword
            // 
            this.AcceptButton = this.buttonSend;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(432, 273);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password recovery";
            this.Load += new System.EventHandler(this.FormPassword_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOrganization.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFirstName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
