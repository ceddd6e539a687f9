/*
 * Tests the forecast engine's static calls: the catalogue of algorithms by kind, forecasting a
 * straight line and updating from its model, filtering with a moving average, trading with Safe
 * Balance on a forecast, reporting trade script errors, and saving and loading models by name.
 * Line builds the Date and Close table that the table-based forecasts take as input.
 */
using System;
using System.Data;
using System.IO;
using CynoNo.Forecast.Engine;
using Xunit;

namespace Tests.ForecastEngine
{
    // 008's classes on the native solver manager stand-in (stubs/EESolver, libEESlvMgr.so).
    public class ForecastEngineTests
    {
        /// <summary>
        /// Gives n daily rows from a fixed first day, with Close set to y(i) for row i.
        /// </summary>
        static DataTable Line(int n, Func<int, double> y)
        {
            var t = new DataTable();
            t.Columns.Add("Date", typeof(DateTime));
            t.Columns.Add("Close", typeof(double));
            for (int i = 0; i < n; i++)
                t.Rows.Add(new DateTime(2024, 1, 1).AddDays(i), y(i));
            return t;
        }

        [Fact]
        public void CatalogueSortsTheSolversByKind()
        {
            DataTable all = Solvers.All();
            // All has one row per algorithm name.
            Assert.Equal(Solvers.AlgorithmNames().Length, all.Rows.Count);
            Assert.Equal(new[] { "Linear Regression" }, Solvers.PredictorNames());
            Assert.Equal(new[] { "Moving Average" }, Solvers.FilterNames());
            Assert.Equal(new[] { "Safe Balance" }, Solvers.StrategyNames());
            // The test names include a strategy as well as solvers of no other listed kind, so
            // Safe Balance appears in both lists.
            Assert.Equal(new[] { "Safe Balance", "Trade Script", "Correlation" }, Solvers.TestNames());
            Assert.Equal(new[] { "Period", "Type" }, Array.ConvertAll(Solver.Settings("Moving Average"), s => s.Name));
            Assert.Equal("Forecast", Solver.Lines("Linear Regression")[0].Name);
        }

        [Fact]
        public void StraightLineForecastsItsContinuationAndTheModelRoundTrips()
        {
            DataTable output = null, variance = null;
            string model = null, param = null;
            // With Close = 2 + 3i over 30 days and 5 steps asked, the output has 35 rows: the 30
            // input rows, then the forecast.
            Assert.True(Solver.CalculateForecasts("Linear Regression", 5, Line(30, i => 2 + 3 * i), ref output, ref variance, ref model, ref param));
            Assert.Equal(35, output.Rows.Count);
            // Rows 28 to 34 straddle the join; row 34 must be 2 + 3 × 34 = 104 and be dated 34
            // days after the first.
            for (int i = 28; i < 35; i++)
            {
                Assert.Equal(2 + 3 * i, (double)output.Rows[i][1], 6);
                Assert.Equal(new DateTime(2024, 1, 1).AddDays(i), output.Rows[i][0]);
            }
            // A line with no noise leaves no variance, even at the last forecast row.
            Assert.True((double)variance.Rows[34][1] < 1e-9);
            Assert.Contains("Slope=3", param);
            Assert.Contains("Slope", Solver.ModelReport("Linear Regression", model, param, ""));

            // an update forecasts from the model it is given, not from the new points
            output = variance = null;
            // The input is all zeros, yet row 30 is 2 + 3 × 30 = 92, computed from the model
            // passed in by ref.
            Assert.True(Solver.UpdateForecasts("Linear Regression", 1, Line(30, i => 0), ref output, ref variance, ref model, ref param));
            Assert.Equal(2 + 3 * 30, (double)output.Rows[30][1], 6);
        }

        [Fact]
        public void MovingAverageFiltersThePrices()
        {
            double[] close = { 1, 2, 3, 4, 5, 6 };
            // With Period=3 over closes 1 to 6, point 1 is NaN and points 2 to 5 are the means of
            // each three closes: 2, 3, 4 and 5.
            double[][] lines = Solver.Calculate(false, "Moving Average", "Period=3", 0, close, close, close, close, close);
            Assert.True(double.IsNaN(lines[0][1]));
            Assert.Equal(new[] { 2.0, 3, 4, 5 }, new ArraySegment<double>(lines[0], 2, 4));
        }

