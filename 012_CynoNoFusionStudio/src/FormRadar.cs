/*
 * Shows the portfolio's favourite symbols in a read-only grid and implements IFusionForm so the
 * main window can refresh and export it. Each UpdateForm call builds a fresh DataTable from the
 * stored symbols and rebinds the grid. The export methods pass the file name straight to the grid
 * view's exporters.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using CynoNo.Core;
using CynoNo.Util.Data;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// The favourite symbols with the last price, forecast and signal stored on each.
    /// </summary>
    public class FormRadar : XtraForm, IFusionForm
    {
        private GridControl gridRadar;
        private GridView gridViewRadar;

        public FormRadar()
        {
            gridRadar = new GridControl();
            gridRadar.Dock = DockStyle.Fill;
            gridViewRadar = new GridView();
            // Makes the grid display-only, since every cell comes from the stored symbol and is
            // rebuilt on each update.
            gridViewRadar.OptionsBehavior.Editable = false;
            gridRadar.MainView = gridViewRadar;
            Controls.Add(gridRadar);
            Text = "Radar";
        }

        /// <summary>
        /// Ignores the update mode and rebuilds the whole table each time. Earlier rows are not
        /// kept.
        /// </summary>
        public bool UpdateForm(EUpdateMode type)
        {
            DataTable table = new DataTable();
            // AddColumn's allowNull defaults to true, so a symbol without a date or price can
            // still give a row.
            table.AddColumn("Symbol", typeof(string));
            table.AddColumn("Period", typeof(string));
            table.AddColumn("Date", typeof(DateTime));
            table.AddColumn("Price", typeof(double));
            table.AddColumn("Forecast", typeof(double));
            table.AddColumn("Change", typeof(double));
            table.AddColumn("Signal", typeof(string));
            // A favourite id whose symbol is no longer in the portfolio gives null and is skipped,
            // so the grid can have fewer rows than there are favourites.
            foreach (int id in Global.SFCore.Storage.Portfolio.Favorites.Symbols())
            {
                Storage.Symbol sym = Global.SFCore.Storage.Portfolio.Symbol(id);
                if (sym == null) continue;
                // The values must keep the column order above. sym.Table fills the Symbol column,
                // and the period and signal are turned into display names.
                table.Rows.Add(sym.Table, Bars.PeriodShortName(sym.Period), sym.Date, sym.Price, sym.Forecast,
                               sym.Change, Solver.SignalName(sym.LastSignal));
            }
            gridRadar.DataSource = table;
            // Regenerates the grid columns from the new table. Without this, the view would keep
            // the columns of its previous source.
            gridViewRadar.PopulateColumns();
            return true;
        }

        /// <summary>
        /// Search is accepted but does nothing.
        /// </summary>
        public bool SearchForm(string lookup) { return true; }
        public bool SaveAsWord(string sFile) { gridViewRadar.ExportToRtf(sFile); return true; }
        public bool SaveAsExcel(string sFile) { gridViewRadar.ExportToXls(sFile); return true; }
        public bool SaveAsText(string sFile) { gridViewRadar.ExportToText(sFile); return true; }
        public bool SaveAsPDF(string sFile) { gridViewRadar.ExportToPdf(sFile); return true; }
        public bool SaveAsHTML(string sFile) { gridViewRadar.ExportToHtml(sFile); return true; }
        public bool SaveAsMHT(string sFile) { gridViewRadar.ExportToMht(sFile); return true; }
        /// <summary>
        /// Reports true even though no image is written, so callers cannot tell this apart from a
        /// successful export.
        /// </summary>
        public bool SaveAsImage(string sFile) { Global.ShowMessage(this, "Not supported"); return true; }
    }
}
