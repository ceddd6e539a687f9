namespace XLFiX
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The add-in's About box: its name and version. Made once when the add-in connects and shown again on each
    /// press of the About button, so closing it only hides it.
    /// </summary>
    public class AboutForm : Form
    {
        private Label lblVersion;
        private Button btnOK;

        public AboutForm(string version)
        {
            this.Text = "About XLFiX";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(300, 110);
            this.lblVersion = new Label();
            this.lblVersion.Text = "XLFiX: FIX messages in Excel sheets\r\nVersion " + version;
            this.lblVersion.Location = new Point(12, 12);
            this.lblVersion.Size = new Size(276, 50);
            this.btnOK = new Button();
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(213, 75);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.AcceptButton = this.btnOK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }
    }
}
