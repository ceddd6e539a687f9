using DevExpress.XtraEditors;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// The test screen opened from the log window's hidden Test button; it shows nothing yet.
    /// </summary>
    public class FormWave : XtraForm, IFusionForm
    {
        public FormWave()
        {
            Text = "Wave";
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
