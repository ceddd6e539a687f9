/*
 * Exercises the core solver, the algorithm catalogue, Forecast and Portfolio against an engine
 * that reads server folders under DataDrv. The constructor creates and opens a folder for server S
 * and Dispose closes and deletes it, so every test starts with no bars. Bars writes one daily
 * table through the data layer and Attach builds a solver over it. The facts then calculate
 * indicators, back test a script, run the expert or summarize the portfolio, and check the tables
 * and texts that result.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using CynoNo.Core;
using CynoNo.Fusion.Data;
using Xunit;
using Solver = CynoNo.Core.Solver;

namespace Tests.Core
{
    // 006's classes on the native solver engine stand-in (stubs/EESolver, libEESolver.so), which reads the servers
    // in the DataDrv folder beside it; the bars are written there through 007 (libEEDtMgr.so).
    [Collection("Studio")]
    public class SolverEngineTests : IDisposable
    {
        const string S = "CoreTests", D = "Stocks", T = "ACME";
        const int Day = 86400;
        /// <summary>
        /// The path is the core assembly's folder plus DataDrv and then CoreTests; Dispose deletes
        /// it recursively.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetDirectoryName(typeof(Solver).Assembly.Location), "DataDrv", S);
        /// <summary>
        /// Bar i is dated T0 plus i days.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2024, 1, 1);

        public SolverEngineTests()
        {
            Directory.CreateDirectory(Dir);
            Direct.OpenModule(Dir);
        }

        public void Dispose()
        {
            Direct.CloseModule(Dir);
            Directory.Delete(Dir, true);
        }

        // daily bars with these closes (open, high and low at the close)
        static void Bars(params double[] close)
        {
            // Opening the database and creating the table each return 1 on success; both results
            // are checked in one assert.
            Assert.Equal(new[] { 1, 1 }, new[] { Data.OpenDatabase(S, D), Data.CreateTable(S, D, T) });
            Direct.SetDates(S, D, T, close.Select((c, i) => T0.AddDays(i)).ToArray());
            // Every column the core uses is created, but only the four price columns are filled,
            // each with the same closes.
            foreach (string c in CynoNo.Core.Bars.Columns)
                Direct.CreateColumn(S, D, T, c);
            foreach (string c in new[] { "Close", "High", "Low", "Open" })
                Direct.SetColumn(S, D, T, c, close);
        }

        static double[] Rising(int n) => Enumerable.Range(0, n).Select(i => 100.0 + i).ToArray();

        /// <summary>
        /// Init is called before Clear and again after the Adds, so the solver is set up over the
        /// table once with no indicators and once with the named ones. Each Add must return a
        /// positive id.
        /// </summary>
        static Solver Attach(params string[] names)
        {
            var solver = new Solver();
            Assert.True(solver.Init(S, D, T, Day));
            solver.Clear();
            foreach (string name in names)
                Assert.True(solver.Add(name) > 0);
            Assert.True(solver.Init(S, D, T, Day));
            return solver;
        }

        [Fact]
        public void CatalogueListsTheNativeSolversByKind()
        {
            var algorithms = new Algorithms();
            Assert.True(algorithms.Load());
            Assert.Equal(new[] { "Linear Regression", "Aura Expert" }, algorithms.PredictorNames());
            Assert.Equal(new[] { "Safe Balance", "Trade Script" }, algorithms.StrategyNames());
            Assert.Equal(new[] { "Moving Average" }, algorithms.FilterNames());
            Algorithm ma = algorithms.AlgorithmProperties("Moving Average");
            Assert.Equal(new[] { "Simple", "Exponential", "Weighted" }, ma.Setting("Type").ValueList);
            Assert.Equal("10", ma.Setting("Period").DefaultValue);
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), ma.Line("Moving Average").Color.ToArgb());
        }

        [Fact]
        public void IndicatorColumnsFollowTheBars()
        {
            Bars(1, 2, 3, 4, 5, 6);
            Solver solver = Attach("Moving Average", "Linear Regression");
            // Indicators[0] is the first name added, the moving average, and its period is set to
            // 3.
            Assert.True(solver.SetSetting(solver.Indicators[0], "Period", "3"));
            Assert.Equal(new[] { "Moving Average", "Linear Regression" }, solver.ColumnNames);
            Assert.True(solver.Calculate());
            DataTable table = solver.Table(0, 5, true);
            Assert.Equal(6, table.Rows.Count);
            // Row 5 holds the date, then the two indicator columns: the average of closes 4, 5 and
            // 6 is 5.0, and the regression column reads 7.0, one above the last close of 6.
            Assert.Equal(new object[] { T0.AddDays(5), 5.0, 7.0 }, table.Rows[5].ItemArray);
            // Row 1 has only two closes, too few for a period of 3, so the average is NaN.
            Assert.True(double.IsNaN((double)table.Rows[1][1]));
            Assert.Equal(7.0, solver.LastValues[1], 9);
            Assert.Equal(7.0, solver.LastForecast, 9);
        }

        [Fact]
        public void BackTestTradesTheScriptAndReportsIt()
        {
            Bars(Rising(20));
            Solver solver = Attach("Trade Script");
            int id = solver.Strategies[0];
            solver.SetSetting(id, "BuyScript", "CLOSE > 103 AND CLOSE < 108");
            solver.SetSetting(id, "ExitLongScript", "SET TOP = 110\nCLOSE >= TOP");
            TradeReport report = solver.BackTest();

            // Closes rise from 100 to 119. The buy rule first holds at 104, and the exit fires at
            // 110, so 100 shares × (110 - 104) = 600.
            Assert.Equal(600, report.Profit);
            string trade = report.Trades.Split('\n')[3];
            // Trades is fixed-width text and its fourth line is trade 1. It is cut at these
            // offsets with widths 7, 21, 21, 12, then 15 for the next four fields and 10 for the
            // last two.
            Assert.Equal(new[] { "1", "2024-01-05 00:00:00", "2024-01-11 00:00:00", "100", "104", "10000.00", "110", "10600.00", "Long", "6.00" },
                         new[] { 0, 9, 30, 51, 64, 79, 94, 109, 124, 134 }.Select((at, i) => trade.Substring(at, i == 0 ? 7 : i < 3 ? 21 : i == 3 ? 12 : i < 8 ? 15 : 10).Trim()));
            // The fourth summary line is a label padded to 33, followed by three right-aligned
            // columns of 15, 16 and 16 characters.
            Assert.Equal("Total Net Profit".PadRight(33) + "600.00".PadLeft(15) + "0.00".PadLeft(16) + "600.00".PadLeft(16),
                         report.Summary.Split('\n')[3]);

            // A trailing operator makes Calculate fail, and Message names the algorithm, the
            // setting and the line.
            solver.SetSetting(id, "BuyScript", "CLOSE >");
            Assert.False(solver.Calculate());
            Assert.Equal("Trade Script: BuyScript line 1: expression expected at the end", solver.Message());
        }

        [Fact]
        public void ExpertRunsToCompletionAndNamesTheBestPredictor()
        {
            Bars(Rising(30));
            Solver solver = Attach();
            Assert.True(solver.StartExpert());
            // The expert runs in the background; the test polls Status every 10 ms until it leaves
            // Calculating, with no time limit.
            while (solver.Status() == CalcStatus.Calculating)
                System.Threading.Thread.Sleep(10);
            Assert.Equal(CalcStatus.Completed, solver.Status());
            Assert.Equal(1, solver.Progress());
            string expert = null, strategy = null;
            Assert.True(solver.ExpertResults(ref expert, ref strategy));
            Assert.Equal(new[] { "Linear Regression", "Safe Balance" }, new[] { expert, strategy });
        }

        [Fact]
        public void PortfolioSummarizesTheTablesWithSolvers()
        {
            // Ten closes rise from 100 to 109, then the last one drops to 107, so the sell rule
            // fires on the last bar.
            Bars(Rising(10).Concat(new[] { 107.0 }).ToArray());
            Solver solver = Attach("Trade Script");
            solver.SetSetting(solver.Strategies[0], "BuyScript", "CLOSE > 104");
            solver.SetSetting(solver.Strategies[0], "SellScript", "CLOSE < REF(CLOSE, 1)");
            Assert.True(Portfolio.UpdateSummary(new[] { T }));

            // The table name with no data gets no row, so only T is listed.
            DataTable summary = new Portfolio().Summary(new[] { T, "Missing" });
            Assert.Equal(1, summary.Rows.Count);
            // DBNull cells are mapped to null for the comparison. The last column names the last
            // bar's signal, here Short Entry from the sell rule.
            Assert.Equal(new object[] { T, "Trade Script", "1 Day", T0.AddDays(10).ToString(), "1", "200", "0.00", "Short Entry" },
                         summary.Rows[0].ItemArray.Select(v => v is DBNull ? null : v));
        }

        [Fact]
        public void ForecastContinuesALineAndTradeScriptValidationReportsErrors()
        {
            // RandomData supplies 20 dated rows ending today. Only Close is overwritten, with a
            // line falling 0.5 per row from 10 to 0.5.
            DataTable input = CynoNo.Core.Bars.RandomData(20), output = null, variance = null;
            for (int i = 0; i < 20; i++)
                input.Rows[i]["Close"] = 10 - 0.5 * i;
            string model = null, param = null;
            Assert.True(Forecast.Calculate(false, "Linear Regression", 2, input, ref output, ref variance, ref model, ref param));
            // Continuing the line gives 10 - 0.5 × 20 = 0 at row 20 and -0.5 at row 21; rounding
            // to 9 places absorbs floating error.
            Assert.Equal(new[] { 0.0, -0.5 }, new[] { (double)output.Rows[20][1], (double)output.Rows[21][1] }.Select(v => Math.Round(v, 9)));
            Assert.Equal(DateTime.Today.AddDays(2), output.Rows[21][0]);
            Assert.Contains("Slope", Forecast.ModelReport("Linear Regression", model, param, ""));

            // SetSetting accepts the script. The wrong number of IF arguments only shows at
            // Calculate, and its text is read back through ModelReport with "Last error".
            Assert.Equal(1, Forecast.SetSetting("Trade Script", "BuyScript", "IF(CLOSE > OPEN, 1)"));
            output = variance = null;
            Assert.False(Forecast.Calculate(true, "Trade Script", 0, input, ref output, ref variance, ref model, ref param));
            Assert.Equal("Trade Script: BuyScript line 1: IF takes 3 arguments, not 2", Forecast.ModelReport("Trade Script", "", "Last error", ""));
        }
    }
}
