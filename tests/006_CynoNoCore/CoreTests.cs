/*
 * Checks the core library's static helpers without opening any data: period names, the standard
 * period list, signal names, the performance chart built from trade capitals, and random daily
 * bars.
 */
using System;
using System.Data;
using System.Linq;
using CynoNo.Core;
using Xunit;

namespace Tests.Core
{
    public class CoreTests
    {
        [Theory]
        [InlineData(45, "S45", "45 Seconds")]
        [InlineData(60, "M1", "1 Minute")]
        [InlineData(7200, "H2", "2 Hours")]
        [InlineData(1209600, "W2", "2 Weeks")]
        public void PeriodNamesPickTheLargestWholeUnit(int seconds, string shortName, string longName)
        {
            Assert.Equal(shortName, Bars.PeriodShortName(seconds));
            Assert.Equal(longName, Bars.PeriodLongName(seconds));
        }

        [Fact]
        public void StandardPeriodsRunFromOneMinuteToOneDay()
        {
            Assert.Equal("M1 M2 M3 M4 M5 M6 M10 M12 M15 M20 M30 H1 H2 H3 H4 D1",
                         string.Join(" ", Bars.StandardPeriods.Select(Bars.PeriodShortName)));
        }

        /// <summary>
        /// Codes 1 and 2 are long and short entries and their negatives are the exits; any other
        /// code, such as 0 or 3, gives an empty name.
        /// </summary>
        [Theory]
        [InlineData(1, "Long Entry")]
        [InlineData(-1, "Long Exit")]
        [InlineData(2, "Short Entry")]
        [InlineData(-2, "Short Exit")]
        [InlineData(0, "")]
        [InlineData(3, "")]
        public void SignalNames(int signal, string name)
        {
            Assert.Equal(name, Solver.SignalName(signal));
        }

        [Fact]
        public void PerformanceChartStacksProfitsOnAPowerOfTenBase()
        {
            // The chart starts at 10000 and adds each trade's exit minus entry: 10000 + 100 =
            // 10100, then 10100 - 200 = 9900. A clone has the columns but no rows and gives null.
            DataTable trades = new DataTable();
            trades.Columns.Add("Entry Capital");
            trades.Columns.Add("Exit Capital");
            trades.Rows.Add("1000", "1100");
            trades.Rows.Add("1100", "900");
            Assert.Equal(new[] { 10000.0, 10100, 9900 }, Solver.PerformanceChart(trades));
            Assert.Null(Solver.PerformanceChart(trades.Clone()));
        }

        [Fact]
        public void RandomDataGivesConsistentDailyBarsUpToToday()
        {
            DataTable t = Bars.RandomData(30);
            Assert.Equal(30, t.Rows.Count);
            // The last of the 30 rows is dated today, so the rows run back 29 days.
            Assert.Equal(DateTime.Today, (DateTime)t.Rows[29]["Date"]);
            foreach (DataRow r in t.Rows)
            {
                Assert.True((double)r["High"] >= Math.Max((double)r["Open"], (double)r["Close"]));
                Assert.True((double)r["Low"] <= Math.Min((double)r["Open"], (double)r["Close"]));
            }
            // Asking for zero rows gives a table with no columns at all, not an empty table with
            // the usual columns.
            Assert.Equal(0, Bars.RandomData(0).Columns.Count);
        }
    }
}
