/*
 * Shows one price bar as it forms, with a tick line chart of closes, labels for open, high, low,
 * close, volume and time in bar, a forecast block, a signal block and a name/value indicator grid.
 * The Load handler gets the chart diagram, the "Price" series and the indicator table, then calls
 * InitBar. InitBar sets the bar window, clears the labels, points and indicator rows, and resets
 * the running close min/max. UpdateBar extends that min/max and draws inside the window.
 * UpdateForecast stores a value that each later UpdateBar compares with the close.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using CynoNo.Util;
using CynoNo.Util.Data;
using CynoNo.Core;
using CynoNo.Trade;

namespace CynoNo.Fusion.Studio
{
    public class ControlBarInsider : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Last value passed to UpdateForecast; zero means no forecast, and UpdateBar then blanks
        /// the change label. InitBar does not reset it.
        /// </summary>
        private double dForecast;

        /// <summary>
        /// Running extremes of the closes passed to UpdateBar since the last InitBar, used to fit
        /// the Y axis.
        /// </summary>
        private double dPriceMax;
        private double dPriceMin;

        /// <summary>
        /// Bar window that UpdateBar checks against. dtBarBegin changes only when InitBar gets a
        /// usable begin time, while dtBarEnd is overwritten on every InitBar call.
        /// </summary>
        private DateTime dtBarBegin;
        private DateTime dtBarEnd;

        /// <summary>
        /// Both stay null until the Load handler runs, so the Update methods fail into their catch
        /// blocks if called earlier.
        /// </summary>
        private DevExpress.XtraCharts.SwiftPlotDiagram diagramMain = null;
        private DevExpress.XtraCharts.Series linePrice = null;

        /// <summary>
        /// Two string columns, Name and Value, bound to gridTable; UpdateIndicator fills it and
        /// InitBar empties it.
        /// </summary>
        DataTable DataInd;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelMain;
        private DevExpress.XtraEditors.GroupControl groupForecast;
        private DevExpress.XtraEditors.LabelControl labelForeChange;
        private DevExpress.XtraEditors.LabelControl labelForecast;
        private DevExpress.XtraEditors.LabelControl labelForeTime;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.GroupControl groupPrice;
        private DevExpress.XtraEditors.LabelControl labelVolume;
        private DevExpress.XtraEditors.LabelControl labelClose;
        private DevExpress.XtraEditors.LabelControl labelLow;
        private DevExpress.XtraEditors.LabelControl labelHigh;
        private DevExpress.XtraEditors.LabelControl labelOpen;
        private DevExpress.XtraEditors.LabelControl labelTimeInBar;
        private DevExpress.XtraEditors.LabelControl labelBarTime;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupInBarChart;
        private DevExpress.XtraCharts.ChartControl chartBarInsider;
        private DevExpress.XtraEditors.GroupControl groupSignal;
        private DevExpress.XtraEditors.LabelControl labelSignalType;
        private DevExpress.XtraEditors.LabelControl labelSignalPrice;
        private DevExpress.XtraEditors.LabelControl labelSignalTime;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.GroupControl groupIndicators;
        private DevExpress.XtraGrid.GridControl gridTable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;
        private DevExpress.XtraGrid.Columns.GridColumn gridColName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColValue;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public ControlBarInsider()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing MinValue, MaxValue and open 0 takes the blank branches in InitBar: the labels
        /// are cleared, nothing is logged because both times are the sentinel values, and the X
        /// range is left as it was.
        /// </summary>
        public void ClearAll()
        {
            InitBar(DateTime.MinValue, DateTime.MaxValue, 0);
        }

        /// <summary>
        /// Automatic axis ranges are turned off so the X axis keeps the bar window set by InitBar
        /// and the Y axis keeps the fit computed in UpdateBar.
        /// </summary>
        private void ControlLineChart_Load(object sender, EventArgs e)
        {
            diagramMain = (DevExpress.XtraCharts.SwiftPlotDiagram)chartBarInsider.Diagram;

            linePrice = chartBarInsider.Series["Price"];
            diagramMain.AxisY.Range.Auto = false;
            diagramMain.AxisX.Range.Auto = false;

            DataInd = new DataTable();
            Table.AddColumn(DataInd, "Name", typeof(String), true);
            Table.AddColumn(DataInd, "Value", typeof(String), true);

            gridTable.DataSource = DataInd;
            gridTable.DefaultView.PopulateColumns();
            gridViewTable.BestFitColumns();

            // Replaces the designer placeholder texts such as "100.000" with empty labels.
            InitBar(DateTime.MinValue, DateTime.MaxValue, 0);
        }

        /// <summary>
        /// Returns false only when a step throws; the exception is logged.
        /// </summary>
        public bool InitBar(DateTime dBeginTime, DateTime dEndTime, double dOpen)
        {
            try
            {
                // A begin time is unusable when it is MinValue or later than the end. It is logged
                // only when neither value is a sentinel, for example begin 10:05 with end 10:00.
                if (dBeginTime == DateTime.MinValue || dBeginTime > dEndTime)
                {
                    labelBarTime.Text = "";

                    if (dBeginTime != DateTime.MinValue && dEndTime != DateTime.MaxValue)
                    {
                        Debug.LogDebug("Invalid bar start time: " + dBeginTime.ToString());
                        Debug.LogDebug("Invalid bar end time: " + dEndTime.ToString());
                    }
                }
                else
                {
                    labelBarTime.Text = dBeginTime.ToString("HH:mm:ss");
                    dtBarBegin = dBeginTime;
                }

                dtBarEnd = dEndTime;

                // A usable open fills the price labels through UpdateBar, with the open as all
                // four prices and zero volume.
                if (dOpen <= 0 || Double.IsInfinity(dOpen))
                {
                    labelTimeInBar.Text = "";
                    labelOpen.Text = "";
                    labelHigh.Text = "";
                    labelLow.Text = "";
                    labelClose.Text = "";
                    labelVolume.Text = "";
                    labelClose.ForeColor = Color.Black;
                }
                else
                {
                    UpdateBar(dtBarBegin, dOpen, dOpen, dOpen, dOpen, 0);
                }

                labelForeTime.Text = "";
                labelForecast.Text = "";
                labelForeChange.Text = "";

                labelSignalTime.Text = "";
                labelSignalPrice.Text = "";
                labelSignalType.Text = "";

                DataInd.Rows.Clear();

                linePrice.Points.Clear();

                // The X range changes only for a strictly ordered window; otherwise the previous
                // range stays.
                if (dBeginTime != DateTime.MinValue && dBeginTime < dEndTime)
                {
                    diagramMain.AxisX.Range.SetMinMaxValues(dBeginTime, dEndTime);
                }

                // Starting from these extremes makes the first close replace both values.
                dPriceMax = double.MinValue;
                dPriceMin = Double.MaxValue;

                return true;
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }

            return false;
        }

        /// <summary>
        /// Returns false and logs when the time is outside [dtBarBegin, dtBarEnd] or is a sentinel;
        /// returns true after all labels and the chart are updated.
        /// </summary>
        public bool UpdateBar(DateTime dBarTime, double dOpen, double dHigh, double dLow, double dClose, double dVolume)
        {
            try
            {
                string strMessage;

                if (dBarTime < dtBarBegin || dBarTime > dtBarEnd ||
                    dBarTime == DateTime.MinValue || dBarTime == DateTime.MaxValue)
                {
                    strMessage = "Bar time out of range: " + dBarTime.ToString() + " [ " + dtBarBegin.ToString() + " - " + dtBarEnd.ToString() + " ]";
                    Debug.LogDebug(strMessage);
                    return false;
                }

                TimeSpan dtSpan = dBarTime - dtBarBegin;
                if (dtSpan.Ticks < 0)
                {
                    return false;
                }

                if (dBarTime > dtBarEnd)
                {
                    return false;
                }

                // Elapsed ticks become a DateTime in year 1 so "HH:mm:ss" prints elapsed time. For
                // example, 90 seconds into the bar prints "00:01:30". Spans of 24 hours or more
                // wrap, because only the hour of day is shown.
                DateTime dtSpanTime = new DateTime(dtSpan.Ticks);

                labelTimeInBar.Text = dtSpanTime.ToString("HH:mm:ss");
                labelOpen.Text = dOpen.ToString("G8");
                labelHigh.Text = dHigh.ToString("G8");
                labelLow.Text = dLow.ToString("G8");
                labelClose.Text = dClose.ToString("G8");
                labelVolume.Text = dVolume.ToString("G8");

                // A close strictly above the open shows green; an equal or lower close shows red.
                if (dClose - dOpen > 0)
                {
                    labelClose.ForeColor = Color.Green;
                }
                else
                {
                    labelClose.ForeColor = Color.Red;
                }

                DevExpress.XtraCharts.SeriesPoint pointPrice = new DevExpress.XtraCharts.SeriesPoint(dBarTime, new double[] { dClose });
                linePrice.Points.Add(pointPrice);

                dPriceMax = System.Math.Max(dPriceMax, dClose);
                dPriceMin = System.Math.Min(dPriceMin, dClose);

                // Pads the Y range by 1/50 of the close range on each side. For closes between 100
                // and 102, dEst is 0.04 and the axis runs from 99.96 to 102.04. With one close or
                // equal closes the range is left unchanged.
                double dEst = (dPriceMax - dPriceMin) / 50;
                if (dPriceMin < dPriceMax)
                {
                    diagramMain.AxisY.Range.SetMinMaxValues(dPriceMin - dEst, dPriceMax + dEst);
                }

                // Index 0 is the "Open" line and index 1 the "Close" line, because of the order
                // InitializeComponent adds them.
                diagramMain.AxisY.ConstantLines[0].AxisValue = dOpen;
                diagramMain.AxisY.ConstantLines[1].AxisValue = dClose;

                if (dForecast != 0)
                {
                    // Forecast minus close. For example, forecast 101.5 with close 101.2 gives
                    // 0.3, and both forecast labels turn green. A negative or zero change turns
                    // both red.
                    double dChange = dForecast - dClose;
                    labelForeChange.Text = dChange.ToString("G8");
                    if (dChange > 0)
                    {
                        labelForeChange.ForeColor = Color.Green;
                        labelForecast.ForeColor = Color.Green;
                    }
                    else
                    {
                        labelForeChange.ForeColor = Color.Red;
                        labelForecast.ForeColor = Color.Red;
                    }
                }
                else
                {
                    labelForeChange.Text = "";
                }

                return true;
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

            return false;
        }

        /// <summary>
        /// Only text is set here; the forecast label colors change on the next UpdateBar.
        /// </summary>
        public void UpdateForecast(double dFore)
        {
            dForecast = dFore;

            if (dFore != 0)
            {
                // The bar end serves as the forecast time unless it is still the MaxValue
                // sentinel.
                if (dtBarEnd == DateTime.MaxValue)
                {
                    labelForeTime.Text = "";
                }
                else
                {
                    labelForeTime.Text = dtBarEnd.ToString("HH:mm:ss");
                }

                labelForecast.Text = dFore.ToString("G8");
            }
            else
            {
                labelForeTime.Text = "";
                labelForecast.Text = "";
            }
        }

        public void UpdateSignal(DateTime dtSignalTime, double dSignalPrice, TradeSignal dSignal)
        {
            // A sentinel time clears the signal block and leaves the label color unchanged.
            if (dtSignalTime == DateTime.MinValue || dtSignalTime == DateTime.MaxValue)
            {
                labelSignalTime.Text = "";
                labelSignalPrice.Text = "";
                labelSignalType.Text = "";
            }
            else
            {
                labelSignalTime.Text = dtSignalTime.ToString("HH:mm:ss");
                labelSignalPrice.Text = dSignalPrice.ToString("G8");
                labelSignalType.Text = Solver.SignalName((int)dSignal);

                // Buy shows green, Sell red, and any other signal black.
                if (dSignal == TradeSignal.Buy)
                {
                    labelSignalType.ForeColor = Color.Green;
                }
                else if (dSignal == TradeSignal.Sell)
                {
                    labelSignalType.ForeColor = Color.Red;
                }
                else
                {
                    labelSignalType.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Returns at once when either array is null.
        /// </summary>
        public void UpdateIndicator(string[] vIndName, double[] vIndVal)
        {
            if (vIndName == null || vIndVal == null)
            {
                return;
            }

            try
            {
                // On an empty table the rows are built from the names, one per name, indexing the
                // values by the same position. If the value array is shorter, the exception is
                // caught and logged, and the rows added so far stay. Later calls only rewrite
                // Value by position and ignore the names, up to the shorter of the value array and
                // the row count. InitBar clears the rows, so the next call rebuilds them.
                if (DataInd.Rows.Count == 0)
                {
                    for (int i = 0; i < vIndName.Length; ++i)
                    {
                        DataRow row = DataInd.NewRow();
                        row["Name"] = vIndName[i];
                        row["Value"] = vIndVal[i].ToString("G8");

                        DataInd.Rows.Add(row);
                    }
                }
                else
                {
                    for (int i = 0; i < vIndVal.Length && i < DataInd.Rows.Count; ++i)
                    {
                        DataInd.Rows[i]["Value"] = vIndVal[i].ToString("G8");
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

            // Runs even after a caught exception, so the columns refit to whatever rows exist.
            gridViewTable.BestFitColumns();
        }

        public string ChartAppearance
        {
            get
            {
                return chartBarInsider.AppearanceName;
            }
            // Names the chart does not list are ignored, leaving the current appearance.
            set
            {
                List<string> lsAppNames = new List<string>(chartBarInsider.GetAppearanceNames());
                if (lsAppNames.Contains(value))
                {
                    chartBarInsider.AppearanceName = value;
                }
            }
        }

        public string ChartPalette
        {
            get
            {
                return chartBarInsider.PaletteName;
            }
            // Unknown palette names are ignored, as with ChartAppearance.
            set
            {
                List<string> lsPalNames = new List<string>(chartBarInsider.GetPaletteNames());
                if (lsPalNames.Contains(value))
                {
                    chartBarInsider.PaletteName = value;
                }
            }
        }

        public Color PriceColor
        {
            get
            {
                // Returns Color.Empty before the Load handler has fetched the series.
                if (linePrice != null)
                {
                    return linePrice.View.Color;
                }

                return Color.Empty;
            }
            set
            {
                // Color.Empty is compared by ARGB value and ignored, so an empty setting never
                // overwrites the series color.
                if (value.ToArgb() != Color.Empty.ToArgb() && linePrice != null)
                {
                    linePrice.View.Color = value;
                }
            }
        }

        public bool ValidBar
        {
            get
            {
                // False when the begin time is MinValue, which is also its default before any
                // usable InitBar; false when the end is MaxValue or the begin is not before the
                // end.
                if (dtBarBegin == DateTime.MinValue || dtBarEnd == DateTime.MaxValue ||
                    dtBarBegin >= dtBarEnd)
                {
                    return false;
                }

                return true;
            }
        }

        public DateTime BarStart
        {
            get
            {
                return dtBarBegin;
            }
        }

        public DateTime BarEnd
        {
            get
            {
                return dtBarEnd;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the chart on top, then the price, forecast and signal groups, with
        /// the indicator grid filling the rest. It names the series "Price", which the Load handler
        /// looks up, and adds the Open and Close constant lines in the order UpdateBar indexes
        /// them. The X axis uses millisecond units so that points within a bar stay apart.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.SwiftPlotDiagram swiftPlotDiagram = new DevExpress.XtraCharts.SwiftPlotDiagram();
            DevExpress.XtraCharts.ConstantLine constantLineOpen = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.ConstantLine constantLineClose = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.Series seriesPrice = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SwiftPlotSeriesView seriesViewPrice = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            DevExpress.XtraCharts.SwiftPlotSeriesView seriesViewTemplate = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            this.groupIndicators = new DevExpress.XtraEditors.GroupControl();
            this.gridTable = new DevExpress.XtraGrid.GridControl();
            this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupSignal = new DevExpress.XtraEditors.GroupControl();
            this.labelSignalType = new DevExpress.XtraEditors.LabelControl();
            this.labelSignalPrice = new DevExpress.XtraEditors.LabelControl();
            this.labelSignalTime = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.groupForecast = new DevExpress.XtraEditors.GroupControl();
            this.labelForeChange = new DevExpress.XtraEditors.LabelControl();
            this.labelForecast = new DevExpress.XtraEditors.LabelControl();
            this.labelForeTime = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupPrice = new DevExpress.XtraEditors.GroupControl();
            this.labelVolume = new DevExpress.XtraEditors.LabelControl();
            this.labelClose = new DevExpress.XtraEditors.LabelControl();
            this.labelLow = new DevExpress.XtraEditors.LabelControl();
            this.labelHigh = new DevExpress.XtraEditors.LabelControl();
            this.labelOpen = new DevExpress.XtraEditors.LabelControl();
            this.labelTimeInBar = new DevExpress.XtraEditors.LabelControl();
            this.labelBarTime = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupInBarChart = new DevExpress.XtraEditors.GroupControl();
            this.chartBarInsider = new DevExpress.XtraCharts.ChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupIndicators)).BeginInit();
            this.groupIndicators.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSignal)).BeginInit();
            this.groupSignal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupForecast)).BeginInit();
            this.groupForecast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupPrice)).BeginInit();
            this.groupPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupInBarChart)).BeginInit();
            this.groupInBarChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartBarInsider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(seriesPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(seriesViewPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(seriesViewTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.groupIndicators);
            this.panelMain.Controls.Add(this.groupSignal);
            this.panelMain.Controls.Add(this.groupForecast);
            this.panelMain.Controls.Add(this.groupPrice);
            this.panelMain.Controls.Add(this.groupInBarChart);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(180, 693);
            this.panelMain.TabIndex = 6;
            // 
            // groupIndicators
            // 
            this.groupIndicators.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupIndicators.AppearanceCaption.ForeColor = System.Drawing.Color.DimGray;
            this.groupIndicators.AppearanceCaption.Options.UseFont = true;
            this.groupIndicators.AppearanceCaption.Options.UseForeColor = true;
            this.groupIndicators.Controls.Add(this.gridTable);
            this.groupIndicators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupIndicators.Location = new System.Drawing.Point(0, 512);
            this.groupIndicators.Name = "groupIndicators";
            this.groupIndicators.Size = new System.Drawing.Size(180, 181);
            this.groupIndicators.TabIndex = 11;
            this.groupIndicators.Text = "Technical Indicators";
            // 
            // gridTable
            // 
            this.gridTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTable.Location = new System.Drawing.Point(2, 22);
            this.gridTable.MainView = this.gridViewTable;
            this.gridTable.Name = "gridTable";
            this.gridTable.Size = new System.Drawing.Size(176, 157);
            this.gridTable.TabIndex = 5;
            this.gridTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTable,
            this.gridView1});
            // 
            // gridViewTable
            // 
            this.gridViewTable.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColName,
            this.gridColValue});
            this.gridViewTable.GridControl = this.gridTable;
            this.gridViewTable.Name = "gridViewTable";
            this.gridViewTable.OptionsBehavior.Editable = false;
            this.gridViewTable.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewTable.OptionsCustomization.AllowFilter = false;
            this.gridViewTable.OptionsCustomization.AllowGroup = false;
            this.gridViewTable.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewTable.OptionsCustomization.AllowSort = false;
            this.gridViewTable.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewTable.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridViewTable.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewTable.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewTable.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewTable.OptionsView.ColumnAutoWidth = false;
            this.gridViewTable.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTable.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewTable.OptionsView.ShowColumnHeaders = false;
            this.gridViewTable.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewTable.OptionsView.ShowGroupPanel = false;
            this.gridViewTable.OptionsView.ShowIndicator = false;
            // 
            // gridColName
            // 
            this.gridColName.Caption = "Name";
            this.gridColName.Name = "gridColName";
            this.gridColName.Visible = true;
            this.gridColName.VisibleIndex = 0;
            // 
            // gridColValue
            // 
            this.gridColValue.Caption = "Value";
            this.gridColValue.FieldName = "gridColValue";
            this.gridColValue.Name = "gridColValue";
            this.gridColValue.Visible = true;
            this.gridColValue.VisibleIndex = 1;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridTable;
            this.gridView1.Name = "gridView1";
            // 
            // groupSignal
            // 
            this.groupSignal.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupSignal.AppearanceCaption.ForeColor = System.Drawing.Color.DimGray;
            this.groupSignal.AppearanceCaption.Options.UseFont = true;
            this.groupSignal.AppearanceCaption.Options.UseForeColor = true;
            this.groupSignal.Controls.Add(this.labelSignalType);
            this.groupSignal.Controls.Add(this.labelSignalPrice);
            this.groupSignal.Controls.Add(this.labelSignalTime);
            this.groupSignal.Controls.Add(this.labelControl14);
            this.groupSignal.Controls.Add(this.labelControl15);
            this.groupSignal.Controls.Add(this.labelControl16);
            this.groupSignal.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupSignal.Location = new System.Drawing.Point(0, 426);
            this.groupSignal.Name = "groupSignal";
            this.groupSignal.Size = new System.Drawing.Size(180, 86);
            this.groupSignal.TabIndex = 10;
            this.groupSignal.Text = "Expert Advise";
            // 
            // labelSignalType
            // 
            this.labelSignalType.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelSignalType.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelSignalType.Location = new System.Drawing.Point(57, 63);
            this.labelSignalType.Name = "labelSignalType";
            this.labelSignalType.Size = new System.Drawing.Size(45, 13);
            this.labelSignalType.TabIndex = 11;
            this.labelSignalType.Text = "100.000";
            // 
            // labelSignalPrice
            // 
            this.labelSignalPrice.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelSignalPrice.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelSignalPrice.Location = new System.Drawing.Point(57, 44);
            this.labelSignalPrice.Name = "labelSignalPrice";
            this.labelSignalPrice.Size = new System.Drawing.Size(45, 13);
            this.labelSignalPrice.TabIndex = 10;
            this.labelSignalPrice.Text = "100.000";
            // 
            // labelSignalTime
            // 
            this.labelSignalTime.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelSignalTime.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelSignalTime.Location = new System.Drawing.Point(57, 25);
            this.labelSignalTime.Name = "labelSignalTime";
            this.labelSignalTime.Size = new System.Drawing.Size(48, 13);
            this.labelSignalTime.TabIndex = 8;
            this.labelSignalTime.Text = "00:00:00";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(7, 63);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(32, 13);
            this.labelControl14.TabIndex = 3;
            this.labelControl14.Text = "Signal:";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(7, 44);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(27, 13);
            this.labelControl15.TabIndex = 2;
            this.labelControl15.Text = "Price:";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(7, 25);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(26, 13);
            this.labelControl16.TabIndex = 1;
            this.labelControl16.Text = "Time:";
            // 
            // groupForecast
            // 
            this.groupForecast.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupForecast.AppearanceCaption.ForeColor = System.Drawing.Color.DimGray;
            this.groupForecast.AppearanceCaption.Options.UseFont = true;
            this.groupForecast.AppearanceCaption.Options.UseForeColor = true;
            this.groupForecast.Controls.Add(this.labelForeChange);
            this.groupForecast.Controls.Add(this.labelForecast);
            this.groupForecast.Controls.Add(this.labelForeTime);
            this.groupForecast.Controls.Add(this.labelControl10);
            this.groupForecast.Controls.Add(this.labelControl9);
            this.groupForecast.Controls.Add(this.labelControl8);
            this.groupForecast.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupForecast.Location = new System.Drawing.Point(0, 340);
            this.groupForecast.Name = "groupForecast";
            this.groupForecast.Size = new System.Drawing.Size(180, 86);
            this.groupForecast.TabIndex = 8;
            this.groupForecast.Text = "Forecast";
            // 
            // labelForeChange
            // 
            this.labelForeChange.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelForeChange.Appearance.ForeColor = System.Drawing.Color.Green;
            this.labelForeChange.Location = new System.Drawing.Point(57, 63);
            this.labelForeChange.Name = "labelForeChange";
            this.labelForeChange.Size = new System.Drawing.Size(45, 13);
            this.labelForeChange.TabIndex = 11;
            this.labelForeChange.Text = "100.000";
            // 
            // labelForecast
            // 
            this.labelForecast.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelForecast.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelForecast.Location = new System.Drawing.Point(57, 44);
            this.labelForecast.Name = "labelForecast";
            this.labelForecast.Size = new System.Drawing.Size(45, 13);
            this.labelForecast.TabIndex = 10;
            this.labelForecast.Text = "100.000";
            // 
            // labelForeTime
            // 
            this.labelForeTime.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelForeTime.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelForeTime.Location = new System.Drawing.Point(57, 25);
            this.labelForeTime.Name = "labelForeTime";
            this.labelForeTime.Size = new System.Drawing.Size(48, 13);
            this.labelForeTime.TabIndex = 8;
            this.labelForeTime.Text = "00:00:00";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(7, 63);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(41, 13);
            this.labelControl10.TabIndex = 3;
            this.labelControl10.Text = "Change:";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(7, 44);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(27, 13);
            this.labelControl9.TabIndex = 2;
            this.labelControl9.Text = "Price:";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(7, 25);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(26, 13);
            this.labelControl8.TabIndex = 1;
            this.labelControl8.Text = "Time:";
            // 
            // groupPrice
            // 
            this.groupPrice.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupPrice.AppearanceCaption.ForeColor = System.Drawing.Color.DimGray;
            this.groupPrice.AppearanceCaption.Options.UseFont = true;
            this.groupPrice.AppearanceCaption.Options.UseForeColor = true;
            this.groupPrice.Controls.Add(this.labelVolume);
            this.groupPrice.Controls.Add(this.labelClose);
            this.groupPrice.Controls.Add(this.labelLow);
            this.groupPrice.Controls.Add(this.labelHigh);
            this.groupPrice.Controls.Add(this.labelOpen);
            this.groupPrice.Controls.Add(this.labelTimeInBar);
            this.groupPrice.Controls.Add(this.labelBarTime);
            this.groupPrice.Controls.Add(this.labelControl7);
            this.groupPrice.Controls.Add(this.labelControl6);
            this.groupPrice.Controls.Add(this.labelControl5);
            this.groupPrice.Controls.Add(this.labelControl4);
            this.groupPrice.Controls.Add(this.labelControl3);
            this.groupPrice.Controls.Add(this.labelControl2);
            this.groupPrice.Controls.Add(this.labelControl1);
            this.groupPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPrice.Location = new System.Drawing.Point(0, 180);
            this.groupPrice.Name = "groupPrice";
            this.groupPrice.Size = new System.Drawing.Size(180, 160);
            this.groupPrice.TabIndex = 7;
            this.groupPrice.Text = "Bar Prices";
            // 
            // labelVolume
            // 
            this.labelVolume.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelVolume.Appearance.ForeColor = System.Drawing.Color.DarkCyan;
            this.labelVolume.Location = new System.Drawing.Point(57, 139);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(45, 13);
            this.labelVolume.TabIndex = 13;
            this.labelVolume.Text = "100.000";
            // 
            // labelClose
            // 
            this.labelClose.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelClose.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelClose.Location = new System.Drawing.Point(57, 120);
            this.labelClose.Name = "labelClose";
            this.labelClose.Size = new System.Drawing.Size(45, 13);
            this.labelClose.TabIndex = 12;
            this.labelClose.Text = "100.000";
            // 
            // labelLow
            // 
            this.labelLow.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelLow.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelLow.Location = new System.Drawing.Point(57, 101);
            this.labelLow.Name = "labelLow";
            this.labelLow.Size = new System.Drawing.Size(45, 13);
            this.labelLow.TabIndex = 11;
            this.labelLow.Text = "100.000";
            // 
            // labelHigh
            // 
            this.labelHigh.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelHigh.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelHigh.Location = new System.Drawing.Point(57, 82);
            this.labelHigh.Name = "labelHigh";
            this.labelHigh.Size = new System.Drawing.Size(45, 13);
            this.labelHigh.TabIndex = 10;
            this.labelHigh.Text = "100.000";
            // 
            // labelOpen
            // 
            this.labelOpen.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelOpen.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelOpen.Location = new System.Drawing.Point(57, 63);
            this.labelOpen.Name = "labelOpen";
            this.labelOpen.Size = new System.Drawing.Size(45, 13);
            this.labelOpen.TabIndex = 9;
            this.labelOpen.Text = "100.000";
            // 
            // labelTimeInBar
            // 
            this.labelTimeInBar.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelTimeInBar.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelTimeInBar.Location = new System.Drawing.Point(57, 44);
            this.labelTimeInBar.Name = "labelTimeInBar";
            this.labelTimeInBar.Size = new System.Drawing.Size(31, 13);
            this.labelTimeInBar.TabIndex = 8;
            this.labelTimeInBar.Text = "00:00";
            // 
            // labelBarTime
            // 
            this.labelBarTime.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelBarTime.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelBarTime.Location = new System.Drawing.Point(57, 25);
            this.labelBarTime.Name = "labelBarTime";
            this.labelBarTime.Size = new System.Drawing.Size(48, 13);
            this.labelBarTime.TabIndex = 7;
            this.labelBarTime.Text = "00:00:00";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(11, 139);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(38, 13);
            this.labelControl7.TabIndex = 6;
            this.labelControl7.Text = "Volume:";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(11, 120);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(30, 13);
            this.labelControl6.TabIndex = 5;
            this.labelControl6.Text = "Close:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(11, 101);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(23, 13);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Low:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(11, 82);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(25, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "High:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(11, 63);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(30, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Open:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(11, 44);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(33, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "In Bar:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(11, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(26, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Time:";
            // 
            // groupInBarChart
            // 
            this.groupInBarChart.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupInBarChart.AppearanceCaption.ForeColor = System.Drawing.Color.DimGray;
            this.groupInBarChart.AppearanceCaption.Options.UseFont = true;
            this.groupInBarChart.AppearanceCaption.Options.UseForeColor = true;
            this.groupInBarChart.Controls.Add(this.chartBarInsider);
            this.groupInBarChart.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupInBarChart.Location = new System.Drawing.Point(0, 0);
            this.groupInBarChart.Name = "groupInBarChart";
            this.groupInBarChart.Size = new System.Drawing.Size(180, 180);
            this.groupInBarChart.TabIndex = 6;
            this.groupInBarChart.Text = "Tick Chart";
            // 
            // chartBarInsider
            // 
            this.chartBarInsider.BorderOptions.Visible = false;
            this.chartBarInsider.CacheToMemory = true;
            swiftPlotDiagram.AxisX.DateTimeGridAlignment = DevExpress.XtraCharts.DateTimeMeasurementUnit.Millisecond;
            swiftPlotDiagram.AxisX.DateTimeMeasureUnit = DevExpress.XtraCharts.DateTimeMeasurementUnit.Millisecond;
            swiftPlotDiagram.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            swiftPlotDiagram.AxisX.Range.SideMarginsEnabled = false;
            swiftPlotDiagram.AxisX.Visible = false;
            swiftPlotDiagram.AxisX.VisibleInPanesSerializable = "-1";
            constantLineOpen.AxisValueSerializable = "1";
            constantLineOpen.Color = System.Drawing.Color.FromArgb(0, 128, 0);
            constantLineOpen.Name = "Open";
            constantLineOpen.Title.Visible = false;
            constantLineClose.AxisValueSerializable = "2";
            constantLineClose.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            constantLineClose.Name = "Close";
            constantLineClose.ShowInLegend = false;
            constantLineClose.Title.Visible = false;
            swiftPlotDiagram.AxisY.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] {
            constantLineOpen,
            constantLineClose});
            swiftPlotDiagram.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            swiftPlotDiagram.AxisY.Range.SideMarginsEnabled = true;
            swiftPlotDiagram.AxisY.Visible = false;
            swiftPlotDiagram.AxisY.VisibleInPanesSerializable = "-1";
            this.chartBarInsider.Diagram = swiftPlotDiagram;
            this.chartBarInsider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartBarInsider.Legend.Visible = false;
            this.chartBarInsider.Location = new System.Drawing.Point(2, 22);
            this.chartBarInsider.Name = "chartBarInsider";
            this.chartBarInsider.Padding.Bottom = 3;
            this.chartBarInsider.Padding.Left = 3;
            this.chartBarInsider.Padding.Right = 3;
            this.chartBarInsider.Padding.Top = 3;
            this.chartBarInsider.RefreshDataOnRepaint = false;
            this.chartBarInsider.RuntimeHitTesting = false;
            seriesPrice.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            seriesPrice.Name = "Price";
            seriesPrice.View = seriesViewPrice;
            this.chartBarInsider.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            seriesPrice};
            seriesViewTemplate.LineStyle.Thickness = 2;
            this.chartBarInsider.SeriesTemplate.View = seriesViewTemplate;
            this.chartBarInsider.Size = new System.Drawing.Size(176, 156);
            this.chartBarInsider.TabIndex = 0;
            // 
            // ControlBarInsider
            // 
            this.Controls.Add(this.panelMain);
            this.Name = "ControlBarInsider";
            this.Size = new System.Drawing.Size(180, 693);
            this.Load += new System.EventHandler(this.ControlLineChart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupIndicators)).EndInit();
            this.groupIndicators.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSignal)).EndInit();
            this.groupSignal.ResumeLayout(false);
            this.groupSignal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupForecast)).EndInit();
            this.groupForecast.ResumeLayout(false);
            this.groupForecast.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupPrice)).EndInit();
            this.groupPrice.ResumeLayout(false);
            this.groupPrice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupInBarChart)).EndInit();
            this.groupInBarChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(swiftPlotDiagram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(seriesViewPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(seriesPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(seriesViewTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartBarInsider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
