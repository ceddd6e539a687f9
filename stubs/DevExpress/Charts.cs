// Stand-in for DevExpress.XtraCharts (model): series, points, views, diagrams, panes, axes, constant lines, indicators.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace DevExpress.XtraCharts
{
    public enum ScaleType { Qualitative, Numerical, DateTime, Auto }
    public enum ViewType { Bar, Point, Line, Area, Stock, CandleStick, SwiftPlot, ManhattanBar }
    public enum DateTimeMeasurementUnit { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }
    public enum DateTimeFormat { ShortDate, LongDate, ShortTime, LongTime, General, MonthAndDay, MonthAndYear, QuarterAndYear, Custom }
    public enum DashStyle { Empty, Solid, Dash, Dot, DashDot, DashDotDot }
    public enum MarkerKind { Square, Diamond, Triangle, InvertedTriangle, Circle, Plus, Cross, Star, Pentagon, Hexagon }
    public enum MovingAverageKind { MovingAverage, Envelope, MovingAverageAndEnvelope }
    public enum FibonacciIndicatorKind { FibonacciArcs, FibonacciFans, FibonacciRetracement }
    public enum ValueLevel { Value, Value_1, Value_2, Low, High, Open, Close }
    public enum FillMode { Empty, Solid, Gradient, Hatch }
    public enum AxisAlignment { Near, Zero, Far }
    public enum LegendAlignmentHorizontal { LeftOutside, Left, Center, Right, RightOutside }
    public enum LegendAlignmentVertical { TopOutside, Top, Center, Bottom, BottomOutside }
    public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }
    public enum ScaleBreakStyle { Straight, Ragged, Waved }

    // Every chart element; a change repaints the charts.
    public abstract class ChartElement : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { Changed(); }
        protected internal static void Changed() { ChartControl.InvalidateAll(); }
    }

    public class ChartCollection<T> : Collection<T>
    {
        int updating;
        public void AddRange(T[] items) { updating++; foreach (T i in items) Add(i); updating--; ChartElement_Changed(); }
        public void BeginUpdate() { updating++; }
        public void EndUpdate() { updating--; ChartElement_Changed(); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); ChartElement_Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); ChartElement_Changed(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); ChartElement_Changed(); }
        protected override void ClearItems() { base.ClearItems(); ChartElement_Changed(); }
        void ChartElement_Changed() { if (updating == 0) ChartControl.InvalidateAll(); }
    }

    public class RectangleIndents { public int Left { get; set; } public int Right { get; set; } public int Top { get; set; } public int Bottom { get; set; } }
    public class BorderOptions { public bool Visible { get; set; } = true; public Color Color { get; set; } }
    public class ChartLineStyle : ChartElement
    {
        DashStyle dash = DashStyle.Solid; int thickness = 1;
        public DashStyle DashStyle { get { return dash; } set { dash = value; Changed(); } }
        public int Thickness { get { return thickness; } set { thickness = value; Changed(); } }
    }
    public class ChartTitleBase : ChartElement
    {
        string text = ""; bool visible = true;
        public string Text { get { return text; } set { text = value ?? ""; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public Color TextColor { get; set; }
    }
    public class AxisTitle : ChartTitleBase { }
    public class ConstantLineTitle : ChartTitleBase { }
    public class EmptyChartText : ChartTitleBase { }
    public class AxisLabel : ChartElement { public Color TextColor { get; set; } public bool Visible { get; set; } = true; }

    public class Legend : ChartElement
    {
        public bool Visible { get; set; } = true;
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
        public LegendAlignmentVertical AlignmentVertical { get; set; }
        public LegendDirection Direction { get; set; }
        public BorderOptions Border { get; } = new BorderOptions();
        public RectangleIndents Padding { get; } = new RectangleIndents();
        public int HorizontalIndent { get; set; }
        public int VerticalIndent { get; set; }
        public int TextOffset { get; set; }
        public Size MarkerSize { get; set; } = new Size(10, 10);
        public Color BackColor { get; set; }
        public Color TextColor { get; set; }
    }

    public class SeriesLabelBase : ChartElement
    {
        public bool Visible { get; set; } = true;
        public bool LineVisible { get; set; }
        public Color BackColor { get; set; }
        public Color TextColor { get; set; }
        public BorderOptions Border { get; } = new BorderOptions();
    }
    public class PointSeriesLabel : SeriesLabelBase { }
    public class StockSeriesLabel : SeriesLabelBase { }
    public class SideBySideBarSeriesLabel : SeriesLabelBase { }
    public class Bar3DSeriesLabel : SeriesLabelBase { }

    // A point: an argument (number, date or text) and its values (for stock points: low, high, open, close).
    public class SeriesPoint
    {
        double[] values;
        public SeriesPoint(object argument, params double[] values) { ArgumentObject = argument; this.values = values ?? new double[1]; }
        public SeriesPoint(DateTime argument, params double[] values) : this((object)argument, values) { }
        public SeriesPoint(double argument, params double[] values) : this((object)argument, values) { }
        internal object ArgumentObject { get; private set; }
        public object Tag { get; set; }
        public double[] Values { get { return values; } set { values = value; ChartElement.Changed(); } }
        public string Argument { get { return Convert.ToString(ArgumentObject, CultureInfo.CurrentCulture); } set { ArgumentObject = value; } }
        public DateTime DateTimeArgument { get { return ArgumentObject is DateTime ? (DateTime)ArgumentObject : DateTime.MinValue; } set { ArgumentObject = value; } }

        // The argument on a numeric scale (dates as OLE days).
        internal double X { get { return ArgumentObject is DateTime ? ((DateTime)ArgumentObject).ToOADate() : ArgumentObject == null ? 0 : Convert.ToDouble(ArgumentObject, CultureInfo.InvariantCulture); } }

        internal double Level(ValueLevel level)
        {
            if (values.Length < 4) return values.Length > 0 ? values[0] : double.NaN;
            switch (level)
            {
                case ValueLevel.Low: return values[0];
                case ValueLevel.High: return values[1];
                case ValueLevel.Open: return values[2];
                default: return values[3];
            }
        }
    }

    public class SeriesPointCollection : ChartCollection<SeriesPoint> { }

    public class SeriesBase : ChartElement
    {
        SeriesViewBase view; bool visible = true;
        public SeriesBase() { View = new SideBySideBarSeriesView(); }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public SeriesLabelBase Label { get; set; } = new PointSeriesLabel();
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public SeriesViewBase View { get { return view; } set { view = value; if (view != null) view.Owner = this; Changed(); } }
        internal ChartControl Chart { get; set; }
    }

    public class SeriesTemplate : SeriesBase { }

    public class Series : SeriesBase
    {
        public Series() { }
        public Series(string name, ViewType viewType)
        {
            Name = name;
            switch (viewType)
            {
                case ViewType.Line: View = new LineSeriesView(); break;
                case ViewType.Point: View = new PointSeriesView(); break;
                case ViewType.Stock: View = new StockSeriesView(); break;
                case ViewType.CandleStick: View = new CandleStickSeriesView(); break;
                case ViewType.SwiftPlot: View = new SwiftPlotSeriesView(); break;
                case ViewType.ManhattanBar: View = new ManhattanBarSeriesView(); break;
                // ViewType.Bar and ViewType.Area both land here, so in this stub an area series
                // gets a side-by-side bar view, while DevExpress gives ViewType.Area an area view.
                default: View = new SideBySideBarSeriesView(); break;
            }
        }
        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public string LegendText { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public override string ToString() { return Name; }
    }

    public class SeriesCollection : ChartCollection<Series>
    {
        readonly ChartControl chart;
        internal SeriesCollection(ChartControl chart) { this.chart = chart; }
        public Series this[string name] { get { return this.FirstOrDefault(s => s.Name == name); } }
        protected override void InsertItem(int index, Series item) { item.Chart = chart; base.InsertItem(index, item); }
    }

    // Views: how a series is drawn.
    public abstract class SeriesViewBase : ChartElement
    {
        Color color;
        public Color Color { get { return color; } set { color = value; Changed(); } }
        internal SeriesBase Owner { get; set; }
    }

    public class MarkerOptions : ChartElement
    {
        public MarkerKind Kind { get; set; } = MarkerKind.Circle;
        public int Size { get; set; } = 8;
        public bool Visible { get; set; } = true;
        public Color Color { get; set; }
    }
    public class FillStyle : ChartElement { public FillMode FillMode { get; set; } = FillMode.Solid; }

    public class IndicatorCollection : ChartCollection<Indicator>
    {
        readonly XYDiagram2DSeriesViewBase view;
        internal IndicatorCollection(XYDiagram2DSeriesViewBase view) { this.view = view; }
        protected override void InsertItem(int index, Indicator item) { item.View = view; base.InsertItem(index, item); }
    }

    public abstract class XYDiagram2DSeriesViewBase : SeriesViewBase
    {
        XYDiagramPaneBase pane; Axis2D axisY;
        protected XYDiagram2DSeriesViewBase() { Indicators = new IndicatorCollection(this); }
        public IndicatorCollection Indicators { get; }
        public string PaneName { get; set; }
        public string AxisYName { get; set; }
        XYDiagram2D Diagram { get { return Owner?.Chart?.Diagram as XYDiagram2D; } }

        // The pane set, else the one named, else the default pane.
        public XYDiagramPaneBase Pane
        {
            get { return pane ?? (PaneName != null ? (XYDiagramPaneBase)Diagram?.Panes.GetPaneByName(PaneName) : null) ?? Diagram?.DefaultPane; }
            set { pane = value; PaneName = value?.Name; Changed(); }
        }
        public Axis2D AxisY
        {
            get { return axisY ?? (AxisYName != null ? Diagram?.SecondaryAxesY.GetAxisByName(AxisYName) : null) ?? Diagram?.PrimaryAxisY; }
            set { axisY = value; AxisYName = value?.Name; Changed(); }
        }
    }

    public class PointSeriesView : XYDiagram2DSeriesViewBase
    {
        public MarkerOptions PointMarkerOptions { get; } = new MarkerOptions();
    }
    public class LineSeriesView : PointSeriesView
    {
        public ChartLineStyle LineStyle { get; } = new ChartLineStyle();
        public MarkerOptions LineMarkerOptions { get { return PointMarkerOptions; } }
    }
    public class SwiftPlotSeriesView : XYDiagram2DSeriesViewBase
    {
        public ChartLineStyle LineStyle { get; } = new ChartLineStyle();
    }
    public class BarSeriesView : XYDiagram2DSeriesViewBase
    {
        public double BarWidth { get; set; } = 0.6;
        public FillStyle FillStyle { get; } = new FillStyle();
    }
    public class SideBySideBarSeriesView : BarSeriesView { }
    public abstract class FinancialSeriesViewBase : XYDiagram2DSeriesViewBase
    {
        public double LevelLineLength { get; set; } = 0.25;
        public int LineThickness { get; set; } = 1;
    }
    public class StockSeriesView : FinancialSeriesViewBase { }
    public class CandleStickSeriesView : FinancialSeriesViewBase { }
    public class ManhattanBarSeriesView : SeriesViewBase
    {
        public FillStyle FillStyle { get; } = new FillStyle();
    }

    // Indicators drawn over a series from its points (see ChartControl for the arithmetic).
    public abstract class Indicator : ChartElement
    {
        bool visible = true; Color color;
        public string Name { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool ShowInLegend { get; set; } = true;
        public string LegendText { get; set; }
        public Color Color { get { return color; } set { color = value; Changed(); } }
        public ChartLineStyle LineStyle { get; } = new ChartLineStyle();
        public XYDiagram2DSeriesViewBase View { get; internal set; }
        public override string ToString() { return Name; }
    }

    public class FinancialIndicatorPoint : ChartElement
    {
        object argument;
        public object Argument { get { return argument; } set { argument = value; Changed(); } }
        public ValueLevel ValueLevel { get; set; } = ValueLevel.Value;
    }

    public abstract class FinancialIndicator : Indicator
    {
        public FinancialIndicatorPoint Point1 { get; } = new FinancialIndicatorPoint();
        public FinancialIndicatorPoint Point2 { get; } = new FinancialIndicatorPoint();
    }

    public class TrendLine : FinancialIndicator
    {
        public bool ExtrapolateToInfinity { get; set; } = true;
    }

    public class FibonacciIndicatorLabel : ChartElement { public bool Visible { get; set; } = true; }

    public class FibonacciIndicator : FinancialIndicator
    {
        public FibonacciIndicator(FibonacciIndicatorKind kind) { Kind = kind; ShowLevel100 = kind == FibonacciIndicatorKind.FibonacciArcs; }
        public FibonacciIndicatorKind Kind { get; set; }
        public bool ShowLevel0 { get; set; }
        public bool ShowLevel23_6 { get; set; }
        public bool ShowLevel76_4 { get; set; }
        public bool ShowLevel100 { get; set; }
        public bool ShowAdditionalLevels { get; set; }
        public Color BaseLevelColor { get; set; }
        public FibonacciIndicatorLabel Label { get; } = new FibonacciIndicatorLabel();

        // Ratios of the levels shown for the kind.
        internal double[] Levels()
        {
            List<double> l = new List<double>();
            if (ShowLevel0 && Kind != FibonacciIndicatorKind.FibonacciArcs) l.Add(0);
            if (ShowLevel23_6) l.Add(0.236);
            l.AddRange(new[] { 0.382, 0.5, 0.618 });
            if (ShowLevel76_4) l.Add(0.764);
            if (ShowLevel100 || Kind == FibonacciIndicatorKind.FibonacciRetracement) l.Add(1);
            if (Kind == FibonacciIndicatorKind.FibonacciRetracement) { l.Insert(0, 0); if (ShowAdditionalLevels) l.AddRange(new[] { 1.618, 2.618, 4.236 }); }
            return l.ToArray();
        }
    }

    public abstract class SingleLevelIndicator : Indicator
    {
        public ValueLevel ValueLevel { get; set; } = ValueLevel.Value;
    }

    public class RegressionLine : SingleLevelIndicator
    {
    }

    public abstract class MovingAverage : SingleLevelIndicator
    {
        protected MovingAverage(string name) { Name = name; }
        public int PointsCount { get; set; } = 5;
        public MovingAverageKind Kind { get; set; }
        public double EnvelopePercent { get; set; } = 10;
        public Color EnvelopeColor { get; set; }
        public ChartLineStyle EnvelopeLineStyle { get; } = new ChartLineStyle();

        // The average at each point from the PointsCount-th on (NaN before).
        internal abstract double[] Calculate(double[] v);

        internal static double[] Sma(double[] v, int n)
        {
            double[] r = Enumerable.Repeat(double.NaN, v.Length).ToArray();
            double sum = 0;
            for (int i = 0; i < v.Length; i++)
            {
                sum += v[i];
                if (i >= n) sum -= v[i - n];
                if (i >= n - 1) r[i] = sum / n;
            }
            return r;
        }
    }

    public class SimpleMovingAverage : MovingAverage
    {
        public SimpleMovingAverage(string name) : base(name) { }
        internal override double[] Calculate(double[] v) { return Sma(v, Math.Max(1, PointsCount)); }
    }

    public class ExponentialMovingAverage : MovingAverage
    {
        public ExponentialMovingAverage(string name) : base(name) { }
        // Seeded with the simple average of the first PointsCount values, then k = 2 / (n + 1).
        internal override double[] Calculate(double[] v)
        {
            int n = Math.Max(1, PointsCount);
            double[] r = Sma(v, n);
            double k = 2.0 / (n + 1);
            for (int i = n; i < v.Length; i++) r[i] = r[i - 1] + k * (v[i] - r[i - 1]);
            return r;
        }
    }

    public class WeightedMovingAverage : MovingAverage
    {
        public WeightedMovingAverage(string name) : base(name) { }
        // Weights 1..n, the latest value weighing most.
        internal override double[] Calculate(double[] v)
        {
            int n = Math.Max(1, PointsCount);
            double[] r = Enumerable.Repeat(double.NaN, v.Length).ToArray();
            double div = n * (n + 1) / 2.0;
            for (int i = n - 1; i < v.Length; i++)
            {
                double s = 0;
                for (int j = 0; j < n; j++) s += v[i - j] * (n - j);
                r[i] = s / div;
            }
            return r;
        }
    }

    public class TriangularMovingAverage : MovingAverage
    {
        public TriangularMovingAverage(string name) : base(name) { }
        // A simple average of simple averages: periods ceil((n+1)/2) then floor((n+1)/2).
        internal override double[] Calculate(double[] v)
        {
            int n = Math.Max(1, PointsCount);
            int n1 = (n + 2) / 2, n2 = (n + 1) / 2;
            double[] first = Sma(v, n1);
            double[] tail = first.Skip(n1 - 1).ToArray();
            double[] second = Sma(tail, n2);
            double[] r = Enumerable.Repeat(double.NaN, v.Length).ToArray();
            for (int i = 0; i < second.Length; i++) r[i + n1 - 1] = second[i];
            return r;
        }
    }

    // Diagrams, panes and axes.
    public abstract class Diagram : ChartElement
    {
        internal ChartControl Chart { get; set; }
    }

    public abstract class XYDiagramPaneBase : ChartElement
    {
        bool visible = true;
        public string Name { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public double Weight { get; set; } = 1;
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
    }
    public class XYDiagramPane : XYDiagramPaneBase
    {
        public int PaneID { get; set; }
    }
    public class XYDiagramDefaultPane : XYDiagramPaneBase { }

    public class XYDiagramPaneCollection : ChartCollection<XYDiagramPane>
    {
        public XYDiagramPane GetPaneByName(string name) { return this.FirstOrDefault(p => p.Name == name); }
    }

    public class SecondaryAxisCollection<T> : ChartCollection<T> where T : Axis
    {
        readonly XYDiagram2D diagram;
        internal SecondaryAxisCollection(XYDiagram2D diagram) { this.diagram = diagram; }
        public T GetAxisByName(string name) { return this.FirstOrDefault(a => a.Name == name); }
        protected override void InsertItem(int index, T item) { item.Diagram = diagram; base.InsertItem(index, item); }
    }

    public abstract class XYDiagram2D : Diagram
    {
        protected XYDiagram2D()
        {
            SecondaryAxesX = new SecondaryAxisCollection<SecondaryAxisX>(this);
            SecondaryAxesY = new SecondaryAxisCollection<SecondaryAxisY>(this);
        }
        public XYDiagramPaneCollection Panes { get; } = new XYDiagramPaneCollection();
        public XYDiagramDefaultPane DefaultPane { get; } = new XYDiagramDefaultPane { Name = "Default Pane" };
        public SecondaryAxisCollection<SecondaryAxisX> SecondaryAxesX { get; }
        public SecondaryAxisCollection<SecondaryAxisY> SecondaryAxesY { get; }
        internal abstract Axis PrimaryAxisX { get; }
        internal abstract Axis PrimaryAxisY { get; }
    }

    public class XYDiagram : XYDiagram2D
    {
        public XYDiagram() { AxisX = new AxisX { Diagram = this }; AxisY = new AxisY { Diagram = this }; }
        public AxisX AxisX { get; }
        public AxisY AxisY { get; }
        internal override Axis PrimaryAxisX { get { return AxisX; } }
        internal override Axis PrimaryAxisY { get { return AxisY; } }
    }

    public class SwiftPlotDiagram : XYDiagram2D
    {
        public SwiftPlotDiagram() { AxisX = new SwiftPlotDiagramAxisX { Diagram = this }; AxisY = new SwiftPlotDiagramAxisY { Diagram = this }; }
        public SwiftPlotDiagramAxisX AxisX { get; }
        public SwiftPlotDiagramAxisY AxisY { get; }
        internal override Axis PrimaryAxisX { get { return AxisX; } }
        internal override Axis PrimaryAxisY { get { return AxisY; } }
    }

    // A 3D diagram: drawn flat, like an XY diagram with one pane.
    public class XYDiagram3D : Diagram
    {
        /// <summary>
        /// Neither 3D axis gets its Range.Axis set, so an automatic range here reports 0 for both
        /// its minimum and maximum instead of spanning the data, as DevExpress 3D axis ranges do.
        /// </summary>
        public XYDiagram3D() { AxisX = new Axis3D(); AxisY = new Axis3D(); }
        public Axis3D AxisX { get; }
        public Axis3D AxisY { get; }
        public string RotationMatrixSerializable { get; set; }
        public int PlaneDepthFixed { get; set; }
    }

    public class GridLines : ChartElement
    {
        public bool Visible { get; set; }
        public bool MinorVisible { get; set; }
        public Color Color { get; set; }
        public Color MinorColor { get; set; }
    }

    public class DateTimeOptions : ChartElement
    {
        public DateTimeFormat Format { get; set; } = DateTimeFormat.ShortDate;
        public string FormatString { get; set; } = "";

        internal string Text(DateTime d)
        {
            switch (Format)
            {
                case DateTimeFormat.Custom: return d.ToString(string.IsNullOrEmpty(FormatString) ? "g" : FormatString);
                case DateTimeFormat.General: return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString("g");
                case DateTimeFormat.LongDate: return d.ToLongDateString();
                case DateTimeFormat.ShortTime: return d.ToShortTimeString();
                case DateTimeFormat.LongTime: return d.ToLongTimeString();
                case DateTimeFormat.MonthAndDay: return d.ToString("M");
                case DateTimeFormat.MonthAndYear: return d.ToString("Y");
                // DateTimeFormat.QuarterAndYear falls through to the short date here, while
                // DevExpress labels such dates with their quarter and year.
                default: return d.ToShortDateString();
            }
        }
    }

    public class ScrollingRange : ChartElement { public bool SideMarginsEnabled { get; set; } = true; }

    // Axis range: automatic (from the series' data) or set; internal values are numbers (dates as OLE days).
    public class Range : ChartElement
    {
        bool auto = true; double min, max;
        internal Axis Axis { get; set; }
        public bool Auto { get { return auto; } set { auto = value; Changed(); } }
        public bool SideMarginsEnabled { get; set; } = true;
        public bool AlwaysShowZeroLevel { get; set; } = true;
        public ScrollingRange ScrollingRange { get; } = new ScrollingRange();

        public double MinValueInternal { get { return Current().Item1; } set { SetInternalMinMaxValues(value, Math.Max(value, MaxValueInternal)); } }
        public double MaxValueInternal { get { return Current().Item2; } set { SetInternalMinMaxValues(Math.Min(value, MinValueInternal), value); } }
        public object MinValue { get { return External(MinValueInternal); } set { SetMinMaxValues(value, MaxValue); } }
        public object MaxValue { get { return External(MaxValueInternal); } set { SetMinMaxValues(MinValue, value); } }

        public void SetMinMaxValues(object minValue, object maxValue) { SetInternalMinMaxValues(Internal(minValue), Internal(maxValue)); }
        public void SetInternalMinMaxValues(double minValue, double maxValue) { min = minValue; max = maxValue; auto = false; Changed(); }

        internal Tuple<double, double> Current() { return auto && Axis != null ? Axis.DataRange() : Tuple.Create(min, max); }
        internal static double Internal(object v) { return v is DateTime ? ((DateTime)v).ToOADate() : Convert.ToDouble(v, CultureInfo.InvariantCulture); }
        object External(double v) { return Axis != null && Axis.IsDateTime() ? (object)DateTime.FromOADate(Math.Max(-657434, Math.Min(2958465, v))) : v; }
    }

    public class ConstantLine : ChartElement
    {
        object axisValue = 0.0; bool visible = true; Color color;
        public string Name { get; set; }
        public object AxisValue { get { return axisValue; } set { axisValue = value; Changed(); } }
        public string AxisValueSerializable { get { return Convert.ToString(axisValue, CultureInfo.InvariantCulture); } set { double d; axisValue = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : value; } }
        public Color Color { get { return color; } set { color = value; Changed(); } }
        public bool ShowInLegend { get; set; } = true;
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public ConstantLineTitle Title { get; } = new ConstantLineTitle();
        public ChartLineStyle LineStyle { get; } = new ChartLineStyle();
    }

    public class ConstantLineCollection : ChartCollection<ConstantLine>
    {
        public ConstantLine GetConstantLineByName(string name) { return this.FirstOrDefault(c => c.Name == name); }
    }

    public class ScaleBreak : ChartElement
    {
        public string Name { get; set; }
        public object Edge1 { get; set; }
        public object Edge2 { get; set; }
        public bool Visible { get; set; } = true;
    }
    public class ScaleBreakCollection : ChartCollection<ScaleBreak> { }
    public class ScaleBreakOptions : ChartElement
    {
        public ScaleBreakStyle Style { get; set; } = ScaleBreakStyle.Ragged;
        public int SizeInPixels { get; set; } = 10;
        public Color Color { get; set; }
    }

    public class KnownDate
    {
        public KnownDate(string name, DateTime date) { Name = name; Date = date; }
        public string Name { get; }
        public DateTime Date { get; }
    }
    public class KnownDateCollection : ChartCollection<KnownDate> { }
    public class WorkdaysOptions : ChartElement
    {
        public KnownDateCollection Holidays { get; } = new KnownDateCollection();
        public KnownDateCollection ExactWorkdays { get; } = new KnownDateCollection();
    }

    public abstract class AxisBase : ChartElement
    {
        bool visible = true;
        protected AxisBase() { Range = new Range(); }
        public string Name { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public Range Range { get; }
        public AxisLabel Label { get; } = new AxisLabel();
        public AxisTitle Title { get; } = new AxisTitle();
        public GridLines GridLines { get; } = new GridLines();
        public Color Color { get; set; }
        public bool Interlaced { get; set; }
        public Color InterlacedColor { get; set; }
        public DateTimeOptions DateTimeOptions { get; } = new DateTimeOptions();
        public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; } = DateTimeMeasurementUnit.Day;
        public DateTimeMeasurementUnit DateTimeGridAlignment { get; set; } = DateTimeMeasurementUnit.Day;
    }

    public class Axis3D : AxisBase { }

    public abstract class Axis2D : AxisBase
    {
        public ConstantLineCollection ConstantLines { get; } = new ConstantLineCollection();
        public AxisAlignment Alignment { get; set; }
        public string VisibleInPanesSerializable { get; set; }
    }

    public abstract class Axis : Axis2D
    {
        protected Axis() { Range.Axis = this; }
        public ScaleBreakCollection ScaleBreaks { get; } = new ScaleBreakCollection();
        public ScaleBreakOptions ScaleBreakOptions { get; } = new ScaleBreakOptions();
        public WorkdaysOptions WorkdaysOptions { get; } = new WorkdaysOptions();
        public bool WorkdaysOnly { get; set; }
        internal XYDiagram2D Diagram { get; set; }
        internal virtual bool IsX { get { return false; } }

        // Series drawn against this axis (visible, in shown panes).
        internal IEnumerable<SeriesBase> Series()
        {
            ChartControl chart = Diagram?.Chart;
            if (chart == null) return Enumerable.Empty<SeriesBase>();
            return chart.Series.Where(s => s.Visible && s.View is XYDiagram2DSeriesViewBase).Where(s =>
            {
                XYDiagram2DSeriesViewBase v = (XYDiagram2DSeriesViewBase)s.View;
                return IsX || (v.AxisY == this && v.Pane != null && v.Pane.Visible);
            });
        }

        internal bool IsDateTime()
        {
            SeriesBase s = Series().FirstOrDefault(x => x.Points.Count > 0);
            return IsX && s != null && s.Points[0].ArgumentObject is DateTime;
        }

        // Range of the data (values for Y, arguments for X), with side margins.
        internal Tuple<double, double> DataRange()
        {
            double lo = double.MaxValue, hi = double.MinValue;
            foreach (SeriesBase s in Series())
                foreach (SeriesPoint p in s.Points)
                {
                    if (IsX) { lo = Math.Min(lo, p.X); hi = Math.Max(hi, p.X); continue; }
                    foreach (double v in p.Values) if (!double.IsNaN(v) && !double.IsInfinity(v)) { lo = Math.Min(lo, v); hi = Math.Max(hi, v); }
                }
            if (lo > hi) return Tuple.Create(0.0, 1.0);
            if (!IsX && Range.AlwaysShowZeroLevel) { lo = Math.Min(lo, 0); hi = Math.Max(hi, 0); }
            double margin = hi > lo ? (hi - lo) * (IsX ? 0.01 : 0.05) : Math.Max(1, Math.Abs(hi) * 0.05);
            if (Range.SideMarginsEnabled || hi <= lo) { lo -= margin; hi += margin; }
            return Tuple.Create(lo, hi);
        }
    }

    public class AxisX : Axis { internal override bool IsX { get { return true; } } }
    public class AxisY : Axis { public AxisY() { GridLines.Visible = true; } }
    public class SwiftPlotDiagramAxisX : AxisX { }
    public class SwiftPlotDiagramAxisY : AxisY { }
    public class SecondaryAxisX : AxisX
    {
        public int AxisID { get; set; }
    }
    public class SecondaryAxisY : AxisY
    {
        public int AxisID { get; set; }
    }

    // Hit testing and events.
    public class ChartHitInfo
    {
        internal ChartHitInfo(SeriesBase series, SeriesPoint point, Indicator indicator) { Series = series; SeriesPoint = point; Indicator = indicator; }
        public SeriesBase Series { get; }
        public SeriesPoint SeriesPoint { get; }
        public Indicator Indicator { get; }
        public object[] HitObjects { get { return new object[] { Series, Indicator }.Where(o => o != null).ToArray(); } }
        public object HitObject { get { return (object)Indicator ?? Series; } }
    }

    public class HotTrackEventArgs : EventArgs
    {
        internal HotTrackEventArgs(object obj, object additional, ChartHitInfo hitInfo) { Object = obj; AdditionalObject = additional; HitInfo = hitInfo; }
        public object Object { get; }
        public object AdditionalObject { get; }
        public ChartHitInfo HitInfo { get; }
        public bool Cancel { get; set; }
    }
    public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);

    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        internal CustomDrawSeriesPointEventArgs(SeriesBase series, SeriesPoint point) { Series = series; SeriesPoint = point; }
        public SeriesBase Series { get; }
        public SeriesPoint SeriesPoint { get; }
    }
    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class CustomPaintEventArgs : EventArgs
    {
        internal CustomPaintEventArgs(Graphics graphics, Rectangle bounds) { Graphics = graphics; Bounds = bounds; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
    }
    public delegate void CustomPaintEventHandler(object sender, CustomPaintEventArgs e);
}
