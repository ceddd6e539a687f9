/*
 * Compares the parent window's current table with each favourite portfolio symbol at shifted
 * offsets (lags). It fills a grid with one row per symbol and one column per lag, and a 3D bar
 * chart with one series per symbol. The Shown handler fills the measure combo and starts a
 * one-second timer. The timer tick, the Refresh button and UpdateForm all lead to FillData, which
 * calls LagData. LagData also records the largest absolute score in dMaxCorr, and the cell-draw
 * handler scales its colours by it, so colours reflect the most recent run.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CynoNo.Fusion.Studio.Properties;

using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;

namespace CynoNo.Fusion.Studio
{
public class FormLags : XtraForm, IFusionForm
{
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private DevExpress.XtraEditors.LabelControl labelControl20;
    private DevExpress.XtraEditors.LabelControl labelTable;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraGrid.GridControl gridTable;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.ComboBoxEdit comboBaseAlg;
    private DevExpress.XtraEditors.SpinEdit spinPeriod;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.SimpleButton buttonRefresh;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private System.Windows.Forms.Timer timerCalculate;
    private DevExpress.XtraEditors.SpinEdit spinMaxLag;
    private DevExpress.XtraEditors.SplitContainerControl splitMain;
    private DevExpress.XtraCharts.ChartControl chartCorrelation;
    private ControlPalette controlColors;

    /// <summary>
    /// Largest absolute measure value from the last LagData run. It is reset to 0 at the start of
    /// each run and is the scale for cell colours.
    /// </summary>
    private double dMaxCorr = 0;
    /// <summary>
    /// Re-entry guard, so a timer tick or click during a running FillData returns false instead of
    /// recalculating.
    /// </summary>
    private bool bUpdatingForm = false;
    /// <summary>
    /// Names shown in the measure combo. The selected text is passed unchanged to Analysis.Test as
    /// the measure to compute.
    /// </summary>
    private string[] CorrAlgs = new String[]
    {
        "Correlation",
        "Correlation Radius",
        "Kendall Rank Correlation",
        "Normal Absolute Difference",
        "Asymmetry",
        "Excess",
        "Kruskal-Wallis",
        "Friedman",
        "Hurst Coefficient",
        "H parameter"
    };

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
    /// Both spin editors are limited to whole numbers from 1 to 100. The timer fires every 1000 ms
    /// and shares the Refresh click handler.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLags));
        DevExpress.XtraCharts.XYDiagram3D xyDiagram3D1 = new DevExpress.XtraCharts.XYDiagram3D();
        DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
        DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel1 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
        DevExpress.XtraCharts.ManhattanBarSeriesView manhattanBarSeriesView1 = new DevExpress.XtraCharts.ManhattanBarSeriesView();
        DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
        DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel2 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
        DevExpress.XtraCharts.ManhattanBarSeriesView manhattanBarSeriesView2 = new DevExpress.XtraCharts.ManhattanBarSeriesView();
        DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel3 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
        DevExpress.XtraCharts.ManhattanBarSeriesView manhattanBarSeriesView3 = new DevExpress.XtraCharts.ManhattanBarSeriesView();
        this.panelTop = new DevExpress.XtraEditors.PanelControl();
        this.controlColors = new ControlPalette();
        this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
        this.labelTable = new DevExpress.XtraEditors.LabelControl();
        this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
        this.spinMaxLag = new DevExpress.XtraEditors.SpinEdit();
        this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
        this.buttonRefresh = new DevExpress.XtraEditors.SimpleButton();
        this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
        this.spinPeriod = new DevExpress.XtraEditors.SpinEdit();
        this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
        this.comboBaseAlg = new DevExpress.XtraEditors.ComboBoxEdit();
        this.gridTable = new DevExpress.XtraGrid.GridControl();
        this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.timerCalculate = new System.Windows.Forms.Timer(this.components);
        this.splitMain = new DevExpress.XtraEditors.SplitContainerControl();
        this.chartCorrelation = new DevExpress.XtraCharts.ChartControl();
        ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
        this.panelTop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
        this.panelControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.spinMaxLag.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.spinPeriod.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBaseAlg.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
        this.splitMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.chartCorrelation)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(xyDiagram3D1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView3)).BeginInit();
        this.SuspendLayout();
        // 
        // panelTop
        // 
        this.panelTop.Controls.Add(this.controlColors);
        this.panelTop.Controls.Add(this.labelControl20);
        this.panelTop.Controls.Add(this.labelTable);
        this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelTop.Location = new System.Drawing.Point(0, 0);
        this.panelTop.Name = "panelTop";
        this.panelTop.Size = new System.Drawing.Size(920, 116);
        this.panelTop.TabIndex = 2;
        this.panelTop.Text = "panelControl2";
        // 
        // controlColors
        // 
        this.controlColors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.controlColors.Location = new System.Drawing.Point(12, 81);
        this.controlColors.Name = "controlColors";
        this.controlColors.Size = new System.Drawing.Size(896, 21);
        this.controlColors.TabIndex = 10;
        // 
        // labelControl20
        // 
        this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        this.labelControl20.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.labelControl20.Appearance.Options.UseFont = true;
        this.labelControl20.Appearance.Options.UseForeColor = true;
        this.labelControl20.Location = new System.Drawing.Point(12, 43);
        this.labelControl20.Name = "labelControl20";
        this.labelControl20.Size = new System.Drawing.Size(945, 32);
        this.labelControl20.TabIndex = 8;
        this.labelControl20.Text = resources.GetString("labelControl20.Text");
        // 
        // labelTable
        // 
        this.labelTable.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.labelTable.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
        this.labelTable.Appearance.ForeColor = System.Drawing.Color.SlateGray;
        this.labelTable.Appearance.Options.UseBackColor = true;
        this.labelTable.Appearance.Options.UseFont = true;
        this.labelTable.Appearance.Options.UseForeColor = true;
        this.labelTable.Location = new System.Drawing.Point(12, 12);
        this.labelTable.Name = "labelTable";
        this.labelTable.Size = new System.Drawing.Size(57, 25);
        this.labelTable.TabIndex = 6;
        this.labelTable.Text = "Table";
        // 
        // panelControl1
        // 
        this.panelControl1.Controls.Add(this.spinMaxLag);
        this.panelControl1.Controls.Add(this.labelControl4);
        this.panelControl1.Controls.Add(this.buttonRefresh);
        this.panelControl1.Controls.Add(this.labelControl3);
        this.panelControl1.Controls.Add(this.spinPeriod);
        this.panelControl1.Controls.Add(this.labelControl2);
        this.panelControl1.Controls.Add(this.comboBaseAlg);
        this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelControl1.Location = new System.Drawing.Point(0, 391);
        this.panelControl1.Name = "panelControl1";
        this.panelControl1.Size = new System.Drawing.Size(920, 47);
        this.panelControl1.TabIndex = 4;
        this.panelControl1.Text = "panelControl1";
        // 
        // spinMaxLag
        // 
        this.spinMaxLag.EditValue = new decimal(new int[] { 20, 0, 0, 0 });
        this.spinMaxLag.Location = new System.Drawing.Point(94, 14);
        this.spinMaxLag.Name = "spinMaxLag";
        this.spinMaxLag.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.spinMaxLag.Properties.IsFloatValue = false;
        this.spinMaxLag.Properties.Mask.EditMask = "N00";
        this.spinMaxLag.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
        this.spinMaxLag.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        this.spinMaxLag.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.spinMaxLag.Size = new System.Drawing.Size(59, 20);
        this.spinMaxLag.TabIndex = 11;
        // 
        // labelControl4
        // 
        this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.labelControl4.Appearance.Options.UseFont = true;
        this.labelControl4.Appearance.Options.UseForeColor = true;
        this.labelControl4.Location = new System.Drawing.Point(12, 16);
        this.labelControl4.Name = "labelControl4";
        this.labelControl4.Size = new System.Drawing.Size(76, 16);
        this.labelControl4.TabIndex = 13;
        this.labelControl4.Text = "Maximum lag";
        // 
        // buttonRefresh
        // 
        this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonRefresh.Image = Resources.refresh16;
        this.buttonRefresh.Location = new System.Drawing.Point(807, 15);
        this.buttonRefresh.Name = "buttonRefresh";
        this.buttonRefresh.Size = new System.Drawing.Size(101, 23);
        this.buttonRefresh.TabIndex = 12;
        this.buttonRefresh.Text = "Refresh";
        this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
        // 
        // labelControl3
        // 
        this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.labelControl3.Appearance.Options.UseFont = true;
        this.labelControl3.Appearance.Options.UseForeColor = true;
        this.labelControl3.Location = new System.Drawing.Point(645, 15);
        this.labelControl3.Name = "labelControl3";
        this.labelControl3.Size = new System.Drawing.Size(61, 16);
        this.labelControl3.TabIndex = 11;
        this.labelControl3.Text = "Smoothing";
        // 
        // spinPeriod
        // 
        this.spinPeriod.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        this.spinPeriod.Location = new System.Drawing.Point(722, 14);
        this.spinPeriod.Name = "spinPeriod";
        this.spinPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.spinPeriod.Properties.IsFloatValue = false;
        this.spinPeriod.Properties.Mask.EditMask = "N00";
        this.spinPeriod.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
        this.spinPeriod.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        this.spinPeriod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.spinPeriod.Size = new System.Drawing.Size(59, 20);
        this.spinPeriod.TabIndex = 10;
        // 
        // labelControl2
        // 
        this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.labelControl2.Appearance.Options.UseFont = true;
        this.labelControl2.Appearance.Options.UseForeColor = true;
        this.labelControl2.Location = new System.Drawing.Point(184, 15);
        this.labelControl2.Name = "labelControl2";
        this.labelControl2.Size = new System.Drawing.Size(134, 16);
        this.labelControl2.TabIndex = 9;
        this.labelControl2.Text = "Mutual affinity measure";
        // 
        // comboBaseAlg
        // 
        this.comboBaseAlg.EditValue = "Correlation";
        this.comboBaseAlg.Location = new System.Drawing.Point(334, 14);
        this.comboBaseAlg.Name = "comboBaseAlg";
        this.comboBaseAlg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboBaseAlg.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.comboBaseAlg.Size = new System.Drawing.Size(265, 20);
        this.comboBaseAlg.TabIndex = 0;
        // 
        // gridTable
        // 
        this.gridTable.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridTable.EmbeddedNavigator.Name = "";
        this.gridTable.Location = new System.Drawing.Point(0, 0);
        this.gridTable.MainView = this.gridViewTable;
        this.gridTable.Name = "gridTable";
        this.gridTable.Size = new System.Drawing.Size(439, 271);
        this.gridTable.TabIndex = 5;
        this.gridTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTable,
            this.gridView1});
        // 
        // gridViewTable
        // 
        this.gridViewTable.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
        this.gridViewTable.Appearance.FocusedCell.Options.UseBackColor = true;
        this.gridViewTable.Appearance.FocusedRow.BackColor = System.Drawing.Color.Transparent;
        this.gridViewTable.Appearance.FocusedRow.Options.UseBackColor = true;
        this.gridViewTable.GridControl = this.gridTable;
        this.gridViewTable.Name = "gridViewTable";
        this.gridViewTable.OptionsBehavior.Editable = false;
        this.gridViewTable.OptionsCustomization.AllowColumnMoving = false;
        this.gridViewTable.OptionsCustomization.AllowColumnResizing = false;
        this.gridViewTable.OptionsCustomization.AllowFilter = false;
        this.gridViewTable.OptionsCustomization.AllowGroup = false;
        this.gridViewTable.OptionsCustomization.AllowSort = false;
        this.gridViewTable.OptionsLayout.Columns.AddNewColumns = false;
        this.gridViewTable.OptionsLayout.Columns.RemoveOldColumns = false;
        this.gridViewTable.OptionsView.ColumnAutoWidth = false;
        this.gridViewTable.OptionsView.EnableAppearanceEvenRow = true;
        this.gridViewTable.OptionsView.EnableAppearanceOddRow = true;
        this.gridViewTable.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
        this.gridViewTable.OptionsView.ShowGroupPanel = false;
        this.gridViewTable.OptionsView.ShowIndicator = false;
        this.gridViewTable.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewTable_CustomDrawCell);
        // 
        // gridView1
        // 
        this.gridView1.GridControl = this.gridTable;
        this.gridView1.Name = "gridView1";
        // 
        // timerCalculate
        // 
        this.timerCalculate.Interval = 1000;
        this.timerCalculate.Tick += new System.EventHandler(this.buttonRefresh_Click);
        // 
        // splitMain
        // 
        this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
        this.splitMain.Location = new System.Drawing.Point(0, 116);
        this.splitMain.Name = "splitMain";
        this.splitMain.Panel1.Controls.Add(this.gridTable);
        this.splitMain.Panel1.Text = "Panel1";
        this.splitMain.Panel2.Controls.Add(this.chartCorrelation);
        this.splitMain.Panel2.Text = "Panel2";
        this.splitMain.Size = new System.Drawing.Size(920, 275);
        this.splitMain.SplitterPosition = 443;
        this.splitMain.TabIndex = 6;
        this.splitMain.Text = "splitContainerControl1";
        // 
        // chartCorrelation
        // 
        xyDiagram3D1.RotationMatrixSerializable = "0.766044443118978;-0.219846310392954;0.604022773555054;0;0;0.939692620785908;0.342020143325669;0;-0.642787609686539;-0.262002630229385;0.719846310392954;0;0;0;0;1";
        xyDiagram3D1.PlaneDepthFixed = 3;
        xyDiagram3D1.AxisY.Name = "PrimaryAxisY";
        xyDiagram3D1.AxisX.Name = "PrimaryAxisX";
        this.chartCorrelation.Diagram = xyDiagram3D1;
        this.chartCorrelation.Dock = System.Windows.Forms.DockStyle.Fill;
        this.chartCorrelation.Legend.Border.Visible = false;
        this.chartCorrelation.Location = new System.Drawing.Point(0, 0);
        this.chartCorrelation.Name = "chartCorrelation";
        series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
        bar3DSeriesLabel1.Visible = false;
        series1.Label = bar3DSeriesLabel1;
        series1.View = manhattanBarSeriesView1;
        series1.Name = "Series 1";
        series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
        bar3DSeriesLabel2.Visible = true;
        series2.Label = bar3DSeriesLabel2;
        series2.View = manhattanBarSeriesView2;
        series2.Name = "Series 2";
        this.chartCorrelation.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series1,
            series2});
        bar3DSeriesLabel3.Visible = true;
        this.chartCorrelation.SeriesTemplate.Label = bar3DSeriesLabel3;
        this.chartCorrelation.SeriesTemplate.View = manhattanBarSeriesView3;
        this.chartCorrelation.Size = new System.Drawing.Size(467, 271);
        this.chartCorrelation.TabIndex = 0;
        // 
        // FormLags
        // 
        this.ClientSize = new System.Drawing.Size(920, 438);
        this.Controls.Add(this.splitMain);
        this.Controls.Add(this.panelControl1);
        this.Controls.Add(this.panelTop);
        this.Name = "FormLags";
        this.Text = "Affinity Lag Analysis";
        this.Shown += new System.EventHandler(this.FormLags_Shown);
        ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
        this.panelTop.ResumeLayout(false);
        this.panelTop.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
        this.panelControl1.ResumeLayout(false);
        this.panelControl1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.spinMaxLag.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.spinPeriod.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBaseAlg.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
        this.splitMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(xyDiagram3D1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chartCorrelation)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Caption, label and grid start empty until the first calculation fills them.
    /// </summary>
    public FormLags()
    {
        InitializeComponent();

        Text = "";
        labelTable.Text = "";
        gridTable.DataSource = null;
    }

    /// <summary>
    /// Clears the displayed results but leaves the timer and dMaxCorr as they are.
    /// </summary>
    public void Clear()
    {
        Text = "Affinity Lag Analysis";
        labelTable.Text = "";
        gridTable.DataSource = null;
        chartCorrelation.Series.Clear();
    }

    /// <summary>
    /// Recalculates immediately, after clearing old results.
    /// </summary>
    public bool UpdateForm()
    {
    	Clear();

        return FillData();
    }

    /// <summary>
    /// Ignores the mode and only arms the timer, so the work runs on the next tick. Several calls
    /// before that tick lead to one run, because FillData switches the timer off.
    /// </summary>
    public bool UpdateForm(EUpdateMode type)
    {
        timerCalculate.Enabled = true;

        return true;
    }

    /// <summary>
    /// Arming the timer here triggers the first calculation about a second after the form appears.
    /// </summary>
    private void FormLags_Shown(object sender, EventArgs e)
    {
        timerCalculate.Enabled = true;
        chartCorrelation.Series.Clear();
        Global.SFCore.Algorithms.TestNames();
        comboBaseAlg.Properties.Items.AddRange(CorrAlgs);
    }

    /// <summary>
    /// The timer is switched off before anything else, so a tick-triggered run happens once rather
    /// than every second. Returns true only when the grid was filled without an exception.
    /// </summary>
    public bool FillData()
    {
        bool bResult = false;
        this.timerCalculate.Enabled = false;

        if (bUpdatingForm)
        {
            return false;
        }

        bUpdatingForm = true;

        // Results come from the hosting FormMain; without a parent window there is nothing to
        // analyse.
        FormMain form = (FormMain)this.ParentForm;

        if (form == null)
        {
            bUpdatingForm = false;
            return false;
        }

        try
        {
            string sTable = form.Table;

            this.Text = sTable + " - Lag Analysis";
            labelTable.Text = sTable;
            // The table's column count depends on the maximum lag, so columns are regenerated from
            // the new data and then fitted to their contents.
            gridTable.DataSource = LagData();
            gridTable.DefaultView.PopulateColumns();
            gridViewTable.BestFitColumns();

            bResult = true;
        }
        catch (Exception e)
        {
            CynoNo.Util.Debug.Log(e);
        }

        bUpdatingForm = false;

        if (form != null)
        {
            // A value of -1 hides the progress indicator. LagData also does this, and this call
            // covers a LagData run that threw.
            form.ShowProgress("", -1);
        }

        return bResult;
    }

    /// <summary>
    /// Builds a string table with columns "Symbol/Lag" and "1" through the maximum lag. It also
    /// adds one chart series per symbol whose bar data is not empty.
    /// </summary>
    public DataTable LagData()
    {
        chartCorrelation.Series.Clear();

        FormMain form = (FormMain)this.ParentForm;
        DataTable table = new DataTable();

        int [] arrSymbols = CynoNo.Fusion.Studio.Global.SFCore.Storage.Portfolio.Favorites.Symbols();

        table.BeginInit();
        CynoNo.Util.Data.Table.AddColumn(table, "Symbol/Lag", typeof(string), true);

        int nMaxLag = Convert.ToInt32(spinMaxLag.Text);

        for (int i = 1; i <= nMaxLag; i++)
        {
            CynoNo.Util.Data.Table.AddColumn(table, i.ToString(), typeof(string), true);
        }
        table.EndInit();

        string sServer = form.Server;
        string sDatabase = form.Database;
        string sTable = form.Table;
        int period = form.Period;

        // Without a server or database, the table is returned with columns but no rows.
        if (sServer == null || sDatabase == null)
        {
            return table;
        }

        // A non-positive period falls back to the period Global.Period derives for the table;
        // symbols below get the same fallback.
        if (period <= 0)
        {
        	period = Global.Period(sServer, sDatabase, sTable);
        }

        CynoNo.Core.Bars bars = new CynoNo.Core.Bars(sServer, sDatabase, sTable, period);
        bars.LoadAll();

        double[] arrBars = bars.CloseArray;

        int nRec = 0;
        dMaxCorr = 0;

        string sAlg = comboBaseAlg.EditValue.ToString();

        int nSymbols = arrSymbols.Length;

        table.BeginLoadData();
        chartCorrelation.Series.BeginUpdate();

        foreach (int nSymp in arrSymbols)
        {
            CynoNo.Fusion.Studio.Storage.Symbol data = CynoNo.Fusion.Studio.Global.SFCore.Storage.Portfolio.Symbol(nSymp);

            if (data != null)
            {
                string sName = data.SymbolName;

                if (string.IsNullOrEmpty(sName) == false)
                {
                    string sSympServer = data.Server;
                    string sSympDatabase = data.Database;
                    string sSympTable = data.Table;
                    int sSympPeriod = data.Period;

                    if (sSympPeriod <= 0)
                    {
                        sSympPeriod = CynoNo.Fusion.Studio.Global.Period(sSympServer, sSympDatabase, sSympTable);
                    }

                    CynoNo.Core.Bars SympData = new CynoNo.Core.Bars(sSympServer, sSympDatabase, sSympTable, sSympPeriod);
                    SympData.LoadAll();

                    double[] arrSymp = SympData.CloseArray;

                    if (arrSymp.Length > 0 && arrBars.Length > 0)
                    {
                        Series chartSeries = new Series(sName, ViewType.ManhattanBar);
                        chartSeries.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                        chartSeries.Label.Visible = false;

                        // Progress counts only symbols that reach this point. For example, the
                        // third such symbol out of 4 favourites reports 100 * 2 / 4 = 50.
                        int nCompleted = 100 * nRec++ / nSymbols;

                        string sMsg = "Calculating correlations for symbol \"" + sName + "\"";
                        form.ShowProgress(sMsg, nCompleted);

                        DataRow newRow = table.NewRow();
                        newRow["Symbol/Lag"] = data.SymbolName;

                        int nPeriod = Convert.ToInt32(spinPeriod.Text);

                        for (int i = 1; i <= nMaxLag; i++)
                        {
                            double dCorr = 0;

                            // Both series need more than i values, so at least one pair remains
                            // after shifting. Otherwise the cell shows "0.0000" and no chart point
                            // is added.
                            if ((arrSymp != null) && (arrBars != null) && Math.Min(arrSymp.Length, arrBars.Length) > i)
                            {
                                int nSymbol_len = arrSymp.Length;
                                int nBars_len = arrBars.Length;
                                // Both series are aligned at their ends by keeping the last nTotal
                                // values of each. Pairs are then taken so that each symbol value
                                // meets the table value i steps later. For example, with nTotal =
                                // 5 and i = 2, aligned symbol positions 0..2 pair with table
                                // positions 2..4.
                                int nTotal = Math.Min(nSymbol_len, nBars_len);
                                int nOffsetSymbol = nSymbol_len - nTotal;
                                int nOffsetBar = nBars_len - nTotal;

                                double[] arrNewSymbol = new double[nTotal - i];
                                double[] arrNewBars = new double[nTotal - i];

                                for (int j = 0; j < nTotal - i; j++)
                                {
                                    arrNewSymbol[j] = arrSymp[j + nOffsetSymbol];
                                }

                                for (int j = 0; j < nTotal - i; j++)
                                {
                                    arrNewBars[j] = arrBars[j + nOffsetBar + i];
                                }

                                double[] arrSymbolSmoothed;
                                double[] arrBarsSmoothed;

                                // A smoothing of 1 leaves the values as they are; larger values
                                // apply a moving average of that length first.
                                if (nPeriod > 1)
                                {
                                    arrSymbolSmoothed = CynoNo.Util.Math.MovingAverage(arrNewSymbol, nPeriod);
                                    arrBarsSmoothed = CynoNo.Util.Math.MovingAverage(arrNewBars, nPeriod);
                                }
                                else
                                {
                                    arrSymbolSmoothed = arrNewSymbol;
                                    arrBarsSmoothed = arrNewBars;
                                }

                                // The measure is computed on step-to-step differences of the
                                // smoothed series, each normalized, not on raw closes.
                                arrNewSymbol = CynoNo.Util.Math.Diff(arrSymbolSmoothed);
                                arrNewBars = CynoNo.Util.Math.Diff(arrBarsSmoothed);
                                CynoNo.Util.Math.Normalize(ref arrNewSymbol);
                                CynoNo.Util.Math.Normalize(ref arrNewBars);

                                dCorr = Analysis.Test(sAlg, arrNewSymbol, arrNewBars);
                                double dRelan = Math.Abs(dCorr);

                                if (dRelan > dMaxCorr)
                                {
                                    dMaxCorr = dRelan;
                                }

                                double[] arrVal = new double[]
                                {
                                    dCorr
                                }
                                ;

                                SeriesPoint point = new SeriesPoint(i, arrVal);
                                chartSeries.Points.Add(point);
                            }

                            // Stored as text with four decimals; the draw handler passes this text
                            // to the palette.
                            newRow[i.ToString()] = dCorr.ToString("F4");
                        }

                        chartCorrelation.Series.Add(chartSeries);
                        table.Rows.Add(newRow);
                    }
                }
            }
        }

        table.EndLoadData();
        chartCorrelation.Series.EndUpdate();
        form.ShowProgress("", -1);

        return table;
    }

    private void buttonRefresh_Click(object sender, EventArgs e)
    {
        FillData();
    }

    /// <summary>
    /// The symbol-name column keeps its normal look. Other cells are coloured from their text
    /// relative to dMaxCorr. Any exception while colouring is swallowed, so that cell draws with
    /// default colours.
    /// </summary>
    private void gridViewTable_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        try
        {
            if (e.Column.FieldName == "Symbol/Lag")
            {
                return;
            }

            string sValue = e.CellValue.ToString();

            e.Appearance.Options.UseBackColor = true;
            e.Appearance.BackColor = controlColors.Spectrum(sValue, dMaxCorr);
        }
        catch
        {
        }
    }

    private void gridViewTable_DoubleClick(object sender, EventArgs e)
    {
        try
        {
            int nLine = gridViewTable.FocusedRowHandle;

            // int.MinValue is the grid's invalid row handle, meaning no row is focused.
            if (nLine == int.MinValue)
            {
                return;
            }

            // The symbol name from the first column is used as the table to open in the chart
            // window.
            string sTable = gridViewTable.GetRowCellValue(nLine, "Symbol/Lag").ToString();
            FormMain form = (FormMain)this.ParentForm;
            form.ShowFormChart(sTable);
        }
        catch (Exception err)
        {
            CynoNo.Util.Debug.Log(err);
        }
    }

    #region IFusionForm Members

    /// <summary>
    /// No search is performed; success is always reported.
    /// </summary>
    public bool SearchForm(string lookup)
    {
        return true;
    }

    /// <summary>
    /// This export and the ones below write only the grid view, not the chart, and report success
    /// without checking the result.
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

    public bool SaveAsImage(string sFile)
    {
    	// Image export is not available here; the message is shown and true is still returned.
    	Global.ShowMessage(this, "Not supported");
        return true;
    }

    #endregion
}
}
