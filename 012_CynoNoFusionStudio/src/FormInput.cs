/*
 * Shows a modal prompt for one line of text. Call Init before ShowDialog to set the title, prompt
 * and starting text, then read Input once the dialog returns OK.
 */
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// Asks the user for one line of text.
    /// </summary>
    public class FormInput : XtraForm
    {
        private LabelControl labelPrompt;
        private TextEdit textInput;

        public FormInput()
        {
            labelPrompt = new LabelControl();
            labelPrompt.Location = new Point(12, 12);
            textInput = new TextEdit();
            textInput.Location = new Point(12, 36);
            textInput.Size = new Size(336, 20);
            SimpleButton buttonOK = new SimpleButton();
            buttonOK.Text = "OK";
            // Because the button has a DialogResult, clicking it closes a modal dialog with that
            // result without a click handler.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(192, 68);
            SimpleButton buttonCancel = new SimpleButton();
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(273, 68);
            Controls.AddRange(new Control[] { labelPrompt, textInput, buttonOK, buttonCancel });
            // Enter presses OK and Esc presses Cancel, so the user can answer from the keyboard.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(360, 104);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Fills the dialog before it is shown. The value becomes the editable default that Input
        /// returns if the user leaves it unchanged.
        /// </summary>
        public void Init(string title, string prompt, string value)
        {
            Text = title;
            labelPrompt.Text = prompt;
            textInput.Text = value;
        }

        /// <summary>
        /// Reads the text box directly, so it is also valid after Cancel. Callers should check
        /// DialogResult first.
        /// </summary>
        public string Input
        {
            get { return textInput.Text; }
        }
    }
}
