/*
 * Tests the trading add-ons on one-minute futures bars built in memory, covering the forecast
 * indicator, its file-cached variant, the bar-export file writer, the strategy and the
 * data-manager sync. Each test builds bars with Chart, hands them to an add-on's SetUp, then
 * appends bars with AddBar and checks what the add-on plotted, traded or wrote. Forecast series
 * are indexed by bars ago, so bar b of n bars sits at index n - 1 - b. Cache files are deleted
 * before the cached indicator or the strategy runs, so forecasts saved by earlier runs are not
 * read back.
 */
using System;
using System.Data;
using System.IO;
using VeltaLia.Cbi;
using VeltaLia.Data;
using VeltaLia.Indicator;
using Xunit;

namespace Tests.CynoNoAddOns
{
    // 010's add-ons run by the host stand-in (stubs/VeltaLia) on bars given to it, over 008 and the native stand-ins.
    public class AddOnTests
    {
        /// <summary>
        /// Start time of bar 0; bar k starts k minutes later, because AddBar stamps each bar with
        /// the current bar count.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2026, 3, 2, 9, 30, 0);

        /// <summary>
        /// Builds n bars whose close for bar i comes from close(i); the instrument's full name is
        /// the symbol with a fixed contract suffix, and the cache and export file names used below
        /// are built from it.
        /// </summary>
        internal static Bars Chart(string symbol, int n, Func<int, double> close)
        {
            MasterInstrument master = new MasterInstrument { Name = symbol, InstrumentType = InstrumentType.Future };
            Bars bars = new Bars(new Instrument { FullName = symbol + " 12-26", MasterInstrument = master }, new Period(PeriodType.Minute, 1));
            for (int i = 0; i < n; i++)
                AddBar(bars, close(i));
            return bars;
        }

        internal static void AddBar(Bars bars, double close)
        {
            // Each bar opens and closes at the given price, with high one above, low one below and
            // volume 100 plus its index, so bar 2 of a 60-based chart reads 62, 63, 61, 62 and
            // 102.
            bars.Add(T0.AddMinutes(bars.Count), close, close + 1, close - 1, close, 100 + bars.Count);
        }

        [Fact]
        public void IndicatorPlotsTheForecastOfTheNextBarOnEachBar()
        {
            // Closes rise by one per bar (100 to 139), so a correct forecast of the next bar after
            // bar b is 101 + b, whether all bars are used or only the last 10.
            Bars bars = Chart("NQ", 40, i => 100 + i);
            AuraIndicator all = new AuraIndicator(), latest = new AuraIndicator { Period = 10 };
            all.SetUp(bars);
            latest.SetUp(bars);
            for (int bar = 10; bar < 40; bar++)
            {
                // Index 39 - bar turns the bar number into bars ago, so bar 39 is read at index 0
                // and must forecast 140.
                Assert.Equal(101 + bar, all.Forecast[39 - bar], 6);
                Assert.Equal(101 + bar, latest.Forecast[39 - bar], 6);
            }
            AddBar(bars, 140);
            // The bar appended at 140 makes both indicators compute the new last bar, whose
            // forecast is 141.
            Assert.Equal(141, all.Forecast[0], 6);
            Assert.Equal(141, latest.Forecast[0], 6);
        }

        [Fact]
        public void IndicatorRoundsEveryBarItCalculates()
        {
            // Closes rise by a third per bar, so unrounded forecasts fall between half steps.
            Bars bars = Chart("RTY", 40, i => 100 + i / 3.0);
            AuraIndicator indicator = new AuraIndicator { RoundTo = 0.5 };
            indicator.SetUp(bars);
            // Expected value rounded to the nearest 0.5 by doubling, rounding and halving: bar 10
            // forecasts 100 + 11/3 = 103.667, doubled 207.33, rounded 207, halved 103.5.
            for (int bar = 10; bar < 40; bar++)
                Assert.Equal(Math.Round((100 + (bar + 1) / 3.0) * 2) / 2, indicator.Forecast[39 - bar], 6);
        }

