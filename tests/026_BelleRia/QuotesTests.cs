/*
 * Drives one quote server object from both sides: it publishes quotes and level-two records, and
 * the same object, seen as MiroliaQuotes, connects and advises a Notify sink. The expected Got
 * string gives the order of delivery: the quote held before advising, both level-two records, then
 * the 151 quote. Neither the closing ARCA record nor the quote after Disconnect reaches the sink.
 * The last two asserts show the cache still takes the updates the sink does not receive.
 */
using BelleRia;
using MiroliaControls;
using Xunit;

namespace Tests.BelleRia
{
    public class QuotesTests
    {
        /// <summary>
        /// Appends each level-one and level-two callback to one string, so one assert checks both
        /// content and order; times-and-sales and options callbacks are ignored.
        /// </summary>
        class Notify : IMiroliaQuotesNotify
        {
            public string Got = "";
            public void OnQuoteData(ref QUOTERECORD pRec) { Got += pRec.bstrSymbol + " " + pRec.dLast + ";"; }
            public void OnLevel2Data(ref LEVEL2RECORD pRec) { Got += pRec.bstrMMID + " " + pRec.lSize + ";"; }
            public void OnTSData(ref TSRECORD pRec) { }
            public void OnOptionsData(ref OPTIONSRECORD pRec) { }
        }

        [Fact]
        public void AdvisedSymbolsGetTheirQuotesAndLevelTwoWhileConnected()
        {
            var server = new MiroliaQuotesServer();
            MiroliaQuotes quotes = server;
            var notify = new Notify();
            server.PublishQuote(new QUOTERECORD { bstrSymbol = "IBM", dLast = 150 });

            Assert.Equal((int)enumConnectionState.csLoggedIn, quotes.Connect());
            quotes.AdviseSymbol(notify, "IBM", (int)(enumQuoteServiceFlags.qsfLevelOne | enumQuoteServiceFlags.qsfLevelTwo));
            server.PublishLevel2(new LEVEL2RECORD { bstrSymbol = "IBM", bstrMMID = "ARCA", dPrice = 149.9, lSize = 300, side = enumMarketSide.msBid });
            server.PublishLevel2(new LEVEL2RECORD { bstrSymbol = "IBM", bstrMMID = "NSDQ", dPrice = 149.9, lSize = 200, side = enumMarketSide.msBid });
            quotes.UnadviseSymbol(notify, "IBM", (int)enumQuoteServiceFlags.qsfLevelTwo);
            // bClosed -1 removes ARCA's bid at 149.9: the sink misses it once level two is
            // unadvised, yet the cached aggregate falls from 300 + 200 = 500 to 200.
            server.PublishLevel2(new LEVEL2RECORD { bstrSymbol = "IBM", bstrMMID = "ARCA", dPrice = 149.9, bClosed = -1, side = enumMarketSide.msBid });
            server.PublishQuote(new QUOTERECORD { bstrSymbol = "IBM", dLast = 151 });
            quotes.Disconnect();
            server.PublishQuote(new QUOTERECORD { bstrSymbol = "IBM", dLast = 152 });

            Assert.Equal("IBM 150;ARCA 300;NSDQ 200;IBM 151;", notify.Got);
            Assert.Equal(200, quotes.GetCachedAggregateLevel2Size("IBM", 149.9, enumMarketSide.msBid));
            Assert.Equal(152, quotes.GetCachedQuote("IBM").dLast);
        }
    }
}
