/*
 * Shows a back-test performance report for the table selected in the parent main form. FillForm
 * reads the server, database and table from that parent and fills the header labels from the
 * table's info. It then finds an open FormChart whose caption begins with the table name and calls
 * FillData. FillData runs that chart's back test and parses the fixed-column summary and trades
 * text into two DataTables, which it binds to the grids and uses to draw a profit curve.
 * UpdateForm chooses among these paths by update mode, and the SaveAs methods export both grids to
 * paired files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.Grid;

using CynoNo.Core;
using CynoNo.Util.Data;

namespace CynoNo.Fusion.Studio
{
    public class FormPerform : XtraForm, IFusionForm
    {
        // Chart Data
        private DataTable DataReport;
        private DataTable DataTrades;
        /// <summary>
        /// Chart form whose back test feeds this report. It is kept between calls and searched for
        /// again only when its caption no longer starts with "&lt;table&gt; - ".
        /// </summary>
        private FormChart SourceChart;
        /// <summary>
        /// Filled by FillForm from Core.Data.TableInfo and used only for the header labels.
        /// </summary>
        private TableInfo Info;


        protected override void Dispose(bool disposing)
        {
           if (disposing && (components != null))
           {
              components.Dispose();
           }

           base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out a header panel docked at the top. Below it, a split puts the summary grid on
        /// the left, and on the right a vertical split puts the profit chart above the trades grid.
        /// Sorting, filtering, grouping and column moving are turned off, so rows keep the order in
        /// which they were parsed from the report text.
        /// </summary>
        private void InitializeComponent()
        {
           this.gridTable = new DevExpress.XtraGrid.GridControl();
           this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
           this.gridTrade = new DevExpress.XtraGrid.GridControl();
           this.gridViewTrade = new DevExpress.XtraGrid.Views.Grid.GridView();
           this.panelTop = new DevExpress.XtraEditors.PanelControl();
           this.labelStrategy = new DevExpress.XtraEditors.LabelControl();
           this.labelAlgorithm = new DevExpress.XtraEditors.LabelControl();
           this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
           this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
           this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
           this.labelLastDate = new DevExpress.XtraEditors.LabelControl();
           this.labelFirstDate = new DevExpress.XtraEditors.LabelControl();
           this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
           this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
           this.labelExchange = new DevExpress.XtraEditors.LabelControl();
           this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
           this.labelSymbol = new DevExpress.XtraEditors.LabelControl();
           this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
           this.labelTable = new DevExpress.XtraEditors.LabelControl();
           this.splitReport = new DevExpress.XtraEditors.SplitContainerControl();
           this.splitReportRight = new DevExpress.XtraEditors.SplitContainerControl();
           this.chartProfit = new ControlLineChart();
           DevExpress.XtraGrid.Views.Grid.GridView gridViewAll = new DevExpress.XtraGrid.Views.Grid.GridView();
           DevExpress.XtraGrid.Views.Grid.GridView gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
           ((System.ComponentModel.ISupportInitialize)(gridViewAll)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.gridTable)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(gridView2)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.gridTrade)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.gridViewTrade)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
           this.panelTop.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.splitReport)).BeginInit();
           this.splitReport.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.splitReportRight)).BeginInit();
           this.splitReportRight.SuspendLayout();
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
           this.gridTable.Location = new System.Drawing.Point(0, 0);
           this.gridTable.MainView = this.gridViewTable;
           this.gridTable.Name = "gridTable";
           this.gridTable.Size = new System.Drawing.Size(448, 412);
           this.gridTable.TabIndex = 4;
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
           // gridView2
           // 
           gridView2.GridControl = this.gridTrade;
           gridView2.Name = "gridView2";
           gridView2.OptionsBehavior.Editable = false;
           gridView2.OptionsCustomization.AllowColumnMoving = false;
           gridView2.OptionsCustomization.AllowFilter = false;
           gridView2.OptionsCustomization.AllowGroup = false;
           gridView2.OptionsCustomization.AllowSort = false;
           gridView2.OptionsLayout.Columns.AddNewColumns = false;
           gridView2.OptionsLayout.Columns.RemoveOldColumns = false;
           gridView2.OptionsView.ShowFooter = true;
           gridView2.OptionsView.ShowGroupPanel = false;
           gridView2.OptionsView.ShowHorzLines = false;
           gridView2.OptionsView.ShowIndicator = false;
           // 
           // gridTrade
           // 
           this.gridTrade.Dock = System.Windows.Forms.DockStyle.Fill;
           this.gridTrade.Location = new System.Drawing.Point(0, 0);
           this.gridTrade.MainView = this.gridViewTrade;
           this.gridTrade.Name = "gridTrade";
           this.gridTrade.Size = new System.Drawing.Size(375, 237);
           this.gridTrade.TabIndex = 5;
           this.gridTrade.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTrade,
            gridView2});
           // 
           // gridViewTrade
           // 
           this.gridViewTrade.GridControl = this.gridTrade;
           this.gridViewTrade.Name = "gridViewTrade";
           this.gridViewTrade.OptionsBehavior.Editable = false;
           this.gridViewTrade.OptionsCustomization.AllowColumnMoving = false;
           this.gridViewTrade.OptionsCustomization.AllowFilter = false;
           this.gridViewTrade.OptionsCustomization.AllowGroup = false;
           this.gridViewTrade.OptionsCustomization.AllowSort = false;
           this.gridViewTrade.OptionsLayout.Columns.AddNewColumns = false;
           this.gridViewTrade.OptionsLayout.Columns.RemoveOldColumns = false;
           this.gridViewTrade.OptionsView.ColumnAutoWidth = false;
           this.gridViewTrade.OptionsView.ShowGroupPanel = false;
           this.gridViewTrade.OptionsView.ShowHorzLines = false;
           this.gridViewTrade.OptionsView.ShowIndicator = false;
           // 
           // panelTop
           // 
           this.panelTop.Controls.Add(this.labelStrategy);
           this.panelTop.Controls.Add(this.labelAlgorithm);
           this.panelTop.Controls.Add(this.labelControl6);
           this.panelTop.Controls.Add(this.labelControl3);
           this.panelTop.Controls.Add(this.labelControl20);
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
           this.panelTop.Size = new System.Drawing.Size(828, 117);
           this.panelTop.TabIndex = 3;
           // 
           // labelStrategy
           // 
           this.labelStrategy.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelStrategy.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
           this.labelStrategy.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelStrategy.Location = new System.Drawing.Point(667, 88);
           this.labelStrategy.Name = "labelStrategy";
           this.labelStrategy.Size = new System.Drawing.Size(58, 16);
           this.labelStrategy.TabIndex = 24;
           this.labelStrategy.Text = "Strategy";
           // 
           // labelAlgorithm
           // 
           this.labelAlgorithm.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelAlgorithm.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
           this.labelAlgorithm.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelAlgorithm.Location = new System.Drawing.Point(667, 66);
           this.labelAlgorithm.Name = "labelAlgorithm";
           this.labelAlgorithm.Size = new System.Drawing.Size(63, 16);
           this.labelAlgorithm.TabIndex = 23;
           this.labelAlgorithm.Text = "Algorithm";
           // 
           // labelControl6
           // 
           this.labelControl6.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
           this.labelControl6.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelControl6.Location = new System.Drawing.Point(601, 88);
           this.labelControl6.Name = "labelControl6";
           this.labelControl6.Size = new System.Drawing.Size(53, 16);
           this.labelControl6.TabIndex = 14;
           this.labelControl6.Text = "Strategy:";
           // 
           // labelControl3
           // 
           this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
           this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelControl3.Location = new System.Drawing.Point(601, 66);
           this.labelControl3.Name = "labelControl3";
           this.labelControl3.Size = new System.Drawing.Size(60, 16);
           this.labelControl3.TabIndex = 22;
           this.labelControl3.Text = "Algorithm:";
           // 
           // labelControl20
           // 
           this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
           this.labelControl20.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelControl20.Location = new System.Drawing.Point(10, 40);
           this.labelControl20.Name = "labelControl20";
           this.labelControl20.Size = new System.Drawing.Size(702, 16);
           this.labelControl20.TabIndex = 21;
           this.labelControl20.Text = "The Performance Summary is based on a hypothetical trading account. Results are e" +
               "xpressed in points rather than dollars.\r\n";
           // 
           // labelLastDate
           // 
           this.labelLastDate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelLastDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
           this.labelLastDate.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelLastDate.Location = new System.Drawing.Point(377, 88);
           this.labelLastDate.Name = "labelLastDate";
           this.labelLastDate.Size = new System.Drawing.Size(134, 16);
           this.labelLastDate.TabIndex = 20;
           this.labelLastDate.Text = "0000.00.00 00:00:00";
           // 
           // labelFirstDate
           // 
           this.labelFirstDate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelFirstDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
           this.labelFirstDate.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelFirstDate.Location = new System.Drawing.Point(377, 66);
           this.labelFirstDate.Name = "labelFirstDate";
           this.labelFirstDate.Size = new System.Drawing.Size(159, 16);
           this.labelFirstDate.TabIndex = 19;
           this.labelFirstDate.Text = "0000.00.00 00:00:00 AM";
           // 
           // labelControl5
           // 
           this.labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
           this.labelControl5.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelControl5.Location = new System.Drawing.Point(341, 88);
           this.labelControl5.Name = "labelControl5";
           this.labelControl5.Size = new System.Drawing.Size(28, 16);
           this.labelControl5.TabIndex = 18;
           this.labelControl5.Text = "Last:";
           // 
           // labelControl4
           // 
           this.labelControl4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
           this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelControl4.Location = new System.Drawing.Point(341, 66);
           this.labelControl4.Name = "labelControl4";
           this.labelControl4.Size = new System.Drawing.Size(30, 16);
           this.labelControl4.TabIndex = 17;
           this.labelControl4.Text = "First:";
           // 
           // labelExchange
           // 
           this.labelExchange.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelExchange.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
           this.labelExchange.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelExchange.Location = new System.Drawing.Point(75, 66);
           this.labelExchange.Name = "labelExchange";
           this.labelExchange.Size = new System.Drawing.Size(61, 16);
           this.labelExchange.TabIndex = 14;
           this.labelExchange.Text = "Exchange";
           // 
           // labelControl1
           // 
           this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
           this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelControl1.Location = new System.Drawing.Point(10, 66);
           this.labelControl1.Name = "labelControl1";
           this.labelControl1.Size = new System.Drawing.Size(59, 16);
           this.labelControl1.TabIndex = 13;
           this.labelControl1.Text = "Exchange:";
           // 
           // labelSymbol
           // 
           this.labelSymbol.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelSymbol.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
           this.labelSymbol.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelSymbol.Location = new System.Drawing.Point(75, 88);
           this.labelSymbol.Name = "labelSymbol";
           this.labelSymbol.Size = new System.Drawing.Size(46, 16);
           this.labelSymbol.TabIndex = 12;
           this.labelSymbol.Text = "Symbol";
           // 
           // labelControl2
           // 
           this.labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
           this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
           this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
           this.labelControl2.Location = new System.Drawing.Point(10, 88);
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
           this.labelTable.Location = new System.Drawing.Point(10, 10);
           this.labelTable.Name = "labelTable";
           this.labelTable.Size = new System.Drawing.Size(57, 25);
           this.labelTable.TabIndex = 7;
           this.labelTable.Text = "Table";
           // 
           // splitReport
           // 
           this.splitReport.Dock = System.Windows.Forms.DockStyle.Fill;
           this.splitReport.Location = new System.Drawing.Point(0, 117);
           this.splitReport.Name = "splitReport";
           this.splitReport.Panel1.Controls.Add(this.gridTable);
           this.splitReport.Panel1.Text = "Panel1";
           this.splitReport.Panel2.Controls.Add(this.splitReportRight);
           this.splitReport.Panel2.Text = "Panel2";
           this.splitReport.Size = new System.Drawing.Size(828, 412);
           this.splitReport.SplitterPosition = 448;
           this.splitReport.TabIndex = 5;
           this.splitReport.Text = "splitContainerControl1";
           // 
           // splitReportRight
           // 
           this.splitReportRight.Dock = System.Windows.Forms.DockStyle.Fill;
           this.splitReportRight.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
           this.splitReportRight.Horizontal = false;
           this.splitReportRight.Location = new System.Drawing.Point(0, 0);
           this.splitReportRight.Name = "splitReportRight";
           this.splitReportRight.Panel1.Controls.Add(this.chartProfit);
           this.splitReportRight.Panel1.Text = "Panel1";
           this.splitReportRight.Panel2.Controls.Add(this.gridTrade);
           this.splitReportRight.Panel2.Text = "Panel2";
           this.splitReportRight.Size = new System.Drawing.Size(375, 412);
           this.splitReportRight.SplitterPosition = 170;
           this.splitReportRight.TabIndex = 6;
           this.splitReportRight.Text = "splitContainerControl1";
           // 
           // chartProfit
           // 
           this.chartProfit.Dock = System.Windows.Forms.DockStyle.Fill;
           this.chartProfit.Location = new System.Drawing.Point(0, 0);
           this.chartProfit.Name = "chartProfit";
           this.chartProfit.Range = 100;
           this.chartProfit.ScrollPos = 0;
           this.chartProfit.ShowZoom = false;
           this.chartProfit.Size = new System.Drawing.Size(375, 170);
           this.chartProfit.TabIndex = 0;
           // 
           // FormPerform
           // 
           this.ClientSize = new System.Drawing.Size(828, 529);
           this.Controls.Add(this.splitReport);
           this.Controls.Add(this.panelTop);
           this.Name = "FormPerform";
           this.Text = "Trading Performance";
           this.Activated += new System.EventHandler(this.FormPerformance_Activated);
           ((System.ComponentModel.ISupportInitialize)(gridViewAll)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.gridTable)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(gridView2)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.gridTrade)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.gridViewTrade)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
           this.panelTop.ResumeLayout(false);
           this.panelTop.PerformLayout();
           ((System.ComponentModel.ISupportInitialize)(this.splitReport)).EndInit();
           this.splitReport.ResumeLayout(false);
           ((System.ComponentModel.ISupportInitialize)(this.splitReportRight)).EndInit();
           this.splitReportRight.ResumeLayout(false);
           this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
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
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.SplitContainerControl splitReport;
        private DevExpress.XtraGrid.GridControl gridTrade;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTrade;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelStrategy;
        private DevExpress.XtraEditors.LabelControl labelAlgorithm;
        private DevExpress.XtraEditors.SplitContainerControl splitReportRight;
        private ControlLineChart chartProfit;


        #region Public

        /// <summary>
        /// Display Constructor
        /// </summary>
        public FormPerform()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Clear all FormPerform data
        /// </summary>
        public void Clear()
        {
            // Clear header data
            this.Text                    = "Performance report";
            labelTable.Text              = "";
            labelSymbol.Text             = "";
            labelExchange.Text           = "";
            labelFirstDate.Text          = "";
            labelLastDate.Text           = "";
            labelAlgorithm.Text          = "";
            labelStrategy.Text           = "";

            // Clear report data
            if( DataTrades != null ) DataTrades.Rows.Clear();
            // Before the first FillData both tables are null, so only the labels change.
            // Afterwards the summary keeps one row with the message in its first column and nulls
            // in the others.
            if( DataReport != null )
            {
               DataReport.Rows.Clear();
               DataRow row = DataReport.NewRow();
               row[0] = "No active strategy selected.";
               DataReport.Rows.Add( row );
            }
        }


        /// <summary>
        /// Fill form with mainform info.
        /// </summary>
        public bool FillForm()
        {
           // The form runs as an MDI child. With no parent, ParentForm is null, the cast gives
           // null and the form is cleared. A parent of any other type makes the cast throw.
           FormMain mainform = (FormMain) this.ParentForm;
           if (mainform == null) {
              Clear();
              return false;
           }
           string server = mainform.Server;
           string database = mainform.Database;
           string table = mainform.Table;
           int period = mainform.Period;

           // Any missing connection value clears the form and returns false before any data is
           // loaded.
           if (server == null || database == null || table == null) {
              Clear();
              return false;
           }
           bool flag = false;
           FormWait formWait = new FormWait();
           formWait.Caption = "Calculating performance statistics...";
           // An exception from the table lookup, the chart search or FillData resets the form
           // through Clear and makes FillForm return false.
           try {
              this.Text = table + " - Performance Report";
              labelTable.Text = table;
              Info = Core.Data.TableInfo(server, database, table);
              labelSymbol.Text = Info.Symbol;
              labelExchange.Text = Info.Exchange;
              labelFirstDate.Text = Info.FirstDateTime.ToString();
              labelLastDate.Text = Info.LastDateTime.ToString();

              // The loop does not break, so when several open charts match, the last matching one
              // in MdiChildren order is used. If none match, SourceChart stays null and FillData
              // returns false.
              if (SourceChart == null || !SourceChart.Text.StartsWith(table + " - ")) {
                 SourceChart = null;
                 foreach (Form mdiChild in mainform.MdiChildren) {
                    // The test is for the exact type, so forms derived from FormChart are not
                    // matched.
                    if (mdiChild.GetType() == typeof(FormChart)) {
                       FormChart sourceChart = (FormChart) mdiChild;
                       if (sourceChart.Text.StartsWith(table + " - ")) {
                          SourceChart = sourceChart;
                       }
                    }
                 }
              }
              flag = FillData();
           } catch {
              Clear();
           }
           // Runs on both the success and the exception path, because the catch does not return.
           formWait.Hide();
           formWait = null;
           return flag;
        }

        
        /// <summary>
        /// Fill FormPerform
        /// </summary>
        public bool FillData()
        {
           // Without a source chart, the grids and the chart are left as they are.
           if (SourceChart == null) {
              return false;
           }
           try {
              // Display the Strategy info
              labelAlgorithm.Text = SourceChart.PredictorName;
              labelStrategy.Text = SourceChart.StrategyName;


              // Create Data Table
              TradeReport tradeReport = SourceChart.BackTest();
              // Each call builds new tables and replaces the earlier ones. PopulateColumns then
              // rebuilds the grid columns from the new schema, and BestFitColumns sizes them to
              // the parsed text.
              DataReport = this.PerformanceData(tradeReport.Summary);     // performance summary
              DataTrades = this.TradesData(tradeReport.Trades);           // list of executed trades
              gridTable.DataSource = DataReport;
              gridTable.DefaultView.PopulateColumns();
              gridViewTable.BestFitColumns();
              gridTrade.DataSource = DataTrades;
              gridTrade.DefaultView.PopulateColumns();
              gridViewTrade.BestFitColumns();

              // Jump to the End of the Data Grid
              gridViewTrade.MoveLast();

              // Fill ChartProfit
              double[] profit = Solver.PerformanceChart(DataTrades);
              // A null curve leaves the profit chart unchanged. Otherwise Range is set to the
              // number of points so the whole curve fits; for example, 40 points give a Range of
              // 40 instead of the initial 100. Any exception here returns false, even if the grids
              // were already rebound.
              if (profit != null) {
                 chartProfit.Fill(profit);
                 chartProfit.Range = profit.Length;
              }


          } catch { return false; }

          return true;
        }


        /// <summary>
        /// Update form based on mainform changes.
        /// </summary>
        public bool UpdateReport()
        {
           // The ribbon strategy state is refreshed first, even when this method then returns
           // false because the chart was closed.
           FormMain mainform = (FormMain) this.ParentForm;
           mainform.UpdateRibbonStrategy(true);

           // Spawn PerformanceForm from a new Strategy run
           if (SourceChart == null || SourceChart.IsDisposed) {
              return false;
           }
           // The chart updates itself in User mode before FillData reruns its back test, so the
           // report reflects the chart's current settings.
           SourceChart.UpdateForm(EUpdateMode.User);
           return this.FillData();
        }


        /// <summary>
        /// Build the performance summary table from the report text
        /// </summary>
        public DataTable PerformanceData(string sReport)
        {
           // Create Table Schema
           DataTable table = new DataTable();
           // The four string columns are created before the input check, so a null or short report
           // still gives an empty table with headers.
           table.BeginInit();
           Table.AddColumn(table, "Report Item", typeof(string), true);
           Table.AddColumn(table, "Long Trades", typeof(string), true);
           Table.AddColumn(table, "Short Trades", typeof(string), true);
           Table.AddColumn(table, "All Trades", typeof(string), true);
           table.EndInit();

           // Make sure the trade report string is valid
           if( sReport == null || sReport.Length < 3 ) return table;

           // Process Report
           string[] report = sReport.Split( new char[] {'\n'} );
           // The first three lines are skipped. The length test trims trailing whitespace,
           // including a '\r' left by splitting CRLF text on '\n'. Lines starting with "===" or
           // "---" become empty separator rows. Fields start at 0, 33, 48 and 64, and the first
           // two overlap by one character. For example, a 70-character line is dropped, and in a
           // 78-character line the last field keeps characters 64–77.
           int lineCount = 0;
           table.BeginLoadData();
           foreach (string line in report) {
              lineCount++;
              if (lineCount > 3) {
                 string rline = line.TrimEnd(new char[0]);
                 if (rline.Length >= 76) {
                    DataRow row = table.NewRow();
                    if ((line.Substring(0, 3) != "===") && (line.Substring(0, 3) != "---")) {
                       string s = line.Substring(0, 34);
                       row[0] = s.Trim();
                       s = line.Substring(33, 15);
                       row[1] = s.Trim();
                       s = line.Substring(48, 16);
                       row[2] = s.Trim();
                       s = Slice(line, 64, 16);
                       row[3] = s.Trim();
                    }
                    table.Rows.Add(row);
                 }
              }
           }
           table.EndLoadData();
           return table;
        }


        /// <summary>
        /// Build the executed trades table from the report text
        /// </summary>
        public DataTable TradesData(string sReport)
        {
           // Create Table Schema
           DataTable table = new DataTable();
           // The ten string columns are created before the input check, so an empty report still
           // binds with headers.
           table.BeginInit();
           Table.AddColumn(table, "N", typeof(string), true);
           Table.AddColumn(table, "Entry date/time", typeof(string), true);
           Table.AddColumn(table, "Exit date/time", typeof(string), true);
           Table.AddColumn(table, "Quantity", typeof(string), true);
           Table.AddColumn(table, "Entry Price", typeof(string), true);
           Table.AddColumn(table, "Entry Capital", typeof(string), true);
           Table.AddColumn(table, "Exit Price", typeof(string), true);
           Table.AddColumn(table, "Exit Capital", typeof(string), true);
           Table.AddColumn(table, "Type", typeof(string), true);
           Table.AddColumn(table, "Profit(%)", typeof(string), true);
           table.EndInit();

           // Make sure the trade report string is valid
           if( sReport == null || sReport.Length < 3 ) return table;

           // Process Report
           string[] report = sReport.Split( new char[] {'\n'} );
           // The first three lines are skipped. Unlike the summary parser, the 94-character test
           // uses the untrimmed line, and a row is created for every line but added only when that
           // test passes. Fields before position 94 are read directly. The last four use Slice, so
           // a line of exactly 94 characters gives empty strings in columns 6–9. Trim removes a
           // '\r' that stays in the final field.
           int lineCount = 0;
           table.BeginLoadData();
           foreach (string line in report) {
              lineCount++;
              if (lineCount > 3) {
                 DataRow row = table.NewRow();
                 if (line.Length >= 94) {
                    if ((line.Substring(0, 3) != "===") && (line.Substring(0, 3) != "---")) {
                       string s = line.Substring(0, 7);
                       row[0] = s.Trim();
                       s = line.Substring(9, 21);
                       row[1] = s.Trim();
                       s = line.Substring(30, 21);
                       row[2] = s.Trim();
                       s = line.Substring(51, 12);
                       row[3] = s.Trim();
                       s = line.Substring(64, 15);
                       row[4] = s.Trim();
                       s = line.Substring(79, 15);
                       row[5] = s.Trim();
                       s = Slice(line, 94, 15);
                       row[6] = s.Trim();
                       s = Slice(line, 109, 15);
                       row[7] = s.Trim();
                       s = Slice(line, 124, 10);
                       row[8] = s.Trim();
                       s = Slice(line, 134, 10);
                       row[9] = s.Trim();
                    }
                    table.Rows.Add(row);
                 }
              }
           }
           table.EndLoadData();

           return table; 
        }


        // Substring that stops at the end of the line
        private static string Slice(string line, int start, int length)
        {
           // Slice returns an empty string when start is past the end, and otherwise a substring
           // cut at the line end. For example, Slice("abcdef", 4, 10) returns "ef" and
           // Slice("abc", 5, 3) returns "".
           if (start >= line.Length) return "";
           return line.Substring(start, Math.Min(length, line.Length - start));
        }

        
        #endregion



        #region Events

        // Form activation event handler
        private void FormPerformance_Activated(object sender, EventArgs e)
        {
        }

        #endregion



        #region IFusionForm Interface

        /// <summary>
        /// Update form
        /// </summary>
        public bool UpdateForm(EUpdateMode type)
        {
            // Redisplay all form data based on mainform changes
           if (type == EUpdateMode.Table || type == EUpdateMode.Show) {
              // Table or Show mode resets everything and searches for the chart again. User mode
              // makes the chart recompute before the report is rebuilt. Any other mode reruns the
              // back test on the cached chart.
              Clear();
              return this.FillForm();
           } else if (type == EUpdateMode.User) {
              return this.UpdateReport();
           } else {
              return this.FillData();
           }
        }


        /// <summary>
        /// Lookup in form.
        /// </summary>
        public bool SearchForm(string lookup)
        {
            return true;
        }


        // Trades file name derived from the report file name
        public string TradesFile(string sFile)
        {
           // Inserts "Trades" before the last dot, so "report.xls" becomes "reportTrades.xls". A
           // name with no dot, or whose only dot is at index 0, is returned unchanged.
           int j = sFile.LastIndexOf(".");
           if (j > 0) {  
                 sFile = sFile.Insert(j, "Trades");
           }
           return sFile;
        }

        public bool SaveAsWord(string sFile)
        {
           // The summary grid goes to sFile and the trades grid to the name from TradesFile. The
           // result is always true, and exceptions thrown by an export are not caught here.
           this.gridViewTable.ExportToRtf(sFile);
           this.gridViewTrade.ExportToRtf(TradesFile(sFile));
           return true;
        }

        public bool SaveAsExcel(string sFile)
        {
           this.gridViewTable.ExportToXls(sFile);
           this.gridViewTrade.ExportToXls(TradesFile(sFile));
            return true;
        }

        public bool SaveAsText(string sFile)
        {
           this.gridViewTable.ExportToText(sFile);
           this.gridViewTrade.ExportToText(TradesFile(sFile));
            return true;
        }

        public bool SaveAsPDF(string sFile)
        {
           this.gridViewTable.ExportToPdf(sFile);
           this.gridViewTrade.ExportToPdf(TradesFile(sFile));
            return true;
        }

        public bool SaveAsHTML(string sFile)
        {
           this.gridViewTable.ExportToHtml(sFile);
           this.gridViewTrade.ExportToHtml(TradesFile(sFile));
            return true;
        }

        public bool SaveAsMHT(string sFile)
        {
           this.gridViewTable.ExportToMht(sFile);
           this.gridViewTrade.ExportToMht(TradesFile(sFile));
           return true;
        }

        public bool SaveAsImage(string sFile)
        {
          // Shows a message instead of exporting, and still returns true.
          Global.ShowMessage(this, "Not supported");
          return true;
        }

        #endregion

    } // end class FormPerform
} // end namespace CynoNo.Fusion.Studio