        [Fact]
        public void CachedIndicatorWritesItsForecastsAndReadsThemBack()
        {
            // Cache path built from the chart's key (instrument type, full name and period) and
            // the indicator's settings, the same key the cached indicator uses for the ES chart
            // below.
            string file = CynoNo.Ninja.Cache.File("FutureES 12-261Minute", "Algorithm: Linear RegressionPeriod: 0RoundTo: 0");
            File.Delete(file);
            // First run on rising closes writes the forecasts to the cache file.
            new AuraIndicatorCache().SetUp(Chart("ES", 30, i => 100 + i));
            Assert.True(File.Exists(file));

            // the same bar times with other prices: the forecasts come from the file, a new bar is forecast and saved
            Bars other = Chart("ES", 30, i => 50);
            AuraIndicatorCache cached = new AuraIndicatorCache();
            // Same instrument and bar times as the first run, so SetUp finds the cache file and
            // takes the stored forecasts instead of computing them from the flat closes of 50.
            cached.SetUp(other);
            // Bars from 3 up must carry the first run's forecasts (101 + bar), not anything
            // derived from the constant price 50.
            for (int bar = 3; bar < 30; bar++)
                Assert.Equal(101 + bar, cached.Forecast[29 - bar], 6);
            AddBar(other, 50);
            // The new bar has no cached forecast, so it is computed from this chart's closes, all
            // 50, giving 50.
            Assert.Equal(50, cached.Forecast[0], 6);
            DataSet saved = new DataSet();
            saved.ReadXml(file);
            // One more row than the 30 bars of the first chart, showing the new bar's forecast was
            // appended to the file.
            Assert.Equal(31, saved.Tables[0].Rows.Count);
        }

        [Fact]
        public void DataFileExportsTheBarsInEachFormat()
        {
            // Export folder relative to the working directory; the add-on writes into it without
            // creating it.
            Directory.CreateDirectory("AuraData");
            foreach (FileFormat format in new[] { FileFormat.VeltaLia, FileFormat.Excel, FileFormat.TradeStation })
            {
                // Mono maps the add-on's backslash path when it writes, not in its File.Delete
                string file = "AuraData/CL 12-26 - 1 Minute" + (format == FileFormat.VeltaLia ? ".txt" : ".csv");
                // Removes the previous run's export so the line count checks only this run's
                // writes.
                File.Delete(file);
                Bars bars = Chart("CL", 3, i => 60 + i);
                // Bars 60, 61 and 62 are passed to the writer before the bar at 70 is added.
                new AuraDataFile { Path = "AuraData", Format = format }.SetUp(bars);
                AddBar(bars, 70);
                // The file holds a header and three bar lines, so lines[3] is the bar at 62 and
                // the bar added at 70 is not among them.
                string[] lines = File.ReadAllLines(file);
                string time = T0.AddMinutes(2).ToString("G");
                // The tab-separated and comma-separated formats share the same columns and the
                // culture's general date-time text, differing only in separator.
                if (format == FileFormat.VeltaLia)
                    Assert.Equal(new[] { "Date\tOpen\tHigh\tLow\tClose\tVolume", time + "\t62\t63\t61\t62\t102" }, new[] { lines[0], lines[3] });
                if (format == FileFormat.Excel)
                    Assert.Equal(new[] { "Date,Open,High,Low,Close,Volume", time + ",62,63,61,62,102" }, new[] { lines[0], lines[3] });
                // This format splits date and time into two columns, the time written as six
                // digits, and names the volume column Vol.
                if (format == FileFormat.TradeStation)
                    Assert.Equal(new[] { "Date,Time,Open,High,Low,Close,Vol", "03/02/2026,093200,62,63,61,62,102" }, new[] { lines[0], lines[3] });
                Assert.Equal(4, lines.Length);
            }
        }

        // a rise of 30 bars as history (no forecast cached yet: the cached indicator forecasts them all at the last
        // one), then a fall of 25 real-time bars; the strategy's default algorithms, or another of its rules
        static VeltaLia.Strategy.AuraStrategy Trade(string symbol, string rule)
        {
            // Deletes the cache file for this symbol with the strategy's indicator settings
            // (period 20), so every forecast is computed fresh.
            File.Delete(CynoNo.Ninja.Cache.File("Future" + symbol + " 12-261Minute", "Algorithm: Linear RegressionPeriod: 20RoundTo: 0"));
            Bars bars = Chart(symbol, 30, i => 100 + i);
            VeltaLia.Strategy.AuraStrategy strategy = new VeltaLia.Strategy.AuraStrategy();
            if (rule != null)
                strategy.Strategy = rule;
            strategy.SetUp(bars);
            // Falling closes 128, 126 down to 80, two points per bar.
            for (int i = 0; i < 25; i++)
                AddBar(bars, 128 - 2 * i);
            return strategy;
        }

