namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// An MDI screen of the main window: it is refreshed with an update mode and exports its
    /// content through the ribbon's Export buttons.
    /// </summary>
    public interface IFusionForm
    {
        bool UpdateForm(EUpdateMode type);
        bool SearchForm(string lookup);
        bool SaveAsWord(string sFile);
        bool SaveAsExcel(string sFile);
        bool SaveAsText(string sFile);
        bool SaveAsPDF(string sFile);
        bool SaveAsHTML(string sFile);
        bool SaveAsMHT(string sFile);
        bool SaveAsImage(string sFile);
    }
}
