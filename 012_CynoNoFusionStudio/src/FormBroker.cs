/*
 * A fixed-size tool dialog with the broker editor above an OK button. CreateNew and
 * ConnectionSettings pass straight through to the editor, so set them before showing the dialog.
 * OK saves whatever connection the editor returns and closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CynoNo.Fusion.Studio.Storage;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// Dialog around ControlBroker: a new or an existing broker connection, saved on OK.
    /// </summary>
    public class FormBroker : XtraForm
    {
        private ControlBroker controlBroker;

        public FormBroker()
        {
            controlBroker = new ControlBroker();
            controlBroker.Dock = DockStyle.Fill;
            SimpleButton buttonOK = new SimpleButton();
            buttonOK.Text = "OK";
            buttonOK.Dock = DockStyle.Bottom;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Controls.Add(controlBroker);
            Controls.Add(buttonOK);
            ClientSize = new Size(395, 366);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Broker Connection";
        }

        public bool CreateNew
        {
            get { return controlBroker.CreateNew; }
            set { controlBroker.CreateNew = value; }
        }

        public Broker ConnectionSettings
        {
            get { return controlBroker.ConnectionSettings; }
            set { controlBroker.ConnectionSettings = value; }
        }

        /// <summary>
        /// A null connection skips the save but still closes with OK, so callers reading
        /// ConnectionSettings afterwards should check for null.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Broker broker = controlBroker.ConnectionSettings;
            if (broker != null)
                broker.Save();
            // Setting DialogResult closes a form that was shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
