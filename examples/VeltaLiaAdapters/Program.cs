// Plays the "VeltaLia" host for the adapters: PrinoVex (044) against the FIX 4.4 counterparty stand-in started in the
// process (prinovexacceptor.ini, port 10644): connect, market data, a market order and its fill, a limit order changed
// and cancelled; then OpenTick (045) on the OpenTick client stand-in's feed: connect, daily bars, a quote, a trade and the depth levels.
using System;
using System.IO;
using DrasaRio;
using VeltaLia.Cbi;
using VeltaLia.Data;

namespace VeltaLiaAdapters
{
    static class Program
    {
        /// <summary>
        /// Waits up to 20 seconds for the condition, then prints the message, prefixed with "(timed
        /// out)" if the condition never held. The message is a function, so it shows the state at
        /// the end of the wait.
        /// </summary>
        static void Wait(Connection c, Func<bool> condition, Func<string> what)
        {
            Console.WriteLine((c.WaitFor(condition, 20000) ? "" : "(timed out) ") + what());
        }

        static void Main(string[] args)
        {
            string symbol = args.Length > 0 ? args[0] : "ES";
            var exchange = new PrinoVexAcceptor.Exchange(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "prinovexacceptor.ini"));
            // Seeds a quote for the symbol before Start, so the subscription below has prices to
            // report.
            exchange.Quote(symbol, 99.75, 100.25, 100, 10);
            exchange.Start();
            var fix = new Connection(new VeltaLia.PrinoVex.Loader(), new VeltaLia.PrinoVex.PrinoVexOptions
            {
                Name = "Example", User = "ACC1", Password = "secret", Port = 10644, SenderCompId = "CLIENT", TargetCompId = "PRINOVEX", PriceTargetCompId = "PRINOVEXMD"
            });
            fix.Connect();
            Wait(fix, () => fix.Status == ConnectionStatus.Connected, () => "PrinoVex: " + fix.Status + " " + fix.ErrorMessage);
            // The expiry is March 1 of next year (e.g. 2026-03-01 when run in 2025), which is
            // always after today.
            var instrument = new Instrument(symbol, InstrumentType.Future, VeltaLia.Cbi.Exchange.Cme, new DateTime(DateTime.Today.Year + 1, 3, 1), 0, Right.Unknown);
            var data = fix.Subscribe(instrument);
            // Waits for the first last price after subscribing.
            Wait(fix, () => data.Last > 0, () => "Market data of " + instrument + ": bid " + data.Bid + " ask " + data.Ask + " last " + data.Last);
            var account = fix.GetAccount("ACC1");
            // A market buy of 2 on the account; its fill is awaited below through the order's
            // state.
            var market = fix.CreateOrder(account, instrument, VeltaLia.Cbi.Action.Buy, OrderType.Market, TimeInForce.Day, 2, 0, 0);
            fix.Submit(market);
            Wait(fix, () => market.OrderState == OrderState.Filled, () => "Market order: " + market + " at " + market.AvgFillPrice + ", executions " + account.Executions.Count);
            // A GTC sell limit of 1 at 105. It should stay Working rather than fill.
            var limit = fix.CreateOrder(account, instrument, VeltaLia.Cbi.Action.Sell, OrderType.Limit, TimeInForce.Gtc, 1, 105, 0);
            fix.Submit(limit);
            Wait(fix, () => limit.OrderState == OrderState.Working, () => "Limit order: " + limit + " at " + limit.LimitPrice);
            // The new price is set on the order object, then sent with Change.
            limit.LimitPrice = 104;
            fix.Change(limit);
            Wait(fix, () => limit.OrderState == OrderState.Working, () => "Changed: " + limit + " at " + limit.LimitPrice);
            fix.Cancel(limit);
            Wait(fix, () => limit.OrderState == OrderState.Cancelled, () => "Cancelled: " + limit);
            fix.Disconnect();
            exchange.Stop();

            var entity = new OTDataEntity("Q", "MSFT");
            // Adds five daily bars, oldest first, at 10:00 on each of the last five days. For d =
            // 5 this gives open 25, high 27, low 24, close 26 and volume 5000.
            for (int d = 5; d >= 1; d--)
                OTServer.AddBars(entity, new OTOHLC { Time = DateTime.Today.AddDays(-d).AddHours(10), Open = 20 + d, High = 22 + d, Low = 19 + d, Close = 21 + d, Volume = 1000 * d });
            var ot = new Connection(new VeltaLia.OpenTick.Loader(), new OptionsBase { Name = "OpenTick", User = "demo", Password = "demo" });
            ot.Connect();
            Wait(ot, () => ot.Status == ConnectionStatus.Connected, () => "OpenTick: " + ot.Status);
            var msft = new Instrument("MSFT", InstrumentType.Stock, VeltaLia.Cbi.Exchange.Nasdaq, DateTime.MinValue, 0, Right.Unknown);
            var bars = new Bars(msft, new Period(PeriodType.Day, 1));
            ot.Request(bars);
            // Waits for exactly the five bars added above.
            Wait(ot, () => bars.Count == 5, () => "Daily bars of MSFT: " + bars.Count);
            var quotes = ot.Subscribe(msft);
            var depth = ot.SubscribeDepth(msft);
            // The quote and the trade are pushed after both subscriptions exist, so both
            // subscriptions can receive them.
            OTServer.Quote(entity, 25.5, 300, 25.75, 200);
            OTServer.Trade(entity, 25.6, 100);
            Wait(ot, () => quotes.Last > 0 && quotes.Bid > 0, () => "MSFT: bid " + quotes.Bid + " ask " + quotes.Ask + " last " + quotes.Last + " high " + quotes.DailyHigh);
            // Each depth side is printed as its levels, volume at price, joined by commas.
            Wait(ot, () => depth.Bids.Count > 0 && depth.Asks.Count > 0, () => "MSFT depth: bids " + string.Join(", ", depth.Bids.ConvertAll(r => r.Volume + " at " + r.Price)) +
                "; asks " + string.Join(", ", depth.Asks.ConvertAll(r => r.Volume + " at " + r.Price)));
            ot.Disconnect();
        }
    }
}
