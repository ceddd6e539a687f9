// Plays the data-feed host: starts the plug-in with an account, subscribes a quote and a book, asks for history,
// a symbol and a search, prints what comes back through the callbacks, then stops it.
using System;
using System.Collections.Generic;
using System.Threading;
using DataFeedContract.DataFeedTypes;
using FeedPluginTest;

namespace FeedHost
{
    static class Program
    {
        // FeedHost.exe [symbol] [user] [password]
        static void Main(string[] args)
        {
            string symbol = args.Length > 0 ? args[0] : "PETR4";
            // The login callback sets this whether the login is accepted or refused, so the wait
            // below is for an answer, not for success.
            ManualResetEvent loggedIn = new ManualResetEvent(false);
            PluginTest plugin = new PluginTest();
            // User and password default to "demo". A book event without an Insert prints as a
            // cancel; its ?. arguments are then null, and String.Format prints them as empty.
            plugin.start(args.Length > 1 ? args[1] : "demo", args.Length > 2 ? args[2] : "demo",
                (ok, message) => { Console.WriteLine("login: " + (ok ? "ok" : "refused " + message)); loggedIn.Set(); },
                q => Console.WriteLine("quote {0}: last {1} at {2:HH:mm}, high {3}, low {4}, trades {5}", q.Symbol, q.LastPrice, q.Time, q.HighPrice, q.LowPrice, q.VolumeFinancial),
                b => Console.WriteLine("book {0} {1}: " + (b.Insert != null ? "insert #{2} {3} x {4} by {5}" : "cancel #{6}"),
                    b.Symbol, b.Direction, b.Insert?.Position, b.Insert?.Price, b.Insert?.Quantity, b.Insert?.Broker, b.Cancel?.Position),
                (action, message) => Console.WriteLine("error: {0} {1}", action, message));
            // The program gives up only after 10 seconds with no answer at all. A refused login
            // still sets the event, so the program goes on to the requests below.
            if (!loggedIn.WaitOne(10000))
            {
                Console.WriteLine("no login: is MarketFeedServer.exe running on port 8643?");
                return;
            }

            SecIDPluginQT info = plugin.getSymbolInfo(symbol);
            Console.WriteLine(info == null ? symbol + ": unknown" : $"{info.Symbol}: {info.Name} ({info.Exchange}, {info.Market})");
            // The search uses at most the first four characters of the symbol, e.g. "PETR4"
            // searches "PETR".
            foreach (SecIDPluginQT found in plugin.searchForSymbols(symbol.Substring(0, Math.Min(4, symbol.Length)), EMarketPlugin.Equity))
                Console.WriteLine("found: {0} {1}", found.Symbol, found.Name);
            foreach (CandlePluginQT c in plugin.getHistoricalData(symbol, DateTime.Today.AddYears(-1), DateTime.Today, 'D', false))
                Console.WriteLine("candle {0:yyyy-MM-dd}: {1} {2} {3} {4} volume {5}", c.Date, c.Open, c.High, c.Low, c.Close, c.Volume);

            plugin.subscribeQuote(new List<string> { symbol });
            plugin.subscribeBook(new List<string> { symbol });
            // Both subscriptions stay open for two seconds. Any quote or book callbacks print
            // during that time, and both are dropped before stop.
            Thread.Sleep(2000);
            plugin.unsubscribeQuote(new List<string> { symbol });
            plugin.unsubscribeBook(new List<string> { symbol });
            plugin.stop();
            Console.WriteLine("stopped");
        }
    }
}
