/*
 * Connects an OTClient market data client to the host's Connection model. Loader builds one
 * Adapter per Connection, and the Adapter turns host requests into client requests and client
 * callbacks into Connection.Process* calls. Connect hooks every client event before logging in,
 * and Disconnect (also run on application exit) logs out, clears the request maps and reports
 * Disconnected. Live subscriptions are keyed by the request id the client returns, so each
 * callback finds its MarketData holder or MarketDepth by that id and drops data for unknown ids.
 * Historical bars and instrument lookup each keep one pending request, so a newer request replaces
 * the older one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using System.Xml.Schema;
using System.Xml.Serialization;
using VeltaLia.Adapter;
using VeltaLia.Cbi;
using VeltaLia.Data;
using DrasaRio;

namespace VeltaLia.OpenTick
{
    /// <summary>
    /// Factory the host uses to get an adapter for a configured connection.
    /// </summary>
    [Serializable]
    public class Loader : ILoader
    {
        /// <summary>
        /// Each call returns a new Adapter, so adapters never share request maps or client state.
        /// </summary>
        public IAdapter Create(Connection connection)
        {
            return new Adapter(connection);
        }
    }
}

namespace VeltaLia.OpenTick
{
    /// <summary>
    /// One adapter serves connection handling, historical bars, live market data and depth through
    /// the four interfaces it implements.
    /// </summary>
    public class Adapter : IAdapter, IBars, IMarketData, IMarketDepth
    {
        /// <summary>
        /// Created anew on every Connect, so any member that calls it before Connect fails on a
        /// null reference.
        /// </summary>
        private OTClient client;
        private Connection connection;
        /// <summary>
        /// Maps a live request id to either a MarketDataHolder (tick stream) or a MarketDepth (book
        /// stream); callbacks test the type with "as" to pick the right one.
        /// </summary>
        private Hashtable id2Request;
        /// <summary>
        /// Maps today's-OHL request ids to the same holder that the matching tick stream uses, so
        /// OnTodaysOHL and OnRealtimeTrade update one shared set of daily values.
        /// </summary>
        private Hashtable id2TodaysOHLCRequest;
        private Instrument instrumentTemplate;
        /// <summary>
        /// Only one bars request is pending at a time; it stays non-null until end of data or an
        /// error for requestBarsId.
        /// </summary>
        private Bars requestedBars;
        private int requestBarsId;
        private int requestInstrumentId;

        internal Adapter(Connection connection)
        {
            this.connection = connection;
            id2Request = new Hashtable();
            id2TodaysOHLCRequest = new Hashtable();
        }

        public void Connect()
        {
            // Handlers are attached before login so that the login result and early errors are not
            // missed.
            client = new OTClient();
            client.onLogin += OnLogin;
            client.onError += OnError;
            client.onStatusChanged += OnStatusChanged;
            client.onMessage += OnMessage;
            client.onRealtimeQuote += OnRealtimeQuote;
            client.onRealtimeTrade += OnRealtimeTrade;
            client.onRealtimeBBO += OnRealtimeBBO;
            client.onRealtimeMMQuote += OnRealtimeMMQuote;
            client.onHistoricalOHLC += OnHistoricalOhlc;
            client.onHistoricalTrade += OnHistoricalTrade;
            client.onBookPriceLevel += OnBookPriceLevel;
            client.onListSymbols += OnListSymbols;
            client.onTodaysOHL += OnTodaysOHL;
            client.onRestoreConnection += OnRestoreConnection;
            // Makes sure the session is logged out when the application closes, even without an
            // explicit Disconnect.
            Application.ApplicationExit += OnAbort;
            client.login(connection.Options.User, connection.Options.Password);
        }

        public void Disconnect()
        {
            // Removing the exit hook first keeps OnAbort from calling Disconnect a second time.
            Application.ApplicationExit -= OnAbort;
            if (client != null)
                client.logout();
            // Clearing the maps makes any late callbacks for old request ids fall through their
            // null checks.
            id2Request.Clear();
            id2TodaysOHLCRequest.Clear();
            connection.ProcessConnectionStatus(ConnectionStatus.Disconnected, ConnectionStatus.Disconnected, VeltaLia.Cbi.ErrorCode.NoError, "");
        }

        public void InstrumentLookup(Instrument template)
        {
            // Only one lookup is remembered; a second call before symbols arrive replaces the
            // template, and the first lookup then gets no result.
            instrumentTemplate = template;
            requestInstrumentId = client.requestListSymbols(ToNativeExchange(template));
        }

        private void OnAbort(object sender, EventArgs e)
        {
            Disconnect();
        }

        public void Remap(Order oldOrder, Order newOrder)
        {
            // OPTIONAL - remap an order which was submitted with a temporary InstrumentOrder when
            // a live instrument was turned into a simulation due to a lost connection recovery
        }

        public void Request(Bars bars)
        {
            requestedBars = bars;
            // Tick periods ask for raw ticks, minute periods ask for minute OHLC, and every other
            // period asks for daily OHLC.
            OTHistoricalType type = bars.Period.Id == PeriodType.Tick ? OTHistoricalType.Ticks : bars.Period.Id == PeriodType.Minute ? OTHistoricalType.OhlcMinutely : OTHistoricalType.OhlcDaily;
            // The interval is the period value only for minute data, for example 5 for five-minute
            // bars, and 1 otherwise; the range runs from DateTime.MinValue to now.
            requestBarsId = client.requestHistData(ToNative(bars.Instrument, false), DateTime.MinValue, DateTime.Now, type, (short)(type == OTHistoricalType.OhlcMinutely ? bars.Period.Value : 1));
        }

        public void Subscribe(MarketData marketData)
        {
            // One holder carries the daily open, high and low shared by the tick stream and the
            // today's-OHL request.
            MarketDataHolder holder = new MarketDataHolder(marketData);
            OTDataEntity entity = ToNative(marketData.Instrument, false);
            // Both inserts happen under one lock so the two request ids for a subscription are
            // added together.
            lock (id2Request)
            {
                id2Request[client.requestTickStream(entity)] = holder;
                id2TodaysOHLCRequest[client.requestTodaysOHL(entity)] = holder;
            }
        }

        public void Subscribe(MarketDepth marketDepth)
        {
            lock (id2Request)
                id2Request[client.requestBookStream(ToNative(marketDepth.Instrument, true))] = marketDepth;
        }

        public void Unsubscribe(MarketData marketData)
        {
            // The keys are copied into an ArrayList because removing from the Hashtable while
            // enumerating it directly would throw.
            lock (id2Request)
                foreach (int id in new ArrayList(id2Request.Keys))
                    if (id2Request[id] is MarketDataHolder && ((MarketDataHolder)id2Request[id]).marketData == marketData)
                    {
                        client.cancelTickStream(id);
                        id2Request.Remove(id);
                    }
        }

        public void Unsubscribe(MarketDepth marketDepth)
        {
            lock (id2Request)
                foreach (int id in new ArrayList(id2Request.Keys))
                    if (id2Request[id] == marketDepth)
                    {
                        client.cancelBookStream(id);
                        id2Request.Remove(id);
                    }
        }

        private void OnBookPriceLevel(OTBookPriceLevel bookPriceLevel)
        {
            // Requests that are not book streams, or that have already been unsubscribed, yield
            // null and are ignored.
            MarketDepth depth = id2Request[bookPriceLevel.RequestId] as MarketDepth;
            if (depth == null)
                return;
            bool isAsk = bookPriceLevel.Side == 'A';
            List<MarketDepthRow> rows = isAsk ? depth.Asks : depth.Bids;
            MarketDataType type = isAsk ? MarketDataType.Ask : MarketDataType.Bid;
            // Levels are matched by exact price: an existing row is updated, or removed when the
            // new size is 0.
            int position = rows.FindIndex(r => r.Price == bookPriceLevel.Price);
            if (position >= 0)
            {
                connection.ProcessMarketDepth(depth.Instrument, type, position, bookPriceLevel.Size == 0 ? Operation.Remove : Operation.Update, bookPriceLevel.Price, bookPriceLevel.Size, bookPriceLevel.Time);
                return;
            }
            // A zero size for a price that is not in the book has nothing to remove.
            if (bookPriceLevel.Size == 0)
                return;
            // New levels keep the side sorted, with asks ascending and bids descending; for asks
            // 10.1 and 10.3, a new 10.2 finds index 1 (first price above it) and is inserted
            // there, and if no row qualifies it is appended at rows.Count.
            position = rows.FindIndex(r => isAsk ? r.Price > bookPriceLevel.Price : r.Price < bookPriceLevel.Price);
            connection.ProcessMarketDepth(depth.Instrument, type, position < 0 ? rows.Count : position, Operation.Insert, bookPriceLevel.Price, bookPriceLevel.Size, bookPriceLevel.Time);
        }

        private void OnError(OTError error)
        {
            // Known codes are shown by name, for example "OT_ERR_NO_DATA: ...", and unknown codes
            // by number.
            string text = (Enum.IsDefined(typeof(ErrorCode), error.Code) ? ((ErrorCode)error.Code).ToString() : error.Code.ToString()) + ": " + error.Description;
            // Login and connect failures end the session as Disconnected, and a broken connection
            // reports ConnectionLost.
            if (error.Code == (int)ErrorCode.OT_ERR_INCORRECT_LOGIN || error.Code == (int)ErrorCode.OT_ERR_INACTIVE_ACCOUNT || error.Code == (int)ErrorCode.OT_ERR_CANNOT_CONNECT)
                connection.ProcessConnectionStatus(ConnectionStatus.Disconnected, ConnectionStatus.Disconnected, VeltaLia.Cbi.ErrorCode.LogOnFailed, text);
            else if (error.Code == (int)ErrorCode.OT_ERR_BROKEN_CONNECTION)
                connection.ProcessConnectionStatus(ConnectionStatus.ConnectionLost, ConnectionStatus.ConnectionLost, VeltaLia.Cbi.ErrorCode.ServerConnectionIsBroken, text);
            else if (requestedBars != null && error.RequestId == requestBarsId)
            {
                // An error on the pending bars request is reported, then treated as end of data so
                // the caller still gets the bars collected so far.
                connection.ProcessMessage(text);
                OnMessage(new OTMessage { RequestId = requestBarsId, Code = OTMessage.EndOfData });
            }
            else
                connection.ProcessMessage(text);
        }

        private void OnHistoricalOhlc(OTOHLC ohlc)
        {
            if (requestedBars != null && ohlc.RequestId == requestBarsId)
                requestedBars.Add(ohlc.Time, ohlc.Open, ohlc.High, ohlc.Low, ohlc.Close, ohlc.Volume);
        }

        private void OnHistoricalTrade(OTTrade trade)
        {
            // Each historical trade becomes a one-price bar in which open, high, low and close all
            // equal the trade price.
            if (requestedBars != null && trade.RequestId == requestBarsId)
                requestedBars.Add(trade.Time, trade.Price, trade.Price, trade.Price, trade.Price, trade.Size);
        }

        private void OnListSymbols(OTSymbol[] symbols)
        {
            // Symbol lists that arrive with no pending lookup are dropped.
            if (instrumentTemplate == null)
                return;
            foreach (OTSymbol symbol in symbols)
                if (symbol.Code == ToNativeName(instrumentTemplate))
                {
                    Instrument instrument = new Instrument(instrumentTemplate.MasterInstrument.Name, instrumentTemplate.MasterInstrument.InstrumentType, instrumentTemplate.Exchange, instrumentTemplate.Expiry, instrumentTemplate.StrikePrice, instrumentTemplate.Right);
                    instrument.MasterInstrument.Description = symbol.Company;
                    // Only USD and EUR are mapped; any other code gives Currency.Unknown.
                    instrument.MasterInstrument.Currency = symbol.Currency == "USD" ? Currency.UsDollar : symbol.Currency == "EUR" ? Currency.Euro : Currency.Unknown;
                    connection.ProcessInstrument(instrument);
                }
            // The template is cleared after the first symbol list, whether or not it matched, so
            // later lists are ignored.
            instrumentTemplate = null;
        }

        private void OnLogin()
        {
            connection.ProcessConnectionStatus(ConnectionStatus.Connected, ConnectionStatus.Connected, VeltaLia.Cbi.ErrorCode.NoError, "");
        }

        private void OnMessage(OTMessage message)
        {
            if (requestedBars != null && message.RequestId == requestBarsId && message.Code == OTMessage.EndOfData)
            {
                Bars bars = requestedBars;
                // requestedBars is cleared before ProcessBars so that callbacks arriving after it
                // for the same id are no longer added.
                requestedBars = null;
                connection.ProcessBars(bars);
            }
        }

        private void OnRealtimeBBO(OTBBO bbo)
        {
            MarketDataHolder holder = id2Request[bbo.RequestId] as MarketDataHolder;
            if (holder != null)
                connection.ProcessMarketData(holder.marketData.Instrument, bbo.Side == 'A' ? MarketDataType.Ask : MarketDataType.Bid, bbo.Price, bbo.Size, bbo.Time);
        }

        private void OnRealtimeMMQuote(OTMMQuote mmQuote)
        {
            // A market maker quote carries both sides, so it is split into a bid level and an ask
            // level and routed through the book logic.
            OnBookPriceLevel(new OTBookPriceLevel { RequestId = mmQuote.RequestId, Time = mmQuote.Time, Price = mmQuote.BidPrice, Size = mmQuote.BidSize, Side = 'B' });
            OnBookPriceLevel(new OTBookPriceLevel { RequestId = mmQuote.RequestId, Time = mmQuote.Time, Price = mmQuote.AskPrice, Size = mmQuote.AskSize, Side = 'A' });
        }

        private void OnRealtimeQuote(OTQuote quote)
        {
            MarketDataHolder holder = id2Request[quote.RequestId] as MarketDataHolder;
            if (holder == null)
                return;
            connection.ProcessMarketData(holder.marketData.Instrument, MarketDataType.Bid, quote.BidPrice, quote.BidSize, quote.Time);
            connection.ProcessMarketData(holder.marketData.Instrument, MarketDataType.Ask, quote.AskPrice, quote.AskSize, quote.Time);
        }

        private void OnRealtimeTrade(OTTrade trade)
        {
            MarketDataHolder holder = id2Request[trade.RequestId] as MarketDataHolder;
            if (holder == null)
                return;
            connection.ProcessMarketData(holder.marketData.Instrument, MarketDataType.Last, trade.Price, trade.Size, trade.Time);
            // A value of 0 means not yet set, so the first trade sets the open and the high and
            // low start from it; for example, with dailyLow at 0 a trade at 25.5 sets the low to
            // 25.5.
            if (holder.opening == 0)
                holder.opening = trade.Price;
            if (trade.Price > holder.dailyHigh || holder.dailyHigh == 0)
                holder.dailyHigh = trade.Price;
            if (trade.Price < holder.dailyLow || holder.dailyLow == 0)
                holder.dailyLow = trade.Price;
            holder.throwOHL = true;
            holder.ThrowOHL(connection, trade.Time);
        }

        private void OnRestoreConnection()
        {
            connection.ProcessConnectionStatus(ConnectionStatus.Connected, ConnectionStatus.Connected, VeltaLia.Cbi.ErrorCode.NoError, "");
        }

        private void OnStatusChanged(int status)
        {
            // Both states report Connecting; Connected is reported only after OnLogin or
            // OnRestoreConnection.
            if (status == OTStatus.Connecting || status == OTStatus.Connected)
                connection.ProcessConnectionStatus(ConnectionStatus.Connecting, ConnectionStatus.Connecting, VeltaLia.Cbi.ErrorCode.NoError, "");
        }

        private void OnTodaysOHL(int requestId, double openPrice, double highPrice, double lowPrice)
        {
            MarketDataHolder holder = id2TodaysOHLCRequest[requestId] as MarketDataHolder;
            if (holder == null)
                return;
            // The server's open replaces any value taken from an earlier trade, while the high and
            // low are merged; a tracked high of 26 stays when the server reports 25.8.
            holder.opening = openPrice;
            holder.dailyHigh = Math.Max(holder.dailyHigh, highPrice);
            // A low of 0 means no trade has set it yet, so the server value is taken; otherwise
            // Min would always keep the 0.
            holder.dailyLow = holder.dailyLow == 0 ? lowPrice : Math.Min(holder.dailyLow, lowPrice);
            holder.throwOHL = true;
            holder.ThrowOHL(connection, DateTime.Now);
        }

        private OTDataEntity ToNative(Instrument instrument, bool l2)
        {
            return new OTDataEntity(ToNativeExchange(instrument), ToNativeName(instrument));
        }

        private string ToNativeExchange(Instrument instrument)
        {
            switch (instrument.Exchange)
            {
                case Exchange.Nasdaq: return "Q";
                case Exchange.Nyse: return "N";
                case Exchange.Amex: return "A";
                case Exchange.Cbot: return "CB";
                case Exchange.Cme: case Exchange.Globex: return "CM";
                // Any exchange not listed above is sent with "@".
                default: return "@";
            }
        }

        private string ToNativeName(Instrument instrument)
        {
            // Instruments with an expiry get the expiry appended as four digits, year then month,
            // with no separator; others use the bare name.
            return instrument.MasterInstrument.Name + (instrument.Expiry != DateTime.MinValue ? instrument.Expiry.ToString("yyMM") : "");
        }

        /// <summary>
        /// Keeps per-subscription daily open, high and low between trades and today's-OHL replies;
        /// a value of 0 means not yet known.
        /// </summary>
        private class MarketDataHolder
        {
            public double dailyHigh;
            public double dailyLow;
            public MarketData marketData;
            public double opening;
            public bool throwOHL;

            public MarketDataHolder(MarketData marketData)
            {
                this.marketData = marketData;
            }

            public void ThrowOHL(Connection connection, DateTime time)
            {
                // throwOHL works as a one-shot flag: callers set it just before calling, and it is
                // cleared before the three values are sent.
                if (!throwOHL)
                    return;
                throwOHL = false;
                // Opening, daily high and daily low are sent with size 0 because they are prices,
                // not trades.
                connection.ProcessMarketData(marketData.Instrument, MarketDataType.Opening, opening, 0, time);
                connection.ProcessMarketData(marketData.Instrument, MarketDataType.DailyHigh, dailyHigh, 0, time);
                connection.ProcessMarketData(marketData.Instrument, MarketDataType.DailyLow, dailyLow, 0, time);
            }
        }
    }
}
