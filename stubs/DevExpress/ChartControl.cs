// Stand-in for DevExpress.XtraCharts.ChartControl: a plain renderer of the chart model (panes, axes, series,
// indicators, constant lines, legend), with hit testing, hot tracking and selection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control, ISupportInitialize
    {
        static readonly List<ChartControl> live = new List<ChartControl>();
        static readonly string[] appearances = { "Default", "Light", "Gray", "Dark" };
        static readonly Dictionary<string, Color[]> palettes = new Dictionary<string, Color[]>
        {
            { "Default", new[] { Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.Goldenrod, Color.MediumPurple, Color.Teal, Color.Crimson, Color.SaddleBrown } },
            { "Office", new[] { Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70) } },
            { "Grayscale", new[] { Color.Black, Color.DimGray, Color.Gray, Color.DarkGray, Color.Silver } },
            { "Nature Colors", new[] { Color.OliveDrab, Color.Sienna, Color.SteelBlue, Color.DarkKhaki, Color.SeaGreen, Color.Peru } },
        };
        Diagram diagram; Color explicitBack; object selected, hot;

        public ChartControl()
        {
            Series = new SeriesCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
        }

        public SeriesCollection Series { get; }
        /// <summary>
        /// SeriesTemplate is only stored in this stub and no series are ever made from it. In
        /// DevExpress it is the pattern for series that are generated automatically from a bound
        /// data source.
        /// </summary>
        public Series[] SeriesSerializable { get { return Series.ToArray(); } set { Series.Clear(); Series.AddRange(value); } }
        public SeriesTemplate SeriesTemplate { get; } = new SeriesTemplate();
        public Legend Legend { get; } = new Legend();
        public EmptyChartText EmptyChartText { get; } = new EmptyChartText();
        public BorderOptions BorderOptions { get; } = new BorderOptions();
        public new RectangleIndents Padding { get; } = new RectangleIndents();
        /// <summary>
        /// CacheToMemory is stored but never read in this stub. In DevExpress it makes the control
        /// keep its rendered chart in a cached image instead of redrawing it each time.
        /// </summary>
        public bool CacheToMemory { get; set; }
        /// <summary>
        /// RefreshDataOnRepaint is stored but never read here, since every paint simply lays out
        /// the points the series hold now. In DevExpress it decides whether data is reloaded from
        /// the data source on each repaint.
        /// </summary>
        public bool RefreshDataOnRepaint { get; set; } = true;
        public bool RuntimeSelection { get; set; }
        public bool RuntimeHitTesting { get; set; } = true;
        public string AppearanceName { get; set; } = "Default";
        public string PaletteName { get; set; } = "Default";
        public event HotTrackEventHandler ObjectSelected;
        public event HotTrackEventHandler ObjectHotTracked;
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
        public event CustomPaintEventHandler CustomPaint;

        public Diagram Diagram
        {
            // When series exist and no diagram is set, this stub always creates an XYDiagram.
            // DevExpress instead picks the diagram type from the view of the first series, so for
            // example a pie view gets a simple diagram rather than an XY one.
            get { if (diagram == null && Series.Count > 0) Diagram = new XYDiagram(); return diagram; }
            set { diagram = value; if (value != null) value.Chart = this; Invalidate(); }
        }

        public override Color BackColor { get { return base.BackColor; } set { explicitBack = value; base.BackColor = value; } }
        /// <summary>
        /// Both lists are fixed and short in this stub. DevExpress ships many more built-in
        /// appearances and palettes, so names valid there may be missing here (an unknown palette
        /// name falls back to the default colours below).
        /// </summary>
        public string[] GetAppearanceNames() { return (string[])appearances.Clone(); }
        public string[] GetPaletteNames() { return palettes.Keys.ToArray(); }
        /// <summary>
        /// This stub only repaints. DevExpress's RefreshData reloads the series from the bound data
        /// source and then repaints.
        /// </summary>
        public void RefreshData() { Invalidate(); }
        public void ClearSelection() { ClearSelection(true); }
        public void ClearSelection(bool clearHotTrack) { selected = null; if (clearHotTrack) hot = null; Invalidate(); }
        /// <summary>
        /// The body is empty in this stub, so nothing is deferred between BeginInit and EndInit,
        /// which only invalidates. DevExpress suspends chart updates during initialization and
        /// applies them at EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        internal static void InvalidateAll() { foreach (ChartControl c in live.ToArray()) c.Invalidate(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); live.Add(this); }
        protected override void OnHandleDestroyed(EventArgs e) { live.Remove(this); base.OnHandleDestroyed(e); }

        bool Dark { get { return AppearanceName == "Dark"; } }
        Color Back { get { return !explicitBack.IsEmpty ? explicitBack : Dark ? Color.FromArgb(32, 32, 32) : AppearanceName == "Gray" ? Color.Gainsboro : Color.White; } }
        Color Fore { get { return Back.GetBrightness() < 0.5f ? Color.WhiteSmoke : Color.Black; } }
        Color SeriesColor(SeriesBase s, int index)
        {
            Color c = s.View?.Color ?? Color.Empty;
            if (!c.IsEmpty) return c;
            Color[] p; if (!palettes.TryGetValue(PaletteName ?? "", out p)) p = palettes["Default"];
            return p[index % p.Length];
        }

        #region Layout: panes, scales and the place of every series and indicator

        // A scale from values to pixels; dates are OLE days; "ordinal" drops gaps (workdays, scale breaks).
        class Scale
        {
            public double Min, Max; public double[] Ordinal; public int From, To;
            double F(double v)
            {
                if (Ordinal == null || Ordinal.Length < 2) return v;
                int i = Array.BinarySearch(Ordinal, v);
                if (i >= 0) return i;
                i = ~i;
                if (i == 0) return (v - Ordinal[0]) / (Ordinal[1] - Ordinal[0]);
                if (i >= Ordinal.Length) { int n = Ordinal.Length - 1; return n + (v - Ordinal[n]) / (Ordinal[n] - Ordinal[n - 1]); }
                return i - 1 + (v - Ordinal[i - 1]) / (Ordinal[i] - Ordinal[i - 1]);
            }
            public float Map(double v)
            {
                double a = F(Min), b = F(Max);
                return b == a ? (From + To) / 2f : (float)(From + (F(v) - a) / (b - a) * (To - From));
            }
        }

        class PaneBox { public XYDiagramPaneBase Pane; public Rectangle Rect; public Dictionary<Axis2D, Scale> Y = new Dictionary<Axis2D, Scale>(); public Axis2D Main; }

        class Layout
        {
            public Rectangle Plot, LegendRect;
            public List<PaneBox> Panes = new List<PaneBox>();
            public Scale X; public Axis AxisX; public bool DateX;
            public Dictionary<SeriesBase, PaneBox> SeriesPane = new Dictionary<SeriesBase, PaneBox>();
            public Dictionary<Indicator, List<PointF[]>> Indicators = new Dictionary<Indicator, List<PointF[]>>();
            public List<Tuple<Indicator, string, PointF>> IndicatorLabels = new List<Tuple<Indicator, string, PointF>>();
        }

        IEnumerable<SeriesBase> Shown() { return Series.Where(s => s.Visible); }

        Layout Compute()
        {
            Layout l = new Layout();
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, Math.Max(1, ClientSize.Width - Padding.Left - Padding.Right), Math.Max(1, ClientSize.Height - Padding.Top - Padding.Bottom));
            List<Series> legendItems = LegendItems();
            if (Legend.Visible && legendItems.Count > 0)
            {
                int h = Font.Height + 6;
                // The legend here is always a single horizontal row across the full width, at the
                // bottom for the two bottom alignments and at the top for every other vertical
                // alignment. AlignmentHorizontal is ignored. DevExpress lays the legend out by
                // both alignments, with its default at the right, outside the diagram.
                bool bottom = Legend.AlignmentVertical == LegendAlignmentVertical.Bottom || Legend.AlignmentVertical == LegendAlignmentVertical.BottomOutside;
                l.LegendRect = new Rectangle(r.X, bottom ? r.Bottom - h : r.Y, r.Width, h);
                r = new Rectangle(r.X, bottom ? r.Y : r.Y + h, r.Width, r.Height - h);
            }
            XYDiagram2D xy = Diagram as XYDiagram2D;
            bool axisXVisible = xy == null || xy.PrimaryAxisX.Visible;
            bool axisYVisible = xy == null || xy.PrimaryAxisY.Visible || xy.SecondaryAxesY.Any(a => a.Visible);
            l.Plot = new Rectangle(r.X + (axisYVisible ? 64 : 4), r.Y + 4, Math.Max(1, r.Width - (axisYVisible ? 72 : 8)), Math.Max(1, r.Height - (axisXVisible ? 24 : 8)));

            List<XYDiagramPaneBase> panes = xy == null ? new List<XYDiagramPaneBase> { new XYDiagramDefaultPane() }
                : new XYDiagramPaneBase[] { xy.DefaultPane }.Concat(xy.Panes).Where(p => p.Visible).ToList();
            double total = panes.Sum(p => Math.Max(0.01, p.Weight));
            int y = l.Plot.Y;
            foreach (XYDiagramPaneBase p in panes)
            {
                int h = (int)(l.Plot.Height * Math.Max(0.01, p.Weight) / total);
                l.Panes.Add(new PaneBox { Pane = p, Rect = new Rectangle(l.Plot.X, y, l.Plot.Width, Math.Max(1, h - 4)) });
                y += h;
            }

            // X scale, shared by the panes.
            l.X = new Scale { From = l.Plot.Left, To = l.Plot.Right };
            List<double> xs = Shown().SelectMany(s => s.Points.Select(p => p.X)).Distinct().OrderBy(v => v).ToList();
            if (xy != null)
            {
                l.AxisX = xy.PrimaryAxisX;
                Tuple<double, double> range = l.AxisX.Range.Current();
                l.X.Min = range.Item1; l.X.Max = range.Item2;
                l.DateX = l.AxisX.IsDateTime();
                if (l.AxisX.WorkdaysOnly || l.AxisX.ScaleBreaks.Count > 0) l.X.Ordinal = xs.ToArray();
            }
            else
            {
                l.X.Min = xs.Count > 0 ? xs[0] - 0.5 : 0; l.X.Max = xs.Count > 0 ? xs[xs.Count - 1] + 0.5 : 1;
            }

            // Each series in its pane, on its axis' scale.
            foreach (SeriesBase s in Shown())
            {
                XYDiagram2DSeriesViewBase v = s.View as XYDiagram2DSeriesViewBase;
                PaneBox box = v == null ? l.Panes[0] : l.Panes.FirstOrDefault(b => b.Pane == v.Pane);
                if (box == null) continue;
                l.SeriesPane[s] = box;
                Axis2D axis = v?.AxisY;
                if (axis == null) continue;
                if (box.Main == null) box.Main = axis;
                if (!box.Y.ContainsKey(axis)) { Tuple<double, double> yr = axis.Range.Current(); box.Y[axis] = new Scale { Min = yr.Item1, Max = yr.Item2, From = box.Rect.Bottom, To = box.Rect.Top }; }
            }
            foreach (PaneBox box in l.Panes)
            {
                if (box.Main == null && xy != null && box.Pane == xy.DefaultPane)
                {
                    box.Main = xy.PrimaryAxisY;
                    Tuple<double, double> yr = box.Main.Range.Current();
                    box.Y[box.Main] = new Scale { Min = yr.Item1, Max = yr.Item2, From = box.Rect.Bottom, To = box.Rect.Top };
                }
                if (box.Main == null)
                {
                    // No axes (3D diagram): one scale over the data, from zero.
                    List<double> vals = l.SeriesPane.Where(kv => kv.Value == box).SelectMany(kv => kv.Key.Points.SelectMany(p => p.Values)).Concat(new[] { 0.0 }).ToList();
                    double lo = vals.Min(), hi = vals.Max(); if (hi <= lo) hi = lo + 1;
                    box.Main = new AxisY();
                    box.Y[box.Main] = new Scale { Min = lo - (hi - lo) * 0.05, Max = hi + (hi - lo) * 0.05, From = box.Rect.Bottom, To = box.Rect.Top };
                }
            }
            foreach (SeriesBase s in l.SeriesPane.Keys.ToList())
            {
                XYDiagram2DSeriesViewBase v = s.View as XYDiagram2DSeriesViewBase;
                if (v == null) continue;
                foreach (Indicator ind in v.Indicators.Where(i => i.Visible)) l.Indicators[ind] = IndicatorLines(l, s, ind);
            }
            return l;
        }

        Scale YScale(Layout l, SeriesBase s)
        {
            PaneBox box; if (!l.SeriesPane.TryGetValue(s, out box)) return null;
            Axis2D axis = (s.View as XYDiagram2DSeriesViewBase)?.AxisY;
            Scale sc; return axis != null && box.Y.TryGetValue(axis, out sc) ? sc : box.Y[box.Main];
        }

        static double ToX(object argument) { return argument is DateTime ? ((DateTime)argument).ToOADate() : argument == null ? double.NaN : Convert.ToDouble(argument, CultureInfo.InvariantCulture); }

        // The value of the series at an argument: the point there, else the nearest one.
        static double ValueAt(SeriesBase s, double x, ValueLevel level)
        {
            SeriesPoint best = null; double d = double.MaxValue;
            foreach (SeriesPoint p in s.Points) { double e = Math.Abs(p.X - x); if (e < d) { d = e; best = p; } }
            return best == null ? double.NaN : best.Level(level);
        }

        // The lines an indicator draws, computed from the series' points, in pixels.
        List<PointF[]> IndicatorLines(Layout l, SeriesBase s, Indicator ind)
        {
            List<PointF[]> lines = new List<PointF[]>();
            Scale ys = YScale(l, s);
            List<SeriesPoint> pts = s.Points.OrderBy(p => p.X).ToList();
            if (ys == null || pts.Count == 0) return lines;
            Func<double, double, PointF> P = (x, v) => new PointF(l.X.Map(x), ys.Map(v));
            float right = l.Plot.Right;

            MovingAverage ma = ind as MovingAverage;
            if (ma != null)
            {
                double[] v = pts.Select(p => p.Level(ma.ValueLevel)).ToArray();
                double[] avg = ma.Calculate(v);
                Func<double, PointF[]> line = k => Enumerable.Range(0, v.Length).Where(i => !double.IsNaN(avg[i])).Select(i => P(pts[i].X, avg[i] * k)).ToArray();
                if (ma.Kind != MovingAverageKind.Envelope) lines.Add(line(1));
                if (ma.Kind != MovingAverageKind.MovingAverage) { lines.Add(line(1 + ma.EnvelopePercent / 100)); lines.Add(line(1 - ma.EnvelopePercent / 100)); }
                return lines;
            }
            if (ind is RegressionLine)
            {
                // Least squares of the values over the point index.
                ValueLevel lv = ((RegressionLine)ind).ValueLevel;
                int n = pts.Count;
                double sx = 0, sy = 0, sxx = 0, sxy = 0;
                for (int i = 0; i < n; i++) { double yv = pts[i].Level(lv); sx += i; sy += yv; sxx += (double)i * i; sxy += i * yv; }
                double den = n * sxx - sx * sx;
                double b = den == 0 ? 0 : (n * sxy - sx * sy) / den, a = (sy - b * sx) / n;
                lines.Add(new[] { P(pts[0].X, a), P(pts[n - 1].X, a + b * (n - 1)) });
                return lines;
            }
            FinancialIndicator fi = ind as FinancialIndicator;
            if (fi == null || fi.Point1.Argument == null || fi.Point2.Argument == null) return lines;
            double x1 = ToX(fi.Point1.Argument), x2 = ToX(fi.Point2.Argument);
            double y1 = ValueAt(s, x1, fi.Point1.ValueLevel), y2 = ValueAt(s, x2, fi.Point2.ValueLevel);
            PointF p1 = P(x1, y1), p2 = P(x2, y2);
            Func<PointF, PointF, PointF> extend = (a, b) => Math.Abs(b.X - a.X) < 0.5f ? b : new PointF(right, a.Y + (b.Y - a.Y) * (right - a.X) / (b.X - a.X));

            TrendLine tl = ind as TrendLine;
            if (tl != null) { lines.Add(new[] { p1, tl.ExtrapolateToInfinity && p2.X > p1.X ? extend(p1, p2) : p2 }); return lines; }

            FibonacciIndicator fib = (FibonacciIndicator)ind;
            lines.Add(new[] { p1, p2 });
            foreach (double r in fib.Levels())
            {
                string text = (r * 100).ToString("0.#", CultureInfo.InvariantCulture) + "%";
                if (fib.Kind == FibonacciIndicatorKind.FibonacciRetracement)
                {
                    PointF a = P(x1, y2 - (y2 - y1) * r);
                    lines.Add(new[] { a, new PointF(right, a.Y) });
                    l.IndicatorLabels.Add(Tuple.Create(ind, text, a));
                }
                else if (fib.Kind == FibonacciIndicatorKind.FibonacciFans)
                {
                    PointF through = P(x2, y2 - (y2 - y1) * r);
                    lines.Add(new[] { p1, extend(p1, through) });
                    l.IndicatorLabels.Add(Tuple.Create(ind, text, through));
                }
                else
                {
                    // Arcs about point 2, on point 1's side, radius r times the distance between the points.
                    double radius = r * Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
                    float side = p1.Y > p2.Y ? 1 : -1;
                    lines.Add(Enumerable.Range(0, 33).Select(k => new PointF(p2.X + (float)(radius * Math.Cos(Math.PI * k / 32)), p2.Y + side * (float)(radius * Math.Sin(Math.PI * k / 32)))).ToArray());
                    l.IndicatorLabels.Add(Tuple.Create(ind, text, new PointF(p2.X, p2.Y + side * (float)radius)));
                }
            }
            return lines;
        }

        List<Series> LegendItems() { return Series.Where(s => s.Visible && s.ShowInLegend).ToList(); }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Back);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Layout l = Compute();
            XYDiagram2D xy = Diagram as XYDiagram2D;
            Color fore = Fore, grid = Dark || Back.GetBrightness() < 0.5f ? Color.FromArgb(70, 70, 70) : Color.FromArgb(225, 225, 225);

            foreach (PaneBox box in l.Panes)
            {
                if (!box.Pane.BackColor.IsEmpty) using (Brush b = new SolidBrush(box.Pane.BackColor)) g.FillRectangle(b, box.Rect);
                Scale ys = box.Y[box.Main];
                Axis2D main = box.Main;
                double[] ticks = Ticks(ys.Min, ys.Max, Math.Max(2, box.Rect.Height / 40)).ToArray();
                if (main.Interlaced)
                    using (Brush b = new SolidBrush(main.InterlacedColor.IsEmpty ? Color.FromArgb(24, Fore) : main.InterlacedColor))
                        for (int i = 0; i + 1 < ticks.Length; i += 2) { float a = ys.Map(ticks[i]), z = ys.Map(ticks[i + 1]); g.FillRectangle(b, box.Rect.Left, Math.Min(a, z), box.Rect.Width, Math.Abs(a - z)); }
                foreach (double t in ticks)
                {
                    float py = ys.Map(t);
                    if (main.GridLines.Visible) using (Pen p = new Pen(main.GridLines.Color.IsEmpty ? grid : main.GridLines.Color)) g.DrawLine(p, box.Rect.Left, py, box.Rect.Right, py);
                    if (main.Visible && main.Label.Visible)
                        TextRenderer.DrawText(g, t.ToString("G6", CultureInfo.CurrentCulture), Font, new Rectangle(box.Rect.Left - 64, (int)py - 8, 60, 16), main.Label.TextColor.IsEmpty ? fore : main.Label.TextColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                }
                using (Pen p = new Pen(box.Pane.BorderColor.IsEmpty ? (main.Color.IsEmpty ? Color.Gray : main.Color) : box.Pane.BorderColor)) g.DrawRectangle(p, box.Rect);
            }
            DrawXAxis(g, l, fore, grid);

            int index = 0;
            foreach (SeriesBase s in Shown())
            {
                PaneBox box;
                Color c = SeriesColor(s, index++);
                if (!l.SeriesPane.TryGetValue(s, out box)) continue;
                g.SetClip(box.Rect);
                DrawSeries(g, l, s, c, fore);
                XYDiagram2DSeriesViewBase v = s.View as XYDiagram2DSeriesViewBase;
                if (v != null)
                    foreach (Indicator ind in v.Indicators.Where(i => i.Visible && l.Indicators.ContainsKey(i)))
                        DrawIndicator(g, l, ind, c);
                g.ResetClip();
            }
            if (xy != null) DrawConstantLines(g, l, xy);
            DrawLegend(g, l, fore);
            if (!Series.Any(s => s.Visible && s.Points.Count > 0) && !string.IsNullOrEmpty(EmptyChartText.Text))
                TextRenderer.DrawText(g, EmptyChartText.Text, Font, ClientRectangle, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            if (BorderOptions.Visible) g.DrawRectangle(Pens.Gray, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            CustomPaint?.Invoke(this, new CustomPaintEventArgs(g, ClientRectangle));
        }

        void DrawXAxis(Graphics g, Layout l, Color fore, Color grid)
        {
            if (l.Panes.Count == 0) return;
            Axis ax = l.AxisX;
            Rectangle bottom = l.Panes[l.Panes.Count - 1].Rect;
            IEnumerable<double> ticks;
            if (l.X.Ordinal != null && l.X.Ordinal.Length > 1)
            {
                double[] inRange = l.X.Ordinal.Where(v => v >= l.X.Min && v <= l.X.Max).ToArray();
                int step = Math.Max(1, inRange.Length / Math.Max(1, l.Plot.Width / 90));
                ticks = inRange.Where((v, i) => i % step == 0);
            }
            else ticks = Ticks(l.X.Min, l.X.Max, Math.Max(2, l.Plot.Width / 90));
            foreach (double t in ticks)
            {
                float px = l.X.Map(t);
                if (ax != null && ax.GridLines.Visible)
                    using (Pen p = new Pen(ax.GridLines.Color.IsEmpty ? grid : ax.GridLines.Color)) foreach (PaneBox b in l.Panes) g.DrawLine(p, px, b.Rect.Top, px, b.Rect.Bottom);
                if (ax != null && (!ax.Visible || !ax.Label.Visible)) continue;
                string text = l.DateX ? ax.DateTimeOptions.Text(DateTime.FromOADate(t)) : t.ToString("G6", CultureInfo.CurrentCulture);
                TextRenderer.DrawText(g, text, Font, new Rectangle((int)px - 60, bottom.Bottom + 2, 120, 18), ax != null && !ax.Label.TextColor.IsEmpty ? ax.Label.TextColor : fore, TextFormatFlags.HorizontalCenter);
            }
        }

        // About `count` round values between min and max.
        static IEnumerable<double> Ticks(double min, double max, int count)
        {
            if (!(max > min) || double.IsInfinity(max - min)) yield break;
            double raw = (max - min) / count, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / mag;
            double step = (f < 1.5 ? 1 : f < 3 ? 2 : f < 7 ? 5 : 10) * mag;
            for (double t = Math.Ceiling(min / step) * step; t <= max; t += step) yield return Math.Abs(t) < step * 1e-9 ? 0 : t;
        }

        static float Spacing(Layout l, SeriesBase s)
        {
            float[] xs = s.Points.Select(p => l.X.Map(p.X)).OrderBy(v => v).ToArray();
            float min = float.MaxValue;
            for (int i = 1; i < xs.Length; i++) if (xs[i] - xs[i - 1] > 0.5f) min = Math.Min(min, xs[i] - xs[i - 1]);
            return min == float.MaxValue ? Math.Max(4, l.Plot.Width / 10f) : min;
        }

        static Pen MakePen(Color c, int width, DashStyle dash)
        {
            Pen p = new Pen(c, Math.Max(1, width));
            if (dash == DashStyle.Dash) p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            else if (dash == DashStyle.Dot) p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            else if (dash == DashStyle.DashDot) p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            else if (dash == DashStyle.DashDotDot) p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            return p;
        }

        void DrawSeries(Graphics g, Layout l, SeriesBase s, Color c, Color fore)
        {
            Scale ys = YScale(l, s);
            if (ys == null || s.Points.Count == 0) return;
            int extra = s == selected || s == hot ? 2 : 0;
            SeriesViewBase view = s.View;
            // Handlers are raised once per point before the series is drawn, but nothing they set
            // in the arguments changes the drawing. In DevExpress these arguments carry the
            // point's draw options and label text, which the handler can change.
            if (CustomDrawSeriesPoint != null) foreach (SeriesPoint p in s.Points) CustomDrawSeriesPoint(this, new CustomDrawSeriesPointEventArgs(s, p));

            LineSeriesView line = view as LineSeriesView;
            SwiftPlotSeriesView swift = view as SwiftPlotSeriesView;
            if (line != null || swift != null)
            {
                ChartLineStyle ls = line != null ? line.LineStyle : swift.LineStyle;
                PointF[] pts = s.Points.Select(p => new PointF(l.X.Map(p.X), ys.Map(p.Values[0]))).ToArray();
                using (Pen pen = MakePen(c, ls.Thickness + extra, ls.DashStyle)) if (pts.Length > 1) g.DrawLines(pen, pts);
                if (line != null && line.LineMarkerOptions.Visible) foreach (PointF p in pts) DrawMarker(g, p, line.LineMarkerOptions.Kind, line.LineMarkerOptions.Size, c);
            }
            else if (view is PointSeriesView)
            {
                MarkerOptions m = ((PointSeriesView)view).PointMarkerOptions;
                foreach (SeriesPoint p in s.Points) DrawMarker(g, new PointF(l.X.Map(p.X), ys.Map(p.Values[0])), m.Kind, m.Size + extra, c);
            }
            else if (view is FinancialSeriesViewBase)
            {
                float half = Math.Max(1.5f, Spacing(l, s) * 0.3f);
                int thick = ((FinancialSeriesViewBase)view).LineThickness + extra;
                using (Pen pen = new Pen(c, Math.Max(1, thick)))
                using (Brush fill = new SolidBrush(c))
                    foreach (SeriesPoint p in s.Points.Where(p => p.Values.Length >= 4))
                    {
                        float x = l.X.Map(p.X), low = ys.Map(p.Values[0]), high = ys.Map(p.Values[1]), open = ys.Map(p.Values[2]), close = ys.Map(p.Values[3]);
                        if (view is CandleStickSeriesView)
                        {
                            g.DrawLine(pen, x, high, x, low);
                            RectangleF body = new RectangleF(x - half, Math.Min(open, close), 2 * half, Math.Max(1, Math.Abs(open - close)));
                            using (Brush b = new SolidBrush(p.Values[3] < p.Values[2] ? c : Back)) g.FillRectangle(b, body);
                            g.DrawRectangle(pen, body.X, body.Y, body.Width, body.Height);
                        }
                        else
                        {
                            g.DrawLine(pen, x, high, x, low);
                            g.DrawLine(pen, x - half, open, x, open);
                            g.DrawLine(pen, x, close, x + half, close);
                        }
                    }
            }
            else
            {
                // Bars (side by side within the pane, 3D bars drawn flat), from zero or the bottom of the scale.
                List<SeriesBase> bars = l.SeriesPane.Where(kv => kv.Value == l.SeriesPane[s] && (kv.Key.View is BarSeriesView || kv.Key.View is ManhattanBarSeriesView)).Select(kv => kv.Key).ToList();
                float width = Spacing(l, s) * 0.8f / Math.Max(1, bars.Count);
                float offset = (bars.IndexOf(s) - (bars.Count - 1) / 2f) * width;
                bool solid = !(view is BarSeriesView) || ((BarSeriesView)view).FillStyle.FillMode == FillMode.Solid;
                float zero = ys.Map(Math.Max(ys.Min, Math.Min(ys.Max, 0)));
                using (Brush b = new SolidBrush(solid ? c : Color.FromArgb(120, c)))
                using (Pen pen = new Pen(c, 1 + extra))
                    foreach (SeriesPoint p in s.Points)
                    {
                        float x = l.X.Map(p.X) + offset, v = ys.Map(p.Values[0]);
                        RectangleF r = new RectangleF(x - width / 2, Math.Min(v, zero), Math.Max(1, width), Math.Max(1, Math.Abs(zero - v)));
                        g.FillRectangle(b, r);
                        if (extra > 0) g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                    }
            }

            if (s.Label.Visible && s.Points.Count <= 200)
                foreach (SeriesPoint p in s.Points)
                {
                    double v = p.Values.Length >= 4 ? p.Values[3] : p.Values[0];
                    TextRenderer.DrawText(g, v.ToString("G5", CultureInfo.CurrentCulture), Font, new Point((int)l.X.Map(p.X) - 10, (int)ys.Map(v) - Font.Height - 4), s.Label.TextColor.IsEmpty ? fore : s.Label.TextColor);
                }
        }

        static void DrawMarker(Graphics g, PointF p, MarkerKind kind, int size, Color c)
        {
            float r = Math.Max(1, size / 2f);
            using (Brush b = new SolidBrush(c))
            using (Pen pen = new Pen(c, 2))
                switch (kind)
                {
                    case MarkerKind.Triangle: g.FillPolygon(b, new[] { new PointF(p.X, p.Y - r), new PointF(p.X + r, p.Y + r), new PointF(p.X - r, p.Y + r) }); break;
                    case MarkerKind.InvertedTriangle: g.FillPolygon(b, new[] { new PointF(p.X, p.Y + r), new PointF(p.X + r, p.Y - r), new PointF(p.X - r, p.Y - r) }); break;
                    case MarkerKind.Square: g.FillRectangle(b, p.X - r, p.Y - r, 2 * r, 2 * r); break;
                    case MarkerKind.Diamond: g.FillPolygon(b, new[] { new PointF(p.X, p.Y - r), new PointF(p.X + r, p.Y), new PointF(p.X, p.Y + r), new PointF(p.X - r, p.Y) }); break;
                    case MarkerKind.Plus: g.DrawLine(pen, p.X - r, p.Y, p.X + r, p.Y); g.DrawLine(pen, p.X, p.Y - r, p.X, p.Y + r); break;
                    case MarkerKind.Cross: g.DrawLine(pen, p.X - r, p.Y - r, p.X + r, p.Y + r); g.DrawLine(pen, p.X - r, p.Y + r, p.X + r, p.Y - r); break;
                    default: g.FillEllipse(b, p.X - r, p.Y - r, 2 * r, 2 * r); break;
                }
        }

        void DrawIndicator(Graphics g, Layout l, Indicator ind, Color seriesColor)
        {
            int extra = ind == selected || ind == hot ? 2 : 0;
            Color c = ind.Color.IsEmpty ? ControlPaint.Dark(seriesColor) : ind.Color;
            List<PointF[]> lines = l.Indicators[ind];
            MovingAverage ma = ind as MovingAverage;
            FibonacciIndicator fib = ind as FibonacciIndicator;
            for (int i = 0; i < lines.Count; i++)
            {
                Color lc = c;
                if (ma != null && (ma.Kind == MovingAverageKind.Envelope || i > 0) && ma.Kind != MovingAverageKind.MovingAverage && !ma.EnvelopeColor.IsEmpty) lc = ma.EnvelopeColor;
                if (fib != null && i == 0 && !fib.BaseLevelColor.IsEmpty) lc = fib.BaseLevelColor;
                using (Pen p = MakePen(lc, ind.LineStyle.Thickness + extra, ind.LineStyle.DashStyle)) if (lines[i].Length > 1) g.DrawLines(p, lines[i]);
            }
            if (fib != null && fib.Label.Visible)
                foreach (Tuple<Indicator, string, PointF> t in l.IndicatorLabels.Where(t => t.Item1 == ind))
                    TextRenderer.DrawText(g, t.Item2, Font, new Point((int)t.Item3.X + 2, (int)t.Item3.Y - Font.Height), c);
        }

        void DrawConstantLines(Graphics g, Layout l, XYDiagram2D xy)
        {
            foreach (PaneBox box in l.Panes)
                foreach (KeyValuePair<Axis2D, Scale> kv in box.Y)
                    foreach (ConstantLine cl in kv.Key.ConstantLines.Where(c => c.Visible))
                    {
                        double v; try { v = Range.Internal(cl.AxisValue); } catch (Exception) { continue; }
                        float y = kv.Value.Map(v);
                        if (y < box.Rect.Top || y > box.Rect.Bottom) continue;
                        Color c = cl.Color.IsEmpty ? Color.Gray : cl.Color;
                        using (Pen p = MakePen(c, cl.LineStyle.Thickness, cl.LineStyle.DashStyle)) g.DrawLine(p, box.Rect.Left, y, box.Rect.Right, y);
                        if (cl.Title.Visible && cl.Title.Text.Trim().Length > 0)
                            TextRenderer.DrawText(g, cl.Title.Text, Font, new Rectangle(box.Rect.Right - 150, (int)y - Font.Height - 1, 148, Font.Height), cl.Title.TextColor.IsEmpty ? c : cl.Title.TextColor, TextFormatFlags.Right);
                    }
            Axis ax = xy.PrimaryAxisX;
            foreach (ConstantLine cl in ax.ConstantLines.Where(c => c.Visible))
            {
                double v; try { v = Range.Internal(cl.AxisValue); } catch (Exception) { continue; }
                float x = l.X.Map(v);
                using (Pen p = MakePen(cl.Color.IsEmpty ? Color.Gray : cl.Color, cl.LineStyle.Thickness, cl.LineStyle.DashStyle)) g.DrawLine(p, x, l.Plot.Top, x, l.Plot.Bottom);
            }
        }

        void DrawLegend(Graphics g, Layout l, Color fore)
        {
            if (l.LegendRect.IsEmpty) return;
            if (!Legend.BackColor.IsEmpty) using (Brush b = new SolidBrush(Legend.BackColor)) g.FillRectangle(b, l.LegendRect);
            int x = l.LegendRect.X + 4, index = 0;
            foreach (SeriesBase s in Shown())
            {
                Color c = SeriesColor(s, index++);
                Series series = s as Series;
                if (series == null || !series.ShowInLegend) continue;
                string text = string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;
                Size m = Legend.MarkerSize;
                using (Brush b = new SolidBrush(c)) g.FillRectangle(b, x, l.LegendRect.Y + (l.LegendRect.Height - m.Height) / 2, m.Width, m.Height);
                x += m.Width + 3;
                Size ts = TextRenderer.MeasureText(text, Font);
                TextRenderer.DrawText(g, text, Font, new Point(x, l.LegendRect.Y + (l.LegendRect.Height - ts.Height) / 2), Legend.TextColor.IsEmpty ? fore : Legend.TextColor);
                x += ts.Width + 10;
            }
            if (Legend.Border.Visible) g.DrawRectangle(Pens.Gray, l.LegendRect.X, l.LegendRect.Y, l.LegendRect.Width - 1, l.LegendRect.Height - 1);
        }

        #endregion

        #region Hit testing, hot tracking, selection

        static double Distance(PointF p, PointF a, PointF b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            double ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return Math.Sqrt(ex * ex + ey * ey);
        }

        static bool NearLines(PointF p, IEnumerable<PointF[]> lines)
        {
            foreach (PointF[] line in lines)
                for (int i = 1; i < line.Length; i++) if (Distance(p, line[i - 1], line[i]) <= 4) return true;
            return false;
        }

        // The indicator or series (and the series' point) under a point of the control; the last drawn wins.
        public ChartHitInfo CalcHitInfo(Point pt)
        {
            // Only indicators and series points are found by this stub's hit test. Legend, axes,
            // panes, constant lines and titles are never reported, whereas the DevExpress hit info
            // also recognises those chart elements.
            Layout l = Compute();
            PointF p = pt;
            foreach (KeyValuePair<Indicator, List<PointF[]>> kv in l.Indicators.Reverse())
                if (NearLines(p, kv.Value)) return new ChartHitInfo(kv.Key.View?.Owner, null, kv.Key);
            foreach (SeriesBase s in Shown().Reverse())
            {
                Scale ys = YScale(l, s);
                if (ys == null || s.Points.Count == 0 || !l.SeriesPane[s].Rect.Contains(pt)) continue;
                SeriesPoint near = s.Points.OrderBy(q => Math.Abs(l.X.Map(q.X) - p.X)).First();
                float nx = l.X.Map(near.X), half = Math.Max(4, Spacing(l, s) / 2);
                if (Math.Abs(nx - p.X) > half) continue;
                bool hit;
                if (s.View is LineSeriesView || s.View is SwiftPlotSeriesView)
                {
                    PointF[] line = s.Points.Select(q => new PointF(l.X.Map(q.X), ys.Map(q.Values[0]))).ToArray();
                    hit = line.Length == 1 ? Distance(p, line[0], line[0]) <= 5 : NearLines(p, new[] { line });
                }
                else
                {
                    double lo = near.Values.Min(), hi = near.Values.Max();
                    if (s.View is BarSeriesView || s.View is ManhattanBarSeriesView) { lo = Math.Min(lo, 0); hi = Math.Max(hi, 0); }
                    float top = ys.Map(hi) - 5, bottom = ys.Map(lo) + 5;
                    hit = p.Y >= Math.Min(top, bottom) && p.Y <= Math.Max(top, bottom);
                }
                if (hit) return new ChartHitInfo(s, near, null);
            }
            return new ChartHitInfo(null, null, null);
        }
        public ChartHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        public object[] HitTest(int x, int y) { return CalcHitInfo(x, y).HitObjects; }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ObjectHotTracked == null || !RuntimeHitTesting) return;
            ChartHitInfo hit = CalcHitInfo(e.Location);
            object obj = hit.HitObject;
            if (obj != null)
            {
                HotTrackEventArgs a = new HotTrackEventArgs(obj, hit.SeriesPoint, hit);
                ObjectHotTracked(this, a);
                if (a.Cancel) obj = null;
            }
            if (obj != hot) { hot = obj; Invalidate(); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (!RuntimeSelection || e.Button != MouseButtons.Left) return;
            ChartHitInfo hit = CalcHitInfo(e.Location);
            HotTrackEventArgs a = new HotTrackEventArgs(hit.HitObject ?? (object)Diagram, hit.SeriesPoint, hit);
            ObjectSelected?.Invoke(this, a);
            selected = a.Cancel ? null : hit.HitObject;
            Invalidate();
        }

        #endregion
    }
}
