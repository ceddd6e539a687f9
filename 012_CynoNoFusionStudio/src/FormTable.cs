/*
 * Shows the bars of one table in a read-only grid, with a header giving symbol, exchange, bar
 * count and first and last bar times. On load, UpdateForm clears the title, header labels and
 * grid, then calls FillData. FillData reads server, database, table and period from the parent
 * FormMain, builds a Bars object, binds its table to the grid and fills the header. The export
 * methods write out whatever the grid view currently holds, so they produce nothing useful until
 * FillData has bound data. Any exception in FillData is shown as a message and reported as false.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;

using CynoNo.Core;

namespace CynoNo.Fusion.Studio
{
    public partial class FormTable : DevExpress.XtraEditors.XtraForm, IFusionForm
    {
        /// <summary>
        /// Set by each FillData call and read there for the bar count and first and last times;
        /// Clear resets only the data table, not this field.
        /// </summary>
        private CynoNo.Core.Bars Bars;
        private DataTable data;

        /// <summary>
        /// Blanks the designer's placeholder texts so the header stays empty until data is loaded.
        /// </summary>
        public FormTable() 
        {
            InitializeComponent();
            labelTable.Text = "";
            labelSymbol.Text = "";
            labelExchange.Text = "";
            labelPoints.Text = "";
            labelFirstDate.Text = "";
            labelLastDate.Text = "";
        }

        /// <summary>
        /// Called first by UpdateForm, so a failed FillData leaves an empty form rather than the
        /// previous table.
        /// </summary>
        public void Clear() 
        {
            this.Text = "Table";
            labelTable.Text = "";
            labelSymbol.Text = "";
            labelExchange.Text = "";
            labelPoints.Text = "";
            labelFirstDate.Text = "";
            labelLastDate.Text = "";
            gridTable.DataSource = null;
            data = null;
        }


        #region Form Event Handler Methods
        private void FormTable_Load(object sender, EventArgs e)
        {
            UpdateForm(EUpdateMode.Initial);
        }

        private void FormTable_Shown(object sender, EventArgs e)
        {
        }
        #endregion Form Event Handler Methods


        /// <summary>
        /// The mode argument is not used; the result is simply FillData's result.
        /// </summary>
        public bool UpdateForm(EUpdateMode type) 
        {
            Clear();
            if(FillData() == false) 
            {
                return false;
            }
            return true;
        }


        public bool FillData() 
        {
            string Server;
            string Database;
            string Table;
            int period;
            string FormattedDate;

            try 
            {

                // A parent of another form type makes this cast throw, which the catch below turns
                // into a message and false.
                FormMain x = (FormMain) this.ParentForm;
                if (x == null) 
                {
                    return false;
                }

                Server = x.Server;
                Database = x.Database;
                Table = x.Table;
                period = x.Period;
                if((Server == null) || (Database == null)) 
                {
                    return false; 
                }

                // A period of zero or less is replaced by the one Global.Period returns for this
                // server, database and table.
                if(period <= 0) 
                {
                    period = Global.Period(Server, Database, Table);
                }

                Bars = new CynoNo.Core.Bars(Server, Database, Table, period);
                data = Bars.Table();

                gridTable.DataSource = data;
                gridTable.DefaultView.PopulateColumns();
                // Column 0 is formatted as a date: with a portfolio symbol and a period below
                // Bars.Day it gets the full timestamp pattern, otherwise the short date pattern
                // "d".
                if (gridViewTable.Columns.Count > 0) 
                {
                    FormattedDate = "d";
                    CynoNo.Fusion.Studio.Storage.Symbol sym = Global.SFCore.Storage.Portfolio.Symbol(Server, Database, Table);
                    if((sym != null) && (period < CynoNo.Core.Bars.Day)) 
                    {
                        FormattedDate = "yyyy-MM-dd HH:mm:ss";
                    }
                    
                    gridViewTable.Columns[0].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    gridViewTable.Columns[0].DisplayFormat.FormatString = FormattedDate;
                }
                gridViewTable.BestFitColumns();
                // Focuses the last row so the end of the table is in view.
                gridViewTable.MoveLast();

                this.Text = (Table + " - Table");
                labelTable.Text = Table;

                TableInfo info = Core.Data.TableInfo(Server, Database, Table);
                labelSymbol.Text = info.Symbol;
                labelExchange.Text = info.Exchange;
                labelPoints.Text = Convert.ToString(Bars.NumBars());
                labelFirstDate.Text = Bars.FirstBarTime().ToString();
                labelLastDate.Text = Bars.LastBarTime().ToString();

            } 
            catch (Exception ex)
            {
                // Labels already set before the failure keep their new values.
                Global.ShowMessage(this, ex.Message);
                return (false);
            }


            return (true);
        }


        private void AddColumn(DataTable data, string name, System.Type type) {
            DataColumn col = new DataColumn(name, type);
            col.Caption = name;
            col.ReadOnly = true;
            data.Columns.Add(col);
        }


        public bool SearchForm(string lookup) 
        {

            return true;
        }

        /// <summary>
        /// Each export returns true; errors thrown by the grid export reach the caller instead.
        /// </summary>
        public bool SaveAsWord(string sFile) 
        {
            gridViewTable.ExportToRtf(sFile);
            return true;
        }


        public bool SaveAsExcel(string sFile) 
        {
            gridViewTable.ExportToXls(sFile);
            return true;
        }

        public bool SaveAsText(string sFile) 
        {
            gridViewTable.ExportToText(sFile);
            return true;
        }

        public bool SaveAsPDF(string sFile)
        {
            gridViewTable.ExportToPdf(sFile);
            return true;
        }


        public bool SaveAsHTML(string sFile)
        {
            gridViewTable.ExportToHtml(sFile);
            return true;
        }


        public bool SaveAsMHT(string sFile)
        {
            gridViewTable.ExportToMht(sFile);
            return true;
        }


        /// <summary>
        /// Only shows a message and writes no file, yet still returns true.
        /// </summary>
        public bool SaveAsImage(string sFile) 
        {
            Global.ShowMessage(this, "Not supported");

            return true;
        }
    }
}
