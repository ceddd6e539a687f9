namespace CynoNo.Fusion.Studio
{
	public partial class FormChart
	{
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChart));
            this.panelMid = new DevExpress.XtraEditors.PanelControl();
            this.gridTable = new DevExpress.XtraGrid.GridControl();
            this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelMainChart = new System.Windows.Forms.Panel();
            this.ctlStockChart = new CynoNo.Fusion.Studio.ControlStockChart();
            this.panelForecast = new DevExpress.XtraEditors.PanelControl();
            this.ctlBarInsider = new CynoNo.Fusion.Studio.ControlBarInsider();
            this.toolTipChart = new System.Windows.Forms.ToolTip(this.components);
            this.timerIntraday = new System.Windows.Forms.Timer(this.components);
            this.tabMain = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageChart = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageTable = new DevExpress.XtraTab.XtraTabPage();
            this.panelTable = new DevExpress.XtraEditors.PanelControl();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.labelLastDate = new DevExpress.XtraEditors.LabelControl();
            this.labelFirstDate = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelPoints = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelExchange = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelSymbol = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelTable = new DevExpress.XtraEditors.LabelControl();
            this.tabPagePerform = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageEmpty = new DevExpress.XtraTab.XtraTabPage();
            this.panelEmpty = new DevExpress.XtraEditors.PanelControl();
            this.labelEmptyMessage = new DevExpress.XtraEditors.LabelControl();
            this.timerInit = new System.Windows.Forms.Timer(this.components);
            this.gridViewAll = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.panelMid)).BeginInit();
            this.panelMid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAll)).BeginInit();
            this.panelMain.SuspendLayout();
            this.panelMainChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelForecast)).BeginInit();
            this.panelForecast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tabPageChart.SuspendLayout();
            this.tabPageTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTable)).BeginInit();
            this.panelTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            this.tabPageEmpty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelEmpty)).BeginInit();
            this.panelEmpty.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMid
            // 
            this.panelMid.Controls.Add(this.gridTable);
            this.panelMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMid.Location = new System.Drawing.Point(2, 68);
            this.panelMid.Name = "panelMid";
            this.panelMid.Size = new System.Drawing.Size(781, 502);
            this.panelMid.TabIndex = 2;
            // 
            // gridTable
            // 
            this.gridTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTable.Location = new System.Drawing.Point(2, 2);
            this.gridTable.MainView = this.gridViewTable;
            this.gridTable.Name = "gridTable";
            this.gridTable.Size = new System.Drawing.Size(777, 498);
            this.gridTable.TabIndex = 0;
            this.gridTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTable,
            this.gridViewAll});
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
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelMainChart);
            this.panelMain.Controls.Add(this.panelForecast);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(785, 589);
            this.panelMain.TabIndex = 2;
            // 
            // panelMainChart
            // 
            this.panelMainChart.Controls.Add(this.ctlStockChart);
            this.panelMainChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainChart.Location = new System.Drawing.Point(0, 0);
            this.panelMainChart.Name = "panelMainChart";
            this.panelMainChart.Size = new System.Drawing.Size(592, 589);
            this.panelMainChart.TabIndex = 6;
            // 
            // ctlStockChart
            // 
            this.ctlStockChart.ChartAppearance = "Default";
            this.ctlStockChart.ChartPalette = "Nature Colors";
            this.ctlStockChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlStockChart.ForecastLength = 1;
            this.ctlStockChart.Location = new System.Drawing.Point(0, 0);
            this.ctlStockChart.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ctlStockChart.MenuManager = null;
            this.ctlStockChart.Name = "ctlStockChart";
            this.ctlStockChart.PredictorName = "";
            this.ctlStockChart.PriceColor = System.Drawing.Color.Empty;
            this.ctlStockChart.ShowAnnotations = true;
            this.ctlStockChart.ShowAskLine = true;
            this.ctlStockChart.ShowDataHint = true;
            this.ctlStockChart.ShowFilter = false;
            this.ctlStockChart.ShowGridLines = true;
            this.ctlStockChart.ShowIndicator = false;
            this.ctlStockChart.ShowOrderLine = true;
            this.ctlStockChart.ShowPerformance = false;
            this.ctlStockChart.ShowVolume = true;
            this.ctlStockChart.Size = new System.Drawing.Size(592, 589);
            this.ctlStockChart.Style = CynoNo.Fusion.Studio.ChartStyle.Candle;
            this.ctlStockChart.Symbol = null;
            this.ctlStockChart.TabIndex = 0;
            this.ctlStockChart.VolumeColor = System.Drawing.Color.Empty;
            // 
            // panelForecast
            // 
            this.panelForecast.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelForecast.Controls.Add(this.ctlBarInsider);
            this.panelForecast.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelForecast.Location = new System.Drawing.Point(592, 0);
            this.panelForecast.Name = "panelForecast";
            this.panelForecast.Size = new System.Drawing.Size(193, 589);
            this.panelForecast.TabIndex = 5;
            // 
            // ctlBarInsider
            // 
            this.ctlBarInsider.ChartAppearance = "Default";
            this.ctlBarInsider.ChartPalette = "Nature Colors";
            this.ctlBarInsider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlBarInsider.Location = new System.Drawing.Point(0, 0);
            this.ctlBarInsider.Name = "ctlBarInsider";
            this.ctlBarInsider.PriceColor = System.Drawing.Color.Empty;
            this.ctlBarInsider.Size = new System.Drawing.Size(193, 589);
            this.ctlBarInsider.TabIndex = 0;
            // 
            // timerIntraday
            // 
            this.timerIntraday.Interval = 2000;
            this.timerIntraday.Tick += new System.EventHandler(this.timerIntraday_Tick);
            // 
            // tabMain
            // 
            this.tabMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabMain.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.PaintStyleName = "Standard";
            this.tabMain.SelectedTabPage = this.tabPageChart;
            this.tabMain.Size = new System.Drawing.Size(785, 609);
            this.tabMain.TabIndex = 3;
            this.tabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageChart,
            this.tabPageTable,
            this.tabPagePerform,
            this.tabPageEmpty});
            // 
            // tabPageChart
            // 
            this.tabPageChart.Controls.Add(this.panelMain);
            this.tabPageChart.Name = "tabPageChart";
            this.tabPageChart.Size = new System.Drawing.Size(785, 589);
            this.tabPageChart.Text = "Chart";
            // 
            // tabPageTable
            // 
            this.tabPageTable.Controls.Add(this.panelTable);
            this.tabPageTable.Name = "tabPageTable";
            this.tabPageTable.Size = new System.Drawing.Size(785, 589);
            this.tabPageTable.Text = "Table";
            // 
            // panelTable
            // 
            this.panelTable.Controls.Add(this.panelMid);
            this.panelTable.Controls.Add(this.panelBottom);
            this.panelTable.Controls.Add(this.panelTop);
            this.panelTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTable.Location = new System.Drawing.Point(0, 0);
            this.panelTable.Name = "panelTable";
            this.panelTable.Size = new System.Drawing.Size(785, 589);
            this.panelTable.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(2, 570);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(781, 17);
            this.panelBottom.TabIndex = 1;
            this.panelBottom.Visible = false;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelLastDate);
            this.panelTop.Controls.Add(this.labelFirstDate);
            this.panelTop.Controls.Add(this.labelControl5);
            this.panelTop.Controls.Add(this.labelControl4);
            this.panelTop.Controls.Add(this.labelPoints);
            this.panelTop.Controls.Add(this.labelControl3);
            this.panelTop.Controls.Add(this.labelExchange);
            this.panelTop.Controls.Add(this.labelControl1);
            this.panelTop.Controls.Add(this.labelSymbol);
            this.panelTop.Controls.Add(this.labelControl2);
            this.panelTop.Controls.Add(this.labelTable);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(2, 2);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(781, 66);
            this.panelTop.TabIndex = 0;
            // 
            // labelLastDate
            // 
            this.labelLastDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelLastDate.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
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
            this.labelControl4.Location = new System.Drawing.Point(503, 41);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(30, 16);
            this.labelControl4.TabIndex = 17;
            this.labelControl4.Text = "First:";
            // 
            // labelPoints
            // 
            this.labelPoints.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelPoints.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelPoints.Location = new System.Drawing.Point(432, 41);
            this.labelPoints.Name = "labelPoints";
            this.labelPoints.Size = new System.Drawing.Size(40, 16);
            this.labelPoints.TabIndex = 16;
            this.labelPoints.Text = "00000";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl3.Location = new System.Drawing.Point(387, 41);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(39, 16);
            this.labelControl3.TabIndex = 15;
            this.labelControl3.Text = "Points:";
            // 
            // labelExchange
            // 
            this.labelExchange.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelExchange.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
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
            this.labelTable.Location = new System.Drawing.Point(10, 10);
            this.labelTable.Name = "labelTable";
            this.labelTable.Size = new System.Drawing.Size(57, 25);
            this.labelTable.TabIndex = 7;
            this.labelTable.Text = "Table";
            // 
            // tabPagePerform
            // 
            this.tabPagePerform.Name = "tabPagePerform";
            this.tabPagePerform.Size = new System.Drawing.Size(785, 589);
            this.tabPagePerform.Text = "Performance";
            // 
            // tabPageEmpty
            // 
            this.tabPageEmpty.Controls.Add(this.panelEmpty);
            this.tabPageEmpty.Name = "tabPageEmpty";
            this.tabPageEmpty.Size = new System.Drawing.Size(785, 589);
            this.tabPageEmpty.Text = "Empty";
            // 
            // panelEmpty
            // 
            this.panelEmpty.Controls.Add(this.labelEmptyMessage);
            this.panelEmpty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEmpty.Location = new System.Drawing.Point(0, 0);
            this.panelEmpty.Name = "panelEmpty";
            this.panelEmpty.Size = new System.Drawing.Size(785, 589);
            this.panelEmpty.TabIndex = 2;
            // 
            // labelEmptyMessage
            // 
            this.labelEmptyMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelEmptyMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEmptyMessage.Appearance.ForeColor = System.Drawing.Color.LightGray;
            this.labelEmptyMessage.Location = new System.Drawing.Point(65, 256);
            this.labelEmptyMessage.Name = "labelEmptyMessage";
            this.labelEmptyMessage.Size = new System.Drawing.Size(655, 77);
            this.labelEmptyMessage.TabIndex = 0;
            this.labelEmptyMessage.Text = "Chart data loading...";
            // 
            // timerInit
            // 
            this.timerInit.Enabled = true;
            this.timerInit.Tick += new System.EventHandler(this.timerInit_Tick);
            // 
            // gridViewAll
            // 
            this.gridViewAll.GridControl = this.gridTable;
            this.gridViewAll.Name = "gridViewAll";
            this.gridViewAll.OptionsBehavior.Editable = false;
            this.gridViewAll.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewAll.OptionsCustomization.AllowFilter = false;
            this.gridViewAll.OptionsCustomization.AllowGroup = false;
            this.gridViewAll.OptionsCustomization.AllowSort = false;
            this.gridViewAll.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewAll.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridViewAll.OptionsView.ShowFooter = true;
            this.gridViewAll.OptionsView.ShowGroupPanel = false;
            this.gridViewAll.OptionsView.ShowHorzLines = false;
            this.gridViewAll.OptionsView.ShowIndicator = false;
            // 
            // FormChart
            // 
            this.ClientSize = new System.Drawing.Size(785, 609);
            this.Controls.Add(this.tabMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormChart";
            this.Text = "Symbol";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormChart_FormClosing);
            this.Load += new System.EventHandler(this.FormChart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelMid)).EndInit();
            this.panelMid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAll)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMainChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelForecast)).EndInit();
            this.panelForecast.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.tabPageChart.ResumeLayout(false);
            this.tabPageTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTable)).EndInit();
            this.panelTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.tabPageEmpty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelEmpty)).EndInit();
            this.panelEmpty.ResumeLayout(false);
            this.panelEmpty.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ToolTip toolTipChart;
        private System.Windows.Forms.Timer timerIntraday;
        private System.Windows.Forms.Panel panelMainChart;
        private DevExpress.XtraEditors.PanelControl panelForecast;
        private ControlBarInsider ctlBarInsider;
        private DevExpress.XtraTab.XtraTabControl tabMain;
        private DevExpress.XtraTab.XtraTabPage tabPageChart;
        private DevExpress.XtraTab.XtraTabPage tabPagePerform;
        private CynoNo.Fusion.Studio.ControlStockChart ctlStockChart;
        private DevExpress.XtraTab.XtraTabPage tabPageTable;
        private DevExpress.XtraEditors.PanelControl panelTable;
        private DevExpress.XtraEditors.PanelControl panelMid;
        private DevExpress.XtraGrid.GridControl gridTable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.LabelControl labelLastDate;
        private DevExpress.XtraEditors.LabelControl labelFirstDate;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelPoints;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelExchange;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelSymbol;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelTable;
        private DevExpress.XtraTab.XtraTabPage tabPageEmpty;
        private DevExpress.XtraEditors.LabelControl labelEmptyMessage;
        private DevExpress.XtraEditors.PanelControl panelEmpty;
        private System.Windows.Forms.Timer timerInit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAll;
	}
}
