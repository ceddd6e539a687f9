/*
 * A home screen holding only the news control, filling the window. It implements the screen
 * interface with no-ops so the main form can treat it like any other screen.
 */
using DevExpress.XtraEditors;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// The home screen: the product news (ControlNews).
    /// </summary>
    public class FormHome : XtraForm, IFusionForm
    {
        public FormHome()
        {
            ControlNews news = new ControlNews();
            news.Dock = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(news);
            Text = "Home";
        }

        /// <summary>
        /// Every update, search and export returns true without doing anything, so callers never
        /// see a failure from this screen.
        /// </summary>
        public bool UpdateForm(EUpdateMode type) { return true; }
        public bool SearchForm(string lookup) { return true; }
        public bool SaveAsWord(string sFile) { return true; }
        public bool SaveAsExcel(string sFile) { return true; }
        public bool SaveAsText(string sFile) { return true; }
        public bool SaveAsPDF(string sFile) { return true; }
        public bool SaveAsHTML(string sFile) { return true; }
        public bool SaveAsMHT(string sFile) { return true; }
        public bool SaveAsImage(string sFile) { return true; }
    }
}
