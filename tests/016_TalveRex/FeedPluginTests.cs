using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DataFeedContract.DataFeedTypes;
using FeedPluginTest;
using Xunit;

namespace Tests.TalveRex
{
    // The market feed stand-in with its sample data, on a free local port; the plug-in reaches its web service as
    // the proxy (what the host's .config sets, set here for this port) and the feed through the servers it names.
    public class MarketFeedFixture : IDisposable
    {
        public readonly Process Server;
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        public MarketFeedFixture()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.Combine(Path.GetDirectoryName(typeof(MarketFeedFixture).Assembly.Location), "MarketFeedServer.exe");
            // Output is redirected so the fixture can wait for the first line, and input so that
            // tests can push quote lines.
            Server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port}") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            Server.StandardOutput.ReadLine();   // listening
            // Replaces the default proxy for the whole process; the old one is kept in proxy and
            // put back in Dispose.
            WebRequest.DefaultWebProxy = new WebProxy("http://localhost:" + port);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = proxy;
            Server.Kill();
        }
    }

    // The host's side: the plug-in started with the stand-in's account, its callbacks collected.
    class Host
    {
        public readonly PluginTest Plugin = new PluginTest();
        public readonly BlockingCollection<bool> Logins = new BlockingCollection<bool>();
        public readonly BlockingCollection<QuotePluginQT> Quotes = new BlockingCollection<QuotePluginQT>();
        public readonly BlockingCollection<Book_UpdateOfferPluginQT> Offers = new BlockingCollection<Book_UpdateOfferPluginQT>();
        public readonly BlockingCollection<Tuple<EErrorAction, string>> Errors = new BlockingCollection<Tuple<EErrorAction, string>>();

        public Host()
        {
            // Each callback's payload goes into its own queue; the login callback keeps only the
            // success flag.
            Plugin.start("demo", "demo", (ok, m) => Logins.Add(ok), Quotes.Add, Offers.Add, (a, m) => Errors.Add(Tuple.Create(a, m)));
            // Construction fails unless the first login result is true within 10 seconds.
            Assert.True(Next(Logins));
        }

        public static T Next<T>(BlockingCollection<T> items)
        {
            T item;
            // Waits at most 10 seconds per item; the message shows when nothing came.
            Assert.True(items.TryTake(out item, 10000), "nothing came");
            return item;
        }

        public QuotePluginQT NextQuote(string symbol, decimal last)
        {
            QuotePluginQT quote;
            // Discards quotes until one matches both symbol and last price. Each discard restarts
            // the 10-second wait, so the loop fails only when the feed falls silent.
            while ((quote = Next(Quotes)).Symbol != symbol || quote.LastPrice != last) { }
            return quote;
        }
    }

    // Static lists of the plug-in keep a symbol subscribed across its instances: each test takes its own symbols.
    // The web proxy is one for the process, so these take turns with the Studio's web services tests.
    [Collection("Studio")]
    public class FeedPluginTests : IClassFixture<MarketFeedFixture>
    {
        readonly MarketFeedFixture feed;
        public FeedPluginTests(MarketFeedFixture feed) { this.feed = feed; }

        [Fact]
        public void LogsInAndStops()
        {
            Host host = new Host();
            // IsConnected must go from true to false across stop.
            Assert.True(host.Plugin.conn.IsConnected);
            host.Plugin.stop();
            Assert.False(host.Plugin.conn.IsConnected);

            // an account the feed doesn't know gets no server, and the host hears that the login failed
            var refused = new BlockingCollection<bool>();
            // A fresh plug-in whose only observed callback is the login; the unknown account must
            // yield a false result within 10 seconds.
            new PluginTest().start("nobody", "none", (ok, m) => refused.Add(ok), q => { }, o => { }, (a, m) => { });
            Assert.False(Host.Next(refused));
        }

        // The book's offers: a loop left early doesn't move where the next loop starts.
        [Fact]
        public void EachLoopOverTheBooksOffersStartsAtTheFirst()
        {
            // Parse is private and static, so it is reached by reflection. The tab-separated line
            // holds three buy offers at 31.40, 31.30 and 31.20.
            var book = (global::TalveRex.LivroDeOfertas)typeof(global::TalveRex.LivroDeOfertas).GetMethod("Parse", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { "PETR4\tC\t31.40\t500\t1\t01/02\tC\t31.30\t200\t2\t01/02\tC\t31.20\t100\t3\t01/02" });
            // This loop stops after its first offer.
            foreach (global::TalveRex.Oferta first in book.OfertasDeCompra)
                break;
            var prices = new List<decimal>();
            foreach (global::TalveRex.Oferta offer in book.OfertasDeCompra)
                prices.Add(offer.Preco);
            // A second loop still yields all three offers, in their line order.
            Assert.Equal(new[] { 31.40m, 31.30m, 31.20m }, prices);
        }

        [Fact]
        public void SubscribedQuoteAndBookComeThroughTheCallbacks()
        {
            Host host = new Host();
            host.Plugin.subscribeQuote(new List<string> { "PETR4" });
            // Quotes before the first PETR4 quote at 31.45 are skipped.
            QuotePluginQT quote = host.NextQuote("PETR4", 31.45m);
            Assert.Equal(EExchangePlugin.Bovespa, quote.Exchange);

            host.Plugin.subscribeBook(new List<string> { "PETR4" });
            // The first offer is the best one, at position 0; all its fields arrive as strings.
            Book_UpdateOfferPluginQT best = Host.Next(host.Offers);
            Assert.Equal(new[] { "PETR4", "0", "31.40", "500", "CORRETORA ALFA" },
                new[] { best.Symbol, best.Insert.Position, best.Insert.Price, best.Insert.Quantity, best.Insert.Broker });
            // The second offer is skipped; the third carries 31.50.
            Host.Next(host.Offers);
            Assert.Equal("31.50", Host.Next(host.Offers).Insert.Price);
            host.Plugin.stop();
        }

        [Fact]
        public void UnsubscribedQuoteNoLongerComes()
        {
            Host host = new Host();
            host.Plugin.subscribeQuote(new List<string> { "VALE3", "IND1" });
            host.NextQuote("VALE3", 62.40m);
            host.Plugin.unsubscribeQuote(new List<string> { "VALE3" });
            // Half a second lets the unsubscribe reach the feed. The queue is then emptied, so
            // only quotes after the pushed lines remain.
            Thread.Sleep(500);
            while (host.Quotes.TryTake(out _)) { }
            feed.Server.StandardInput.WriteLine("VALE3 62.50 100 3 8");
            feed.Server.StandardInput.WriteLine("IND1 118600 5 3 8");
            feed.Server.StandardInput.Flush();
            host.NextQuote("IND1", 118600m);
            // Checks the quotes still queued after the IND1 quote.
            Assert.DoesNotContain(host.Quotes, q => q.Symbol == "VALE3");
            host.Plugin.stop();
        }

        // The candles' prices are read whatever the culture's decimal separator (they were read as 3080 for 30.80).
        [Fact]
        public void HistoryCandles()
        {
            Host host = new Host();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The thread's culture is set to en-US here and restored in finally, where the plug-in
            // is stopped too.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // 'D' over the requested month yields candles for days 15, 16 and 17. The first
                // has open 30.8, high 31.25, low 30.6, close 31.1 and volume 41200.
                List<CandlePluginQT> daily = host.Plugin.getHistoricalData("PETR4", new DateTime(2026, 12, 1), new DateTime(2026, 12, 31), 'D', false);
                Assert.Equal(new[] { 30.8f, 31.25f, 30.6f, 31.1f, 41200f }, new[] { daily[0].Open, daily[0].High, daily[0].Low, daily[0].Close, daily[0].Volume });
                Assert.Equal(new[] { 15, 16, 17 }, daily.Select(c => c.Date.Day));
                // With '1' over a single day up to 23:00, the feed gives two candles.
                Assert.Equal(2, host.Plugin.getHistoricalData("PETR4", new DateTime(2026, 12, 18), new DateTime(2026, 12, 18, 23, 0, 0), '1', false).Count);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                host.Plugin.stop();
            }
        }

        [Fact]
        public void SymbolInfoAndSearch()
        {
            Host host = new Host();
            // The option's info comes back with its exchange, market and name.
            SecIDPluginQT option = host.Plugin.getSymbolInfo("PETRA32");
            Assert.Equal(new object[] { EExchangePlugin.Bovespa, EMarketPlugin.Options, "PETROLEO OPCAO" }, new object[] { option.Exchange, option.Market, option.Name });
            Assert.Equal(EExchangePlugin.BMF, host.Plugin.getSymbolInfo("DOLF27").Exchange);
            // A lower-case part of the symbol, limited to the equity market, finds PETR4 only.
            Assert.Equal(new[] { "PETR4" }, host.Plugin.searchForSymbols("petr", EMarketPlugin.Equity).Select(s => s.Symbol));
            host.Plugin.stop();
        }

        // The feed's error line for a second session of the same login reaches the first session's error callback.
        [Fact]
        public void ServerErrorGoesToTheErrorCallback()
        {
            Host first = new Host();
            // The second Host logs in with the same demo account as the first.
            Host second = new Host();
            Tuple<EErrorAction, string> error = Host.Next(first.Errors);
            Assert.Equal(EErrorAction.Shutdown, error.Item1);
            Assert.Contains("mesmo login", error.Item2);
            // Only the first session gets the error; the second's queue is empty when checked.
            Assert.Empty(second.Errors);
            first.Plugin.stop();
            second.Plugin.stop();
        }
    }
}
