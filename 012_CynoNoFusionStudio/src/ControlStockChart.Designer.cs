namespace CynoNo.Fusion.Studio
{
    partial class ControlStockChart
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.ConstantLine constantLine1 = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.ConstantLine constantLine2 = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.XYDiagramPane xyDiagramPane1 = new DevExpress.XtraCharts.XYDiagramPane();
            DevExpress.XtraCharts.XYDiagramPane xyDiagramPane2 = new DevExpress.XtraCharts.XYDiagramPane();
            DevExpress.XtraCharts.XYDiagramPane xyDiagramPane3 = new DevExpress.XtraCharts.XYDiagramPane();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY1 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY2 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY3 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.ConstantLine constantLine3 = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StockSeriesLabel stockSeriesLabel1 = new DevExpress.XtraCharts.StockSeriesLabel();
            DevExpress.XtraCharts.CandleStickSeriesView candleStickSeriesView1 = new DevExpress.XtraCharts.CandleStickSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StockSeriesLabel stockSeriesLabel2 = new DevExpress.XtraCharts.StockSeriesLabel();
            DevExpress.XtraCharts.StockSeriesView stockSeriesView1 = new DevExpress.XtraCharts.StockSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointSeriesView pointSeriesView1 = new DevExpress.XtraCharts.PointSeriesView();
            DevExpress.XtraCharts.Series series6 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.PointSeriesView pointSeriesView2 = new DevExpress.XtraCharts.PointSeriesView();
            DevExpress.XtraCharts.StockSeriesLabel stockSeriesLabel3 = new DevExpress.XtraCharts.StockSeriesLabel();
            DevExpress.XtraCharts.CandleStickSeriesView candleStickSeriesView2 = new DevExpress.XtraCharts.CandleStickSeriesView();
            this.panelMainChart = new System.Windows.Forms.Panel();
            this.chartPrice = new DevExpress.XtraCharts.ChartControl();
            this.hScrollChart = new DevExpress.XtraEditors.HScrollBar();
            this.toolTipChart = new System.Windows.Forms.ToolTip(this.components);
            this.panelMainChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stockSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(candleStickSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stockSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stockSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stockSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(candleStickSeriesView2)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMainChart
            // 
            this.panelMainChart.Controls.Add(this.chartPrice);
            this.panelMainChart.Controls.Add(this.hScrollChart);
            this.panelMainChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainChart.Location = new System.Drawing.Point(0, 0);
            this.panelMainChart.Name = "panelMainChart";
            this.panelMainChart.Size = new System.Drawing.Size(572, 491);
            this.panelMainChart.TabIndex = 7;
            // 
            // chartPrice
            // 
            this.chartPrice.CacheToMemory = true;
            xyDiagram1.AxisX.GridLines.MinorVisible = true;
            xyDiagram1.AxisX.GridLines.Visible = true;
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.ScaleBreakOptions.SizeInPixels = 0;
            xyDiagram1.AxisX.ScaleBreakOptions.Style = DevExpress.XtraCharts.ScaleBreakStyle.Straight;
            xyDiagram1.AxisX.Title.Text = "";
            xyDiagram1.AxisX.VisibleInPanesSerializable = "2";
            constantLine1.AxisValueSerializable = "1";
            constantLine1.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            constantLine1.Name = "Line Current Price";
            constantLine1.ShowInLegend = false;
            constantLine1.Title.Text = " ";
            constantLine2.AxisValueSerializable = "2";
            constantLine2.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            constantLine2.Name = "Line Last Order";
            constantLine2.ShowInLegend = false;
            constantLine2.Title.Visible = false;
            constantLine2.Visible = false;
            xyDiagram1.AxisY.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] {
            constantLine1,
            constantLine2});
            xyDiagram1.AxisY.GridLines.MinorVisible = true;
            xyDiagram1.AxisY.Interlaced = true;
            xyDiagram1.AxisY.Range.AlwaysShowZeroLevel = false;
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Title.Text = "";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagramPane1.Name = "Indicator";
            xyDiagramPane1.PaneID = 0;
            xyDiagramPane1.Weight = 0.5D;
            xyDiagramPane2.Name = "Filter";
            xyDiagramPane2.PaneID = 1;
            xyDiagramPane2.Weight = 0.5D;
            xyDiagramPane3.Name = "Volume";
            xyDiagramPane3.PaneID = 2;
            xyDiagramPane3.Weight = 0.5D;
            xyDiagram1.Panes.AddRange(new DevExpress.XtraCharts.XYDiagramPane[] {
            xyDiagramPane1,
            xyDiagramPane2,
            xyDiagramPane3});
            secondaryAxisY1.Alignment = DevExpress.XtraCharts.AxisAlignment.Near;
            secondaryAxisY1.AxisID = 0;
            secondaryAxisY1.GridLines.MinorVisible = true;
            secondaryAxisY1.GridLines.Visible = true;
            secondaryAxisY1.Interlaced = true;
            secondaryAxisY1.Name = "AxisIndicator";
            secondaryAxisY1.Range.AlwaysShowZeroLevel = false;
            secondaryAxisY1.Range.ScrollingRange.SideMarginsEnabled = true;
            secondaryAxisY1.Range.SideMarginsEnabled = true;
            secondaryAxisY1.VisibleInPanesSerializable = "0";
            secondaryAxisY2.Alignment = DevExpress.XtraCharts.AxisAlignment.Near;
            secondaryAxisY2.AxisID = 1;
            secondaryAxisY2.GridLines.MinorVisible = true;
            secondaryAxisY2.GridLines.Visible = true;
            secondaryAxisY2.Interlaced = true;
            secondaryAxisY2.Name = "AxisFilter";
            secondaryAxisY2.Range.AlwaysShowZeroLevel = false;
            secondaryAxisY2.Range.ScrollingRange.SideMarginsEnabled = true;
            secondaryAxisY2.Range.SideMarginsEnabled = true;
            secondaryAxisY2.VisibleInPanesSerializable = "1";
            secondaryAxisY3.Alignment = DevExpress.XtraCharts.AxisAlignment.Near;
            secondaryAxisY3.AxisID = 2;
            constantLine3.AxisValueSerializable = "5";
            constantLine3.Color = System.Drawing.Color.Red;
            constantLine3.Name = "Line Current Volume";
            constantLine3.ShowInLegend = false;
            constantLine3.Title.Text = " ";
            secondaryAxisY3.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] {
            constantLine3});
            secondaryAxisY3.GridLines.MinorVisible = true;
            secondaryAxisY3.GridLines.Visible = true;
            secondaryAxisY3.Interlaced = true;
            secondaryAxisY3.Name = "AxisVolume";
            secondaryAxisY3.Range.AlwaysShowZeroLevel = false;
            secondaryAxisY3.Range.ScrollingRange.SideMarginsEnabled = true;
            secondaryAxisY3.Range.SideMarginsEnabled = true;
            secondaryAxisY3.VisibleInPanesSerializable = "2";
            xyDiagram1.SecondaryAxesY.AddRange(new DevExpress.XtraCharts.SecondaryAxisY[] {
            secondaryAxisY1,
            secondaryAxisY2,
            secondaryAxisY3});
            this.chartPrice.Diagram = xyDiagram1;
            this.chartPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartPrice.EmptyChartText.Text = "Not enough data";
            this.chartPrice.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Left;
            this.chartPrice.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.TopOutside;
            this.chartPrice.Legend.Border.Visible = false;
            this.chartPrice.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chartPrice.Legend.HorizontalIndent = 0;
            this.chartPrice.Legend.MarkerSize = new System.Drawing.Size(10, 10);
            this.chartPrice.Legend.Padding.Bottom = 0;
            this.chartPrice.Legend.Padding.Left = 0;
            this.chartPrice.Legend.Padding.Right = 0;
            this.chartPrice.Legend.Padding.Top = 0;
            this.chartPrice.Legend.TextOffset = 0;
            this.chartPrice.Legend.VerticalIndent = 0;
            this.chartPrice.Location = new System.Drawing.Point(0, 0);
            this.chartPrice.Name = "chartPrice";
            this.chartPrice.RefreshDataOnRepaint = false;
            this.chartPrice.RuntimeSelection = true;
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            stockSeriesLabel1.Visible = false;
            series1.Label = stockSeriesLabel1;
            series1.LegendText = "Price";
            series1.Name = "Candle";
            candleStickSeriesView1.Color = System.Drawing.Color.Black;
            candleStickSeriesView1.LineThickness = 1;
            series1.View = candleStickSeriesView1;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            stockSeriesLabel2.Visible = false;
            series2.Label = stockSeriesLabel2;
            series2.LegendText = "Price";
            series2.Name = "Stock";
            series2.View = stockSeriesView1;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            pointSeriesLabel1.LineVisible = true;
            pointSeriesLabel1.Visible = false;
            series3.Label = pointSeriesLabel1;
            series3.LegendText = "Price";
            series3.Name = "Price";
            lineSeriesView1.Color = System.Drawing.Color.Black;
            lineSeriesView1.LineMarkerOptions.Visible = false;
            lineSeriesView1.LineStyle.Thickness = 1;
            series3.View = lineSeriesView1;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            sideBySideBarSeriesLabel1.LineVisible = true;
            sideBySideBarSeriesLabel1.Visible = false;
            series4.Label = sideBySideBarSeriesLabel1;
            series4.Name = "Volume";
            sideBySideBarSeriesView1.AxisYName = "AxisVolume";
            sideBySideBarSeriesView1.PaneName = "Volume";
            series4.View = sideBySideBarSeriesView1;
            series5.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            pointSeriesLabel2.LineVisible = true;
            pointSeriesLabel2.Visible = false;
            series5.Label = pointSeriesLabel2;
            series5.Name = "Indicator";
            series5.ShowInLegend = false;
            pointSeriesView1.AxisYName = "AxisIndicator";
            pointSeriesView1.PaneName = "Indicator";
            pointSeriesView1.PointMarkerOptions.Size = 10;
            series5.View = pointSeriesView1;
            series6.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            pointSeriesLabel3.LineVisible = true;
            pointSeriesLabel3.Visible = false;
            series6.Label = pointSeriesLabel3;
            series6.Name = "Filter";
            series6.ShowInLegend = false;
            pointSeriesView2.AxisYName = "AxisFilter";
            pointSeriesView2.PaneName = "Filter";
            pointSeriesView2.PointMarkerOptions.Size = 10;
            series6.View = pointSeriesView2;
            this.chartPrice.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1,
            series2,
            series3,
            series4,
            series5,
            series6};
            stockSeriesLabel3.Visible = true;
            this.chartPrice.SeriesTemplate.Label = stockSeriesLabel3;
            candleStickSeriesView2.Color = System.Drawing.Color.Black;
            this.chartPrice.SeriesTemplate.View = candleStickSeriesView2;
            this.chartPrice.Size = new System.Drawing.Size(572, 475);
            this.chartPrice.TabIndex = 4;
            this.chartPrice.ObjectSelected += new DevExpress.XtraCharts.HotTrackEventHandler(this.chartPrice_ObjectSelected);
            this.chartPrice.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.chartPrice_ObjectHotTracked);
            this.chartPrice.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chartPrice_CustomDrawSeriesPoint);
            this.chartPrice.CustomPaint += new DevExpress.XtraCharts.CustomPaintEventHandler(this.chartPrice_CustomPaint);
            this.chartPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chartPrice_KeyDown);
            this.chartPrice.MouseHover += new System.EventHandler(this.chartPrice_MouseHover);
            this.chartPrice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartPrice_MouseMove);
            this.chartPrice.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartPrice_MouseUp);
            // 
            // hScrollChart
            // 
            this.hScrollChart.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollChart.Location = new System.Drawing.Point(0, 475);
            this.hScrollChart.Name = "hScrollChart";
            this.hScrollChart.ScrollBarAutoSize = true;
            this.hScrollChart.Size = new System.Drawing.Size(572, 16);
            this.hScrollChart.TabIndex = 3;
            this.hScrollChart.Value = 100;
            this.hScrollChart.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollChart_Scroll);
            // 
            // ControlStockChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMainChart);
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ControlStockChart";
            this.Size = new System.Drawing.Size(572, 491);
            this.Load += new System.EventHandler(this.ControllStockChart_Load);
            this.panelMainChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stockSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(candleStickSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stockSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stockSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stockSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(candleStickSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPrice)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMainChart;
        private DevExpress.XtraCharts.ChartControl chartPrice;
        private DevExpress.XtraEditors.HScrollBar hScrollChart;
        private System.Windows.Forms.ToolTip toolTipChart;
    }
}
