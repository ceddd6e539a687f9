/*
 * Feeds OTServer with three hourly MSFT bars, connects, and then checks what arrives: daily
 * history from those bars, level-one fields from one quote and one trade, and one depth level per
 * side from the same quote. Each check polls with WaitFor for up to 5 seconds.
 */
using System;
using DrasaRio;
using VeltaLia.Cbi;
using VeltaLia.Data;
using VeltaLia.OpenTick;
using Xunit;

namespace Tests.OpenTick
{
    // The OpenTick adapter (045) on the host stand-in, against the OpenTick client stand-in's feed.
    public class OpenTickJobTests
    {
        [Fact]
        public void ConnectsAndDeliversHistoryBarsQuotesAndDepth()
        {
            // Going back three days keeps both bar days in the past, so they are served as
            // history.
            var day = DateTime.Today.AddDays(-3);
            // Two rows fall on one day and one on the next, so the daily request below yields 2
            // bars.
            OTServer.AddBars(new OTDataEntity("Q", "MSFT"),
                new OTOHLC { Time = day.AddHours(10), Open = 10, High = 12, Low = 9, Close = 11, Volume = 100 },
                new OTOHLC { Time = day.AddHours(11), Open = 11, High = 14, Low = 10, Close = 13, Volume = 50 },
                new OTOHLC { Time = day.AddDays(1).AddHours(10), Open = 13, High = 13, Low = 12, Close = 12, Volume = 70 });
            var connection = new Connection(new Loader(), new OptionsBase { User = "demo", Password = "demo" });
            connection.Connect();
            Assert.True(connection.WaitFor(() => connection.Status == ConnectionStatus.Connected, 5000));

            var msft = new Instrument("MSFT", InstrumentType.Stock, VeltaLia.Cbi.Exchange.Nasdaq, DateTime.MinValue, 0, Right.Unknown);
            var bars = new Bars(msft, new Period(PeriodType.Day, 1));
            connection.Request(bars);
            Assert.True(connection.WaitFor(() => bars.Count == 2, 5000));

            var data = connection.Subscribe(msft);
            var depth = connection.SubscribeDepth(msft);
            OTServer.Quote(new OTDataEntity("Q", "MSFT"), 12.5, 300, 12.75, 200);
            OTServer.Trade(new OTDataEntity("Q", "MSFT"), 12.6, 100);
            // DailyHigh is 12.6 because the single trade is the only trade price the subscription
            // has seen.
            Assert.True(connection.WaitFor(() => data.Bid == 12.5 && data.Ask == 12.75 && data.Last == 12.6 && data.DailyHigh == 12.6, 5000));
            // Depth gets one level per side from the quote: bid 12.5 with volume 300 and ask 12.75
            // with volume 200.
            Assert.True(connection.WaitFor(() => depth.Bids.Count == 1 && depth.Asks.Count == 1 && depth.Asks[0].Price == 12.75 && depth.Bids[0].Volume == 300, 5000));
            connection.UnsubscribeDepth(depth);
            connection.Disconnect();
        }
    }
}
