/*
 * Drives the main window's analysis jobs (radar, expert adviser, back test, fillings, performance,
 * correlation matrix and lags) on two generated price tables. Each test goes through OnFavourites,
 * which writes ANA1 and its three-bar-lagged copy ANA2, connects the data, opens a chart for each
 * and marks it favourite, leaving ANA2 as the active chart. Forms are opened by clicking ribbon
 * items found by reflection, and their results are read from the DataTables bound to their grids.
 * Because ANA2 is ANA1 shifted by three bars, the correlation and lag results have known values.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CynoNo.Fusion.Studio;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using Xunit;
using UMath = CynoNo.Util.Math;

namespace Tests.Studio
{
    // The Analysis jobs of the main window, behind the logon, on tables written in the data stand-in's source:
    // ANA1 a wavy series, ANA2 the same series three bars later.
    [Collection("Studio")]
    public class AnalysisJobTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Table folder under the test assembly's directory, where WriteTable puts the generated
        /// tables.
        /// </summary>
        static readonly string Source = Path.Combine(Path.GetDirectoryName(typeof(AnalysisJobTests).Assembly.Location), "DataDrv", "Yahoo", "ASE, NYSE & Nasdaq");
        /// <summary>
        /// Two sine waves around 100, one slow and one fast, rounded to four decimals; Close(0) is
        /// exactly 100.
        /// </summary>
        static double Close(int i) { return Math.Round(100 + 10 * Math.Sin(i / 20.0) + 1.5 * Math.Sin(i / 2.3), 4); }
        /// <summary>
        /// 200 closes where element i is Close(i - lag), so with lag 3 element 3 equals Close(0) =
        /// 100 and the series trails the unlagged one by three bars.
        /// </summary>
        static double[] Closes(int lag) { return Enumerable.Range(0, 200).Select(i => Close(i - lag)).ToArray(); }

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }
        static void Click(FormMain main, string item) { Field<BarItem>(main, item).PerformClick(); }
        static DataTable Grid(Form form, string name) { return (DataTable)Field<GridControl>(form, name).DataSource; }
        /// <summary>
        /// Clicks the item and asserts that the active MDI child is a T, returning it.
        /// </summary>
        static T Show<T>(FormMain main, string item) where T : Form
        {
            Click(main, item);
            return Assert.IsType<T>(main.ActiveMdiChild);
        }

        static void WriteTable(string name, int lag)
        {
            Directory.CreateDirectory(Source);
            // Tab-separated table: five column names, a Symbol comment, then one row per close
            // with open and close equal to the close, high and low one either side, volume 1000,
            // and a row key rising by one per row; invariant culture keeps the decimal point
            // fixed.
            File.WriteAllText(Path.Combine(Source, name + ".tbl"), "column\tOpen\ncolumn\tHigh\ncolumn\tLow\ncolumn\tClose\ncolumn\tVolume\ncomment\tSymbol\t" + name + "\n" +
                string.Concat(Closes(lag).Select((c, i) => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "row\t{0}\t{1:F4}\t{2:F4}\t{3:F4}\t{1:F4}\t1000\n", 45292 + i, c, c + 1, c - 1))));
        }

        // Behind the logon: each table chosen in the symbol box, its chart opened and added to the favourites
        // (the last chart stays active).
        static void OnFavourites(Action<FormMain> test)
        {
            // Both tables are rewritten before every test, so each test starts from the same data.
            WriteTable("ANA1", 0);
            WriteTable("ANA2", 3);
            StudioStartTests.OnUiThread(main =>
            {
                // The licensed flag is set for the jobs and cleared in finally, whatever the
                // outcome.
                Global.bLicensed = true;
                try
                {
                    main.ConnectData();
                    foreach (string table in new[] { "ANA1", "ANA2" })
                    {
                        // Deletes the stored symbol so settings saved by earlier tests do not
                        // carry over.
                        Global.SFCore.Storage.Portfolio.Symbol(main.Server, main.Database, table).Delete();
                        Field<BarEditItem>(main, "barSelectSymbol").EditValue = table;
                        // Invokes the symbol box's hidden-editor handler, as when the user leaves
                        // the box, so the chosen table takes effect.
                        main.GetType().GetMethod("barSelectSymbol_HiddenEditor", Private).Invoke(main, new object[] { null, null });
                        FormChart chart = Show<FormChart>(main, "barButtonChart");
                        // The chart is ready once its caption ends in Chart.
                        UiThread.WaitFor(() => chart.Text.EndsWith("Chart"));
                        Click(main, "barButtonFavorite");
                    }
                    test(main);
                }
                finally { Global.bLicensed = false; }
            });
        }

        // The predictor and strategy picked in the Strategy Adviser's boxes for the active chart.
        static void Pick(FormMain main)
        {
            Field<BarEditItem>(main, "barEditForecast").EditValue = "Linear Regression";
            Field<BarEditItem>(main, "barEditStrategy").EditValue = "Safe Balance";
        }

        /// <summary>
        /// The single row whose first column is the name; it throws if there is none or more than
        /// one.
        /// </summary>
        static DataRow Row(DataTable table, string name) { return table.Rows.Cast<DataRow>().Single(r => (string)r[0] == name); }

        [Fact]
        public void CalculateForecastsEachFavouriteOnTheRadar()
        {
            OnFavourites(main =>
            {
                FormRadar radar = Show<FormRadar>(main, "barButtonRadar");
                Click(main, "barButtonCalculate");
                foreach (string table in new[] { "ANA1", "ANA2" })
                {
                    DataRow row = Row(Grid(radar, "gridRadar"), table);
                    // Price is the table's last close.
                    Assert.Equal(Closes(table == "ANA1" ? 0 : 3).Last(), (double)row["Price"], 4);
                    Assert.NotEqual(0, (double)row["Forecast"]);
                    // Change is forecast minus price, rounded to two decimals.
                    Assert.Equal(Math.Round((double)row["Forecast"] - (double)row["Price"], 2), (double)row["Change"], 2);
                }
            });
        }

        // The Expert Adviser button, OK to the box it shows when done; the box's caption.
        static string Expert(FormMain main)
        {
            UiThread.Answer = DialogResult.OK;     // the user's OK to the expert's advice
            try
            {
                int shown = UiThread.Shown.Count;
                Click(main, "barButtonExpert");
                // Waits both for a new box and for the expert worker to finish, so the result has
                // been stored before the caption is read.
                UiThread.WaitFor(() => UiThread.Shown.Count > shown && !Field<System.ComponentModel.BackgroundWorker>(main, "threadExpert").IsBusy);
                // Caption of the last box shown.
                return UiThread.Shown.Last();
            }
            finally { UiThread.Answer = DialogResult.None; }
        }

        [Fact]
        public void ExpertAdviserNamesTheBestPairAndOkSavesItOnTheSymbol()
        {
            OnFavourites(main =>
            {
                // This caption means the adviser found a pair and asked for confirmation.
                Assert.Equal("Expert advisor", Expert(main));
                CynoNo.Fusion.Studio.Storage.Symbol symbol = Global.SFCore.Storage.Portfolio.Symbol(main.Server, main.Database, "ANA2");
                symbol.Reload();
                // The symbol is reloaded from storage, so the check sees what OK saved for ANA2,
                // the active chart.
                Assert.Equal(new[] { "Linear Regression", "Safe Balance" }, new[] { symbol.Expert, symbol.Strategy.Name });
                Assert.Equal("Safe Balance", main.SelectedStrategy);
            });
        }

        [Fact]
        public void ExpertAdviserTestsTheStrategiesWithTheSymbolsSettings()
        {
            OnFavourites(main =>
            {
                Field<BarEditItem>(main, "barEditEntryComission").EditValue = "5000";   // more than any trade wins
                Click(main, "barButtonUpdate");
                // With that commission the adviser shows this other caption instead of asking to
                // confirm a pair.
                Assert.Equal("Calculation result", Expert(main));
            });
        }

        [Fact]
        public void BackTestTradesTheStrategyPickedWithTheSharesUpdatedAndFillingsListThem()
        {
            OnFavourites(main =>
            {
                Pick(main);
                Field<BarEditItem>(main, "barEditNumShares").EditValue = "40";
                Click(main, "barButtonUpdate");
                DataTable trades = Grid(Show<FormTrade>(main, "barButtonTrades"), "gridTable");
                Assert.NotEmpty(trades.Rows);
                // Quantities are stored as text, so the updated share count appears as the string
                // 40.
                Assert.All(trades.Rows.Cast<DataRow>(), r => Assert.Equal("40", r["Quantity"]));
                Assert.All(trades.Rows.Cast<DataRow>(), r => Assert.Contains((string)r["Type"], new[] { "Long", "Short" }));
                FormFillings unplaced = new FormFillings();     // no main window, no report yet
                // A fillings form with no main window fails to update and shows only a message
                // row.
                Assert.False(unplaced.UpdateForm(EUpdateMode.Table));
                Assert.Equal("No active strategy selected.", Grid(unplaced, "gridTable").Rows[0][0]);
                DataTable fillings = Grid(Show<FormFillings>(main, "barButtonFillings"), "gridTable");
                // Fillings list the same trades in the same order as the trade list, matched by
                // type and entry time.
                Assert.Equal(trades.Rows.Cast<DataRow>().Select(r => r["Type"]), fillings.Rows.Cast<DataRow>().Select(r => r["Type"]));
                Assert.Equal(trades.Rows.Cast<DataRow>().Select(r => r["Entry date/time"]), fillings.Rows.Cast<DataRow>().Select(r => r["Entry date/time"]));
            });
        }

        [Fact]
        public void PerformanceSumsTheTradesOfTheBackTest()
        {
            OnFavourites(main =>
            {
                Pick(main);
                FormPerform perform = Show<FormPerform>(main, "barButtonPerformance");
                DataTable trades = Grid(perform, "gridTrade"), summary = Grid(perform, "gridTable");
                Assert.NotEmpty(trades.Rows);
                // The grid holds capitals as text; their differences are parsed and summed into
                // the net profit.
                double profit = trades.Rows.Cast<DataRow>().Sum(r => double.Parse((string)r["Exit Capital"]) - double.Parse((string)r["Entry Capital"]));
                Assert.Equal(profit, double.Parse((string)Row(summary, "Total Net Profit")["All Trades"]), 1);
                Assert.Equal(448, Field<GridControl>(perform, "gridTable").Width);    // the summary at its splitter position
            });
        }

        [Fact]
        public void MatrixCorrelatesTheFavouritesChanges()
        {
            OnFavourites(main =>
            {
                FormMatrix matrix = Show<FormMatrix>(main, "barButtonMatrix");
                UiThread.WaitFor(() => Grid(matrix, "gridTable") != null);
                DataRow row = Row(Grid(matrix, "gridTable"), "ANA1");
                // The diagonal is a series correlated with itself, 1.0000.
                Assert.Equal("1.0000", row["ANA1"]);
                // The matrix correlates bar-to-bar changes (first differences), not prices,
                // formatted to four decimals.
                Assert.Equal(UMath.Correlation(UMath.Diff(Closes(0)), UMath.Diff(Closes(3))).ToString("F4"), row["ANA2"]);
                // a negative correlation beyond the highest one is coloured as the strongest
                Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 0, 0), Field<ControlPalette>(matrix, "controlColors").Spectrum("-0.9", 0.6));
            });
        }

        [Fact]
        public void LagsFindTheFavouriteTheChartFollowsThreeBarsLater()
        {
            OnFavourites(main =>
            {
                FormLags lags = Show<FormLags>(main, "barButtonLags");
                UiThread.WaitFor(() => Grid(lags, "gridTable") != null);
                DataRow row = Row(Grid(lags, "gridTable"), "ANA1");
                // At lag 3 the shifted series lines up exactly with ANA1, giving a correlation of
                // 1.0000.
                Assert.Equal("1.0000", row["3"]);
                // At no other lag do the series line up, so no other column reaches 1.0000.
                Assert.All(new[] { "1", "2", "4" }, lag => Assert.NotEqual("1.0000", row[lag]));
            });
        }
    }
}
