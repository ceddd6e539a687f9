using System;
using System.Collections;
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
    /// Marked serializable so a Loader instance can be serialized with whatever configuration holds
    /// it.
    /// </summary>
    [Serializable]
    public class Loader : ILoader
    {
        public IAdapter Create(Connection connection)
        {
            return null;
        }
    }
}

namespace VeltaLia.OpenTick
{
    /// <summary>
    /// One adapter serves connection handling, historical bars and live market data through the
    /// three interfaces it implements.
    /// </summary>
    public class Adapter : IAdapter, IBars, IMarketData
    {
        private OTClient client;
        private Connection connection;
        private Hashtable id2Request;
        private Hashtable id2TodaysOHLCRequest;
        private Instrument instrumentTemplate;
        private Bars requestedBars;
        private int requestBarsId;
        private int requestInstrumentId;

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot construct an adapter
        /// directly and must obtain one through ILoader.Create.
        /// </summary>
        internal Adapter(Connection connection)
        {
        }

        public void Connect()
        {
        }

        public void Disconnect()
        {
        }

        public void InstrumentLookup(Instrument template)
        {
        }

        private void OnAbort(object sender, EventArgs e)
        {
        }

        public void Remap(Order oldOrder, Order newOrder)
        {
            // OPTIONAL - remap an order which was submitted with a temporary InstrumentOrder when
            // a live instrument was turned into a simulation due to a lost connection recovery
        }

        public void Request(Bars bars)
        {
        }

        public void Subscribe(MarketData marketData)
        {
        }

        public void Subscribe(MarketDepth marketDepth)
        {
        }

        public void Unsubscribe(MarketData marketData)
        {
        }

        public void Unsubscribe(MarketDepth marketDepth)
        {
        }

        private void OnBookPriceLevel(OTBookPriceLevel bookPriceLevel)
        {
        }

        private void OnError(OTError error)
        {
        }

        private void OnHistoricalOhlc(OTOHLC ohlc)
        {
        }

        private void OnHistoricalTrade(OTTrade trade)
        {
        }

        private void OnListSymbols(OTSymbol[] symbols)
        {
        }

        private void OnLogin()
        {
        }

        private void OnMessage(OTMessage message)
        {
        }

        private void OnRealtimeBBO(OTBBO bbo)
        {
        }

        private void OnRealtimeMMQuote(OTMMQuote mmQuote)
        {
        }

        private void OnRealtimeQuote(OTQuote quote)
        {
        }

        private void OnRealtimeTrade(OTTrade trade)
        {
        }

        private void OnRestoreConnection()
        {
        }

        private void OnStatusChanged(int status)
        {
        }

        private void OnTodaysOHL(int requestId, double openPrice, double highPrice, double lowPrice)
        {
        }

        private OTDataEntity ToNative(Instrument instrument, bool l2)
        {
            return null;
        }

        private string ToNativeExchange(Instrument instrument)
        {
            return null;
        }

        private string ToNativeName(Instrument instrument)
        {
            return null;
        }

        /// <summary>
        /// Holds one MarketData subscription together with the opening, daily high and daily low
        /// values kept alongside it.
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
            }

            public void ThrowOHL(Connection connection, DateTime time)
            {
            }
        }
    }
}
