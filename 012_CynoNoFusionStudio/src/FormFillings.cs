/*
 * Shows a backtest's trade list for the table selected in the main MDI window. FillForm reads
 * server, database and table from the parent form and fills the header labels. It then either
 * backtests the open chart whose title contains the table name or falls back to UpdateReport,
 * which backtests the main form's selected symbol. Both routes hand the report text to FillData,
 * which turns it into grid rows through PerformanceData. UpdateForm picks the route for each
 * update mode and runs on every activation; FillData reads the fields that FillForm sets, so
 * FillForm has to run first.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CynoNo.Util.Data;
using CynoNo.Core;
using CynoNo.Fusion.Studio.Storage;

namespace CynoNo.Fusion.Studio
{

    /// <summary>
    /// This form displays the trades for the active strategy.
    /// </summary>
    public partial class FormFillings : XtraForm, IFusionForm
    {

        /// <summary>
        /// Grid source: FillData replaces it on every fill, and Clear empties it and leaves one
        /// placeholder row.
        /// </summary>
        DataTable DataReport;
        /// <summary>
        /// Chart whose backtest fed the last fill; it stays null when no chart title held the table
        /// name, which makes UpdateForm run FillForm again.
        /// </summary>
        FormChart SourceChart;
        /// <summary>
        /// Data source copied from the main form by FillForm and read again by FillData for the
        /// date range.
        /// </summary>
        string sServer;
        string sDB;
        string sTable;
        int iPeriod;

        /// <summary>
        /// Class constructor
        /// </summary>
        public FormFillings()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Restore all variables and settings to default.
        /// </summary>
        public void Clear()
        {
            // Dates
            this.Text = "Trades";

            // Table
            labelTable.Text = "";            
            labelSymbol.Text = "";
            labelExchange.Text = "";
            labelFirstDate.Text = "";
            labelLastDate.Text = "";

            // Clear the grid; before any report there is none, so an empty one is bound
            if (DataReport == null) gridTable.DataSource = DataReport = PerformanceData(null);
            DataReport.Rows.Clear();
            // The message goes in the first column, "N", so the grid shows a single message row
            // instead of trades.
            DataRow row = DataReport.NewRow();
            row[0] = "No active strategy selected.";
            DataReport.Rows.Add(row);
        }


        /// <summary>
        /// Fill report form for the active chart
        /// </summary>
        /// <returns></returns>
        public bool FillForm()
        {
            try
            {
                // Access parent form
                FormMain MyForm = (FormMain)this.ParentForm;

                // MdI child?
                if (MyForm == null)
                {
                    // Without a parent main form there is no table to report on, so the form is
                    // reset and the call returns false.
                    Clear();
                    return false;
                }

                // Data source
                sServer = MyForm.Server;
                sDB = MyForm.Database;
                sTable = MyForm.Table;
                iPeriod = MyForm.Period;


                // Full clear?
                if ((sServer == null) || (sDB == null) || (sTable == null))
                {
                    // If any of the three names is missing, no table is selected; Clear puts back
                    // the placeholder row.
                    Clear();
                    return false;
                }

                // Header
                this.Text = sTable + " - Trades";

                // Table
                labelTable.Text = sTable;
                // Symbol and exchange come from the table's stored description, which FillData
                // looks up again for the dates.
                TableInfo theTableInfo = Core.Data.TableInfo(sServer, sDB, sTable);
                labelSymbol.Text = theTableInfo.Symbol;
                labelExchange.Text = theTableInfo.Exchange;


                // Search for the chart corresponding to the active table
                SourceChart = null;
                // There is no break, so when several charts of the table match, the last one in
                // MdiChildren order wins.
                foreach (System.Windows.Forms.Form MyChild in MyForm.MdiChildren)
                {
                    if (MyChild.GetType() == typeof(FormChart))
                    {
                        FormChart TempChart = (FormChart)MyChild;
                        if (TempChart.Text.StartsWith(sTable + " - "))
                        {
                            SourceChart = TempChart;
                        }
                    }
                }

                // Get report from the strategy?
                if (SourceChart != null)
                {
                    // The chart runs its own strategy backtest, and its Trades text is what
                    // PerformanceData parses.
                    TradeReport myReport = SourceChart.BackTest();
                    return FillData(myReport.Trades);
                }
                else
                {
                    // With no matching chart, the report comes from backtesting the main form's
                    // selected symbol.
                    return UpdateReport();
                }

            }
            catch
            {
                // Any exception resets the form, including the InvalidCastException raised when
                // the parent is not a FormMain.
                Clear();
                return false;
            }
        }


        /// <summary>
        /// Fill report form for the active chart
        /// </summary>
        /// <returns></returns>
        public bool FillData(string sReport)
        {
            try
            {
                // First and last
                TableInfo theTableInfo = Core.Data.TableInfo(sServer, sDB, sTable);
                // Both dates use the current culture's default DateTime format.
                labelFirstDate.Text = theTableInfo.FirstDateTime.ToString();
                labelLastDate.Text = theTableInfo.LastDateTime.ToString();


                // Grid
                DataReport = PerformanceData(sReport);
                // Binding a new table and rebuilding the columns from it keeps the grid columns
                // matched to the six report fields; BestFitColumns then sizes them to their
                // content, since the view has ColumnAutoWidth off.
                gridTable.DataSource = DataReport;
                gridTable.DefaultView.PopulateColumns();
                gridViewTable.BestFitColumns();

                // OK!
                return true;
            }
            catch
            {
                // Exceptions are swallowed here, and the caller only sees false.
                return false;
            }
        }


        /// <summary>
        /// Fill report form for the active chart
        /// </summary>
        /// <returns></returns>
        public bool UpdateReport()
        {
            // Uses the global main form rather than ParentForm and has no try, so exceptions reach
            // the caller unless FillForm's try wraps the call. FillData still reads sServer, sDB
            // and sTable from the last FillForm.
            FormMain thisForm = Global.MainForm;
            thisForm.UpdateRibbonStrategy(true);
            Symbol thisSymbol = thisForm.SelectedSymbol;
            // The Trades text from this backtest goes through the same FillData path as a chart
            // report.
            TradeReport myReport = Analysis.BackTest(thisSymbol);
            return FillData(myReport.Trades);
        }


        /// <summary>
        /// Get the performance information in string format.
        /// </summary>
        /// <returns></returns>
        public DataTable PerformanceData(string sReport)
        {
            // Every column holds text: values are copied from the report as trimmed strings, and
            // dates and numbers are not parsed.
            DataTable MyData = new DataTable();
            MyData.BeginInit();
            Table.AddColumn(MyData, "N", typeof(string), true);
            Table.AddColumn(MyData, "Entry date/time", typeof(string), true);
            Table.AddColumn(MyData, "Exit date/time", typeof(string), true);
            Table.AddColumn(MyData, "Quantity", typeof(string), true);
            Table.AddColumn(MyData, "Entry", typeof(string), true);
            Table.AddColumn(MyData, "Type", typeof(string), true);
            MyData.EndInit();

            // Parse report text
            if ((sReport == null) || (sReport.Length < 3))
            {
                // A null report, or one shorter than three characters, yields the six columns and
                // no rows, so the grid still shows its headers.
                return MyData;
            }
            // Lines are split on '\n' only, so with CRLF text each line keeps a trailing '\r'.
            // That character counts toward the length check but lies past the columns that are
            // read.
            string[] lineSplit = sReport.Split('\n');
            int iLine = 0;
            MyData.BeginLoadData();
            foreach (string sLine in lineSplit)
            {
                iLine++;
                if (iLine > 3)
                {
                    DataRow row = MyData.NewRow();
                    // The layout is fixed-width, and lines shorter than 94 characters, blank lines
                    // included, add no row. Fields sit at characters 0-6, 9-30, 31-52, 53-62,
                    // 64-73 and 124-133 (the type).
                    if (sLine.Length >= 94)
                    {
                        // A line starting with === or --- that passes the length check is not
                        // parsed, yet the row below is still added, so it shows up as a blank row.
                        if ((sLine.Substring(0, 3) != "===") && (sLine.Substring(0, 3) != "---"))
                        {
                            string sField;
                            sField = sLine.Substring(0, 7);
                            row[0] = sField.Trim();
                            // Substring(9, 22) covers indices 9 through 30, and the next field
                            // starts right at 31; each field is trimmed of its padding.
                            sField = sLine.Substring(9, 22);
                            row[1] = sField.Trim();
                            sField = sLine.Substring(31, 22);
                            row[2] = sField.Trim();
                            sField = sLine.Substring(53, 10);
                            row[3] = sField.Trim();
                            sField = sLine.Substring(64, 10);
                            row[4] = sField.Trim();
                            sField = sLine.Substring(124, 10);
                            row[5] = sField.Trim();
                        }
                        MyData.Rows.Add(row);
                    }
                }
            }
            // EndLoadData turns back on the notifications and constraints that BeginLoadData
            // suspended.
            MyData.EndLoadData();
            return MyData;
        }


        /// <summary>
        /// The designer wires this to Activated. Each activation refreshes in Show mode, which
        /// reruns the last chart's backtest or, when there is no chart, calls FillForm.
        /// </summary>
        private void FormTrade_Activated(object sender, EventArgs e)
        {
            UpdateForm(EUpdateMode.Show);
        }


        /// <summary>
        /// Update the report. The update type specifies what is the event that causes the update.
        /// When it happens; full refresh, update one strategy, update only static data and the user asks for it to update.
        /// </summary>
        /// <param name="type">EventType</param>
        /// <returns>true / false whether the form was updated succesfully</returns>
        public bool UpdateForm(EUpdateMode type)
        {
            // Table mode means a new table was chosen, so the form is reset and the source and
            // chart are looked up again.
            if (type == EUpdateMode.Table)
                {
                    Clear();

                    // Update the grid with the new data
                    return FillForm();
                }
                else if (type == EUpdateMode.User)
                {
                    // User mode always backtests the main form's selected symbol, even when a
                    // chart was found earlier.
                    return UpdateReport();
                }

                // Trade report form does not have active elements,
                // is linked to the active chart show (check form FormChart for details)
                if (SourceChart == null)
                {
                    // Maybe the report was made using the ribbon and this form
                    // is empty, so we have to do the report again
                    return FillForm();
                }

                // Get report
                TradeReport myReport = SourceChart.BackTest();

                // Display
                return FillData(myReport.Trades);
        }


        /// <summary>
        /// Search string.
        /// </summary>
        /// <param name="lookup">string to look for</param>
        /// <returns>True/False when found</returns>
        public bool SearchForm(string lookup)
        {
            return true;
        }


        /// <summary>
        /// Save report as word format
        /// </summary>
        /// <param name="sFile">file</param>
        /// <returns>True/False</returns>
        public bool SaveAsWord(string sFile)
        {
            return true;
        }


        /// <summary>
        /// Save report as excel format
        /// </summary>
        /// <param name="sFile">file</param>
        /// <returns>True/False</returns>
        public bool SaveAsExcel(string sFile)
        {
            return true;
        }


        /// <summary>
        /// Save report as text format (tab delimited)
        /// </summary>
        /// <param name="sFile">file</param>
        /// <returns>True/False</returns>
        public bool SaveAsText(string sFile)
        {
            return true;
        }


        /// <summary>
        /// Save report as PDF format
        /// </summary>
        /// <param name="sFile">file</param>
        /// <returns>True/False</returns>
        public bool SaveAsPDF(string sFile)
        {
            return true;
        }


        /// <summary>
        /// Save report as HTML format
        /// </summary>
        /// <param name="sFile">file</param>
        /// <returns>True/False</returns>
        public bool SaveAsHTML(string sFile)
        {
            return true;
        }


        /// <summary>
        /// Save report as MHTML format
        /// </summary>
        /// <param name="sFile">file</param>
        /// <returns>True/False</returns>
        public bool SaveAsMHT(string sFile)
        {
            return true;
        }


        /// <summary>
        /// Save as image format
        /// </summary>
        /// <param name="sFile">file</param>
        /// <returns>True/False</returns>
        public bool SaveAsImage(string sFile)
        {
            return true;
        }
    }
}
#pragma warning restore 1591
