using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// A small window telling what is being done; it shows when made and goes with Hide. The
    /// static splash is the one shown while the application loads.
    /// </summary>
    public class FormWait : XtraForm
    {
        private static FormWait splash;
        private LabelControl labelCaption;

        public FormWait()
        {
            labelCaption = new LabelControl();
            labelCaption.Dock = DockStyle.Fill;
            labelCaption.Padding = new Padding(20);
            Controls.Add(labelCaption);
            ClientSize = new Size(360, 80);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Please wait";
            Show();
        }

        public string Caption
        {
            get { return labelCaption.Text; }
            set { labelCaption.Text = value; Refresh(); }
        }

        public static void SetCaption(string caption)
        {
            if (splash == null || splash.IsDisposed)
                splash = new FormWait();
            splash.Caption = caption;
        }

        public static void HideSplash()
        {
            if (splash != null)
                splash.Close();
            splash = null;
        }
    }
}
