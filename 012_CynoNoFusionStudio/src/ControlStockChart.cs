/*
 * A DevExpress user control that charts one symbol's price bars as candles, bars or a close line,
 * with a volume pane, optional indicator and filter panes, solver-computed indicator lines, a
 * forecast line, strategy signal markers and trade markers. Assign Symbol first, then call
 * UpdateChart: depending on the mode it clears added series, reads the symbol's settings and bar
 * source, recomputes the window size, rebuilds series in InitSeries, and hands off to
 * UpdateChartZoom, which calls ShowChart for the newest window. ShowChart loads that slice of
 * Bars, fills every series, tracks the price extremes for the Y axis, re-anchors drawn studies and
 * draws orders. Zoom, scroll and UpdateLastBar work on the same shared window fields (numPoints,
 * numChartPoints, sLen, nPos) and price extremes, and most setters save their value back to the
 * symbol's first chart settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using DevExpress.Xpo;
using DevExpress.Utils.Menu;

using CynoNo.Core;
using CynoNo.Util;
using CynoNo.Trade;
using CynoNo.Fusion.Studio.Properties;
using CynoNo.Fusion.Studio.Storage;

using Algorithm = CynoNo.Fusion.Studio.Storage.Algorithm;
using Line = CynoNo.Fusion.Studio.Storage.Line;
using Symbol = CynoNo.Fusion.Studio.Storage.Symbol;

namespace CynoNo.Fusion.Studio
{
    public partial class ControlStockChart : XtraUserControl
    {
        // Public Interface
        public const int PERMANENT_CHARTS_COUNT = 6;
        /// <summary>
        /// Default number of visible points. It is set in the constructor, restored by ZoomReset,
        /// and used by UpdateDataRange when the width has dropped to zero or below.
        /// </summary>
        public const int STANDARD_POINTS_COUNT = 100;
        /// <summary>
        /// Smallest window width allowed by zooming and UpdateDataRange, and the point count below
        /// which ShowChart clears the chart. The same value is also the marker size for dot series
        /// and the default bar offset and period for studies.
        /// </summary>
        public const int MIN_ZOOM_POINTS_COUNT = 10;
        public const int MAX_ZOOM_POINTS_COUNT = 800;
        /// <summary>
        /// Appearance name that is not a DevExpress appearance. ChartAppearances lists it first,
        /// LoadStyle routes it to ApplyFinanceTheme, and the ChartAppearance setter never assigns
        /// it to AppearanceName.
        /// </summary>
        public const string CHART_COLORS_FINANCE = "Finance";

        /// <summary>
        /// Forecast length added to the stored bar count to get numPoints, so the window can run
        /// fLen points past the last stored bar. With 500 bars and the default of 1, numPoints is
        /// 501.
        /// </summary>
        int fLen = 1;
        /// <summary>
        /// Set only once through the Symbol property. While it is null, UpdateChart returns false
        /// after clearing the chart.
        /// </summary>
        Symbol ChartSymbol;
        /// <summary>
        /// Computes the indicator, forecast and strategy columns. InitSeries initialises it and
        /// ShowChart reads a DataTable from it for the visible range.
        /// </summary>
        Solver Indicators;
        /// <summary>
        /// Bar store for the symbol. It is initialised on an Initial update, and each full
        /// ShowChart loads only the visible slice, so its buffers and Dates are indexed from 0 at
        /// ptBegin rather than by absolute bar index.
        /// </summary>
        Bars Bars;

        /// <summary>
        /// Data source settings copied from the symbol on each Initial update and passed to both
        /// Bars.Init and Indicators.Init, so both read the same table and period.
        /// </summary>
        string sServer;
        string sDB;
        string sTable;
        int iPeriod;

        /// <summary>
        /// Number of stored bars. Window ends at or past this index fall in the forecast region,
        /// where ShowChart has no local bars to draw.
        /// </summary>
        int sLen;
        /// <summary>
        /// Absolute end index of the window last drawn. The scroll handler compares against it to
        /// skip redrawing when the end has not moved.
        /// </summary>
        int nPos;
        /// <summary>
        /// Total addressable points, stored bars plus forecast length. It is the scroll bar maximum
        /// and the upper bound for zooming out.
        /// </summary>
        int numPoints;
        /// <summary>
        /// Width of the visible window in points, kept between MIN_ZOOM_POINTS_COUNT and numPoints
        /// by UpdateDataRange and the zoom methods.
        /// </summary>
        int numChartPoints;

        /// <summary>
        /// Running extremes of every value that must stay visible on the main Y axis. A full update
        /// resets them to double.MinValue and double.MaxValue so the first real value replaces
        /// both.
        /// </summary>
        double dPriceMin;
        double dPriceMax;
        /// <summary>
        /// Dates at which the current extremes occurred. A partial redraw whose new window starts
        /// after either date is turned into a full redraw, because an extreme from a bar that has
        /// scrolled away would otherwise keep stretching the axis.
        /// </summary>
        DateTime dPriceMin_Date = DateTime.MinValue;
        DateTime dPriceMax_Date = DateTime.MinValue;

        /// <summary>
        /// Time of the last stored bar, refreshed by UpdateDataRange.
        /// </summary>
        DateTime dtLastDate;
        /// <summary>
        /// Latest signal found while the window reaches the end of history. ShowChart writes these
        /// through this. (its own locals have the same names) and then saves them on the symbol.
        /// </summary>
        DateTime dtSignalTime;
        double dSignalPrice;
        TradeSignal dSignalType;

        /// <summary>
        /// Copied from the symbol on Initial updates. bRealTime hides the scroll bar in
        /// UpdateChartZoom and stops ZoomOut from redrawing.
        /// </summary>
        bool bIntraday;
        bool bRealTime;

        /// <summary>
        /// Name of the indicator table column that holds signal codes. InitSeries sets it from
        /// StrategyName, or to "Trade Script" when the strategy is a trade script.
        /// </summary>
        string sStrategy;

        /// <summary>
        /// Display flags loaded from the first chart settings by LoadStyle. bShowDataHint gates the
        /// mouse tooltip and bShowOrderLine gates the order level in ShowOrders; in this class the
        /// grid and annotation flags are only stored and saved.
        /// </summary>
        bool bShowDataHint = true;
        bool bShowOrderLine = true;
        bool bShowGridLines = true;
        bool bShowAnnotations = true;

        /// <summary>
        /// Selects which price series is active and which values Candle returns.
        /// </summary>
        ChartStyle eStyle = ChartStyle.Candle;

        /// <summary>
        /// Diagram parts built in InitializeComponent and looked up by name in the constructor.
        /// </summary>
        XYDiagram diagramMain;
        XYDiagramPane paneIndicator;
        XYDiagramPane paneFilter;
        XYDiagramPane paneVolume;

        SecondaryAxisY axisIndicator;
        SecondaryAxisY axisFilter;
        SecondaryAxisY axisVolume;

        /// <summary>
        /// Horizontal levels: last close on the main Y axis, last order price on the same axis, and
        /// last volume on the volume axis.
        /// </summary>
        ConstantLine levelPrice;
        ConstantLine levelOrder;
        ConstantLine levelVolume;

        /// <summary>
        /// Points go into the active price series, which is one of the three below and is switched
        /// by SetChartStyle. Each of its points is tagged with its absolute bar index, and partial
        /// redraws rely on those tags.
        /// </summary>
        Series linePrice;
        Series lineCandle;
        Series lineStock;
        Series lineClose;

        /// <summary>
        /// The Indicator, Filter and Volume series come from InitializeComponent. lineForecast is
        /// created in InitSeries only when the symbol has an expert adviser that the core registry
        /// knows.
        /// </summary>
        Series lineIndicator;
        Series lineFilter;
        Series lineVolume;
        Series lineForecast;

        /// <summary>
        /// Marker series for strategy advice, created or reused by AddSeriesDots in InitSeries.
        /// </summary>
        Series seriesLongEntry;
        Series seriesLongExit;
        Series seriesShortEntry;
        Series seriesShortExit;

        /// <summary>
        /// Maps indicator column names to their line series. It is null between ClearChart and
        /// InitSeries, and ShowChart refuses to draw while it is null.
        /// </summary>
        Dictionary<string, Series> LineChart;

        /// <summary>
        /// Marker series for executed orders, filled by ShowOrders.
        /// </summary>
        Series seriesBuy;
        Series seriesSell;
        Series seriesSellShort;

        /// <summary>
        /// Orders comes from SetTrades. OrderDates records the exec times already drawn, and a full
        /// ShowOrders clears it.
        /// </summary>
        List<Order> Orders;
        List<DateTime> OrderDates;

        /// <summary>
        /// Links each DevExpress study attached to the price view to its stored Algorithm, so
        /// UpdateIndicators can re-anchor it and its settings can be found again.
        /// </summary>
        Dictionary<Indicator, Algorithm> AlgoIntrinsic;

        /// <summary>
        /// Last mouse position, used as the tooltip location.
        /// </summary>
        System.Drawing.Point ChartPoint;
        /// <summary>
        /// Menu manager passed to MenuManagerHelper when the context menu is shown.
        /// </summary>
        IDXMenuManager menuManager;
        /// <summary>
        /// Selection state written by chartPrice_ObjectSelected and read by the context menu, the
        /// Delete key and the Remove command.
        /// </summary>
        protected Series seriesSelected;
        protected SeriesPoint pointSelected;
        protected Indicator indicatorSelected;

        /// <summary>
        /// Builds the designer objects, then resolves the panes, axes, constant lines and permanent
        /// series by name. Candles are the initial price style, and the indicator and filter panes
        /// stay hidden until InitSeries finds lines assigned to them.
        /// </summary>
        public ControlStockChart()
        {
            InitializeComponent();

            Orders = new List<Order>();
            OrderDates = new List<DateTime>();

            AlgoIntrinsic = new Dictionary<Indicator, Algorithm>();

            Bars = new Bars();
            Indicators = new Solver();

            // These lookups use the names given in InitializeComponent; renaming a pane, axis or
            // line there breaks the matching field here.
            diagramMain = (XYDiagram)chartPrice.Diagram;
            paneIndicator = ((XYDiagram2D)diagramMain).Panes.GetPaneByName("Indicator");
            paneFilter = ((XYDiagram2D)diagramMain).Panes.GetPaneByName("Filter");
            paneVolume = ((XYDiagram2D)diagramMain).Panes.GetPaneByName("Volume");
            axisIndicator = diagramMain.SecondaryAxesY.GetAxisByName("AxisIndicator");
            axisFilter = diagramMain.SecondaryAxesY.GetAxisByName("AxisFilter");
            axisVolume = diagramMain.SecondaryAxesY.GetAxisByName("AxisVolume");
            levelPrice = ((Axis2D)diagramMain.AxisY).ConstantLines.GetConstantLineByName("Line Current Price");
            levelOrder = ((Axis2D)diagramMain.AxisY).ConstantLines.GetConstantLineByName("Line Last Order");
            levelVolume = ((Axis2D)axisVolume).ConstantLines.GetConstantLineByName("Line Current Volume");

            // InitializeComponent adds exactly six series first, and ClearChart keeps the first
            // PERMANENT_CHARTS_COUNT of them, so these named series survive every rebuild.
            lineCandle = chartPrice.Series["Candle"];
            lineStock = chartPrice.Series["Stock"];
            lineClose = chartPrice.Series["Price"];

            lineIndicator = chartPrice.Series["Indicator"];
            lineFilter = chartPrice.Series["Filter"];
            lineVolume = chartPrice.Series["Volume"];

            // Matches the initial eStyle value of Candle.
            linePrice = lineCandle;

            paneIndicator.Visible = false;
            paneFilter.Visible = false;
            hScrollChart.Visible = true;

            // The window starts at the standard width and is clamped later by UpdateDataRange.
            numChartPoints = STANDARD_POINTS_COUNT;
        }

        private void ControllStockChart_Load(object sender, EventArgs e)
        {
        }

        public bool LoadSettings()
        {
            return true;
        }

        public bool SaveSettings()
        {
            return true;
        }

        /// <summary>
        /// The update mode decides how much is rebuilt. Initial, Zoom and Indicator remove added
        /// series; Initial also reloads style, data source and axis units; Initial and Zoom
        /// recompute the window size; all three rebuild series. Any other mode only refreshes the
        /// level lines and redraws the newest window. Exceptions are logged and reported as false.
        /// </summary>
        public bool UpdateChart(EUpdateMode UpdateMode)
        {
            try
            {
                // The chart is cleared before the null symbol check, so a control without a symbol
                // ends up empty rather than showing stale series.
                if ((UpdateMode == EUpdateMode.Zoom) ||
                    (UpdateMode == EUpdateMode.Initial) ||
                    (UpdateMode == EUpdateMode.Indicator))
                {
                    ClearChart();
                }

                if (ChartSymbol == null)
                    return false;

                // Reloads the symbol's stored settings before any of them are read below.
                ChartSymbol.Reload();

                if (UpdateMode == EUpdateMode.Initial)
                {
                    LoadStyle();
                }

                if (UpdateMode == EUpdateMode.Initial)
                {
                    sServer = ChartSymbol.Server;
                    sDB = ChartSymbol.Database;
                    sTable = ChartSymbol.Table;
                    iPeriod = ChartSymbol.Period;

                    bIntraday = ChartSymbol.Intraday;
                    bRealTime = ChartSymbol.RealTime;

                    // Bars must be initialised before PeriodSpan, UpdateDataRange and ShowChart
                    // use it.
                    Bars.Init(sServer, sDB, sTable, iPeriod);

                    // chartMul is one bar period expressed in the axis measure unit, so level
                    // ticks and volume bars scale to a bar. For 5-minute bars the unit is seconds
                    // and chartMul is 300, giving 75-second ticks and 180-second bars; hourly bars
                    // fall in the minute branch with 60; daily bars give 1, that is a quarter-day
                    // tick.
                    double chartMul = 1.0;
                    TimeSpan ts = Bars.PeriodSpan;
                    if (ts.TotalHours < 1.0)
                    {
                        chartMul = ts.TotalSeconds;
                        diagramMain.AxisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Second;
                        diagramMain.AxisX.DateTimeOptions.Format = DateTimeFormat.Custom;
                        diagramMain.AxisX.DateTimeOptions.FormatString = "HH:mm";
                    }
                    else if (ts.TotalDays < 1.0)
                    {
                        chartMul = ts.TotalMinutes;
                        diagramMain.AxisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Minute;
                        diagramMain.AxisX.DateTimeOptions.Format = DateTimeFormat.Custom;
                        diagramMain.AxisX.DateTimeOptions.FormatString = "HH:mm";
                    }
                    else
                    {
                        chartMul = ts.TotalDays;
                        diagramMain.AxisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Day;
                        diagramMain.AxisX.DateTimeGridAlignment = DateTimeMeasurementUnit.Day;
                        diagramMain.AxisX.DateTimeOptions.Format = DateTimeFormat.General;
                    }

                    ((CandleStickSeriesView)lineCandle.View).LevelLineLength = 0.25 * chartMul;
                    ((StockSeriesView)lineStock.View).LevelLineLength = 0.25 * chartMul;
                    ((BarSeriesView)lineVolume.View).BarWidth = 0.6 * chartMul;
                }

                // The window width depends on the bar count, so it is recomputed only when bars or
                // zoom may have changed.
                if ((UpdateMode == EUpdateMode.Initial) || (UpdateMode == EUpdateMode.Zoom))
                {
                    UpdateDataRange();
                }
                
                // Each rebuilding mode recreates the series, because ClearChart above removed all
                // added ones.
                if ((UpdateMode == EUpdateMode.Initial))
                {
                    InitSeries();
                }
                else if ((UpdateMode == EUpdateMode.Indicator))
                {
                    InitSeries();
                }
                else if ((UpdateMode == EUpdateMode.Zoom))
                {
                    InitSeries();
                }

                // Moves the price and volume levels to the last bar only when that bar is valid;
                // otherwise they keep their previous values.
                Bar bar = Bars.GetLastBar();
                if (bar.IsValid())
                {
                    double price = bar.Close;
                    levelPrice.Title.Text = price.ToString("G8");
                    levelPrice.AxisValue = price;

                    double volume = bar.Volume;
                    levelVolume.Title.Text = volume.ToString("G8");
                    levelVolume.AxisValue = volume;
                }
  
                // Always redraws the newest window, whatever the scroll position was.
                return UpdateChartZoom();
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Recomputes the bar counts and clamps the window width. The minimum is applied last, so
        /// it wins: with 5 bars and fLen 1, numPoints is 6 and the width is first cut to 6, then
        /// raised to 10. With 40 bars, a width of 100 becomes 41.
        /// </summary>
        public void UpdateDataRange()
        {
            dtLastDate = Bars.LastBarTime();

            sLen = Bars.NumBars();
            numPoints = sLen + fLen;

            // Restores the standard width if a previous calculation left it at zero or below.
            if (numChartPoints <= 0)
            {
                numChartPoints = STANDARD_POINTS_COUNT;
            }

            if (numChartPoints > numPoints)
            {
                numChartPoints = numPoints;
            }

            if (numChartPoints < MIN_ZOOM_POINTS_COUNT)
            {
                numChartPoints = MIN_ZOOM_POINTS_COUNT;
            }
        }

        /// <summary>
        /// Applies the stored style of the first chart settings: price style, display flags, level
        /// lines, volume pane, palette and appearance. The volume colour comes from the second
        /// chart settings. Palette and appearance are applied only when their names appear in the
        /// lists the control offers.
        /// </summary>
        public bool LoadStyle()
        {
            // General
            int nType = ChartSymbol.Charts[0].ChartType;
            // Only values 0 to 2 are used as ChartStyle; anything else falls back to candles.
            if ((nType < 0) || (nType > 2))
                eStyle = ChartStyle.Candle;
            else
                eStyle = (ChartStyle)nType;

            SetChartStyle(eStyle);

            bShowDataHint = ChartSymbol.Charts[0].ShowHint;
            bShowGridLines = ChartSymbol.Charts[0].ShowGrid;
            bShowAnnotations = ChartSymbol.Charts[0].ShowAnnotations;
            bShowOrderLine = ChartSymbol.Charts[0].ShowOrderLevels;
            levelPrice.Visible = ChartSymbol.Charts[0].ShowAskLine;
            levelVolume.Visible = ChartSymbol.Charts[0].ShowAskLine;
            paneVolume.Visible = ChartSymbol.Charts[0].ShowVolume;

            // An unknown palette name leaves the current palette unchanged.
            List<string> lsPalette = new List<string>(this.ChartPalettes);
            string sPalette = ChartSymbol.Chart(0).ColorPalette;
            if (lsPalette.Contains(sPalette))
                chartPrice.PaletteName = sPalette;

            List<string> lsAppearances = new List<string>(ChartAppearances);
            string sAppearance = ChartSymbol.Chart(0).ColorSchema;
            if (lsAppearances.Contains(sAppearance))
            {
                // Finance is not a DevExpress appearance, so it is applied as explicit colours
                // instead of AppearanceName.
                if (sAppearance == CHART_COLORS_FINANCE)
                {
                    this.ApplyFinanceTheme();
                }
                else
                {
                    // A black background is taken to mean the finance colours are active, so they
                    // are reset before switching appearance; otherwise the explicit colours would
                    // override the new appearance.
                    if (chartPrice.BackColor == System.Drawing.Color.Black)
                        ResetTheme();
                    chartPrice.AppearanceName = sAppearance;
                    // Stored colour 0 maps to Color.Empty through SettingColor, which lets the
                    // appearance choose the colour.
                    linePrice.View.Color = SettingColor(ChartSymbol.Chart(0).ColorLine);
                    lineVolume.View.Color = SettingColor(ChartSymbol.Chart(1).ColorLine);
                }
            }

            return true;
        }

        /// <summary>
        /// Undoes ApplyFinanceTheme by setting each explicit colour back to Empty and the volume
        /// fill to Empty, so the appearance and palette take over again.
        /// </summary>
        public bool ResetTheme()
        {
            ChartSkin.ResetColors(chartPrice);
            diagramMain.AxisY.Label.TextColor = System.Drawing.Color.Empty;
            lineCandle.View.Color = System.Drawing.Color.Empty;
            lineStock.View.Color = System.Drawing.Color.Empty;
            axisVolume.Label.TextColor = System.Drawing.Color.Empty;
            lineVolume.View.Color = System.Drawing.Color.Empty;
            ((BarSeriesView)lineVolume.View).FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Empty;
            return true;
        }

        /// <summary>
        /// Dark finance scheme: ChartSkin sets the chart colours, price series and axis labels turn
        /// lime green, and volume turns royal blue with solid bars.
        /// </summary>
        public bool ApplyFinanceTheme()
        {
            ChartSkin.SetFinanceColors(chartPrice);
            diagramMain.AxisY.Label.TextColor = System.Drawing.Color.LimeGreen;
            lineCandle.View.Color = System.Drawing.Color.LimeGreen;
            lineStock.View.Color = System.Drawing.Color.LimeGreen;
            axisVolume.Label.TextColor = System.Drawing.Color.RoyalBlue;
            lineVolume.View.Color = System.Drawing.Color.RoyalBlue;
            ((BarSeriesView)lineVolume.View).FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            return true;
        }

        /// <summary>
        /// Returns the first series whose Tag holds this exact Algorithm object, or null. Tag is an
        /// object, so the comparison is by reference and a different instance with the same data
        /// does not match.
        /// </summary>
        private Series Line(Algorithm alg)
        {
            foreach (Series seriesItem in chartPrice.Series)
            {
                if ((seriesItem.Tag != null) && (seriesItem.Tag == alg))
                    return seriesItem;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the added series after ClearChart. It attaches built-in studies, maps solver
        /// columns to line series, adds the forecast line and the signal and trade marker series,
        /// then shows the indicator and filter panes only if some line series uses them. It must
        /// run before ShowChart, which needs LineChart.
        /// </summary>
        public void InitSeries()
        {
            // clear old series first
            LineChart = new Dictionary<string, Series>();

            // Init calculations engine
            Indicators.Init(sServer, sDB, sTable, iPeriod);

            // Add intrinsic stuff first
            foreach (Algorithm alg in ChartSymbol.LineStudies)
            {
                Global.SFCore.Algorithms.AlgorithmProperties(alg.Name);
                if (alg != null)
                    InitIntrinsic(alg);
            }

            // Standard indicators
            string[] allNames = Indicators.ColumnNames;
            string[] allSolvers = Indicators.ColumnSolvers;
            // allNames and allSolvers are parallel arrays indexed by column; the loop variable
            // counts columns, not bars.
            for (int bar = 0; bar < allNames.Length; bar++)
            {
                // Columns whose solver has no Algorithm on the symbol get no series, and ShowChart
                // later skips them through the LineChart key check.
                Algorithm alg = ChartSymbol.Algorithm(allSolvers[bar]);
                if (alg == null)
                    continue;

                // AddSeries reuses an existing series with the same Tag and name, so a column
                // rebuilt twice maps to one series.
                LineChart[allNames[bar]] = AddSeries(allNames[bar], alg);
            }

            // Predictor
            lineForecast = null;
            // A forecast line is created only when the expert adviser's name resolves in the core
            // algorithm registry. Its points are cleared here and refilled by ShowChart from the
            // predictor column.
            if (ChartSymbol.ExpertAdviser != null)
            {
                string sPredictor = ChartSymbol.ExpertAdviser.Name;
                CynoNo.Core.Algorithm coreAlg = Global.SFCore.Algorithms.AlgorithmProperties(sPredictor);
                if (coreAlg != null)
                {
                    lineForecast = AddSeries(sPredictor, ChartSymbol.ExpertAdviser);
                    ((LineSeriesView)lineForecast.View).LineStyle.Thickness = 1;
                    lineForecast.View.Color = System.Drawing.Color.DarkMagenta;
                    lineForecast.Points.Clear();
                }
            }

            // Strategy
            {
                sStrategy = StrategyName;
                bool bIsScript = Analysis.StrategyIsTradeScript(sStrategy);
                if (bIsScript)
                    sStrategy = "Trade Script";

                // AddSeriesDots looks series up by name and clears their points, so calling
                // InitSeries again reuses these seven series instead of adding more.
                seriesLongEntry = AddSeriesDots("AdviseLongEntry");
                seriesLongExit = AddSeriesDots("AdviseLongExit");
                seriesShortEntry = AddSeriesDots("AdviseShortEntry");
                seriesShortExit = AddSeriesDots("AdviseShortExit");

                seriesBuy = AddSeriesDots("TradeBuy");
                seriesSell = AddSeriesDots("TradeSell");
                seriesSellShort = AddSeriesDots("TradeSellShort");
            }

            // Update panes
            {
                // Only series whose view type is exactly LineSeriesView count here. The point
                // series Indicator and Filter from InitializeComponent do not, so a pane is shown
                // only when an AddSeries line was assigned to it.
                bool bPaneIndicator = false;
                bool bPaneFilter = false;

                int nCount = chartPrice.Series.Count;
                for (int nSeries = 0; nSeries < nCount; nSeries++)
                {
                    if (chartPrice.Series[nSeries].View.GetType() == typeof(LineSeriesView))
                    {
                        LineSeriesView lineView = (LineSeriesView)chartPrice.Series[nSeries].View;
                        if (lineView.Pane == paneIndicator)
                            bPaneIndicator = true;
                        if (lineView.Pane == paneFilter)
                            bPaneFilter = true;
                    }
                }
                
                // Each secondary axis is shown or hidden together with its pane.
                paneIndicator.Visible = bPaneIndicator;
                axisIndicator.Visible = bPaneIndicator;
                paneFilter.Visible = bPaneFilter;
                axisFilter.Visible = bPaneFilter;
            }
        }

        /// <summary>
        /// Removes every series after the first six permanent ones, working from the end, and
        /// detaches all studies from the three price views. For example, 15 series become 6.
        /// Nulling LineChart blocks ShowChart until InitSeries runs again.
        /// </summary>
        public void ClearChart()
        {
            LineChart = null;

            int seriesIdx = chartPrice.Series.Count;
            while (seriesIdx > PERMANENT_CHARTS_COUNT)
            {
                chartPrice.Series.RemoveAt(seriesIdx - 1);
                seriesIdx--;
            }

            ((CandleStickSeriesView)lineCandle.View).Indicators.Clear();
            ((StockSeriesView)lineStock.View).Indicators.Clear();
            ((LineSeriesView)lineClose.View).Indicators.Clear();
        }

        /// <summary>
        /// Empties every series, permanent ones included, each inside a BeginUpdate/EndUpdate pair
        /// so the chart redraws once per series.
        /// </summary>
        public void ClearChartPoints()
        {
            for (int cs = 0; cs < chartPrice.Series.Count; cs++)
            {
                chartPrice.Series[cs].Points.BeginUpdate();
                chartPrice.Series[cs].Points.Clear();
                chartPrice.Series[cs].Points.EndUpdate();
            }
        }

        /// <summary>
        /// Trims points outside [dBegin, dEnd] from both ends of each series and keeps the middle.
        /// It expects points in date order, because each scan stops at the first in-range point. An
        /// inverted range returns false and removes nothing.
        /// </summary>
        public bool ClearChartPointsOutOfRange(DateTime dBegin, DateTime dEnd)
        {
            if (dBegin > dEnd)
                return false;

            for (int cs = 0; cs < chartPrice.Series.Count; cs++)
            {
                Series series = chartPrice.Series[cs];
                for (int pt = 0; pt < series.Points.Count; pt++)
                {
                    DateTime dt = series.Points[pt].DateTimeArgument;
                    if (dt >= dBegin)
                        break;
                    Debug.LogDebug("Remove on start: " + series.Name + " - " + (pt + 1));
                    // After RemoveAt the next point shifts into index pt, so stepping back keeps
                    // the scan at the start.
                    series.Points.RemoveAt(pt);
                    pt--;
                }
            }

            for (int cs = 0; cs < chartPrice.Series.Count; cs++)
            {
                Series series = chartPrice.Series[cs];
                // The backward scan can remove points directly, since removing the last point does
                // not shift the ones before it.
                for (int pt = series.Points.Count - 1; pt >= 0; pt--)
                {
                    DateTime dt = series.Points[pt].DateTimeArgument;
                    if (dt <= dEnd)
                        break;
                    Debug.LogDebug("Remove on end: " + series.Name + " - " + (pt + 1));
                    series.Points.RemoveAt(pt);
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the point values for the active style and widens the running extremes. It returns
        /// null when close is not a valid positive number. A missing open becomes close, a missing
        /// high becomes max(open, close) and a missing low becomes min(open, close); with open 0
        /// and close 10, open, high and low all become 10.
        /// </summary>
        private double[] Candle(DateTime dDate, double dOpen, double dHigh, double dLow, double dClose)
        {
            if (!ValidPositive(dClose))
                return null;

            if (!ValidPositive(dOpen))
                dOpen = dClose;

            if (!ValidPositive(dHigh))
                dHigh = System.Math.Max(dOpen, dClose);

            if (!ValidPositive(dLow))
                dLow = System.Math.Min(dOpen, dClose);

            double[] values = null;
            // Values are in low, high, open, close order, which is also how the tooltip labels
            // multi-value points. Line style keeps only close, so only close affects the extremes.
            if (eStyle == ChartStyle.Candle)
                values = new double[] { dLow, dHigh, dOpen, dClose };
            else if (eStyle == ChartStyle.Bar)
                values = new double[] { dLow, dHigh, dOpen, dClose };
            else if (eStyle == ChartStyle.Line)
                values = new double[] { dClose };
            else
                values = new double[] { dLow, dHigh, dOpen, dClose };

            // Records the date with each new extreme so ShowChart can tell when the extreme has
            // left the window.
            foreach (double d in values)
            {
                if (d > dPriceMax)
                {
                    dPriceMax = d;
                    dPriceMax_Date = dDate;
                }
                if (d < dPriceMin)
                {
                    dPriceMin = d;
                    dPriceMin_Date = dDate;
                }
            }

            return values;
        }

        /// <summary>
        /// Shows the newest numChartPoints points. The scroll bar is hidden in real time or when
        /// the window covers all points. Its value is the first point shown: with numPoints 501 and
        /// a width of 100 it is 401, and ShowChart draws 401 to 501 with a full update.
        /// </summary>
        private bool UpdateChartZoom()
        {
            // check for realtime to disable scrolling
            if (bRealTime)
            {
                hScrollChart.Visible = false;
            }
            else if (numChartPoints < numPoints)
            {
                hScrollChart.Visible = true;
            }
            else
            {
                hScrollChart.Visible = false;
            }

            hScrollChart.Minimum = 0;
            hScrollChart.Maximum = numPoints;
            hScrollChart.LargeChange = numChartPoints;
            hScrollChart.Value = System.Math.Max(0, numPoints - numChartPoints);   // the scroll bar's value is the first point shown

            // nPos stores the drawn end so the scroll handler can tell whether a later scroll
            // moved it.
            int nEnd = numPoints;
            nPos = nEnd;
            bool bOk = ShowChart(nEnd - numChartPoints, nEnd, true);

            return bOk;
        }

        /// <summary>
        /// Real-time update of the last drawn bar without reloading. It returns false when the
        /// close is invalid. The price axis is widened only if the new high or low goes outside its
        /// current range, and the level lines follow the new close and volume when shown; otherwise
        /// the chart data is refreshed.
        /// </summary>
        public bool UpdateLastBar(DateTime dDate, double dOpen, double dHigh, double dLow, double dClose, double dVolume)
        {
            double[] values = Candle(dDate, dOpen, dHigh, dLow, dClose);
            if (values == null)
                return false;

            // Replaces the values of the last price point in place; an empty series gets nothing.
            if (linePrice.Points.Count > 0)
                linePrice.Points[linePrice.Points.Count - 1].Values = values;

            // The extremes restart from the axis range currently shown, which replaces what Candle
            // just recorded, so the test below compares against the visible range.
            dPriceMin = diagramMain.AxisY.Range.MinValueInternal;
            dPriceMax = diagramMain.AxisY.Range.MaxValueInternal;

            if ((dHigh > dPriceMax) || (dLow < dPriceMin))
            {
                if (ValidPoint(dHigh) && ValidPoint(dLow))
                {
                    if (dLow < dPriceMin)
                    {
                        dPriceMin = dLow;
                        dPriceMin_Date = dDate;
                    }

                    if (dHigh > dPriceMax)
                    {
                        dPriceMax = dHigh;
                        dPriceMax_Date = dDate;
                    }

                    // The margin is 1/50 of the span on each side: a range of 100 to 150 becomes
                    // 99 to 151.
                    double interval = (dPriceMax - dPriceMin) / 50;

                    diagramMain.AxisY.Range.SetMinMaxValues(dPriceMin - interval, dPriceMax + interval);
                }
            }

            // The volume value is changed in place on the last volume point.
            if (ValidPoint(dVolume) && (lineVolume.Points.Count > 0))
                lineVolume.Points[lineVolume.Points.Count - 1].Values[0] = dVolume;

            // With visible level lines, updating them is relied on to repaint; otherwise
            // RefreshData is called explicitly.
            if (levelPrice.Visible)
            {
                levelPrice.AxisValue = dClose;
                levelVolume.AxisValue = dVolume;

                levelPrice.Title.Text = dClose.ToString("G8");
                levelVolume.Title.Text = dVolume.ToString("G8");
            }
            else
            {
                chartPrice.RefreshData();
            }
            
            return true;
        }

        /// <summary>
        /// Draws absolute points ptBegin up to but not including ptEnd. Indices at or past sLen are
        /// forecast slots with no stored bar. A full update reloads and redraws everything; a
        /// partial one keeps points already inside the window and adds only the missing bars. It
        /// returns false if series are not built, if bars fail to load, or if fewer than
        /// MIN_ZOOM_POINTS_COUNT points are in range.
        /// </summary>
        public bool ShowChart(int ptBegin, int ptEnd, bool bFullUpdate)
        {
            bool bOk = false;
            
            // InitSeries must have run since the last ClearChart.
            if (LineChart == null)
                return false;

            try
            {
                bool bNoSignal = false;

                // A negative start, for example from a window wider than the data, is clamped to
                // the first bar.
                if (ptBegin < 0)
                    ptBegin = 0;

                // See if the end goes beyond the history
                int nLocalNum;      // Number of points processed for the local history
                int nRemoteNum;     // Number of points processed for the temporary history
                // Splits the window into stored bars and forecast slots. With sLen 500 and window
                // 401 to 501, nLocalNum is 99 and nRemoteNum is 1; window 0 to 100 gives 100 and
                // 0. bNoSignal marks a window that reaches the end of history, which is when the
                // latest signal is saved.
                if (ptEnd >= sLen)
                {
                    bNoSignal = true;
                    if (ptBegin >= sLen)
                    {
                        nLocalNum = 0;
                        nRemoteNum = ptEnd - ptBegin;
                    }
                    else
                    {
                        nLocalNum = sLen - ptBegin;
                        nRemoteNum = ptEnd - sLen;
                    }
                }
                else
                {
                    nLocalNum = ptEnd - ptBegin;
                    nRemoteNum = 0;
                }

                // points I will process 
                int ptEndLocal = ptBegin + nLocalNum;
                int nMaxNum = nLocalNum + nRemoteNum;
                // Bars then holds exactly the local part, indexed from 0 at ptBegin. A short load
                // is logged and aborts, since every loop below indexes by the expected count.
                if (bFullUpdate)
                {
                    Bars.Load(ptBegin, ptBegin + nLocalNum - 1);
                    if (Bars.NumBarsLoaded != nLocalNum)
                    {
                        String sError = "Incorrect number of chart points: ";
                        sError += Bars.NumBarsLoaded.ToString() + " - retrieved, " + nLocalNum.ToString() + " - expected";
                        Debug.Log(sError);
                        return false;
                    }
                }
                
                // Fewer than ten points in total, stored plus forecast, are not drawn; the chart
                // is emptied.
                if (nMaxNum < MIN_ZOOM_POINTS_COUNT)
                {
                    ClearChartPoints();
                    return false;
                }

                DateTime dtBegin = Bars.Dates[0];
                DateTime dtEnd = Bars.Dates[nLocalNum - 1];

                // checks for partial updates:
                // full updates qill be:
                // 1. dates < begin
                // 2. dates > end
                // 3. if prices began to grow outside data
                //    range, we need full update to have correct scale
                if (!bFullUpdate)
                {
                    // If Bars reports NoDate for either end of the loaded range, there is nothing
                    // reliable to keep, so all points are dropped.
                    if ((dtBegin == CynoNo.Core.Global.NoDate) || (dtEnd == CynoNo.Core.Global.NoDate))
                    {
                        ClearChartPoints();
                        return false;
                    }

                    // An extreme dated before the new start came from a bar that scrolled out, so
                    // the axis must be recomputed from scratch with a full redraw.
                    if ((dPriceMax_Date < dtBegin) || (dPriceMin_Date < dtBegin))
                    {
                        bFullUpdate = true;
                    }
                    else
                    {
                        // Otherwise only points outside the new date range are removed; points
                        // inside are kept.
                        ClearChartPointsOutOfRange(dtBegin, dtEnd);
                    }
                }

                if (bFullUpdate)
                {
                    // clear all
                    ClearChartPoints();

                    // Sentinels chosen so the first value seen sets both extremes.
                    dPriceMax = double.MinValue;
                    dPriceMin = double.MaxValue;
                }

                // mark all existing points
                int ptStart = 0;
                int ptFinish = 0;
                // For a partial redraw, the tags of the first and last kept price points give the
                // absolute range already drawn. The last kept bar is refreshed from Bars because
                // it may still have been forming.
                if (!bFullUpdate)
                {
                    int nNumPoints = linePrice.Points.Count;

                    if (nNumPoints > 0)
                    {
                        ptStart = (int)linePrice.Points[0].Tag;
                        ptFinish = (int)linePrice.Points[nNumPoints - 1].Tag;

                        Bar bar = Bars.GetBar(ptFinish);
                        double[] values = Candle(bar.Date, bar.Open, bar.High, bar.Low, bar.Close);
                        if (values != null) 
                            linePrice.Points[linePrice.Points.Count - 1].Values = values;

                        if (ValidPoint(bar.Volume))
                            lineVolume.Points[lineVolume.Points.Count - 1].Values[0] = bar.Volume;
                    }
                }

                // For daily data the X axis skips non-workdays; the per-bar loop below marks
                // holidays and weekend trading days.
                if (Symbol.Period == Bars.Day)
                {
                    diagramMain.AxisX.WorkdaysOnly = true;
                }

                // The indicator table is requested only if there is a predictor or any solver
                // column. Its rows are read by the same offset as the bar buffers.
                DataTable table = null;
                string name_pred = PredictorName;
                string[] allNames = Indicators.ColumnNames;
                string[] allSolvers = Indicators.ColumnSolvers;
                if (!String.IsNullOrWhiteSpace(name_pred) || (allSolvers.Length > 0))
                { 
                    table = Indicators.Table(ptBegin, ptEndLocal - 1, bFullUpdate);
                }

                // Time range
                bool bFirstDateInList = true;
                // Batches point changes on every series. The matching EndUpdate loop runs after
                // the bar loop, whose per-bar catch keeps a single bad bar from skipping it.
                for (int cs = 0; cs < chartPrice.Series.Count; cs++)
                { 
                    // start update
                    chartPrice.Series[cs].Points.BeginUpdate();
                }

                int barsAdded = 0;
                // bar is an offset into the loaded buffers; its absolute index is ptBegin + bar.
                for (int bar = 0; bar < nLocalNum; bar++)
                {
                    try
                    {
                        int nBarIndex = bar;
                        DateTime dt = Bars.Dates[nBarIndex];

                        // Gap handling runs for every bar, including bars already drawn. The
                        // comparisons treat Symbol.Period as seconds.
                        if (bar > 0)
                        {
                            DateTime dtPrev = Bars.Dates[nBarIndex - 1];
                            TimeSpan ts = dt - dtPrev;

                            if (Symbol.Period == Bars.Day)
                            {
                                // With daily data, a gap of at least two periods marks each
                                // missing calendar day as a holiday: from Friday to Tuesday that
                                // is Saturday, Sunday and Monday.
                                if (ts.TotalSeconds >= 2 * Symbol.Period)
                                {
                                    ts = new TimeSpan(1, 0, 0, 0);
                                    DateTime dtNon = dtPrev + ts;

                                    while (dtNon < dt)
                                    {
                                        KnownDate kd = new KnownDate(dtNon.ToShortDateString(), dtNon);
                                        diagramMain.AxisX.WorkdaysOptions.Holidays.Add(kd);
                                        dtNon += ts;
                                    }
                                }

                                // A bar dated on a weekend is added as an exact workday so
                                // WorkdaysOnly does not hide it.
                                if ((dt.DayOfWeek == DayOfWeek.Saturday) || (dt.DayOfWeek == DayOfWeek.Sunday))
                                {
                                    KnownDate kd = new KnownDate(dt.ToShortDateString(), dt);
                                    diagramMain.AxisX.WorkdaysOptions.ExactWorkdays.Add(kd);
                                }
                            }
                            else
                            {
                                // For intraday data, a gap longer than three periods gets a
                                // zero-width scale break from half a period after the previous bar
                                // to half a period before this one. With a 300-second period and
                                // bars at 10:00 and 11:00, the break spans 10:02:30 to 10:57:30.
                                if (ts.TotalSeconds > 3 * Symbol.Period)
                                {
                                    ts = new TimeSpan(0, 0, Symbol.Period / 2);

                                    ScaleBreak scale = new ScaleBreak();
                                    scale.Edge1 = dtPrev + ts;
                                    scale.Edge2 = dt - ts;
                                    diagramMain.AxisX.ScaleBreaks.Add(scale);
                                    diagramMain.AxisX.ScaleBreakOptions.Style = DevExpress.XtraCharts.ScaleBreakStyle.Straight;
                                    diagramMain.AxisX.ScaleBreakOptions.SizeInPixels = 0;
                                }
                            }
                        }

                        // In a partial redraw, bars whose absolute index lies in the range already
                        // drawn are skipped.
                        if (!bFullUpdate)
                        {
                            if (((ptBegin + bar) >= ptStart) &&
                                ((ptBegin + bar) <= ptFinish))
                            {
                                continue;
                            }
                        }

                        double dOpen = Bars.OpenBuffer[nBarIndex];
                        double dHigh = Bars.HighBuffer[nBarIndex];
                        double dLow = Bars.LowBuffer[nBarIndex];
                        double dClose = Bars.CloseBuffer[nBarIndex];

                        // An invalid close skips the whole bar, including its volume, indicator
                        // values and signals.
                        double[] values = Candle(dt, dOpen, dHigh, dLow, dClose);
                        if (values == null)
                            continue;

                        // The absolute index in the tag is what the next partial redraw reads
                        // back.
                        SeriesPoint seriesPointPrice = new SeriesPoint(dt, values);
                        seriesPointPrice.Tag = ptBegin + bar;

                        linePrice.Points.Add(seriesPointPrice);
                        barsAdded++;

                        // Volume points are added only for valid values, so the volume series can
                        // have fewer points than the price series.
                        double dVolume = Bars.VolumeBuffer[nBarIndex];
                        SeriesPoint seriesPointVolume = new SeriesPoint(dt, new double[] { dVolume });
                        if (ValidPoint(dVolume))
                            lineVolume.Points.Add(seriesPointVolume);

                        #region Signals
                        // Signal time to create?
                        double dSignalOffset = 0;
                        double dLongEntry = 0;
                        double dShortEntry = 0;

                        // The marker offset is 20% of the bar's range, so signal markers sit clear
                        // of the bar: high 110 and low 100 give an offset of 2.
                        if ((dLongEntry != 0) && (dShortEntry != 0) && (!bFirstDateInList))
                        {
                            dSignalOffset = 0.1 * System.Math.Abs(dLongEntry - dShortEntry);
                        }
                        else if ((dLow != 0) && (dHigh != 0))
                        {
                            dSignalOffset = 0.2 * System.Math.Abs(dHigh - dLow);
                        }

                        #endregion

                        #region Draw Algorithms
                        // Bars beyond the table's row count get no indicator, forecast or signal
                        // points.
                        int nRow = bar;
                        if ((table == null) || (table.Rows.Count <= nRow))
                            continue;

                        // Blank solver names are skipped. Each cell is cast to double, so these
                        // columns must hold doubles; NaN or out-of-range values and columns
                        // without a series are skipped.
                        for (int nCol = 0; nCol < allSolvers.Length; nCol++)
                        {
                            if (String.IsNullOrWhiteSpace(allSolvers[nCol]))
                                continue;

                            string sName = allNames[nCol];
                            double xdVal = (double)table.Rows[nRow][sName];
                            if (!ValidPoint(xdVal))
                                continue;

                            if (!LineChart.ContainsKey(sName))
                                continue;

                            values = new double[] { xdVal };

                            SeriesPoint seriesPoint = new SeriesPoint(dt, values);
                            LineChart[sName].Points.Add(seriesPoint);
                            LineSeriesView series = (LineSeriesView)LineChart[sName].View;
                            // Only lines in the main pane with positive values widen the price
                            // range; lines in other panes use their own axes.
                            if ((series.Pane == diagramMain.DefaultPane) && (xdVal > double.Epsilon))
                            {
                                if (xdVal > dPriceMax)
                                {
                                    dPriceMax = xdVal;
                                    dPriceMax_Date = dt;
                                }
                                if (xdVal < dPriceMin)
                                {
                                    dPriceMin = xdVal;
                                    dPriceMin_Date = dt;
                                }
                            }
                        }
                        // draw forecast
                        if (!String.IsNullOrWhiteSpace(name_pred) && table.Columns.Contains(name_pred))
                        {
                            // Forecast values are drawn only when positive and valid, and they
                            // also widen the price range so the forecast stays inside the axis.
                            double xdVal = (double)table.Rows[nRow][name_pred];
                            if ((lineForecast != null) && ValidPoint(xdVal) && (xdVal > double.Epsilon))
                            {
                                values = new double[] { xdVal };
                                SeriesPoint seriesPoint = new SeriesPoint(dt, values);
                                lineForecast.Points.Add(seriesPoint);

                                if (xdVal > dPriceMax)
                                {
                                    dPriceMax = xdVal;
                                    dPriceMax_Date = dt;
                                }
                                if (xdVal < dPriceMin)
                                {
                                    dPriceMin = xdVal;
                                    dPriceMin_Date = dt;
                                }
                            }
                        }

                        // Signal
                        double dSignalPrice = 0;
                        // The strategy cell is used only when it holds a double; it is converted
                        // to an int and then to TradeSignal. Other cell types, such as DBNull,
                        // mean no signal.
                        TradeSignal dSignalType = TradeSignal.NoSignal;
                        if (!String.IsNullOrWhiteSpace(sStrategy) && table.Columns.Contains(sStrategy))
                        {
                            object val = table.Rows[nRow][sStrategy];
                            if ((val.GetType() == typeof(double)))
                            {
                                dSignalType = (TradeSignal)Convert.ToInt32(val);
                            }
                        }

                        // Long entry and short exit markers go below the bar and long exit and
                        // short entry markers above it: low 100, high 110 and offset 2 give 98 and
                        // 112. Close is used when low or high is zero.
                        if ((dSignalType == TradeSignal.LONG_ENTRY) || (dSignalType == TradeSignal.SHORT_EXIT))
                        {
                            if ((dLongEntry != 0) && (!bFirstDateInList))
                            {
                                dSignalPrice = dLongEntry - dSignalOffset;
                            }
                            else if (dLow != 0)
                            {
                                dSignalPrice = dLow - dSignalOffset;
                            }
                            else if (dClose != 0)
                            {
                                dSignalPrice = dClose - dSignalOffset;
                            }
                        }
                        else if ((dSignalType == TradeSignal.LONG_EXIT) || (dSignalType == TradeSignal.SHORT_ENTRY))
                        {
                            if ((dShortEntry != 0) && (!bFirstDateInList))
                            {
                                dSignalPrice = dShortEntry + dSignalOffset;
                            }
                            else if (dHigh != 0)
                            {
                                dSignalPrice = dHigh + dSignalOffset;
                            }
                            else if (dClose != 0)
                            {
                                dSignalPrice = dClose + dSignalOffset;
                            }
                        }

                        // A zero price means no marker. Markers widen the price range and go to
                        // the series for their exact signal type; a short exit is placed below the
                        // bar but has its own series.
                        if (ValidPoint(dSignalPrice) && (System.Math.Abs(dSignalPrice) > double.Epsilon))
                        {
                            values = new double[] { dSignalPrice };

                            SeriesPoint seriesPoint = new SeriesPoint(dt, values);

                            if (dSignalPrice > dPriceMax)
                            {
                                dPriceMax = dSignalPrice;
                                dPriceMax_Date = dt;
                            }

                            if (dSignalPrice < dPriceMin)
                            {
                                dPriceMin = dSignalPrice;
                                dPriceMin_Date = dt;
                            }

                            if (dSignalType == TradeSignal.LONG_ENTRY)
                            {
                                seriesLongEntry.Points.Add(seriesPoint);
                            }
                            else if (dSignalType == TradeSignal.LONG_EXIT)
                            {
                                seriesLongExit.Points.Add(seriesPoint);
                            }
                            else if (dSignalType == TradeSignal.SHORT_ENTRY)
                            {
                                seriesShortEntry.Points.Add(seriesPoint);
                            }
                            else if (dSignalType == TradeSignal.SHORT_EXIT)
                            {
                                seriesShortExit.Points.Add(seriesPoint);
                            }

                            // While the window reaches the end of history, each signal overwrites
                            // the stored one, so the last signal in the window remains. It records
                            // the bar's close, not the marker price.
                            if (bNoSignal && (dSignalType != TradeSignal.NoSignal))
                            {
                                this.dtSignalTime = dt;
                                this.dSignalPrice = dClose;
                                this.dSignalType = dSignalType;
                            }
                        }
                        #endregion
                    }
                    catch (Exception e)
                    {
                        CynoNo.Util.Debug.Log(e);
                    }
                }

                // finish update
                for (int cs = 0; cs < chartPrice.Series.Count; cs++)
                { 
                    // Ends the batch started before the bar loop, so each series redraws once.
                    chartPrice.Series[cs].Points.EndUpdate(); 
                }

                Debug.LogDebug("Added points: " + barsAdded);

                // Adds a 1/50 margin on each side (100 to 150 becomes 99 to 151). If no valid
                // value was seen, the extremes stay at their sentinels and the axis goes back to
                // auto range.
                if ((dPriceMax > dPriceMin) && 
                    ValidPoint(dPriceMax) &&
                    ValidPoint(dPriceMin)) 
                {
                    double interval = (dPriceMax - dPriceMin) / 50;
                    diagramMain.AxisY.Range.SetMinMaxValues(dPriceMin - interval, dPriceMax + interval);
                }
                else
                {
                    diagramMain.AxisY.Range.Auto = true;
                }

                // Studies are re-anchored to the last loaded bar.
                UpdateIndicators(nLocalNum - 1);

                // Orders are redrawn only on full updates, since ShowOrders then starts from an
                // empty OrderDates.
                if (bFullUpdate)
                {
                    ShowOrders(bFullUpdate);
                }

                // Save signals
                if (bNoSignal)
                {
                    // The newest signal is saved on the symbol, which is persisted right away.
                    ChartSymbol.LastSignalTime = dtSignalTime;
                    ChartSymbol.LastSignal = (int)this.dSignalType;
                    ChartSymbol.LastSignalPrice = this.dSignalPrice;

                    ChartSymbol.Save();
                }

                // After auto range, a range that crosses zero is shifted so it starts just below
                // zero. With -2 and 100, the end becomes 100 + (-2 + 1) = 99 and the start becomes
                // -0.99.
                diagramMain.AxisX.Range.Auto = true;
                double dBegin = diagramMain.AxisX.Range.MinValueInternal;
                double dEnd = diagramMain.AxisX.Range.MaxValueInternal;
                if (dBegin < 0 && dEnd > 0)
                {
                    dEnd += dBegin + (0.01 * dEnd);
                    dBegin = -(0.01 * dEnd);
                }
                diagramMain.AxisX.Range.SetInternalMinMaxValues(dBegin, dEnd);

                bOk = true;
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

            return bOk;
        }

        public bool UpdateRanges(int ptBegin, int ptEnd)
        {

            return true;
        }

        /// <summary>
        /// Adds a marker for each order executed inside the visible date range at its average
        /// price, and moves the order level to the last order in the list when enabled. Errors are
        /// logged and return false.
        /// </summary>
        public bool ShowOrders(bool bFullUpdate)
        {
            try
            {
                DateTime dateMin = DateTime.MinValue;

                // A full update forgets what was drawn; otherwise the last recorded exec time
                // becomes the cut-off, and orders at or before it are skipped.
                if (bFullUpdate)
                {
                    OrderDates.Clear();
                }
                else if (OrderDates.Count > 0)
                {
                    dateMin = OrderDates[OrderDates.Count - 1];
                }

                // The X axis uses a DateTime scale, so these range values are DateTime.
                DateTime dayFirst = (DateTime)diagramMain.AxisX.Range.MinValue;
                DateTime dayLast = (DateTime)diagramMain.AxisX.Range.MaxValue;

                // The first order executed before the visible start ends the loop, so orders later
                // in the list are never drawn; this covers every visible order only when the list
                // runs from newest to oldest.
                for (int i = 0; i < Orders.Count; i++)
                {
                    DateTime execTime = Orders[i].ExecTime;
                    
                    // top and bottom stops
                    if (execTime < dayFirst)
                        break;
                    if (execTime > dayLast)
                        continue;
                    
                    // skip already displayed
                    if (execTime <= dateMin)
                        continue;

                    Double p = (Double)Orders[i].AveragePrice;
                    double[] values = new double[] { p };
                    SeriesPoint point = new SeriesPoint(execTime, values);

                    // Orders of other trade types get no marker but are still recorded as drawn.
                    if (Orders[i].TradeType == TradeType.Buy)
                    {
                        seriesBuy.Points.Add(point);
                    }
                    if (Orders[i].TradeType == TradeType.Sell)
                    {
                        seriesSell.Points.Add(point);
                    }
                    if (Orders[i].TradeType == TradeType.SellShort)
                    {
                        seriesSellShort.Points.Add(point);
                    }

                    OrderDates.Add(execTime);
                }

                // The level takes the average price of the last entry in the list; this method
                // does not change its visibility.
                if (bShowOrderLine && (Orders.Count > 0))
                {
                    decimal xdValue = Orders[Orders.Count - 1].AveragePrice;
                    levelOrder.AxisValue = xdValue;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }

            return true;
        }


        #region Helper functions
        /// <summary>
        /// Rejects NaN and anything with magnitude above 100,000,000, which includes both
        /// infinities. Zero and negative values pass.
        /// </summary>
        private bool ValidPoint(double value)
        {
            if (Double.IsNaN(value))
                return false;
            if (System.Math.Abs(value) > 100000000)
                return false;
            return true;
        }

        /// <summary>
        /// Like ValidPoint, but also requires a value above double.Epsilon, so zero and negative
        /// values fail.
        /// </summary>
        private bool ValidPositive(double value)
        {
            if (ValidPoint(value) && value > Double.Epsilon)
                return true;
            return false;
        }

        /// <summary>
        /// Returns the line series for one algorithm output, reusing a series with the same Tag
        /// object and name or creating one. New series are placed by the algorithm's window setting
        /// and styled from the output line of the same name. It returns null for a blank name or a
        /// null algorithm.
        /// </summary>
        private Series AddSeries(string name, Algorithm alg)
        {
            if (String.IsNullOrWhiteSpace(name) || (alg == null))
                return null;

            Series series = null;
            bool bNewSeries = false;
            for (int nSeries = 0; nSeries < chartPrice.Series.Count; nSeries++)
            {
                if ((chartPrice.Series[nSeries].Tag == alg) &&
                    (chartPrice.Series[nSeries].Name == name))
                {
                    series = chartPrice.Series[nSeries];
                    break;

                }
            }

            if (series == null)
            {
                series = new Series(name, DevExpress.XtraCharts.ViewType.Line);
                LineSeriesView view = (LineSeriesView)series.View;

                series.Tag = alg;
                // Window values other than Volume, Indicator and Filter leave the series in the
                // default pane on the main Y axis, where its values widen the price range.
                if (alg.Window == (int)EIndicatorWindow.Volume)
                {
                    view.Pane = paneVolume;
                    view.AxisY = axisVolume;
                }
                else if (alg.Window == (int)EIndicatorWindow.Indicator)
                {
                    view.Pane = paneIndicator;
                    view.AxisY = axisIndicator;
                }
                if (alg.Window == (int)EIndicatorWindow.Filter)
                {
                    view.Pane = paneFilter;
                    view.AxisY = axisFilter;
                }

                Line line = null;
                // The first line whose name equals the series name supplies the style; without a
                // match, the view keeps its default colour and style.
                foreach (Line ln in alg.Lines)
                {
                    if (ln.Name == name)
                    {
                        line = ln;
                        break;
                    }
                }
                if (line != null)
                {
                    view.Color = SettingColor(line.Color);
                    view.LineStyle.DashStyle = (DashStyle)line.Style;
                    view.LineStyle.Thickness = line.Width;
                }

                // Markers and labels are turned off so only the line is drawn.
                view.LineMarkerOptions.Size = 2;
                view.LineMarkerOptions.Visible = false;
                series.ArgumentScaleType = ScaleType.DateTime;
                series.Label.Visible = false;

                bNewSeries = true;
            }

            if (bNewSeries)
                chartPrice.Series.Add(series);

            return series;
        }

        /// <summary>
        /// Returns the point series with this name, creating and styling it on first use. Points
        /// are cleared on every call, reused series included.
        /// </summary>
        private Series AddSeriesDots(string sSeriesName)
        {
            Series seriesDots = null;
            for (int nSeries = 0; nSeries < chartPrice.Series.Count; nSeries++)
            {
                if (chartPrice.Series[nSeries].Name == sSeriesName)
                {
                    seriesDots = chartPrice.Series[nSeries];
                    break;
                }
            }
            
            if (seriesDots == null)
            {
                seriesDots = new Series(sSeriesName, DevExpress.XtraCharts.ViewType.Point);
                seriesDots.Label.Visible = false;
                seriesDots.ShowInLegend = false;
                seriesDots.ArgumentScaleType = ScaleType.DateTime;
                ((PointSeriesView)seriesDots.View).PointMarkerOptions.Size = MIN_ZOOM_POINTS_COUNT;

                // Names not listed below get an empty-colour circle.
                MarkerKind kind = MarkerKind.Circle;
                Color color = System.Drawing.Color.Empty;
                if (sSeriesName == "AdviseLongEntry")
                {
                    kind = MarkerKind.Triangle;
                    color = System.Drawing.Color.Green;
                }
                else if (sSeriesName == "AdviseLongExit")
                {
                    kind = MarkerKind.InvertedTriangle;
                    color = System.Drawing.Color.Gray;
                }
                else if (sSeriesName == "AdviseShortEntry")
                {
                    kind = MarkerKind.InvertedTriangle;
                    color = System.Drawing.Color.Red;
                }
                else if (sSeriesName == "AdviseShortExit")
                {
                    kind = MarkerKind.Triangle;
                    color = System.Drawing.Color.Blue;
                }
                else if (sSeriesName == "TradeBuy")
                {
                    kind = MarkerKind.Plus;
                    color = System.Drawing.Color.Green;
                }
                else if (sSeriesName == "TradeSell")
                {
                    kind = MarkerKind.Square;
                    color = System.Drawing.Color.Red;
                }
                else if (sSeriesName == "TradeSellShort")
                {
                    kind = MarkerKind.Plus;
                    color = System.Drawing.Color.Blue;
                }

                seriesDots.View.Color = color;
                ((PointSeriesView)seriesDots.View).PointMarkerOptions.Kind = kind;

                chartPrice.Series.Add(seriesDots);
            }

            seriesDots.Points.Clear();
            return seriesDots;
        }

        /// <summary>
        /// Stored colours are ARGB integers; 0 means unset and maps to Color.Empty so the
        /// appearance picks the colour.
        /// </summary>
        private Color SettingColor(int color)
        {
            if (color == 0)
                return System.Drawing.Color.Empty;
            return System.Drawing.Color.FromArgb(color);
        }

        /// <summary>
        /// Maps a stored line type name to the DevExpress kind; unknown names get a plain moving
        /// average.
        /// </summary>
        private MovingAverageKind TypeMA(string name)
        {
            if (name == "Moving Average")
                return MovingAverageKind.MovingAverage;
            if (name == "Envelope")
                return MovingAverageKind.Envelope;
            if (name == "Moving Average and Envelope")
                return MovingAverageKind.MovingAverageAndEnvelope;

            return MovingAverageKind.MovingAverage;
        }

        /// <summary>
        /// Maps a price field name to a ValueLevel; unknown names give Close.
        /// </summary>
        private ValueLevel ValueLevelMA(string name)
        {
            if (name == "Close")
                return ValueLevel.Close;
            if (name == "Open")
                return ValueLevel.Open;
            if (name == "High")
                return ValueLevel.High;
            if (name == "Low")
                return ValueLevel.Low;

            return ValueLevel.Close;
        }

        /// <summary>
        /// The period defaults to 10 when unset. The envelope styling comes from the algorithm's
        /// "Envelope" line entries.
        /// </summary>
        private void InitMovingAverage(MovingAverage ind, Algorithm alg)
        {
            ind.PointsCount = alg.SettingInteger("Period", MIN_ZOOM_POINTS_COUNT);
            ind.ValueLevel = DevExpress.XtraCharts.ValueLevel.Value;
            ind.Kind = TypeMA(alg.SettingString("Line Type", "Moving Average"));

            ind.EnvelopeColor = SettingColor(alg.LineColor("Envelope", System.Drawing.Color.Empty.ToArgb()));
            ind.EnvelopeLineStyle.DashStyle = (DashStyle)alg.LineStyle("Envelope", 1);
            ind.EnvelopeLineStyle.Thickness = alg.LineWidth("Envelope", 1);
        }

        /// <summary>
        /// Level flags depend on the study kind. The base colour comes from the algorithm's first
        /// line, so it must have at least one. When more bars are loaded than the offset, the study
        /// spans from offset bars before the last loaded bar to the last: with 100 loaded and
        /// offset 10, from Dates[89] to Dates[99].
        /// </summary>
        private void InitFibonacci(FibonacciIndicator ind, Algorithm alg)
        {
            if (ind.Kind == FibonacciIndicatorKind.FibonacciArcs)
            {
                ind.ShowLevel23_6 = alg.SettingBoolean("Level 23.6%", true);
                ind.ShowLevel76_4 = alg.SettingBoolean("Level 76.4%", true);
                ind.ShowLevel100 = alg.SettingBoolean("Level 100%", true);
            }
            if (ind.Kind == FibonacciIndicatorKind.FibonacciFans)
            {
                ind.ShowLevel0 = alg.SettingBoolean("Level 0%", true);
                ind.ShowLevel23_6 = alg.SettingBoolean("Level 23.6%", true);
                ind.ShowLevel76_4 = alg.SettingBoolean("Level 76.4%", true);
                ind.Label.Visible = false;
            }
            if (ind.Kind == FibonacciIndicatorKind.FibonacciRetracement)
            {
                ind.ShowLevel23_6 = alg.SettingBoolean("Level 23.6%", true);
                ind.ShowLevel76_4 = alg.SettingBoolean("Level 76.4%", true);
                ind.ShowAdditionalLevels = alg.SettingBoolean("Additional Levels", true);
            }

            ind.BaseLevelColor = SettingColor(alg.Lines[0].Color);
            
            ind.Point1.ValueLevel = ValueLevel.Value;
            ind.Point2.ValueLevel = ValueLevel.Value;

            int nArgument = alg.SettingInteger("Start Point Bar Offset", MIN_ZOOM_POINTS_COUNT);
            if (Bars.NumBarsLoaded > nArgument)
            {
                DateTime before = Bars.Dates[Bars.NumBarsLoaded - 1];
                DateTime after = Bars.Dates[Bars.NumBarsLoaded - nArgument - 1];

                ind.Point1.Argument = after;
                ind.Point2.Argument = before;
            }
        }

        /// <summary>
        /// Turns one stored line study into a DevExpress study on the active price view. A
        /// substring of the name picks the family and the exact name picks the type; an unmatched
        /// exact name adds nothing. The study is recorded in AlgoIntrinsic so UpdateIndicators can
        /// re-anchor it later.
        /// </summary>
        private void InitIntrinsic(Algorithm alg)
        {
            Indicator ind = null;

            // Moving Average
            if (alg.Name.Contains("Moving Average"))
            {
                MovingAverage maInd = null;
                // Simple
                if (alg.Name == "Simple Moving Average Study")
                {
                    maInd = new SimpleMovingAverage(alg.Name);
                }
                // Expoenential
                else if (alg.Name == "Exponential Moving Average Study")
                {
                    maInd = new ExponentialMovingAverage(alg.Name);
                }
                // Weighted
                else if (alg.Name == "Weighted Moving Average Study")
                {
                    maInd = new WeightedMovingAverage(alg.Name);
                }
                // Trianglar
                else if (alg.Name == "Triangular Moving Average Study")
                {
                    maInd = new TriangularMovingAverage(alg.Name);
                }

                if (maInd != null)
                {
                    InitMovingAverage(maInd, alg);
                    ind = maInd;
                }
            }

            // Fibonacci
            else if (alg.Name.Contains("Fibonacci"))
            {
                FibonacciIndicator fibInd = null;

                // Arcs
                if (alg.Name == "Fibonacci Arcs")
                {
                    fibInd = new FibonacciIndicator(FibonacciIndicatorKind.FibonacciArcs);
                }
                // Fan
                else if (alg.Name == "Fibonacci Fans")
                {
                    fibInd = new FibonacciIndicator(FibonacciIndicatorKind.FibonacciFans);
                }
                // Retrace
                else if (alg.Name == "Fibonacci Retracement")
                {
                    fibInd = new FibonacciIndicator(FibonacciIndicatorKind.FibonacciRetracement);
                }

                if (fibInd != null)
                {
                    InitFibonacci(fibInd, alg);
                    ind = fibInd;
                }
            }

            // Trend
            else if (alg.Name.Contains("Trend Line"))
            {
                // Trend lines use the same bar-offset anchoring as Fibonacci studies.
                TrendLine trInd = new TrendLine();
                int nArgument = alg.SettingInteger("Start Point Bar Offset", MIN_ZOOM_POINTS_COUNT);
                if (Bars.NumBarsLoaded > nArgument)
                {
                    DateTime before = Bars.Dates[Bars.NumBarsLoaded - 1];
                    DateTime after = Bars.Dates[Bars.NumBarsLoaded - nArgument - 1];

                    trInd.Point1.Argument = after;
                    trInd.Point2.Argument = before;
                }

                ind = trInd;
            }

            // Regression
            else if (alg.Name.Contains("Regression Line"))
            {
                // Regression lines need no anchors; they are computed over the price points.
                RegressionLine rlInd = new RegressionLine();
                rlInd.ValueLevel = DevExpress.XtraCharts.ValueLevel.Value;
                ind = rlInd;
            }

            // Init and add/register
            if (ind != null)
            {
                ind.Name = alg.Name;
                ind.Visible = true;
                ind.ShowInLegend = false;

                if (alg.Lines.Count > 0)
                {
                    ind.Color = SettingColor(alg.Lines[0].Color);
                    ind.LineStyle.DashStyle = (DashStyle)alg.Lines[0].Style;
                    ind.LineStyle.Thickness = alg.Lines[0].Width;
                }

                // Each call creates a new study object, so the dictionary key is always new.
                AlgoIntrinsic.Add(ind, alg);

                XYDiagram2DSeriesViewBase priceView = (XYDiagram2DSeriesViewBase)linePrice.View;
                priceView.Indicators.Add(ind);
            }
        }

        /// <summary>
        /// Re-anchors Fibonacci and trend studies on the active price view so they end at loaded
        /// bar ptEnd and start offset bars before it; ptEnd 99 with offset 10 gives Dates[89] to
        /// Dates[99]. Studies whose start would fall before the first loaded bar keep their
        /// anchors. It returns false when ptEnd is past the loaded bars.
        /// </summary>
        public bool UpdateIndicators(int ptEnd)
        {
            if (Bars.NumBarsLoaded <= ptEnd)
                return false;

            XYDiagram2DSeriesViewBase priceView = (XYDiagram2DSeriesViewBase)linePrice.View;
            DateTime dt = Bars.Dates[ptEnd];

            foreach (Indicator ind in priceView.Indicators)
            {
                if (AlgoIntrinsic.ContainsKey(ind))
                {
                    Algorithm alg = AlgoIntrinsic[ind];

                    // Fibonacci
                    if (ind is FibonacciIndicator)
                    {
                        int nArgument = alg.SettingInteger("Start Point Bar Offset", MIN_ZOOM_POINTS_COUNT);
                        if ((ptEnd - nArgument) >= 0)
                        {
                            DateTime before = Bars.Dates[ptEnd - nArgument];

                            ((FibonacciIndicator)ind).Point1.Argument = before;
                            ((FibonacciIndicator)ind).Point2.Argument = dt;
                        }
                    }

                    // Trend
                    if (ind is TrendLine)
                    {
                        int nArgument = alg.SettingInteger("Start Point Bar Offset", MIN_ZOOM_POINTS_COUNT);
                        if ((ptEnd - nArgument) >= 0)
                        {
                            DateTime before = Bars.Dates[ptEnd - nArgument];

                            ((TrendLine)ind).Point1.Argument = before;
                            ((TrendLine)ind).Point2.Argument = dt;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the tooltip for the point under the mouse. It lists every series that has a point
        /// at the same date. Multi-value points are labelled Low, High, Open and Close in value
        /// order, single values use the series name, and zero values are left out.
        /// </summary>
        private void chartPrice_MouseMove(object sender, MouseEventArgs e)
        {
            if (!bShowDataHint)
                return;

            try
            {
                string sInfo = "";

                ChartPoint = new System.Drawing.Point(e.X, e.Y);
                ChartHitInfo hitInfo = chartPrice.CalcHitInfo(ChartPoint);
                SeriesBase serieItem = hitInfo.Series;
                SeriesPoint pointItem = hitInfo.SeriesPoint;

                if (pointItem != null)
                {
                    // If the date is not among the loaded bars, the method returns before Show or
                    // Hide, so the previous tooltip stays as it was.
                    int idx = -1;
                    DateTime dt = pointItem.DateTimeArgument;
                    for (int i = 0; i < Bars.NumBarsLoaded; i++)
                    {
                        if (Bars.Dates[i] == dt)
                        {
                            idx = i;
                            break;
                        }
                    }
                    if (idx < 0)
                        return;

                    sInfo += "Date: " + dt.ToString() + "\n";

                    foreach (Series sr in chartPrice.Series)
                    {
                        // skip lines with no point at this date
                        SeriesPoint pt = null;
                        foreach (SeriesPoint p in sr.Points)
                            if (p.DateTimeArgument == dt) { pt = p; break; }
                        if (pt == null)
                            continue;
                        for (int i = 0; i < pt.Values.Length; i++)
                        {
                            double price = pt.Values[i];
                            if (price == 0)
                                continue;

                            if (pt.Values.Length > 1)
                            {
                                if (i == 0)
                                    sInfo += "Low";
                                else if (i == 1)
                                    sInfo += "High";
                                else if (i == 2)
                                    sInfo += "Open";
                                else if (i == 3)
                                    sInfo += "Close";
                                else
                                    continue;
                            }
                            else
                            {
                                sInfo += sr.Name;
                            }
                            sInfo += ":  ";
                            sInfo += price.ToString("G8");
                            sInfo += "\n";
                        }
                    }
                }
                
                // An empty text, which means no point under the mouse, hides the tooltip.
                if (sInfo.Length > 0)
                {
                    toolTipChart.Show(sInfo, this, ChartPoint);
                }
                else
                {
                    toolTipChart.Hide(this);
                }

            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
        }

        private void chartPrice_MouseHover(object sender, EventArgs e)
        {

        }

        #endregion
        
        #region Chart User Interaction

        public Series SelectedSeries
        {
            get { return seriesSelected; }
        }

        public Indicator SelectedIndicator
        {
            get { return indicatorSelected; }
        }

        /// <summary>
        /// Allows hot-tracking only for studies and for series other than the active price and
        /// volume series; everything else is cancelled.
        /// </summary>
        private void chartPrice_ObjectHotTracked(object sender, HotTrackEventArgs e)
        {
            if (e.Object is Series)
            {
                if (((Series)e.Object != linePrice) && ((Series)e.Object != lineVolume))
                {
                    e.Cancel = false;
                    return;
                }
            }
            if (e.Object is Indicator)
            {
                e.Cancel = false;
                return;
            }

            e.Cancel = true;
        }

        /// <summary>
        /// Applies the same rule as hot-tracking and stores the selection. Selecting anything else
        /// clears both the chart selection and all stored selection fields.
        /// </summary>
        private void chartPrice_ObjectSelected(object sender, HotTrackEventArgs e)
        {
            if (e.Object is Series)
            {
                if (((Series)e.Object != linePrice) && ((Series)e.Object != lineVolume))
                {
                    e.Cancel = false;
                    seriesSelected = (Series)e.Object;
                    // The point is null when the click was on the series but not on a point.
                    pointSelected = e.AdditionalObject as SeriesPoint;
                    return;
                }
            }
            if (e.Object is Indicator)
            {
                e.Cancel = false;
                indicatorSelected = (Indicator)e.Object;
                return;
            }

            e.Cancel = true;
            chartPrice.ClearSelection(false);

            indicatorSelected = null;
            seriesSelected = null;
            pointSelected = null;
        } 

        public IDXMenuManager MenuManager
        {
            set { menuManager = value; }
            get { return menuManager; }
        }

        /// <summary>
        /// Shows the Properties/Remove menu on right-click, at most once. Because &amp;&amp; binds
        /// before ||, the menu opens when the hit item is the selected series with a Tag, or
        /// whenever any study is selected.
        /// </summary>
        private void chartPrice_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            var hitTestTest = chartPrice.HitTest(e.X, e.Y);
            foreach (var item in hitTestTest)
            {
                if ((seriesSelected != null) && (item == seriesSelected) && (seriesSelected.Tag != null) || (indicatorSelected != null))
                {
                    // Menu
                    StockChartMenu menuHorsePower = new StockChartMenu();
                    System.Drawing.Image image = Properties.Resources.delete2;
                    System.Drawing.Image pImage = Properties.Resources.document_text_16;
                    menuHorsePower.Items.Add(new DXMenuItem("Properties..", chartPrice_MenuIndcatorProperties, pImage));
                    menuHorsePower.Items.Add(new DXMenuItem("Remove", chartPrice_MenuIndcatorRemove, image));

                    // Show
                    MenuManagerHelper.ShowMenu(menuHorsePower, LookAndFeel, menuManager, chartPrice, new System.Drawing.Point(e.X, e.Y));
                    return;
                }
            }
        }

        /// <summary>
        /// Finds the algorithm from the series Tag or by the study's name on the symbol. After OK
        /// it saves and rebuilds, through the active chart form when there is one, otherwise by
        /// this control's own Indicator update.
        /// </summary>
        private void chartPrice_MenuIndcatorProperties(object sender, EventArgs e)
        {
            Algorithm alg = null;
            if (seriesSelected != null)
            {
                alg = (Algorithm)seriesSelected.Tag;
            }
            else if (indicatorSelected != null)
            {
                alg = ChartSymbol.LineStudy(indicatorSelected.Name);
            }

            if (alg != null)
            { 
                FormIndicatorProperties form = new FormIndicatorProperties();
                if (!form.Open(alg))
                    return;

                // The dialog result is kept before Dispose, so disposing the form does not lose
                // it.
                DialogResult ret = form.ShowDialog(Parent);
                form.Dispose();
                if (ret == DialogResult.OK)
                {
                    alg.Save();

                    // Update: the chart form recalculates the indicators with the new settings
                    FormChart chart = Global.MainForm.ActiveChart();
                    if (chart != null)
                        chart.UpdateForm(EUpdateMode.Indicator);
                    else
                        UpdateChart(EUpdateMode.Indicator);
                }
            }
        }

        /// <summary>
        /// A selected series is removed from the symbol by algorithm name and then rebuilt; a
        /// selected study goes through DeleteSelectedObject.
        /// </summary>
        private void chartPrice_MenuIndcatorRemove(object sender, EventArgs e)
        {
            // Remove series or indicator from the chart
            if (seriesSelected != null)
            {
                Algorithm alg = ((Algorithm)seriesSelected.Tag);

                ChartSymbol.RemoveAlgorithm(alg.Name);

                // Application will check if workspace updated first
                FormChart chart = Global.MainForm.ActiveChart();
                if (chart != null)
                {
                    chart.UpdateForm(EUpdateMode.Indicator);
                }
                else
                {
                    UpdateChart(EUpdateMode.Indicator);
                }
            }
            else if (indicatorSelected != null)
            {
                DeleteSelectedObject();
            }
        }

        /// <summary>
        /// The Delete key removes the current selection.
        /// </summary>
        private void chartPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                DeleteSelectedObject();
            }
        }

        /// <summary>
        /// A selected series takes precedence over a selected study. The algorithm is deleted, the
        /// symbol saved, and the series rebuilt.
        /// </summary>
        private void DeleteSelectedObject()
        {
            Algorithm alg = null;
            if (seriesSelected != null)
            {
                alg = ((Algorithm)seriesSelected.Tag);
            }
            else if (indicatorSelected != null)
            {
                alg = ChartSymbol.LineStudy(indicatorSelected.Name);
            }

            if (alg != null)
            {
                alg.Delete();
                ChartSymbol.Save();
                UpdateChart(EUpdateMode.Indicator);
            }
        }
       
        private void chartPrice_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
        }

        private void chartPrice_CustomPaint(object sender, CustomPaintEventArgs e)
        {
        }
        #endregion
        
        #region Public Interface

        /// <summary>
        /// Halves the width down to the minimum and redraws the newest window: 100, 50, 25, 12,
        /// then 10.
        /// </summary>
        public void ZoomIn()
        {
            numChartPoints /= 2;
            if (numChartPoints < MIN_ZOOM_POINTS_COUNT)
                numChartPoints = MIN_ZOOM_POINTS_COUNT;
            UpdateChartZoom();
        }

        /// <summary>
        /// Stays true until the width reaches the minimum.
        /// </summary>
        public bool CanZoomIn
        {
            get { return (numChartPoints > MIN_ZOOM_POINTS_COUNT); }
        }

        /// <summary>
        /// Doubles the width, capped at numPoints: 100 becomes 200, or 150 when numPoints is 150.
        /// In real time the width changes but nothing is redrawn.
        /// </summary>
        public void ZoomOut()
        {
            numChartPoints *= 2;
            if (numChartPoints  > numPoints)
                numChartPoints = numPoints;
            if (bRealTime)
                return;
            UpdateChartZoom();
        }

        public bool CanZoomOut
        {
            get { return (numChartPoints < numPoints); }
        }
        
        /// <summary>
        /// Returns to the standard width, capped at numPoints, and redraws the newest window.
        /// </summary>
        public void ZoomReset()
        {
            numChartPoints = STANDARD_POINTS_COUNT;
            if (numChartPoints > numPoints)
                numChartPoints = numPoints;
            UpdateChartZoom();
        }

        /// <summary>
        /// The scroll value is the first point shown. The end is that value plus the width, clamped
        /// to between the width and numPoints. With numPoints 501, a width of 100 and a new value
        /// of 450, the end 550 becomes 501, so the value is set to 401 and points 401 to 501 are
        /// drawn.
        /// </summary>
        private void hScrollChart_Scroll(object sender, ScrollEventArgs e)
        {
            int nEnd = e.NewValue;
            nEnd += numChartPoints;

            if (nEnd > numPoints)
                nEnd = numPoints;
            if (nEnd < numChartPoints)
                nEnd = numChartPoints;

            if (nEnd != nPos)
            {
                hScrollChart.Value = nEnd - numChartPoints;
                ShowChart(nEnd - numChartPoints, nEnd, true);
                nPos = nEnd;
            }
        }

        /// <summary>
        /// The end is read back from the scroll bar after assignment, so it is whatever value the
        /// control accepted. A partial update is allowed here.
        /// </summary>
        public bool ScrollToEnd(bool bFullUpdate)
        {
            hScrollChart.Maximum = numPoints;
            hScrollChart.Value = numPoints;
            int nEnd = hScrollChart.Value;
            return ShowChart(nEnd - numChartPoints, nEnd, bFullUpdate);
        }

        public Symbol Symbol
        {
            get { return ChartSymbol; }
            // Only the first assignment is used; later assignments are ignored.
            set { if (ChartSymbol == null) ChartSymbol = value; }
        }

        public void SetTrades(List<Order> orsers)
        {
            // The list is kept by reference and drawn on the next full ShowChart.
            this.Orders = orsers;
        }

        /// <summary>
        /// Takes effect at the next UpdateDataRange, which recomputes numPoints.
        /// </summary>
        public int ForecastLength
        {
            get { return fLen; }
            set { fLen = value; }
        }

        public int SeriesLength
        {
            get { return sLen; }
        }

        public int VisiblePoints
        {
            get { return numChartPoints; }
        }

        /// <summary>
        /// "[None]", null and empty all read as an empty name. The setter stores null as empty and
        /// saves the symbol.
        /// </summary>
        public string PredictorName
        {
            get
            {
                string pred = "";
                if (ChartSymbol != null)
                {
                    pred = ChartSymbol.Expert;
                }
                if ((pred != null) && (pred.Length > 0) && (pred != "[None]"))
                {
                    return pred;
                }
                return "";
            }

            set
            {
                string sVal = value;
                if (sVal == null)
                    sVal = "";          // [None]

                if (ChartSymbol != null)
                {
                    ChartSymbol.Expert = sVal;
                    ChartSymbol.Save();
                }
            }
        }

        /// <summary>
        /// Returns an empty name when there is no strategy or it is "[None]".
        /// </summary>
        public string StrategyName
        {
            get
            {
                string sVal = "";
                if((ChartSymbol != null) && (ChartSymbol.Strategy != null))
                {
                    sVal = ChartSymbol.Strategy.Name;
                }
                if(sVal == "[None]")
                    return "";
                return sVal;
            }
        }

        /// <summary>
        /// The setter shows or hides the volume pane and saves the choice on the symbol.
        /// </summary>
        public bool ShowVolume
        {
            get
            {
                if (paneVolume != null)
                    return paneVolume.Visible;
                return false;
            }

            set
            {
                if (paneVolume != null)
                    paneVolume.Visible = value;

                if (ChartSymbol != null)
                {
                    ChartSymbol.Charts[0].ShowVolume = value;
                    ChartSymbol.Save();
                }
            }
        }

        /// <summary>
        /// Not saved; InitSeries resets it from whether any line series uses the pane.
        /// </summary>
        public bool ShowIndicator
        {
            get
            {
                if (paneIndicator != null)
                    return paneIndicator.Visible;
                return false;
            }

            set
            {
                if (paneIndicator != null)
                    paneIndicator.Visible = value;

            }
        }

        public bool ShowFilter
        {
            get
            {
                if (paneFilter != null)
                    return paneFilter.Visible;
                return false;
            }

            set
            {
                if (paneFilter != null)
                    paneFilter.Visible = value;
            }
        }

        public bool ShowPerformance
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        /// <summary>
        /// Setting this takes effect on the next mouse move and is saved on the symbol.
        /// </summary>
        public bool ShowDataHint
        {
            get { return bShowDataHint; }
            set
            {
                bShowDataHint = value;
                if (ChartSymbol != null)
                {
                    ChartSymbol.Charts[0].ShowHint = value;
                    ChartSymbol.Save();
                }
            }
        }

        public bool ShowAnnotations
        {
            get { return bShowAnnotations; }
            set
            {
                bShowAnnotations = value;
                if (ChartSymbol != null)
                {
                    ChartSymbol.Charts[0].ShowAnnotations = value;
                    ChartSymbol.Save();
                }
            }
        }

        /// <summary>
        /// Turning it off hides the order level. Turning it on while the level is hidden redraws
        /// the newest window, which runs ShowOrders again.
        /// </summary>
        public bool ShowOrderLine
        {
            get { return bShowOrderLine; }
            set
            {
                bShowOrderLine = value;
                if (ChartSymbol != null)
                {
                    ChartSymbol.Charts[0].ShowOrderLevels = value;
                    ChartSymbol.Save();
                }

                if (levelOrder.Visible && !value)
                {
                    levelOrder.Visible = value;
                }
                else if (!levelOrder.Visible)
                {
                    if (value)
                        UpdateChartZoom();
                }
            }
        }
        /// <summary>
        /// The price and volume levels are toggled together; UpdateLastBar falls back to
        /// RefreshData while they are hidden.
        /// </summary>
        public bool ShowAskLine
        {
            get { return levelPrice.Visible; }
            set
            {
                levelPrice.Visible = value;
                levelVolume.Visible = value;
                if (ChartSymbol != null)
                {
                    ChartSymbol.Charts[0].ShowAskLine = value;
                    ChartSymbol.Save();
                }
            }
        }

        public bool ShowGridLines
        {
            get { return bShowGridLines; }
            set
            {
                bShowGridLines = value;
                if (ChartSymbol != null)
                {
                    ChartSymbol.Charts[0].ShowGrid = value;
                    ChartSymbol.Save();
                }
            }
        }

        /// <summary>
        /// Finance is saved but not assigned as an appearance; its colours are applied by LoadStyle
        /// on the next Initial update.
        /// </summary>
        public string ChartAppearance
        {
            get
            {
                return chartPrice.AppearanceName;
            }
            set
            {
                if (value != CHART_COLORS_FINANCE)
                {
                    chartPrice.AppearanceName = value;
                }
                if (ChartSymbol != null)
                {
                    ChartSymbol.Charts[0].ColorSchema = value;
                    ChartSymbol.Save();
                }
            }
        }

        /// <summary>
        /// Finance comes first, followed by the DevExpress appearance names.
        /// </summary>
        public string[] ChartAppearances
        {
            get 
            {
                List<string> lsApp = new List<string>();
                lsApp.Add(CHART_COLORS_FINANCE);
                lsApp.AddRange(chartPrice.GetAppearanceNames());
                return lsApp.ToArray();
            }
        }

        public string ChartPalette
        {
            get { return chartPrice.PaletteName; }
            set
            {
                chartPrice.PaletteName = value;
                if (ChartSymbol != null)
                {
                    ChartSymbol.Charts[0].ColorPalette = value;
                    ChartSymbol.Save();
                }
            }
        }

        public string[] ChartPalettes
        {
            get 
            {
                return chartPrice.GetPaletteNames();
            }
        }

        /// <summary>
        /// Switches the active price series and saves the style as an int, which LoadStyle reads
        /// back.
        /// </summary>
        public ChartStyle Style
        {
            get { return eStyle; }
            set 
            { 
                eStyle = value;
                SetChartStyle(eStyle);
                if(ChartSymbol != null)
                {
                    ChartSymbol.Charts[0].ChartType = (int)value;
                    ChartSymbol.Save();
                }
            }
        }

        /// <summary>
        /// Switches the linePrice alias and makes only that series visible. Points are added only
        /// to linePrice, so the newly shown series stays empty until the next redraw. Unknown
        /// styles fall back to candles.
        /// </summary>
        private void SetChartStyle(ChartStyle style)
        {
            eStyle = style;
            if (eStyle == ChartStyle.Line)
            {
                linePrice = lineClose;
                lineClose.Visible = true;
                lineStock.Visible = false;
                lineCandle.Visible = false;
            }
            else if (eStyle == ChartStyle.Bar)
            {
                linePrice = lineStock;
                lineClose.Visible = false;
                lineStock.Visible = true;
                lineCandle.Visible = false;
            }
            else if (eStyle == ChartStyle.Candle)
            {
                linePrice = lineCandle;
                lineClose.Visible = false;
                lineStock.Visible = false;
                lineCandle.Visible = true;
            }
            else
            {
                linePrice = lineCandle;
                lineClose.Visible = false;
                lineStock.Visible = false;
                lineCandle.Visible = true;
            }
        }

        /// <summary>
        /// Saved on the first chart settings; VolumeColor below saves to the second, matching how
        /// LoadStyle reads them.
        /// </summary>
        public Color PriceColor
        {
            get { return linePrice.View.Color; }
            set
            {
                linePrice.View.Color = value;
                if (ChartSymbol != null)
                {
                    ChartSymbol.Charts[0].ColorLine = value.ToArgb();
                    ChartSymbol.Save();
                }
            }
        }
        public Color VolumeColor
        {
            get { return lineVolume.View.Color; }
            set
            {
                lineVolume.View.Color = value;
                if (ChartSymbol != null)
                {
                    ChartSymbol.Charts[1].ColorLine = value.ToArgb();
                    ChartSymbol.Save();
                }
            }
        }

        /// <summary>
        /// Delegates to Bars; UpdateLastBar then draws the result.
        /// </summary>
        public bool LoadLastBar()
        {
            return Bars.UpdateLast();
        }

        /// <summary>
        /// Returns the table of the bars currently loaded, that is, the visible window.
        /// </summary>
        public DataTable BarTable()
        {
            return Bars.TableLoaded();
        }

        #endregion
    }
}
