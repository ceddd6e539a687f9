/*
 * Drives the chart features of the main window through reflection, the way a user would. Each test
 * writes a tab-separated table into the Yahoo source folder, then opens the main window on the UI
 * thread with the licence flag set. It selects the table's symbol, clicks the Chart button, and
 * then acts on the resulting FormChart. Private fields, bar items and handlers are reached by
 * their names, so renaming any of them in the forms breaks these tests at run time rather than at
 * compile time. Dialogs that a click opens are answered by WhenShown, which is armed before the
 * click. Expected values are recomputed from Close, so the assertions follow the generated data.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CynoNo.Fusion.Studio;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using Xunit;

namespace Tests.Studio
{
    // The Charts jobs of the main window and the chart screen, behind the logon, on tables written in the data stand-in's source.
    [Collection("Studio")]
    public class ChartJobTests
    {
        /// <summary>
        /// Instance non-public members only; a member that is static or public is not found,
        /// GetField or GetMethod returns null, and the call that follows then throws.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Folder beside the test assembly where the tables are written; the Provider click in
        /// OnChart has to open this server and source for the symbol to be found.
        /// </summary>
        static readonly string Source = Path.Combine(Path.GetDirectoryName(typeof(ChartJobTests).Assembly.Location), "DataDrv", "Yahoo", "ASE, NYSE & Nasdaq");
        /// <summary>
        /// Close of bar i, rounded to four places to match the F4 format of the file; for example
        /// Close(0) = 100 + 10·sin 0 + 0 = 100. Expected points and averages are all recomputed
        /// from it.
        /// </summary>
        static double Close(int i) { return Math.Round(100 + 10 * Math.Sin(i / 7.0) + i * 0.05, 4); }

        /// <summary>
        /// Casts the value unchecked, so asking for the wrong T throws InvalidCastException.
        /// </summary>
        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }
        /// <summary>
        /// PerformClick raises the item's ItemClick handlers as a user's click on the ribbon would.
        /// </summary>
        static void Click(FormMain main, string item) { Field<BarItem>(main, item).PerformClick(); }
        /// <summary>
        /// Passes null for both sender and event arguments, so it only suits handlers that use
        /// neither.
        /// </summary>
        static void Handler(object o, string name) { o.GetType().GetMethod(name, Private).Invoke(o, new object[] { null, null }); }
        /// <summary>
        /// Looks a series up by name on the price chart control: null when it is absent, and an
        /// exception if two series share the name.
        /// </summary>
        static Series Line(FormChart chart, string name) { return Field<ChartControl>(chart.Chart, "chartPrice").Series.Cast<Series>().SingleOrDefault(s => s.Name == name); }

        // A table of bars in steps of the given days, open/high/low/close/volume, its symbol in its comment.
        static void WriteTable(string name, int bars, double step)
        {
            Directory.CreateDirectory(Source);
            // Rows carry the key, then Open, High, Low, Close and Volume; Open and Close both take
            // {1}, and High and Low are the close plus and minus one. For example, row 0 is 100,
            // 101, 99, 100, 1000. Keys step from 45292, and a step below one adds 570.5/1440 to
            // every key. InvariantCulture keeps the decimal point whatever the machine's culture.
            File.WriteAllText(Path.Combine(Source, name + ".tbl"), "column\tOpen\ncolumn\tHigh\ncolumn\tLow\ncolumn\tClose\ncolumn\tVolume\ncomment\tSymbol\t" + name + "\n" +
                string.Concat(Enumerable.Range(0, bars).Select(i => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "row\t{0:F8}\t{1:F4}\t{2:F4}\t{3:F4}\t{1:F4}\t{4}\n", 45292 + (step < 1 ? 570.5 / 1440 : 0) + i * step, Close(i), Close(i) + 1, Close(i) - 1, 1000 + i))));
        }

        // Behind the logon, the source of the tables open, the chart of the table opened with the Chart button.
        internal static void OnChart(string table, Action<FormMain, FormChart> test, bool minutes = false)
        {
            // Minute tables get 400 rows, 1/1440 of a unit apart, so the 5-minute period still
            // leaves 80 bars; daily tables get 150 rows, one apart.
            WriteTable(table, minutes ? 400 : 150, minutes ? 1 / 1440.0 : 1);
            StudioStartTests.OnUiThread(main =>
            {
                // Reset in finally, so a failing test does not leave later tests of the collection
                // behind the logon.
                Global.bLicensed = true;
                try
                {
                    main.ConnectData();
                    Click(main, "barButtonProvider");
                    // CHA is reused by several tests, and the style test shows that settings stay
                    // with the symbol, so removing the symbol first keeps indicators, styles and
                    // colours from earlier tests out of this one.
                    Global.SFCore.Storage.Portfolio.Symbol(main.Server, main.Database, table).Delete();   // a symbol new to the portfolio
                    Field<BarEditItem>(main, "barSelectSymbol").EditValue = table;
                    // Setting EditValue alone does not select the symbol; the HiddenEditor handler
                    // commits it, as closing the editor would.
                    Handler(main, "barSelectSymbol_HiddenEditor");
                    // The chart is opened and loaded before test runs, so test always receives a
                    // drawn chart.
                    test(main, OpenChart(main));
                }
                finally { Global.bLicensed = false; }
            });
        }

        // The Chart button, and the chart drawn when the form has loaded.
        static FormChart OpenChart(FormMain main)
        {
            Click(main, "barButtonChart");
            // IsType fails the test unless the click made a FormChart the active MDI child, and it
            // returns that form typed.
            FormChart chart = Assert.IsType<FormChart>(main.ActiveMdiChild);
            // Blocks until the caption ends with Chart, which the tests take as the sign that
            // loading has finished; reading series earlier could find them empty.
            UiThread.WaitFor(() => chart.Text.EndsWith("Chart"));
            return chart;
        }

        // Does what the user does in the next dialog of the type when it shows.
        internal static void WhenShown<T>(Action<T> user) where T : Form
        {
            // A WinForms timer ticks on this UI thread, so it fires while the dialog's message
            // loop runs; the callers arm it before the click that shows the dialog.
            Timer timer = new Timer { Interval = 50, Enabled = true };
            timer.Tick += delegate
            {
                // Only a visible form of the type counts, so an earlier hidden instance is not
                // picked; until one appears, each tick returns and waits 50 ms more.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                // Disposed before user runs, so the action happens once even if user pumps
                // messages.
                timer.Dispose();
                user(dialog);
            };
        }

        // The user clicks the object on the chart, in its middle.
        static void ClickOn(FormChart chart, object target)
        {
            ChartControl control = Field<ChartControl>(chart.Chart, "chartPrice");
            // Scans down the middle column from the top and takes the first pixel whose hit test
            // is the target; First throws if the target never lies under that column.
            int x = control.Width / 2, y = Enumerable.Range(0, control.Height).First(i => control.CalcHitInfo(x, i).HitObject == target);
            // OnMouseDown is protected on Control, so it is invoked by reflection; a left single
            // click at (x, y) reaches the chart's own mouse handling.
            typeof(Control).GetMethod("OnMouseDown", Private).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        // A moving average of 10 bars on the symbol, drawn and selected on the chart.
        static void SelectMovingAverage(FormChart chart)
        {
            // The later assertions expect the new Moving Average to start at 10 bars; Indicator
            // mode redraws it, so ClickOn can find its series.
            Analysis.AddAlgorithmForSymbol(chart.Symbol, "Moving Average", 0);
            chart.UpdateForm(EUpdateMode.Indicator);
            ClickOn(chart, Line(chart, "Moving Average"));
        }

        // The user types the period of the indicator in its properties.
        static void EditPeriod(FormIndicatorProperties dialog, string period)
        {
            // Walks the dialog's nested controls through their private field names down to the
            // settings control.
            ControlSettings settings = Field<ControlSettings>(Field<ControlIndicatorProperties>(dialog, "controlProperties"), "controlIndicatorSettings");
            // Setting Text on the Period editor is all the typing there is; the value only takes
            // effect when the caller runs buttonOK_Click.
            Field<System.Collections.Generic.Dictionary<string, Control>>(settings, "editors")["Period"].Text = period;
        }

        [Fact]
        public void ChartOpensOnTheBarsOfTheTable()
        {
            OnChart("CHA", (main, chart) =>
            {
                // Caption is the symbol, the period and Chart; a daily table gives 1 Day.
                Assert.Equal("CHA - 1 Day - Chart", chart.Text);
                Assert.True(chart.Chart.Visible);   // its page shows
                Series price = Field<Series>(chart.Chart, "linePrice");
                // The last point is bar 149 of 150; Values[3] is compared with its close to four
                // places.
                Assert.Equal(Close(149), price.Points.Last().Values[3], 4);
            });
        }

        [Fact]
        public void ChartStyleVolumeAndColoursStayWithTheSymbol()
        {
            OnChart("CHS", (main, chart) =>
            {
                Click(main, "barButtonChartTypeLine");
                Field<BarEditItem>(main, "barCheckVolume").EditValue = false;
                Field<BarEditItem>(main, "barColorEditPrice").EditValue = Color.Red;
                // Each colour, like the symbol, is only committed by its HiddenEditor handler.
                Handler(main, "barColorEditPrice_HiddenEditor");
                Field<BarEditItem>(main, "barEditColorVolume").EditValue = Color.Blue;
                Handler(main, "barEditColorVolume_HiddenEditor");
                chart.Close();
                // Closing and reopening makes the new chart read its style, volume flag and
                // colours back from the symbol rather than from the old form.
                chart = OpenChart(main);
                Assert.Equal(ChartStyle.Line, chart.Chart.Style);
                Assert.False(chart.Chart.ShowVolume);
                // Compared as ARGB integers, because Color equality also compares names, and a
                // colour rebuilt from its values would not equal Color.Red.
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }, new[] { chart.Chart.PriceColor.ToArgb(), chart.Chart.VolumeColor.ToArgb() });
            });
        }

        [Fact]
        public void PeriodGalleryShowsTheBarsOfThePeriod()
        {
            OnChart("CHP", (main, chart) =>
            {
                RibbonGalleryBarItem periods = Field<RibbonGalleryBarItem>(main, "ribbonGalleryPeriods");
                foreach (string period in new[] { "1 Minute", "5 Minutes" })
                {
                    GalleryItem item = periods.Gallery.Groups[0].Items.Cast<GalleryItem>().Single(i => i.Caption == period);
                    // The gallery's click handler is called directly with an event for the item
                    // found by caption; Single throws if that caption is missing or repeated.
                    main.GetType().GetMethod("ribbonGalleryPeriods_Gallery_ItemClick", Private).Invoke(main, new object[] { periods, new GalleryItemClickEventArgs(periods.Gallery, item) });
                    Assert.Equal("CHP - " + period + " - Chart", chart.Text);
                }
                // 5 Minutes is the last pick, giving period 300; the 400 one-minute rows make 400
                // / 5 = 80 points.
                Assert.Equal(300, chart.Symbol.Period);
                Assert.Equal(80, Field<Series>(chart.Chart, "linePrice").Points.Count);
            }, true);
        }

        [Fact]
        public void ZoomInScrollOutAndResetChangeTheBarsShown()
        {
            OnChart("CHA", (main, chart) =>
            {
                Series price = Field<Series>(chart.Chart, "linePrice");
                Click(main, "barButtonZoomIn");
                // Zoom in leaves 49 of the 150 bars in view.
                Assert.Equal(49, price.Points.Count);
                ScrollBar scroll = Field<ScrollBar>(chart.Chart, "hScrollChart");   // a page back through the history
                // The scroll handler gets a LargeDecrement to one LargeChange back, as a click on
                // the bar's track would send.
                chart.Chart.GetType().GetMethod("hScrollChart_Scroll", Private).Invoke(chart.Chart, new object[] { scroll, new ScrollEventArgs(ScrollEventType.LargeDecrement, scroll.Value - scroll.LargeChange) });
                // The view ended at bar 149; a page of 49 back ends it at 149 - 49 = 100.
                Assert.Equal(Close(100), price.Points.Last().Values[3], 4);
                Click(main, "barButtonZoomOut");
                Click(main, "barButtonZoomOut");
                // Two zoom-outs show all 150 bars, and reset goes back to 99, the same count the
                // forecast and table tests find.
                Assert.Equal(150, price.Points.Count);
                Click(main, "barButtonZoomReset");
                Assert.Equal(99, price.Points.Count);
            });
        }

        [Fact]
        public void TechnicalIndicatorsDialogAddsTheIndicator()
        {
            OnChart("CHA", (main, chart) =>
            {
                // Armed before the click: picks Moving Average, adds it to the first window's list
                // and confirms.
                WhenShown<FormIndicator>(dialog =>
                {
                    Field<ListBoxControl>(dialog, "listAll").SelectedItem = "Moving Average";
                    Handler(Field<ControlIndicator[]>(dialog, "controlWindows")[0], "buttonAdd_Click");
                    Handler(dialog, "buttonOK_Click");
                });
                Click(main, "barButtonIindicator");
                Assert.Equal("Moving Average", chart.Symbol.Algorithms.Single().Name);
                // With period 10, the last point is the mean close of bars 140 to 149, checked to
                // six places.
                Assert.Equal(Enumerable.Range(140, 10).Average(Close), Line(chart, "Moving Average").Points.Last().Values[0], 6);
            });
        }

        // With every window closed, the indicator buttons find no chart and do nothing.
        [Fact]
        public void IndicatorButtonsWithNoWindowOpenDoNothing()
        {
            OnChart("CHN", (main, chart) =>
            {
                foreach (Form child in main.MdiChildren) child.Close();
                // DoEvents lets the closes take effect before ActiveMdiChild is checked.
                Application.DoEvents();
                Assert.Null(main.ActiveMdiChild);
                // The test passes if these three clicks return without throwing; nothing else is
                // checked.
                Click(main, "barButtonIndicatorClear");
                Click(main, "barButtonIndicatorAdd");
                Click(main, "barButtonIndicatorRemove");
            });
        }

        // The ribbon's boxes: Add lists the picked indicator among the active ones (the price styles stay), Remove drops the one picked there.
        [Fact]
        public void RibbonAddsAnIndicatorToTheActiveListAndRemovesIt()
        {
            OnChart("CHR", (main, chart) =>
            {
                BarEditItem shown = Field<BarEditItem>(main, "barEditIndicatorShown"), add = Field<BarEditItem>(main, "barEditIndicatorAdd");
                add.EditValue = "Moving Average";
                Click(main, "barButtonIndicatorAdd");
                // After Add, the active list holds only Moving Average, and the Add list no longer
                // offers it.
                Assert.Equal(new object[] { "Moving Average" }, ((RepositoryItemComboBox)shown.Edit).Items.Cast<object>());
                Assert.DoesNotContain("Moving Average", ((RepositoryItemComboBox)add.Edit).Items.Cast<object>());
                // The price chart box still offers its three styles.
                Assert.Equal(new object[] { "Candle", "Bar", "Line" }, ((RepositoryItemComboBox)Field<BarEditItem>(main, "barEditPriceChart").Edit).Items.Cast<object>());
                shown.EditValue = "Moving Average";
                Click(main, "barButtonIndicatorRemove");
                // Remove drops the algorithm from the symbol and also empties the active list.
                Assert.Empty(chart.Symbol.Algorithms);
                Assert.Empty(((RepositoryItemComboBox)shown.Edit).Items.Cast<object>());
            });
        }

        [Fact]
        public void IndicatorSettingsSetTheLineStyleAndPeriod()
        {
            OnChart("CHA", (main, chart) =>
            {
                SelectMovingAverage(chart);
                WhenShown<FormIndicatorProperties>(dialog =>
                {
                    EditPeriod(dialog, "30");
                    // The line style combo sits under the lines control of the properties control,
                    // reached again through private fields.
                    ControlLineStyle style = Field<ControlLineStyle>(Field<ControlLines>(Field<ControlIndicatorProperties>(dialog, "controlProperties"), "controlIndicatorLines"), "controlLineProp");
                    Field<ComboBoxEdit>(style, "comboLineStyle").SelectedItem = "Dash";
                    Handler(dialog, "buttonOK_Click");
                });
                Click(main, "barButtonIindicatorSettings");
                Series line = Line(chart, "Moving Average");
                // Dash is read from the series' line view; with period 30, the last value is the
                // mean close of bars 120 to 149.
                Assert.Equal(DashStyle.Dash, ((LineSeriesView)line.View).LineStyle.DashStyle);
                Assert.Equal(Enumerable.Range(120, 30).Average(Close), line.Points.Last().Values[0], 6);
            });
        }

        [Fact]
        public void ChartMenuPropertiesRecalculateAndRemoveDropsTheIndicator()
        {
            OnChart("CHA", (main, chart) =>
            {
                SelectMovingAverage(chart);
                WhenShown<FormIndicatorProperties>(dialog => { EditPeriod(dialog, "20"); Handler(dialog, "buttonOK_Click"); });
                // The context menu handler is called directly, on the indicator that
                // SelectMovingAverage has just selected.
                Handler(chart.Chart, "chartPrice_MenuIndcatorProperties");
                // With period 20, the last value is the mean close of bars 130 to 149.
                Assert.Equal(Enumerable.Range(130, 20).Average(Close), Line(chart, "Moving Average").Points.Last().Values[0], 6);

                // The line is looked up afresh by name and clicked, so the remove handler acts on
                // the series now on the chart.
                ClickOn(chart, Line(chart, "Moving Average"));
                Handler(chart.Chart, "chartPrice_MenuIndcatorRemove");
                Assert.Empty(chart.Symbol.Algorithms);
                // Line returns null once the series is gone from the chart.
                Assert.Null(Line(chart, "Moving Average"));
            });
        }

        [Fact]
        public void LineStudiesDrawOverThePrice()
        {
            OnChart("CHA", (main, chart) =>
            {
                // Regression is clicked twice, and the assertion below expects the second click to
                // add nothing.
                foreach (string button in new[] { "barButtonTrend", "barButtonRegression", "barButtonRegression" })
                {
                    // A new watcher for each click, since each one disposes its timer after one
                    // dialog.
                    WhenShown<FormIndicatorProperties>(dialog => Handler(dialog, "buttonOK_Click"));
                    Click(main, button);
                }
                Assert.Equal(new[] { "Trend Line", "Regression Line" }, chart.Symbol.LineStudies.Select(a => a.Name));
                XYDiagram2DSeriesViewBase view = (XYDiagram2DSeriesViewBase)Field<Series>(chart.Chart, "linePrice").View;
                // The studies are drawn as indicators of the price series view, in the order they
                // were added.
                Assert.Equal(new[] { typeof(TrendLine), typeof(RegressionLine) }, view.Indicators.Cast<Indicator>().Select(i => i.GetType()));
            });
        }

        [Fact]
        public void ForecastOfThePickedPredictorIsDrawn()
        {
            OnChart("CHA", (main, chart) =>
            {
                BarEditItem algorithm = Field<BarEditItem>(main, "barEditForecast");
                algorithm.EditValue = "[None]";
                // With [None] there is no forecast series at all, not an empty one.
                Assert.Null(Field<Series>(chart.Chart, "lineForecast"));
                algorithm.EditValue = "Linear Regression";
                Assert.Equal(99, Field<Series>(chart.Chart, "lineForecast").Points.Count);
                // Set back to [None] so the choice does not carry into later tests on the same
                // window state.
                algorithm.EditValue = "[None]";
            });
        }

        [Fact]
        public void ChartTableShowsTheBarsAndPerformanceGoesBack()
        {
            OnChart("CHA", (main, chart) =>
            {
                XtraTabControl tabs = Field<XtraTabControl>(chart, "tabMain");
                Click(main, "barButtonChartTable");
                // Table switches the chart form to its table page, whose grid holds 99 rows;
                // Performance then switches back to the chart page.
                Assert.Equal("tabPageTable", tabs.SelectedTabPage.Name);
                Assert.Equal(99, Field<DevExpress.XtraGrid.Views.Grid.GridView>(chart, "gridViewTable").RowCount);
                Click(main, "barButtonChartPerf");
                Assert.Equal("tabPageChart", tabs.SelectedTabPage.Name);
            });
        }
    }
}