        [Fact]
        public void StrategyEntersLongOnTheRiseAndExitsInTheFall()
        {
            VeltaLia.Strategy.AuraStrategy strategy = Trade("ZB", null);
            VeltaLia.Strategy.Trade trade = Assert.Single(strategy.Performance.AllTrades);
            Assert.Equal(MarketPosition.Long, trade.MarketPosition);
            // Entry at 129, the close of the last history bar.
            Assert.Equal(129, trade.EntryPrice);
            // Exit falls somewhere in the falling stretch, between its lowest close of 80 and 127.
            Assert.InRange(trade.ExitPrice, 80, 127);
            Assert.Equal(MarketPosition.Flat, strategy.Position.MarketPosition);
        }

        // the position advised last stays the state of the transition matrix through bars with no trade
        [Fact]
        public void StrategyReversesToShortAndHoldsIt()
        {
            // The direct-forecast rule replaces the default algorithms.
            VeltaLia.Strategy.AuraStrategy strategy = Trade("ZN", CynoNo.Ninja.Strategy.ADVISE_DIRECT_FORECAST);
            VeltaLia.Strategy.Trade trade = Assert.Single(strategy.Performance.AllTrades);
            Assert.Equal(MarketPosition.Long, trade.MarketPosition);
            // After the single long trade closes, the position is short rather than flat.
            Assert.Equal(MarketPosition.Short, strategy.Position.MarketPosition);
            // The short was opened at the long's exit price, so the long's exit and the short's
            // entry happen at one price.
            Assert.Equal(trade.ExitPrice, strategy.Position.AvgPrice);
        }

        /// <summary>
        /// Constant series answering every bars-ago index with one value and reporting a count of
        /// 1.
        /// </summary>
        class Flat : IDataSeries { readonly double value; public Flat(double value) { this.value = value; } public double this[int barsAgo] { get { return value; } } public int Count { get { return 1; } } }

        // flat, a price above its forecast advises a short entry (its long-exit flag opens no long)
        [Fact]
        public void FromFlatAPriceAboveTheForecastEntersShort()
        {
            CynoNo.Ninja.StrategySettings settings = new CynoNo.Ninja.StrategySettings { Algorithm = CynoNo.Ninja.Strategy.ADVISE_DIRECT_FORECAST };
            // Price 110 against forecast 100 advises SHORT_ENTRY, and the second element of the
            // advice is 0.
            Assert.Equal(new[] { CynoNo.Ninja.Strategy.SHORT_ENTRY, 0 }, CynoNo.Ninja.Strategy.Advise(settings, new Flat(110), new Flat(100), 0));
        }
    }

    // AuraDataSync writes to the data manager's server "Ninja", a folder beside the stand-in library; 007 reads it back.
    [Collection("Studio")]
    public class DataSyncTests
    {
        [Fact]
        public void DataSyncWritesTheBarsToTheDataManager()
        {
            // Server folder under the test assembly's directory; it is created first, since the
            // sync writes into it.
            string server = Path.Combine(Path.GetDirectoryName(typeof(AuraDataSync).Assembly.Location), "DataDrv", "Ninja");
            Directory.CreateDirectory(server);
            File.Delete(Path.Combine(server, "Future", "GC 12-26 1_Minute.tbl"));
            Bars bars = AddOnTests.Chart("GC", 5, i => 2000 + i);
            new AuraDataSync().SetUp(bars);
            // The bar at 2010 is added after SetUp, yet only five records are expected below, so
            // it is not written.
            AddOnTests.AddBar(bars, 2010);

            CynoNo.Fusion.Data.Direct.OpenModule(server);
            // Records are looked up by server, instrument type and table name, the table named
            // from the full instrument name and the period.
            Assert.Equal(5, CynoNo.Fusion.Data.Direct.NumRecords("Ninja", "Future", "GC 12-26 1_Minute"));
            DateTime last = CynoNo.Fusion.Data.Direct.GetRecordDate("Ninja", "Future", "GC 12-26 1_Minute", 4);
            // Record 4 is the bar at close 2004: open 2004, high 2005, low 2003, close 2004,
            // volume 104.
            Assert.Equal(new[] { 2004.0, 2005, 2003, 2004, 104 }, CynoNo.Fusion.Data.Direct.GetRecord("Ninja", "Future", "GC 12-26 1_Minute", last));
            Assert.Equal("Open,High,Low,Close,Volume", CynoNo.Fusion.Data.Direct.GetCommentText("Ninja", "Future", "GC 12-26 1_Minute", "ColumnNames"));
        }
    }
}
