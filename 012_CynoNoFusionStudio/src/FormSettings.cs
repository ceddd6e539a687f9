using DevExpress.XtraEditors;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// The settings screen, opened from the Support group (hidden); it has no settings of its own yet.
    /// </summary>
    public class FormSettings : XtraForm, IFusionForm
    {
        public FormSettings()
        {
            Text = "Settings";
        }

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
