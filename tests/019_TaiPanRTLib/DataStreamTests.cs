/*
 * Checks that the data stream raises its per-symbol price events only for symbols added and not
 * yet removed. The test publishes trades and bid/ask pairs through the concrete class and listens
 * through the DataStream type. Each event appends to one string, so the expected string also fixes
 * the order of the events.
 */
using System;
using MiroliaControls;
using TaiPanRTLib;
using Xunit;

namespace Tests.TaiPanRTLib
{
    public class DataStreamTests
    {
        [Fact]
        public void DataStreamRaisesThePricesOfTheSymbolsAdded()
        {
            var feed = new TaiPanDataStream();
            DataStream stream = feed;
            string got = "";
            stream.Bezahlt += (nr, price, volume, time) => got += "trade " + nr + " " + price + ";";
            stream.Geld += (nr, price, volume, time) => got += "bid " + nr + " " + price + ";";
            stream.Brief += (nr, price, volume, time) => got += "ask " + nr + " " + price + ";";
            var now = new DateTime(2024, 3, 1, 10, 0, 0);

            // 710000 is added with 1 and 840400 with 0. The expected string shows bid and ask
            // events only for 710000, while trades come for both.
            stream.Add(710000, 1);
            stream.Add(840400, 0);
            feed.PublishTrade(710000, 61.5f, 100, now);
            feed.PublishBidAsk(710000, 61.25f, 500, 61.75f, 400, now);
            feed.PublishBidAsk(840400, 12.5f, 100, 12.75f, 100, now);
            feed.PublishTrade(840400, 12.5f, 10, now);
            // After removal, the trade at 62 raises nothing.
            stream.Remove(710000);
            feed.PublishTrade(710000, 62f, 100, now);

            Assert.Equal("trade 710000 61.5;bid 710000 61.25;ask 710000 61.75;trade 840400 12.5;", got);
        }
    }
}
