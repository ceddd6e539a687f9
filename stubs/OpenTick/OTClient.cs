// Stand-in for the OpenTick .NET client as 045 calls it: OTClient (login, history, tick and book streams, today's
// open/high/low, symbol lists) and its values, over OTServer, a feed in the process that serves the bars, symbols,
// quotes and trades given to it. Keyed by OTDataEntity (exchange and symbol). Each client makes its callbacks in
// order on its own thread, after the request's id is returned.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DrasaRio
{
    public class OTQuote { public int RequestId; public DateTime Time; public double BidPrice, AskPrice; public int BidSize, AskSize; }
    public class OTTrade { public int RequestId; public DateTime Time; public double Price; public int Size; }
    public class OTBBO { public int RequestId; public DateTime Time; public double Price; public int Size; public char Side; }
    public class OTMMQuote { public int RequestId; public DateTime Time; public string MMID; public double BidPrice, AskPrice; public int BidSize, AskSize; }
    public class OTOHLC { public int RequestId; public DateTime Time; public double Open, High, Low, Close; public long Volume; }
    public class OTBookPriceLevel { public int RequestId; public DateTime Time; public double Price; public int Size; public char Side; }
    public class OTSymbol { public string Code, Company, Type, Currency; }
    public class OTError { public int RequestId, Code; public string Description; }
    public class OTMessage { public const int EndOfData = 10; public int RequestId, Code; public string Description; }

    public static class OTStatus { public const int Inactive = 0, Connecting = 1, Connected = 2, LoggedIn = 3; }

    public enum OTHistoricalType { OhlcMinutely, OhlcDaily, Ticks }

    // The feed: bars, trades and symbols given to it, and the streams of the logged-in clients.
    public static class OTServer
    {
        internal static readonly object Sync = new object();
        internal static readonly Dictionary<OTDataEntity, List<OTOHLC>> Bars = new Dictionary<OTDataEntity, List<OTOHLC>>();
        internal static readonly Dictionary<OTDataEntity, List<OTTrade>> Trades = new Dictionary<OTDataEntity, List<OTTrade>>();
        internal static readonly Dictionary<string, List<OTSymbol>> Symbols = new Dictionary<string, List<OTSymbol>>();
        internal static readonly List<OTClient> Clients = new List<OTClient>();

        public static void AddBars(OTDataEntity entity, params OTOHLC[] bars)
        {
            lock (Sync) { List<OTOHLC> l; if (!Bars.TryGetValue(entity, out l)) Bars[entity] = l = new List<OTOHLC>(); l.AddRange(bars); l.Sort((a, b) => a.Time.CompareTo(b.Time)); }
        }

        public static void AddSymbol(string exchange, OTSymbol symbol)
        {
            lock (Sync) { List<OTSymbol> l; if (!Symbols.TryGetValue(exchange, out l)) Symbols[exchange] = l = new List<OTSymbol>(); l.Add(symbol); }
        }

        // A quote to the tick streams, and its bid and ask as book levels to the book streams.
        public static void Quote(OTDataEntity entity, double bid, int bidSize, double ask, int askSize)
        {
            lock (Sync)
                foreach (var c in Clients) c.publish(entity, id => c.RealtimeQuote(new OTQuote { RequestId = id, Time = DateTime.Now, BidPrice = bid, BidSize = bidSize, AskPrice = ask, AskSize = askSize }),
                    id => { c.BookPriceLevel(new OTBookPriceLevel { RequestId = id, Time = DateTime.Now, Price = bid, Size = bidSize, Side = 'B' }); c.BookPriceLevel(new OTBookPriceLevel { RequestId = id, Time = DateTime.Now, Price = ask, Size = askSize, Side = 'A' }); });
        }

        // A trade, kept for today's open/high/low and tick history, to the tick streams.
        public static void Trade(OTDataEntity entity, double price, int size)
        {
            lock (Sync)
            {
                var t = new OTTrade { Time = DateTime.Now, Price = price, Size = size };
                List<OTTrade> l; if (!Trades.TryGetValue(entity, out l)) Trades[entity] = l = new List<OTTrade>();
                l.Add(t);
                foreach (var c in Clients) c.publish(entity, id => c.RealtimeTrade(new OTTrade { RequestId = id, Time = t.Time, Price = price, Size = size }), null);
            }
        }
    }

    public delegate void OTLoginHandler();
    public delegate void OTErrorHandler(OTError error);
    public delegate void OTStatusHandler(int status);
    public delegate void OTMessageHandler(OTMessage message);
    public delegate void OTQuoteHandler(OTQuote quote);
    public delegate void OTTradeHandler(OTTrade trade);
    public delegate void OTBBOHandler(OTBBO bbo);
    public delegate void OTMMQuoteHandler(OTMMQuote mmQuote);
    public delegate void OTOHLCHandler(OTOHLC ohlc);
    public delegate void OTBookPriceLevelHandler(OTBookPriceLevel level);
    public delegate void OTListSymbolsHandler(OTSymbol[] symbols);
    public delegate void OTTodaysOHLHandler(int requestId, double openPrice, double highPrice, double lowPrice);
    public delegate void OTRestoreConnectionHandler();

    public class OTClient
    {
        public event OTLoginHandler onLogin;
        public event OTErrorHandler onError;
        public event OTStatusHandler onStatusChanged;
        public event OTMessageHandler onMessage;
        public event OTQuoteHandler onRealtimeQuote;
        public event OTTradeHandler onRealtimeTrade;
        public event OTBBOHandler onRealtimeBBO;
        public event OTMMQuoteHandler onRealtimeMMQuote;
        public event OTOHLCHandler onHistoricalOHLC;
        public event OTTradeHandler onHistoricalTrade;
        public event OTBookPriceLevelHandler onBookPriceLevel;
        public event OTListSymbolsHandler onListSymbols;
        public event OTTodaysOHLHandler onTodaysOHL;
        public event OTRestoreConnectionHandler onRestoreConnection;

        readonly BlockingCollection<Action> calls = new BlockingCollection<Action>();
        readonly Dictionary<int, Tuple<OTDataEntity, bool>> streams = new Dictionary<int, Tuple<OTDataEntity, bool>>();
        readonly HashSet<int> cancelled = new HashSet<int>();
        int requestIds, status;
        /// <summary>
        /// Each request is answered no sooner than this fixed 50 ms after it is made, and only then
        /// can its callbacks run; the real client answers whenever the OpenTick server's reply
        /// arrives, so its timing varies.
        /// </summary>
        const int RoundTrip = 50;

        public OTClient() { new Thread(() => { foreach (var a in calls.GetConsumingEnumerable()) a(); }) { IsBackground = true }.Start(); }

        void call(Action a) { calls.Add(a); }
        void setStatus(int s) { status = s; call(() => { if (onStatusChanged != null) onStatusChanged(s); }); }
        void error(int id, int code, string text) { call(() => { if (onError != null) onError(new OTError { RequestId = id, Code = code, Description = text }); }); }

        public int getStatus() { return status; }
        public bool isLoggedIn() { return status == OTStatus.LoggedIn; }

        // Any user with a password logs in (1001: incorrect login).
        public void login(string username, string password)
        {
            setStatus(OTStatus.Connecting);
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)) { error(0, 1001, "Incorrect login"); setStatus(OTStatus.Inactive); return; }
            lock (OTServer.Sync) OTServer.Clients.Add(this);
            setStatus(OTStatus.LoggedIn);
            call(() => { if (onLogin != null) onLogin(); });
        }

        public void logout()
        {
            lock (OTServer.Sync) { OTServer.Clients.Remove(this); streams.Clear(); }
            setStatus(OTStatus.Inactive);
        }

        int request(Action<int> answer)
        {
            int id = Interlocked.Increment(ref requestIds);
            if (!isLoggedIn()) { error(id, 1002, "Not logged in"); return id; }
            // Answered a round trip later, as over the network: the caller has the id by then.
            DateTime due = DateTime.UtcNow.AddMilliseconds(RoundTrip);
            call(() => { TimeSpan wait = due - DateTime.UtcNow; if (wait > TimeSpan.Zero) Thread.Sleep(wait); if (!cancelled.Contains(id)) answer(id); });
            return id;
        }

        // Bars of the entity between the dates: OHLC per day or per interval minutes, or the trades (1003: no data).
        public int requestHistData(OTDataEntity entity, DateTime start, DateTime end, OTHistoricalType type, short interval)
        {
            return request(id =>
            {
                List<OTOHLC> bars; List<OTTrade> trades;
                lock (OTServer.Sync)
                {
                    OTServer.Bars.TryGetValue(entity, out bars); OTServer.Trades.TryGetValue(entity, out trades);
                    bars = bars == null ? new List<OTOHLC>() : bars.Where(b => b.Time >= start && b.Time <= end).ToList();
                    trades = trades == null ? new List<OTTrade>() : trades.Where(t => t.Time >= start && t.Time <= end).ToList();
                }
                if (type == OTHistoricalType.Ticks ? trades.Count == 0 : bars.Count == 0) { error(id, 1003, "No data"); return; }
                if (type == OTHistoricalType.Ticks)
                    foreach (var t in trades) { if (onHistoricalTrade != null) onHistoricalTrade(new OTTrade { RequestId = id, Time = t.Time, Price = t.Price, Size = t.Size }); }
                else
                {
                    long span = type == OTHistoricalType.OhlcDaily ? TimeSpan.TicksPerDay : TimeSpan.TicksPerMinute * Math.Max((short)1, interval);
                    foreach (var g in bars.GroupBy(b => b.Time.Ticks / span))
                        if (onHistoricalOHLC != null)
                            onHistoricalOHLC(new OTOHLC { RequestId = id, Time = new DateTime(g.Key * span), Open = g.First().Open, High = g.Max(b => b.High), Low = g.Min(b => b.Low), Close = g.Last().Close, Volume = g.Sum(b => b.Volume) });
                }
                if (onMessage != null) onMessage(new OTMessage { RequestId = id, Code = OTMessage.EndOfData, Description = "End of data" });
            });
        }

        public int requestTickStream(OTDataEntity entity) { return stream(entity, false); }
        public int requestBookStream(OTDataEntity entity) { return stream(entity, true); }

        int stream(OTDataEntity entity, bool book)
        {
            int id = request(_ => { });
            lock (OTServer.Sync) if (isLoggedIn()) streams[id] = Tuple.Create(new OTDataEntity(entity), book);
            return id;
        }

        public void cancelTickStream(int id) { lock (OTServer.Sync) streams.Remove(id); }
        public void cancelBookStream(int id) { lock (OTServer.Sync) streams.Remove(id); }
        public void cancelHistData(int id) { cancelled.Add(id); }

        // Today's open, high and low from today's trades, else the day's bars (1003: no data).
        public int requestTodaysOHL(OTDataEntity entity)
        {
            return request(id =>
            {
                List<double> prices;
                lock (OTServer.Sync)
                {
                    List<OTTrade> trades; List<OTOHLC> bars;
                    prices = OTServer.Trades.TryGetValue(entity, out trades) ? trades.Where(t => t.Time.Date == DateTime.Today).Select(t => t.Price).ToList() : new List<double>();
                    if (prices.Count == 0 && OTServer.Bars.TryGetValue(entity, out bars))
                        prices = bars.Where(b => b.Time.Date == DateTime.Today).SelectMany(b => new[] { b.Open, b.High, b.Low }).ToList();
                }
                if (prices.Count == 0) { error(id, 1003, "No data"); return; }
                if (onTodaysOHL != null) onTodaysOHL(id, prices[0], prices.Max(), prices.Min());
            });
        }

        public int requestListSymbols(string exchange)
        {
            return request(id =>
            {
                OTSymbol[] list;
                lock (OTServer.Sync) { List<OTSymbol> l; list = OTServer.Symbols.TryGetValue(exchange, out l) ? l.ToArray() : new OTSymbol[0]; }
                if (onListSymbols != null) onListSymbols(list);
            });
        }

        internal void publish(OTDataEntity entity, Action<int> tick, Action<int> book)
        {
            foreach (var s in streams.Where(s => s.Value.Item1 == entity).ToList())
            {
                int id = s.Key;
                var a = s.Value.Item2 ? book : tick;
                if (a != null) call(() => a(id));
            }
        }

        internal void RealtimeQuote(OTQuote q) { if (onRealtimeQuote != null) onRealtimeQuote(q); }
        internal void RealtimeTrade(OTTrade t) { if (onRealtimeTrade != null) onRealtimeTrade(t); }
        internal void BookPriceLevel(OTBookPriceLevel l) { if (onBookPriceLevel != null) onBookPriceLevel(l); }
    }
}
