/*
 * Checks the quotes manager against a generated quotes server folder. QuotesServer writes an
 * instruments file and a CSV of EUR/USD half-hourly rows. Heard implements every task callback
 * interface, and its Run method executes a task and blocks until the task ends. The tests keep an
 * order: update the catalog, then prepare, then receive or remove quotes; receiving without
 * preparing fails with QuotesNotFound. Prepared builds that state for the later tests.
 * CandlePeriod's calendar helpers are checked on their own with fixed times.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Ralvotor.QuotesMgr;
using Xunit;

namespace Tests.QuotesMgr
{
    // A quotes server folder for the shim stand-in: EUR/USD half-hourly minute bars from Thursday 28 December 2023
    // to Tuesday 2 January 2024 (bar i: bid open 1.1 + i/10000, high +5, low -5, close +2 points, ask 2 points
    // above, volume 10), and a cache folder beside it.
    static class QuotesServer
    {
        internal static readonly DateTime First = new DateTime(2023, 12, 28);
        /// <summary>
        /// Six days of 48 half-hour rows makes 288 rows, so the last row is at 23:30 on the sixth
        /// day.
        /// </summary>
        internal const int Bars = 6 * 48;

        internal static string Create(out string cache)
        {
            // A new temporary root for each call keeps the server and cache folders of different
            // managers apart.
            string root = Path.Combine(Path.GetTempPath(), "qm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "server"));
            // The single instrument line supplies the precision 5 and base unit size 1000 that the
            // tests read back.
            File.WriteAllText(Path.Combine(root, "server", "instruments.csv"), "EUR/USD,USD,5,0.0001,1,1000,1\n");
            var lines = new List<string>();
            for (int i = 0; i < Bars; i++)
            {
                // The bid rises by one point per row: row 0 opens at 1.1000 and row 194 at 1.1194.
                double b = 1.1 + i / 10000.0;
                // Invariant culture keeps the dot as the decimal separator on any machine. The
                // columns after the time are bid open, high, low and close, then ask open, high,
                // low and close, each 2 points over the bid value, then volume.
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm},{1:0.0000},{2:0.0000},{3:0.0000},{4:0.0000},{5:0.0000},{6:0.0000},{7:0.0000},{8:0.0000},10",
                    First.AddMinutes(30 * i), b, b + 0.0005, b - 0.0005, b + 0.0002, b + 0.0002, b + 0.0007, b - 0.0003, b + 0.0004));
            }
            File.WriteAllLines(Path.Combine(root, "server", "EUR_USD.csv"), lines);
            // The cache folder is only named here, not created.
            cache = Path.Combine(root, "cache");
            return Path.Combine(root, "server");
        }
    }

    // One callback of every task kind: what it heard, and when the task ended.
    class Heard : IUpdateInstrumentsCallback, IUpdateQuotesCatalogCallback, IPrepareQuotesCallback, IReceiveBarQuotesCallback, IRemoveQuotesCallback
    {
        /// <summary>
        /// Lists callbacks in order: "update" for a progress step, an error message for a failed
        /// step, and "completed", "canceled" or "failed" for the end.
        /// </summary>
        public readonly List<string> Events = new List<string>();
        /// <summary>
        /// One array per bar: the date as an OLE Automation number, then the five bid values and
        /// the five ask values.
        /// </summary>
        public readonly List<double[]> Bars = new List<double[]>();
        public DateTime LastMinute;
        public QuotesManagerError Error;
        /// <summary>
        /// The first ending sets this and nothing resets it, so each Heard serves only one task;
        /// the tests make a new one for every task.
        /// </summary>
        readonly ManualResetEventSlim done = new ManualResetEventSlim();

        public void Run(QuotesManager manager, Task task)
        {
            manager.executeTask(task);
            // Blocks until an end callback sets done, and fails after 10 seconds.
            Assert.True(done.Wait(10000), "the task ended");
        }
        /// <summary>
        /// Every ending writes Error, so a successful end leaves it null.
        /// </summary>
        void End(string what, QuotesManagerError error = null) { Events.Add(what); Error = error; done.Set(); }
        public void onTaskFailed(UpdateInstrumentsTask task, QuotesManagerError error) { End("failed", error); }
        public void onTaskCompleted(UpdateInstrumentsTask task) { End("completed"); }
        public void onTaskCanceled(UpdateInstrumentsTask task) { End("canceled"); }
        public void onTaskFailed(UpdateQuotesCatalogTask task, QuotesManagerError error) { End("failed", error); }
        public void onTaskCompleted(UpdateQuotesCatalogTask task) { End("completed"); }
        public void onTaskCanceled(UpdateQuotesCatalogTask task) { End("canceled"); }
        /// <summary>
        /// Prepare and remove tasks have no failure callback. A failed step arrives as an update
        /// with an error, and its message takes the place of "update" in Events.
        /// </summary>
        public void update(PrepareQuotesTask task, QuotesManagerError error) { Events.Add(error == null ? "update" : error.Message); }
        public void onTaskCompleted(PrepareQuotesTask task) { End("completed"); }
        public void onTaskCanceled(PrepareQuotesTask task) { End("canceled"); }
        public void nextBarQuote(ReceiveBarQuotesTask task, DateTime date, double bidOpen, double bidHigh, double bidLow, double bidClose,
            double bidVolume, double askOpen, double askHigh, double askLow, double askClose, double askVolume)
        {
            Bars.Add(new[] { date.ToOADate(), bidOpen, bidHigh, bidLow, bidClose, bidVolume, askOpen, askHigh, askLow, askClose, askVolume });
        }
        public void onTaskCompleted(ReceiveBarQuotesTask task, DateTime lastMinute, double lastMinuteVolume) { LastMinute = lastMinute; End("completed"); }
        public void onTaskCanceled(ReceiveBarQuotesTask task) { End("canceled"); }
        public void onTaskFailed(ReceiveBarQuotesTask task, QuotesManagerError error) { End("failed", error); }
        public void update(RemoveQuotesTask task, QuotesManagerError error) { Events.Add(error == null ? "update" : error.Message); }
        public void onTaskCompleted(RemoveQuotesTask task) { End("completed"); }
        public void onTaskCanceled(RemoveQuotesTask task) { End("canceled"); }
    }

    public class QuotesManagerTests
    {
        /// <summary>
        /// Start is the first server row, and End is the day after the last row.
        /// </summary>
        static readonly DateTime Start = new DateTime(2023, 12, 28), End = new DateTime(2024, 1, 3);

        static QuotesManager Manager()
        {
            string cache, server = QuotesServer.Create(out cache);
            return QuotesManagerFactory.create(server, 80, cache);
        }

        // A manager whose cache holds EUR/USD of both years.
        static QuotesManager Prepared()
        {
            QuotesManager manager = Manager();
            Heard heard = new Heard();
            heard.Run(manager, manager.createUpdateQuotesCatalogTask("EUR/USD", "m1", heard));
            // A fresh Heard is needed because the previous one's done signal stays set.
            heard = new Heard();
            heard.Run(manager, manager.createPrepareQuotesTask("EUR/USD", Start, End, 0, "H1", heard));
            return manager;
        }

        [Fact]
        public void UpdateInstruments_ListsTheServersInstruments()
        {
            using (QuotesManager manager = Manager())
            {
                // A new manager has no instrument data until the update task runs.
                Assert.False(manager.areInstrumentsUpdated());
                Heard heard = new Heard();
                heard.Run(manager, manager.createUpdateInstrumentsTask(heard));
                Assert.Equal(new[] { "completed" }, heard.Events);
                Assert.True(manager.areInstrumentsUpdated());
                Instrument eurusd = manager.getInstruments().find("EUR/USD");
                Assert.Equal(5, eurusd.getPrecision());
                Assert.Equal(1000, eurusd.getBaseUnitSize());
                Assert.Equal(QuotesServer.First, eurusd.getOldestQuoteDate());
                // The oldest and latest dates are the first and last server rows: First, and First
                // plus 287 half-hours.
                Assert.Equal(QuotesServer.First.AddMinutes(30 * (QuotesServer.Bars - 1)), eurusd.getLatestQuoteDate());
                Assert.Equal("m1", manager.getBaseTimeframes().get(0));
            }
        }

        [Fact]
        public void UpdateQuotesCatalog_TellsWhatIsToLoad()
        {
            using (QuotesManager manager = Manager())
            {
                Heard heard = new Heard();
                heard.Run(manager, manager.createUpdateQuotesCatalogTask("EUR/USD", "m1", heard));
                Assert.True(manager.isQuotesCatalogUpdated("EUR/USD", "m1"));
                int amount = 0;
                Assert.Equal(QuotesManager.QuotesPreparedStatus.QuotesPrepareRequired,
                    manager.areQuotesPrepared("EUR/USD", Start, End, 0, "H1", ref amount));
                // Nothing is cached yet, so the amount still to load is positive.
                Assert.True(amount > 0);
                // A range that lies wholly before the server's first row is reported as outside
                // the catalog, not just as unprepared.
                Assert.Equal(QuotesManager.QuotesPreparedStatus.OutOfCatalogRange,
                    manager.areQuotesPrepared("EUR/USD", new DateTime(2020, 1, 1), new DateTime(2020, 2, 1), 0, "H1", ref amount));
            }
        }

        [Fact]
        public void PrepareQuotes_LoadsEachYearIntoTheCache()
        {
            using (QuotesManager manager = Manager())
            {
                Heard heard = new Heard();
                heard.Run(manager, manager.createUpdateQuotesCatalogTask("EUR/USD", "m1", heard));
                heard = new Heard();
                PrepareQuotesTask task = manager.createPrepareQuotesTask("EUR/USD", Start, End, 0, "H1", heard);
                // The range crosses a year boundary, so preparing it splits into two subtasks, one
                // per year, and each reports one update.
                Assert.Equal(2, task.getTotalSubtasks());
                heard.Run(manager, task);
                Assert.Equal(new[] { "update", "update", "completed" }, heard.Events);
                Assert.True(manager.areQuotesPrepared("EUR/USD", Start, End, 0, "H1"));
                Assert.Equal(QuotesServer.First, manager.getOldestQuoteDate("EUR/USD", "m1"));
                Assert.Equal(new DateTime(2024, 1, 2, 23, 30, 0), manager.getLatestQuoteDate("EUR/USD", "m1"));
                // 2023 gets 192 of the 288 rows and 2024 gets 96, so the 2023 cache is the larger
                // one.
                Assert.True(manager.getDataSize("EUR/USD", "m1", 2023) > manager.getDataSize("EUR/USD", "m1", 2024));
            }
        }

        [Fact]
        public void ReceiveBarQuotes_BuildsTheBarsOfThePeriodWithoutTheWeekend()
        {
            using (QuotesManager manager = Prepared())
            {
                Heard heard = new Heard();
                heard.Run(manager, manager.createReceiveBarQuotesTask("EUR/USD", Start, End, 0, "H1", heard));
                Assert.Equal(new[] { "completed" }, heard.Events);
                // 6 days of 24 hours, less Friday 17:00 to Sunday 17:00
                Assert.Equal(6 * 24 - 48, heard.Bars.Count);
                // The first H1 bar merges rows 0 and 1. Open 1.1 comes from row 0; the high of
                // 1.1006 and close of 1.1003 come from row 1; the low of 1.0995 comes from row 0;
                // volume is 10 + 10. The ask values are each 2 points above.
                double[] first = { Start.ToOADate(), 1.1, 1.1006, 1.0995, 1.1003, 20, 1.1002, 1.1008, 1.0997, 1.1005, 20 };
                for (int i = 0; i < first.Length; i++) Assert.Equal(first[i], heard.Bars[0][i], 6);
                // LastMinute is the server's final row at 23:30.
                Assert.Equal(new DateTime(2024, 1, 2, 23, 30, 0), heard.LastMinute);

                heard = new Heard();
                // With weekend candles shown, ZeroDate and 3 produce exactly the three D1 bars
                // that open at 17:00 on Sunday, Monday and Tuesday.
                manager.mode = WeekendCandleMode.WeekendCandleShow;
                heard.Run(manager, manager.createReceiveBarQuotesTask("EUR/USD", Constants.ZeroDate, End, 3, "D1", heard));
                Assert.Equal(new[] { new DateTime(2023, 12, 31, 17, 0, 0), new DateTime(2024, 1, 1, 17, 0, 0), new DateTime(2024, 1, 2, 17, 0, 0) },
                    heard.Bars.ConvertAll(b => DateTime.FromOADate(b[0])));
            }
        }

        [Fact]
        public void ReceiveBarQuotes_FailsOnQuotesNotPrepared()
        {
            using (QuotesManager manager = Manager())
            {
                Heard heard = new Heard();
                heard.Run(manager, manager.createUpdateQuotesCatalogTask("EUR/USD", "m1", heard));
                heard = new Heard();
                heard.Run(manager, manager.createReceiveBarQuotesTask("EUR/USD", Start, End, 0, "H1", heard));
                Assert.Equal(new[] { "failed" }, heard.Events);
                // Receiving does not load quotes on demand; without a prepare it fails.
                Assert.Equal(QuotesManagerError.ErrorCode.QuotesNotFound, heard.Error.Code);
            }
        }

        [Fact]
        public void RemoveQuotes_DeletesTheYearsFromTheCache()
        {
            using (QuotesManager manager = Prepared())
            {
                Heard heard = new Heard();
                RemoveQuotesTask task = manager.createRemoveQuotesTask("EUR/USD", "m1", heard);
                // Only 2023 is queued for removal, so 2024 must survive.
                task.addYear(2023);
                heard.Run(manager, task);
                Assert.Equal(new[] { "update", "completed" }, heard.Events);
                Assert.Equal(0, manager.getDataSize("EUR/USD", "m1", 2023));
                Assert.True(manager.getDataSize("EUR/USD", "m1", 2024) > 0);
                // Once one year is gone, the range no longer counts as prepared.
                Assert.False(manager.areQuotesPrepared("EUR/USD", Start, End, 0, "H1"));
            }
        }

        [Fact]
        public void CandlePeriod_TradingCalendar()
        {
            CandlePeriod.Unit unit = CandlePeriod.Unit.Tick;
            int length = 0;
            Assert.True(CandlePeriod.parsePeriod("H4", ref unit, ref length));
            Assert.Equal(CandlePeriod.Unit.Hour, unit);
            Assert.Equal(4, length);
            // A 7-minute candle length is rejected.
            Assert.False(CandlePeriod.validate(CandlePeriod.Unit.Minute, 7));

            DateTime wednesday = new DateTime(2024, 1, 3, 18, 30, 0), start = DateTime.MinValue, end = DateTime.MinValue;
            // With -7, 18:30 falls in the H4 candle from 17:00 to 21:00, the same 17:00 at which
            // getTradingDayStart puts that trading day's start.
            Assert.True(CandlePeriod.getCandle(wednesday, ref start, ref end, CandlePeriod.Unit.Hour, 4, -7, 0));
            Assert.Equal(new[] { new DateTime(2024, 1, 3, 17, 0, 0), new DateTime(2024, 1, 3, 21, 0, 0) }, new[] { start, end });
            // The week candle runs from Sunday 17:00 to the next Sunday 17:00.
            Assert.True(CandlePeriod.getCandle(wednesday, ref start, ref end, CandlePeriod.Unit.Week, 1, -7, 0));
            Assert.Equal(new[] { new DateTime(2023, 12, 31, 17, 0, 0), new DateTime(2024, 1, 7, 17, 0, 0) }, new[] { start, end });
            Assert.Equal(new DateTime(2024, 1, 3, 17, 0, 0), CandlePeriod.getTradingDayStart(wednesday, -7));
            // At 20:00 on a month's last day, the time already belongs to the next trading month.
            // That month ends at 17:00 on its own last day, which is the 29th in a leap-year
            // February.
            CandlePeriod.getTradingMonth(new DateTime(2024, 1, 31, 20, 0, 0), ref start, ref end, -7);
            Assert.Equal(new[] { new DateTime(2024, 1, 31, 17, 0, 0), new DateTime(2024, 2, 29, 17, 0, 0) }, new[] { start, end });
            // The trading year runs from 17:00 on the last day of the previous year to 17:00 on
            // this year's last day.
            CandlePeriod.getTradingYear(wednesday, ref start, ref end, -7);
            Assert.Equal(new[] { new DateTime(2023, 12, 31, 17, 0, 0), new DateTime(2024, 12, 31, 17, 0, 0) }, new[] { start, end });

            DateTime lastEnd = DateTime.MinValue;
            // Saturday noon is non-trading, and lastEnd gets Friday 17:00, when trading stopped.
            Assert.True(CandlePeriod.isNonTrading(new DateTime(2024, 1, 6, 12, 0, 0), -7, ref lastEnd));
            Assert.Equal(new DateTime(2024, 1, 5, 17, 0, 0), lastEnd);
            // Wednesday 18:30 lies inside the trading week, so it is not non-trading.
            Assert.False(CandlePeriod.isNonTrading(wednesday, -7, ref lastEnd));
        }
    }
}
