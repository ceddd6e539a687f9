/*
 * Lets the user edit a subject and body, prefilled by PrepareMail, and hands them to the system's
 * mailto handler. The dialog closes with OK only if that handler starts. A failure is logged and
 * reported, and the form stays open so the user can try again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// A message to the vendor: Send hands subject and text to the user's mail program.
    /// </summary>
    public class FormMail : XtraForm
    {
        private TextEdit textSubject;
        private MemoEdit memoText;

        public FormMail()
        {
            textSubject = new TextEdit();
            textSubject.Dock = DockStyle.Top;
            memoText = new MemoEdit();
            memoText.Dock = DockStyle.Fill;
            SimpleButton buttonSend = new SimpleButton();
            buttonSend.Text = "Send";
            buttonSend.Dock = DockStyle.Bottom;
            buttonSend.Click += new EventHandler(buttonSend_Click);
            // Docked controls are laid out from the last added to the first. The button takes the
            // bottom, the subject takes the top, and the memo, added first, fills what is left.
            Controls.Add(memoText);
            Controls.Add(textSubject);
            Controls.Add(buttonSend);
            ClientSize = new Size(420, 300);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Mail";
        }

        public void PrepareMail(string subject, string text)
        {
            textSubject.Text = subject;
            memoText.Text = text;
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Both values are percent-escaped so that spaces, ampersands and line breaks
                // survive inside the mailto URI. Because the URI names no recipient, the user's
                // mail program asks for one.
                System.Diagnostics.Process.Start("mailto:?subject=" + Uri.EscapeDataString(textSubject.Text) + "&body=" + Uri.EscapeDataString(memoText.Text));
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The exception is only logged, and the user sees a general message instead.
                CynoNo.Util.Debug.Log(ex);
                Global.ShowMessage(this, "No mail program could be started.");
            }
        }
    }
}
