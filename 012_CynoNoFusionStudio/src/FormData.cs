/*
 * A read-only grid of the tables in the main form's current data source. It is rebuilt on every
 * UpdateForm whatever the update kind, and each Save As format uses the grid's own exporter.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// The tables of the selected data source (SymbolsList): name, symbol, exchange, fields and dates.
    /// </summary>
    public class FormData : XtraForm, IFusionForm
    {
        private GridControl gridData;
        private GridView gridViewData;

        public FormData()
        {
            gridData = new GridControl();
            gridData.Dock = DockStyle.Fill;
            gridViewData = new GridView();
            gridViewData.OptionsBehavior.Editable = false;
            gridData.MainView = gridViewData;
            Controls.Add(gridData);
            Text = "Data";
        }

        /// <summary>
        /// Returns false without touching the grid when there is no main form or the list fails to
        /// load, so the previous contents stay on screen.
        /// </summary>
        public bool UpdateForm(EUpdateMode type)
        {
            FormMain main = Global.MainForm;
            if (main == null) return false;
            SymbolsList list = new SymbolsList();
            if (!list.Init(main.Server, main.Database)) return false;
            Text = "Data - " + main.Database;
            gridData.DataSource = list;
            // Columns are regenerated from the new data source each time, so the grid follows
            // whatever properties the list exposes.
            gridViewData.PopulateColumns();
            return true;
        }

        /// <summary>
        /// Searching does nothing here.
        /// </summary>
        public bool SearchForm(string lookup) { return true; }
        public bool SaveAsWord(string sFile) { gridViewData.ExportToRtf(sFile); return true; }
        public bool SaveAsExcel(string sFile) { gridViewData.ExportToXls(sFile); return true; }
        public bool SaveAsText(string sFile) { gridViewData.ExportToText(sFile); return true; }
        public bool SaveAsPDF(string sFile) { gridViewData.ExportToPdf(sFile); return true; }
        public bool SaveAsHTML(string sFile) { gridViewData.ExportToHtml(sFile); return true; }
        public bool SaveAsMHT(string sFile) { gridViewData.ExportToMht(sFile); return true; }
        /// <summary>
        /// Image export is not offered: the user sees a message, yet true is still returned.
        /// </summary>
        public bool SaveAsImage(string sFile) { Global.ShowMessage(this, "Not supported"); return true; }
    }
}
