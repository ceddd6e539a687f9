/*
 * Draws a lag plot by rebuilding the chart on each Fill call. Every consecutive pair of lagged
 * points becomes its own two-point line series, coloured by Spectrum from green at the start of
 * the series to red at the end. Fill stores the clamped lag for the Lag property before drawing,
 * and returns false when it rejects the input or catches an exception.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CynoNo.Fusion.Studio
{
  public class ControlLagPlot : DevExpress.XtraEditors.XtraUserControl
  {
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraCharts.ChartControl chartLagPlot;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
      DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
      DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
      DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
      DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
      this.chartLagPlot = new DevExpress.XtraCharts.ChartControl();
      ((System.ComponentModel.ISupportInitialize)(this.chartLagPlot)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
      this.SuspendLayout();
      // 
      // chartLagPlot
      // 
      this.chartLagPlot.AppearanceName = "Dark";
      xyDiagram1.AxisY.GridLines.Visible = false;
      this.chartLagPlot.Diagram = xyDiagram1;
      this.chartLagPlot.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chartLagPlot.Legend.Border.Visible = false;
      this.chartLagPlot.Legend.Visible = false;
      this.chartLagPlot.Location = new System.Drawing.Point(0, 0);
      this.chartLagPlot.Name = "chartLagPlot";
      series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
      pointSeriesLabel1.Visible = false;
      series1.Label = pointSeriesLabel1;
      series1.View = lineSeriesView1;
      series1.Name = "Series 1";
      this.chartLagPlot.Series.AddRange(new DevExpress.XtraCharts.Series[] { series1 });
      this.chartLagPlot.SeriesTemplate.View = lineSeriesView2;
      this.chartLagPlot.Size = new System.Drawing.Size(339, 239);
      this.chartLagPlot.TabIndex = 1;
      // 
      // ControlLagPlot
      // 
      this.Controls.Add(this.chartLagPlot);
      this.Name = "ControlLagPlot";
      this.Size = new System.Drawing.Size(339, 239);
      ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chartLagPlot)).EndInit();
      this.ResumeLayout(false);
    }

    public ControlLagPlot()
    {
      this.InitializeComponent();
    }

    private int iLag = 1;

    public int Lag
    {
      get
      {
        return this.iLag;
      }
    }

    public bool Fill(double[] series, int lag)
    {
      this.chartLagPlot.Series.Clear();

      if (series == null) return false;
      if (series.Length < 3) return false;

      // The stored lag is the clamped value, so Lag can differ from the argument; for example, 0
      // is stored as 1.
      if (lag <= 0) lag = 1;
      if (lag > series.Length - 2) lag = series.Length - 2;
      this.iLag = lag;

      bool bRet = true;
      // Batches the series additions so the chart redraws once, at EndUpdate, which runs after
      // both success and a logged failure.
      this.chartLagPlot.Series.BeginUpdate();
      try
      {
        for (int i = 0; i < series.Length - lag - 1; i++)
        {
          DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series(i.ToString(),
            DevExpress.XtraCharts.ViewType.Line);
          ((DevExpress.XtraCharts.LineSeriesView)series1.View).LineStyle.Thickness = 1;
          ((DevExpress.XtraCharts.LineSeriesView)series1.View).LineMarkerOptions.Size = 2;
          ((DevExpress.XtraCharts.LineSeriesView)series1.View).Color = this.Spectrum((double)i, (double)(series.Length - lag - 1));
          series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
          series1.Label.Visible = false;
          // X is the value lag steps ahead and Y is the current value; with lag 2 and i 0, the
          // segment runs from (series[2], series[0]) to (series[3], series[1]).
          DevExpress.XtraCharts.SeriesPoint pointThis =
            new DevExpress.XtraCharts.SeriesPoint(series[i + lag], new[] { series[i] });
          series1.Points.Add(pointThis);
          DevExpress.XtraCharts.SeriesPoint pointNext =
            new DevExpress.XtraCharts.SeriesPoint(series[i + lag + 1], new[] { series[i + 1] });
          series1.Points.Add(pointNext);
          this.chartLagPlot.Series.Add(series1);
        }
      }
      catch (Exception ex)
      {
        // Series added before the exception stay on the chart.
        CynoNo.Util.Debug.Log(ex);
        bRet = false;
      }
      this.chartLagPlot.Series.EndUpdate();
      return bRet;
    }

    public System.Drawing.Color Spectrum(double dVal, double dMax)
    {
      // A zero dMax skips the scaling, so the raw value is only clamped. Spectrum(25, 100) gives
      // 0.25, which yields green 255 and red 127; 0.75 yields red 255 and green 127.
      if (dMax != 0.0) dVal = dVal / dMax;
      if (dVal > 1.0) dVal = 1.0;
      if (dVal < 0.0) dVal = 0.0;

      int red = 0, green = 0;
      if (dVal > 0.50)
      {
        red = 255;
        green = (int)(255.0 * (1 - 2 * (dVal - 0.5)));
      }
      else
      {
        green = 255;
        red = (int)(2 * 255.0 * dVal);
      }

      return System.Drawing.Color.FromArgb(255, red, green, 0);
    }
  }
}
