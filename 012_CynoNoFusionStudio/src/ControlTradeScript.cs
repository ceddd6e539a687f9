/*
 * A titled group box filled by a multiline editor. Title and Script read and write the group
 * caption and the editor text directly; the control keeps no copy of its own.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// One script of a trade strategy, edited as text under its title.
    /// </summary>
    public class ControlTradeScript : XtraUserControl
    {
        private GroupControl groupScript;
        private MemoEdit memoScript;

        public ControlTradeScript()
        {
            memoScript = new MemoEdit();
            memoScript.Dock = DockStyle.Fill;
            groupScript = new GroupControl();
            groupScript.Dock = DockStyle.Fill;
            groupScript.Controls.Add(memoScript);
            Controls.Add(groupScript);
        }

        public string Title
        {
            get { return groupScript.Text; }
            set { groupScript.Text = value; }
        }

        /// <summary>
        /// The whole editor text, line breaks included.
        /// </summary>
        public string Script
        {
            get { return memoScript.Text; }
            set { memoScript.Text = value; }
        }
    }
}
