/*
 * Shows the trade list of a backtest for the table selected in the parent main window, in a grid
 * under a header of table, symbol, exchange and date range. FillForm reads the server, database
 * and table from the parent. It then reruns the backtest of a matching open chart, or of the
 * selected symbol through UpdateReport. Either way the fixed-width trade text goes to
 * PerformanceData, which parses it into a string DataTable bound to the grid. Failures fall back
 * to Clear, which leaves a single placeholder row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CynoNo.Core;
using CynoNo.Util.Data;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace CynoNo.Fusion.Studio
{
    public class FormTrade : DevExpress.XtraEditors.XtraForm, IFusionForm
    {
        /// <summary>
        /// Table bound to the grid; it is created lazily by Clear and replaced on each FillData.
        /// </summary>
        private System.Data.DataTable DataReport = null;
        /// <summary>
        /// Chart window whose backtest feeds this form; it is reset and searched again on every
        /// FillForm.
        /// </summary>
        private FormChart SourceChart = null;
        private TableInfo Info;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.LabelControl labelLastDate;
        private DevExpress.XtraEditors.LabelControl labelFirstDate;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelExchange;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelSymbol;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelTable;
        private DevExpress.XtraGrid.GridControl gridTable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;

        public FormTrade()
        {
            InitializeComponent();
        }

        public void Clear()
        {
            Text = "Trades";

            labelTable.Text = "";
            labelSymbol.Text = "";
            labelExchange.Text = "";
            labelFirstDate.Text = "";
            labelLastDate.Text = "";

            // PerformanceData(null) returns only the six columns, so the placeholder row below has
            // somewhere to go.
            if (DataReport == null)
            {
                DataReport = PerformanceData(null);
                gridTable.DataSource = DataReport;
            }

            DataReport.Rows.Clear();
            DataRow row = DataReport.NewRow();

            row[0] = "No active strategy selected.";
                
            DataReport.Rows.Add(row);
        }

        /// <summary>
        /// Returns false, after showing the placeholder, when the parent or its selection is
        /// missing or any step throws.
        /// </summary>
        public Boolean FillForm()
        {
            try
            {
                // A parent that is not a FormMain makes this cast throw, which the catch below
                // turns into Clear.
                FormMain mainWindow = (FormMain)ParentForm;

                if (mainWindow == null)
                {
                    Clear();
                    return false;
                }

                String sServer = mainWindow.Server;
                String sDatabase = mainWindow.Database;
                String sTable = mainWindow.Table;
                int tmframe = mainWindow.Period;

                if (sServer == null || sDatabase == null || sTable == null)
                {
                    Clear();
                    return false;
                }
            
                Text = sTable + " - Trades";
                    
                labelTable.Text = sTable;

                Info = Core.Data.TableInfo(sServer, sDatabase, sTable);

                labelSymbol.Text = Info.Symbol;
                labelExchange.Text = Info.Exchange;                
                labelFirstDate.Text = Info.FirstDateTime.ToString();
                labelLastDate.Text = Info.LastDateTime.ToString();

                SourceChart = null;

                // The loop does not stop at a match, so with several matching charts the last one
                // in MdiChildren is used.
                foreach (Form ff in mainWindow.MdiChildren)
                {
                    if (ff.GetType().Equals(typeof(FormChart)))
                    {
                        FormChart ff1 = (FormChart)ff;

                        // Matches captions such as "EURUSD - H1" for table "EURUSD" by the table
                        // name plus " - " prefix.
                        if (ff1.Text.StartsWith(sTable + " - "))
                        {
                            SourceChart = ff1;
                        }
                    }
                }

                if (SourceChart != null)
                {
                    TradeReport report = SourceChart.BackTest();

                    return FillData(report.Trades);                    
                }                    
                else
                {
                    return UpdateReport();
                }
            }
            catch
            {
                Clear();
                return false;
            }
        }

        /// <summary>
        /// Rebinds the grid to a freshly parsed table and refits the columns; any parsing or
        /// binding exception yields false.
        /// </summary>
        public Boolean FillData(String sReport)
        {
            try
            {
                DataReport = this.PerformanceData(sReport);

                gridTable.DataSource = DataReport;
                gridTable.DefaultView.PopulateColumns();
                gridViewTable.BestFitColumns();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses Global.MainForm rather than ParentForm and raises no exception handling of its own,
        /// so a failing backtest propagates to the caller.
        /// </summary>
        public Boolean UpdateReport()
        {
            FormMain mainWindow = Global.MainForm;

            mainWindow.UpdateRibbonStrategy(true);

            Storage.Symbol symbol = mainWindow.SelectedSymbol;

            TradeReport report = Analysis.BackTest(symbol);

            return FillData(report.Trades);
        }

        /// <summary>
        /// Builds six string columns and fills them from fixed-width report text, one row per long
        /// enough line.
        /// </summary>
        public DataTable PerformanceData(String sReport)
        {
            DataTable table = new DataTable();

            table.BeginInit();

            Table.AddColumn(table, "N", typeof(String), true);
            Table.AddColumn(table, "Entry date/time", typeof(String), true);            
            Table.AddColumn(table, "Exit date/time", typeof(String), true);            
            Table.AddColumn(table, "Quantity", typeof(String), true);            
            Table.AddColumn(table, "Entry", typeof(String), true);
            Table.AddColumn(table, "Type", typeof(String), true);                        
            
            table.EndInit();

            // Null or very short text gives a table with columns and no rows.
            if (sReport == null || sReport.Length < 3)
                return table;

            String[] rows = sReport.Split('\n');
            int currentRow = 0;

            table.BeginLoadData();

            foreach (String s in rows)
            {
                currentRow++;

                // The first three lines of the report are headers and are skipped.
                if (currentRow <= 3)
                    continue;

                DataRow row = table.NewRow();

                // Lines shorter than 94 characters, such as blanks or trailing lines, produce no
                // row.
                if (s.Length >= 94)
                {
                    // Separator lines starting with "===" or "---" are not parsed into the
                    // columns.
                    if (s.Substring(0, 3) != "===" && s.Substring(0, 3) != "---")
                    {
                        String value;

                        // Fixed columns: N from 0 (7 chars), entry time 9 and exit time 31 (22
                        // each), quantity 53, entry 64 and type 124 (10 each), all trimmed.
                        value = s.Substring(0, 7);
                        row[0] = value.Trim();

                        value = s.Substring(9, 22);
                        row[1] = value.Trim();
                    
                        value = s.Substring(31, 22);
                        row[2] = value.Trim();

                        value = s.Substring(53, 10);
                        row[3] = value.Trim();

                        value = s.Substring(64, 10);
                        row[4] = value.Trim();

                        value = s.Substring(124, 10);
                        row[5] = value.Trim();
                    }

                    table.Rows.Add(row);
                }
            }

            table.EndLoadData();

            return table;
        }

        /// <summary>
        /// Each activation reruns the report through the Show path of UpdateForm.
        /// </summary>
        private void FormTrade_Activated(object sender, EventArgs e)
        {
            UpdateForm(EUpdateMode.Show);
        }

        /// <summary>
        /// Table rebuilds everything, User backtests the selected symbol, and any other mode reuses
        /// the chart found earlier.
        /// </summary>
        public Boolean UpdateForm(EUpdateMode type)
        {
            switch (type)
            {
                case (EUpdateMode.Table):
                    Clear();
                    return FillForm();
                    
                case (EUpdateMode.User):
                    return UpdateReport();                    
            }

            // With no chart remembered, a full FillForm is needed to look one up or fall back to
            // the symbol backtest.
            if (SourceChart == null)
                return FillForm();

            TradeReport report = SourceChart.BackTest();

            return FillData(report.Trades);
        }

        public Boolean SearchForm(String lookup)
        {
            return true;
        }

        public Boolean SaveAsWord(String sFile)
        {
            return true;
        }

        public Boolean SaveAsExcel(String sFile)
        {
            return true;
        }

        public Boolean SaveAsText(String sFile)
        {
            return true;
        }

        public Boolean SaveAsPDF(String sFile)
        {
            return true;
        }

        public Boolean SaveAsHTML(String sFile)
        {
            return true;
        }

        public Boolean SaveAsMHT(String sFile)
        {
            return true;
        }

        public Boolean SaveAsImage(String sFile)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridTable = new DevExpress.XtraGrid.GridControl();
            this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.labelLastDate = new DevExpress.XtraEditors.LabelControl();
            this.labelFirstDate = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelExchange = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelSymbol = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelTable = new DevExpress.XtraEditors.LabelControl();
            DevExpress.XtraGrid.Views.Grid.GridView gridViewAll = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(gridViewAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridViewAll
            // 
            gridViewAll.GridControl = this.gridTable;
            gridViewAll.Name = "gridViewAll";
            gridViewAll.OptionsBehavior.Editable = false;
            gridViewAll.OptionsCustomization.AllowColumnMoving = false;
            gridViewAll.OptionsCustomization.AllowFilter = false;
            gridViewAll.OptionsCustomization.AllowGroup = false;
            gridViewAll.OptionsCustomization.AllowSort = false;
            gridViewAll.OptionsLayout.Columns.AddNewColumns = false;
            gridViewAll.OptionsLayout.Columns.RemoveOldColumns = false;
            gridViewAll.OptionsView.ShowFooter = true;
            gridViewAll.OptionsView.ShowGroupPanel = false;
            gridViewAll.OptionsView.ShowHorzLines = false;
            gridViewAll.OptionsView.ShowIndicator = false;
            // 
            // gridTable
            // 
            this.gridTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTable.EmbeddedNavigator.Name = "";
            this.gridTable.Location = new System.Drawing.Point(0, 66);
            this.gridTable.MainView = this.gridViewTable;
            this.gridTable.Name = "gridTable";
            this.gridTable.Size = new System.Drawing.Size(608, 393);
            this.gridTable.TabIndex = 5;
            this.gridTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTable,
            gridViewAll});
            // 
            // gridViewTable
            // 
            this.gridViewTable.GridControl = this.gridTable;
            this.gridViewTable.Name = "gridViewTable";
            this.gridViewTable.OptionsBehavior.Editable = false;
            this.gridViewTable.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewTable.OptionsCustomization.AllowFilter = false;
            this.gridViewTable.OptionsCustomization.AllowGroup = false;
            this.gridViewTable.OptionsCustomization.AllowSort = false;
            this.gridViewTable.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewTable.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridViewTable.OptionsView.ColumnAutoWidth = false;
            this.gridViewTable.OptionsView.ShowGroupPanel = false;
            this.gridViewTable.OptionsView.ShowHorzLines = false;
            this.gridViewTable.OptionsView.ShowIndicator = false;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelLastDate);
            this.panelTop.Controls.Add(this.labelFirstDate);
            this.panelTop.Controls.Add(this.labelControl5);
            this.panelTop.Controls.Add(this.labelControl4);
            this.panelTop.Controls.Add(this.labelExchange);
            this.panelTop.Controls.Add(this.labelControl1);
            this.panelTop.Controls.Add(this.labelSymbol);
            this.panelTop.Controls.Add(this.labelControl2);
            this.panelTop.Controls.Add(this.labelTable);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(608, 66);
            this.panelTop.TabIndex = 4;
            this.panelTop.Text = "panelControl2";
            // 
            // labelLastDate
            // 
            this.labelLastDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelLastDate.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelLastDate.Appearance.Options.UseFont = true;
            this.labelLastDate.Appearance.Options.UseForeColor = true;
            this.labelLastDate.Location = new System.Drawing.Point(765, 41);
            this.labelLastDate.Name = "labelLastDate";
            this.labelLastDate.Size = new System.Drawing.Size(134, 16);
            this.labelLastDate.TabIndex = 20;
            this.labelLastDate.Text = "0000.00.00 00:00:00";
            // 
            // labelFirstDate
            // 
            this.labelFirstDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelFirstDate.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelFirstDate.Appearance.Options.UseFont = true;
            this.labelFirstDate.Appearance.Options.UseForeColor = true;
            this.labelFirstDate.Location = new System.Drawing.Point(539, 41);
            this.labelFirstDate.Name = "labelFirstDate";
            this.labelFirstDate.Size = new System.Drawing.Size(159, 16);
            this.labelFirstDate.TabIndex = 19;
            this.labelFirstDate.Text = "0000.00.00 00:00:00 AM";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Location = new System.Drawing.Point(731, 41);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(28, 16);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "Last:";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(503, 41);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(30, 16);
            this.labelControl4.TabIndex = 17;
            this.labelControl4.Text = "First:";
            // 
            // labelExchange
            // 
            this.labelExchange.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelExchange.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelExchange.Appearance.Options.UseFont = true;
            this.labelExchange.Appearance.Options.UseForeColor = true;
            this.labelExchange.Location = new System.Drawing.Point(256, 41);
            this.labelExchange.Name = "labelExchange";
            this.labelExchange.Size = new System.Drawing.Size(61, 16);
            this.labelExchange.TabIndex = 14;
            this.labelExchange.Text = "Exchange";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(191, 41);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(59, 16);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "Exchange:";
            // 
            // labelSymbol
            // 
            this.labelSymbol.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelSymbol.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelSymbol.Appearance.Options.UseFont = true;
            this.labelSymbol.Appearance.Options.UseForeColor = true;
            this.labelSymbol.Location = new System.Drawing.Point(63, 41);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Size = new System.Drawing.Size(46, 16);
            this.labelSymbol.TabIndex = 12;
            this.labelSymbol.Text = "Symbol";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(10, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(47, 16);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Symbol:";
            // 
            // labelTable
            // 
            this.labelTable.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelTable.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelTable.Appearance.ForeColor = System.Drawing.Color.SlateGray;
            this.labelTable.Appearance.Options.UseBackColor = true;
            this.labelTable.Appearance.Options.UseFont = true;
            this.labelTable.Appearance.Options.UseForeColor = true;
            this.labelTable.Location = new System.Drawing.Point(10, 10);
            this.labelTable.Name = "labelTable";
            this.labelTable.Size = new System.Drawing.Size(57, 25);
            this.labelTable.TabIndex = 7;
            this.labelTable.Text = "Table";
            // 
            // FormTrade
            // 
            this.ClientSize = new System.Drawing.Size(608, 459);
            this.Controls.Add(this.gridTable);
            this.Controls.Add(this.panelTop);
            this.Name = "FormTrade";
            this.Text = "FormTrade";
            this.Activated += new System.EventHandler(this.FormTrade_Activated);
            ((System.ComponentModel.ISupportInitialize)(gridViewAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