        [Fact]
        public void SafeBalanceTradesOnATrendingForecast()
        {
            // Prices climb from 100 to 105 and then fall from 104. The forecast sits one above the
            // price on the way up and one below it on the way down.
            double[] price = new double[12], forecast = new double[12], signals = null, profit = null;
            for (int i = 0; i < 12; i++)
            {
                price[i] = i < 6 ? 100 + i : 110 - i;
                forecast[i] = i < 6 ? price[i] + 1 : price[i] - 1;
            }
            string model = null, param = "TradeVolume=10";
            Assert.True(Solver.CalculateForecasts("Safe Balance", 0, new[] { "Close", "Forecast" }, new[] { price, forecast },
                                                  ref signals, ref profit, ref model, ref param));
            // long when the forecast rises above the price, out when it turns below, short when it keeps falling
            Assert.Equal(new double[] { 0, 0, 1, 0, 0, 0, -1, 2, 0, 0, 0, 0 }, signals);
            // profit[0] is 10 shares bought at 102 (signal 1) and sold at 104 (signal -1): 10 × 2
            // = 20.
            Assert.Equal(10 * (104 - 102), profit[0]);
        }

        [Fact]
        public void TradeScriptReportsTheErrorsItFinds()
        {
            // Both settings are stored and return 1 even though they contain errors; the errors
            // only show when the forecast is calculated.
            Assert.Equal(1, Solver.SetSetting("Trade Script", "BuyScript", "SET A = SMA(CLOSE, 3)\nCLOSE > A AND\nFOO(CLOSE) > 1"));
            Assert.Equal(1, Solver.SetSetting("Trade Script", "SellScript", "REF(CLOSE) < 2"));
            double[] output = null, variance = null;
            string model = null, param = null;
            Assert.False(Solver.CalculateForecasts("Trade Script", 0, new[] { "Close" }, new[] { new double[] { 1, 2, 3 } },
                                                   ref output, ref variance, ref model, ref param));
            // A failed calculation leaves status 4. The message names the algorithm once, then
            // lists each error by setting and line, separated by newlines.
            Assert.Equal(4, Solver.CalculationStatus("Trade Script"));
            Assert.Equal("Trade Script: BuyScript line 2: expression expected at the end\nBuyScript line 3: unknown function FOO\n" +
                         "SellScript line 1: REF takes 2 arguments, not 1", Solver.CalculationMessage("Trade Script"));
        }

        [Fact]
        public void ModelsAreSavedAndLoadedByName()
        {
            string dir = Path.Combine(Path.GetTempPath(), "eeslvmgr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // OpenPath returns one count per algorithm.
                Assert.Equal(Solvers.AlgorithmNames().Length, Solver.OpenPath(dir));
                DataTable output = null, variance = null;
                string model = null, param = null;
                Assert.True(Solver.CalculateForecasts("Linear Regression", 1, Line(10, i => 5 - i), ref output, ref variance, ref model, ref param));
                Assert.Equal(1, Solver.ModelSave("Linear Regression", "down"));
                output = variance = null;
                Assert.True(Solver.CalculateForecasts("Linear Regression", 1, Line(10, i => i), ref output, ref variance, ref model, ref param));
                Assert.Equal(1, Solver.ModelLoad("Linear Regression", "down"));
                Assert.Equal(new[] { 1, 1 }, new[] { Solver.NumModels("Linear Regression"), Solver.ModelName("Linear Regression", 0) == "down" ? 1 : 0 });

                // an update without a model of its own forecasts from the loaded one
                output = variance = null;
                // With model null, the update uses the loaded model and gives 5 - 10 = -5 at row
                // 10, even though the input rises.
                model = null;
                Assert.True(Solver.UpdateForecasts("Linear Regression", 1, Line(10, i => i), ref output, ref variance, ref model, ref param));
                Assert.Equal(5 - 10, (double)output.Rows[10][1], 6);
            }
            finally
            {
                // The models folder is deleted even when an assert fails.
                Directory.Delete(dir, true);
            }
        }
    }
}
