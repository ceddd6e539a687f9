/*
 * A user control that draws a window of a double array as a line chart, with a horizontal scroll
 * bar to move the window and a vertical track bar to set its width. Fill stores the array and
 * calls ZoomReset. ZoomReset sets the track bar and the window width, then calls UpdateChart,
 * which sets up the scroll bar and draws the last window through ShowChart. Scrolling goes through
 * ScrollChart, which keeps the same width and moves only the window's position. All of these share
 * the point count, the window width and the window end.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using CynoNo.Util;

namespace CynoNo.Fusion.Studio
{
    public class ControlLineChart : DevExpress.XtraEditors.XtraUserControl
    {
        private IContainer components;
        private DevExpress.XtraCharts.ChartControl chartLine;
        private DevExpress.XtraEditors.HScrollBar hScrollChart;
        private DevExpress.XtraEditors.PanelControl panelScroll;
        private DevExpress.XtraEditors.PanelControl panelChart;
        private DevExpress.XtraEditors.PanelControl panelZoom;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelMain;
        private DevExpress.XtraEditors.TrackBarControl trackZoom;

        /// <summary>
        /// End of the visible window, one past its last index; ScrollPos subtracts the width to get
        /// the start.
        /// </summary>
        private int iScrollPos;
        private int numPoints;
        /// <summary>
        /// Window width in points; it stays 100 until Fill or a zoom call changes it.
        /// </summary>
        private int numChartPoints = 100;
        private double[] dSeries;

        /// <summary>
        /// ZoomReset sets this to false so that its own change to the track bar is ignored by
        /// trackZoom_EditValueChanged.
        /// </summary>
        private bool bUserUpdate;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.trackZoom = new DevExpress.XtraEditors.TrackBarControl();
            this.chartLine = new DevExpress.XtraCharts.ChartControl();
            XYDiagram xyDiagram1 = new XYDiagram();
            Series series1 = new Series();
            PointSeriesLabel pointSeriesLabel1 = new PointSeriesLabel();

            LineSeriesView lineSeriesView1 = new LineSeriesView();
            PointSeriesLabel pointSeriesLabel2 = new PointSeriesLabel();
            LineSeriesView lineSeriesView2 = new LineSeriesView();
            this.hScrollChart = new DevExpress.XtraEditors.HScrollBar();
            this.panelScroll = new DevExpress.XtraEditors.PanelControl();
            this.panelChart = new DevExpress.XtraEditors.PanelControl();
            this.panelZoom = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelMain = new DevExpress.XtraEditors.PanelControl();

           ((System.ComponentModel.ISupportInitialize)(this.trackZoom)).BeginInit();
            this.trackZoom.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelScroll)).BeginInit();
            this.panelScroll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelChart)).BeginInit();
            this.panelChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelZoom)).BeginInit();
            this.panelZoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();

            // 
            // trackZoom
            // 
            this.trackZoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackZoom.EditValue = null;
            this.trackZoom.Location = new System.Drawing.Point(0, 0);
            this.trackZoom.Name = "trackZoom";
            this.trackZoom.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.trackZoom.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackZoom.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackZoom.Size = new System.Drawing.Size(40, 171);
            this.trackZoom.TabIndex = 5;
            this.trackZoom.EditValueChanged += new EventHandler(this.trackZoom_EditValueChanged);

            // 
            // chartLine
            // 
            xyDiagram1.AxisX.GridLines.MinorVisible = true;
            xyDiagram1.AxisX.GridLines.Visible = true;
            xyDiagram1.AxisX.Interlaced = true;
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";

            xyDiagram1.AxisY.GridLines.MinorVisible = true;
            xyDiagram1.AxisY.Interlaced = true;
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";

            this.chartLine.Diagram = xyDiagram1;
            this.chartLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartLine.Legend.Border.Visible = false;
            this.chartLine.Legend.Visible = false;
            this.chartLine.Location = new System.Drawing.Point(0, 0);
            this.chartLine.Name = "chartLine";
 
            series1.ArgumentScaleType = ScaleType.Numerical;
            pointSeriesLabel1.LineVisible = true;
            pointSeriesLabel1.Visible = false;
            series1.Label = pointSeriesLabel1;
            series1.Name = "Series 1";
            lineSeriesView1.LineMarkerOptions.Size = 2;
            lineSeriesView1.LineStyle.Thickness = 1;
            series1.View = lineSeriesView1;
            this.chartLine.SeriesSerializable = new Series[] { series1 };

            pointSeriesLabel2.LineVisible = true;
            this.chartLine.SeriesTemplate.Label = pointSeriesLabel2;
            this.chartLine.SeriesTemplate.View = lineSeriesView2;

            this.chartLine.Size = new System.Drawing.Size(320, 178);
            this.chartLine.TabIndex = 1;

            // 
            // hScrollChart
            // 
            this.hScrollChart.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollChart.Location = new System.Drawing.Point(0, 178);
            this.hScrollChart.Name = "hScrollChart";
            this.hScrollChart.ScrollBarAutoSize = true;
            this.hScrollChart.Size = new System.Drawing.Size(320, 16);
            this.hScrollChart.TabIndex = 2;
            this.hScrollChart.Value = 100;
            this.hScrollChart.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollChart_Scroll);
            // 
            // panelScroll
            // 
            this.panelScroll.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelScroll.Controls.Add(this.panelChart);
            this.panelScroll.Controls.Add(this.hScrollChart);
            this.panelScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScroll.Location = new System.Drawing.Point(0, 0);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new System.Drawing.Size(320, 194);
            this.panelScroll.TabIndex = 4;
            // 
            // panelChart
            // 
            this.panelChart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelChart.Controls.Add(this.chartLine);
            this.panelChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChart.Location = new System.Drawing.Point(0, 0);
            this.panelChart.Name = "panelChart";
            this.panelChart.Size = new System.Drawing.Size(320, 178);
            this.panelChart.TabIndex = 3;
            // 
            // panelZoom
            // 
            this.panelZoom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelZoom.Controls.Add(this.trackZoom);
            this.panelZoom.Controls.Add(this.labelControl2);
            this.panelZoom.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelZoom.Location = new System.Drawing.Point(320, 0);
            this.panelZoom.Name = "panelZoom";
            this.panelZoom.Size = new System.Drawing.Size(40, 194);
            this.panelZoom.TabIndex = 7;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.SlateGray;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelControl2.Location = new System.Drawing.Point(0, 171);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(28, 23);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "  +";
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.panelScroll);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(320, 194);
            this.panelMain.TabIndex = 8;

            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelZoom);
            this.Name = "ControlLineChart";
            this.Size = new System.Drawing.Size(360, 194);
            this.Load += new EventHandler(this.ControlLineChart_Load);

            ((System.ComponentModel.ISupportInitialize)(this.trackZoom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelScroll)).EndInit();
            this.panelScroll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelChart)).EndInit();
            this.panelChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelZoom)).EndInit();
            this.panelZoom.ResumeLayout(false);
            this.panelZoom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public ControlLineChart()
        {
            InitializeComponent();
        }

        public DevExpress.XtraCharts.ChartControl Chart
        {
            get { return chartLine; }
        }

        public int Range
        {
            get { return numChartPoints; }
            // A negative value becomes 100, and any value is then capped at the point count. For
            // example, -5 with 40 points gives 40. The chart is then redrawn from the end of the
            // data.
            set
            {
                numChartPoints = value;
                if (numChartPoints < 0)
                {
                    numChartPoints = 100;
                }
                if (numChartPoints > numPoints)
                {
                    numChartPoints = numPoints;
                }
                UpdateChart();
            }
        }
           
        public int ScrollPos
        {
            get { return iScrollPos - numChartPoints; }
            set { ScrollChart(value); }
        }

        public bool ShowZoom
        {
            get { return panelZoom.Visible; }
            set { panelZoom.Visible = value; }
        }

        private void ControlLineChart_Load(object sender, EventArgs e)
        {

        }
          
        /// <summary>
        /// A null array sets the point count to 0, so the window width is capped at 0 and the chart
        /// is left empty.
        /// </summary>
        public void Fill(double[] series)
        {
            dSeries = series;
            if (series != null)
            {
                numPoints = series.Length;
            }
            else
            {
                numPoints = 0;
            }
            ZoomReset();
        }

        /// <summary>
        /// The scroll bar shows only when the window is narrower than the data. The view always
        /// jumps to the end: with 1000 points and width 128, Value is 1000 and points 872 to 999
        /// are drawn. Returns what ShowChart returns.
        /// </summary>
        public bool UpdateChart()
        {
            if (numChartPoints < numPoints)
            {
                hScrollChart.Visible = true;
            }
            else
            {
                hScrollChart.Visible = false;
            }

            hScrollChart.Minimum = (int)(0);
            hScrollChart.Maximum = (1 * numPoints);
            hScrollChart.LargeChange = (1 * numChartPoints);
            hScrollChart.Value = (1 * numPoints);
            int endPt = hScrollChart.Value;
            iScrollPos = endPt;
            int beginPt = endPt - numChartPoints;
            bool ok = ShowChart(beginPt, endPt);
            return ok;
        }

        /// <summary>
        /// Draws the half-open index range [ptBegin, ptEnd) and sets the X axis to span it. The
        /// series is cleared first, so an empty or reversed range leaves the chart blank and
        /// returns false.
        /// </summary>
        private bool ShowChart(int ptBegin, int ptEnd)
        {
            chartLine.Series.BeginUpdate();
            {
                try
                {
                    int iCurPt;

                    int num = ptEnd - ptBegin;
                    Series series1 = this.chartLine.Series[0];
                    series1.Points.Clear();
                    if (num <= 0)
                    {
                        return false;
                    }

                    XYDiagram diagram = (XYDiagram)chartLine.Diagram;
                    diagram.AxisX.Range.SetMinMaxValues(ptBegin, ptBegin + num);

                    double max = double.MinValue;
                    double min = double.MaxValue;
                    int iPt;
                    double dY;
                  
                    series1.Points.BeginUpdate();
                    {
                        for (iPt = 0; iPt < num; iPt++)
                        {
                            // Each point has its own try, so an index outside dSeries is logged
                            // and the loop moves on to the next point.
                            try
                            {
                                iCurPt = ptBegin + iPt;
                                dY = dSeries[iCurPt];

                                // Zero values are neither plotted nor counted in the Y limits.
                                if (dY != 0)
                                {
                                    {
                                        SeriesPoint sp = new SeriesPoint(iCurPt, dY);
                                        series1.Points.Add(sp);

                                        if (dY > max)
                                        {
                                            max = dY;
                                        }
                                        if (dY < min)
                                        {
                                            min = dY;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Debug.Log(ex);
                            }
                        }
                        series1.Points.EndUpdate();

                        // Set y-axis limits
                        double yMargin;
                        // The Y axis changes only when at least two different nonzero values were
                        // plotted. The margin is 2% of the span: with min 10 and max 60 the margin
                        // is 1, so the axis runs from 9 to 61.
                        if (max > min)
                        {
                            yMargin = (max - min) / 50;
                            diagram.AxisY.Range.SetMinMaxValues(min - yMargin, max + yMargin);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.Log(ex);
                    return false;
                }
                finally
                {
                    // Pairs the series BeginUpdate on every path, including the early return.
                    chartLine.Series.EndUpdate();
                }
            }
            
            return true;
        }

        /// <summary>
        /// Halves the width with a floor of 2, so 5 becomes 2; CanZoomIn uses the same floor. The
        /// track bar is not moved.
        /// </summary>
        public void ZoomIn()
        {
            numChartPoints /= 2;
            if (numChartPoints < 2)
            {
                numChartPoints = 2;
            }

            UpdateChart();
        }

        public bool CanZoomIn()
        {
            return (numChartPoints > 2);
        }

        /// <summary>
        /// Doubles the width, capped at the point count; CanZoomOut tests the same cap.
        /// </summary>
        public void ZoomOut()
        {
            numChartPoints *= 2;
            if (numChartPoints > numPoints)
            {
                numChartPoints = numPoints;
            }

            UpdateChart();
        }

        public bool CanZoomOut()
        {
            return (numChartPoints < numPoints);
        }

        public void ZoomReset()
        {
            // The track bar runs from 0 to this value, or to at least 1. Its start position is the
            // smaller of 7 and half this value.
            int max = CynoNo.Util.Math.MaxPow2(numPoints);

            // Axis allows {0,1} when there are 2 points
            trackZoom.Properties.Maximum = System.Math.Max(1, max);
            trackZoom.Properties.Minimum = 0;

            // Setting Value may raise EditValueChanged, which sees false and returns. bUserUpdate
            // is set back to true afterwards in case the value did not change and no event was
            // raised.
            bUserUpdate = false;
            int i = System.Math.Min(7, max / 2);

            trackZoom.Value = i;
            bUserUpdate = true;

            // Uses the same Pow2 mapping and point-count cap as the track handler, so the slider
            // and the width agree.
            numChartPoints = CynoNo.Util.Math.Pow2(i);
            if (numChartPoints > numPoints)
            {
                numChartPoints = numPoints;
            }

            UpdateChart();
        }

        private void trackZoom_EditValueChanged(object sender, EventArgs e)
        {
            if (bUserUpdate != true)
            {
                bUserUpdate = true;
                return;
            }    

            int value = Convert.ToInt32(trackZoom.Value);

            numChartPoints = CynoNo.Util.Math.Pow2(value);
            if (numChartPoints > numPoints)
            {
                numChartPoints = numPoints;
            }

            UpdateChart();
        }

        private void hScrollChart_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            ScrollChart(e.NewValue);
        }

        /// <summary>
        /// The incoming position is a window start. It is turned into a window end and clamped
        /// between the width and the point count. For example, with width 100 and 1000 points, 950
        /// becomes 1050 and then 1000, so points 900 to 999 are shown. The chart is redrawn only
        /// when the end changes.
        /// </summary>
        private void ScrollChart(int sPos)
        {
            sPos += numChartPoints;

            if (sPos > numPoints)
            {
                sPos = numPoints;
            }
            if (sPos < (numChartPoints))
            {
                sPos = numChartPoints;
            }

            if (sPos != iScrollPos)
            {
                hScrollChart.Value = sPos;
                ShowChart(sPos - numChartPoints, sPos);
                iScrollPos = sPos;
            }
        }
    }
}
