// Stand-in for the data-feed host's contract (DataFeedContract.dll): the plug-in interface, the callbacks the
// host hands in and the values the plug-in passes back, with only the members the plug-in (016 PluginTest) uses.
using System;
using System.Collections.Generic;
using DataFeedContract.DataFeedTypes;

namespace DataFeedContract
{
    public delegate void LoginCallback(bool success, string message);
    public delegate void QuoteCallback(QuotePluginQT quote);
    public delegate void BookOfferCallback(Book_UpdateOfferPluginQT offer);
    public delegate void ErrorCallback(EErrorAction action, string message);

    // What the host calls on a data-feed plug-in.
    public interface IDataFeedPlugin
    {
        void start(string user, string pass, LoginCallback loginCallback, QuoteCallback quoteCallback, BookOfferCallback bookOfferCallback, ErrorCallback errorCallback);
        void stop();
        void subscribeQuote(List<string> symbols);
        void unsubscribeQuote(List<string> symbols);
        void subscribeBook(List<string> symbols);
        void unsubscribeBook(List<string> symbols);
        List<CandlePluginQT> getHistoricalData(string symbol, DateTime dateFrom, DateTime dateTo, char timeScale, bool all);
        SecIDPluginQT getSymbolInfo(string symbol);
        List<SecIDPluginQT> searchForSymbols(string symbol, EMarketPlugin market);
        void processMessage(string messageReceived);
        void onLoginError(string desc, string stackTrace, string optional);
    }
}

namespace DataFeedContract.DataFeedTypes
{
    public enum EExchangePlugin { Bovespa, BMF }
    public enum EMarketPlugin { Equity, Options, Index, Futures, Others }
    public enum EStatusPlugin { Continuous, PreClosingOpening, Closed, SuspendedDueVolatility, Open, Oscillation, PreNegotiation }
    public enum EBookDirection { Bid, Offer }
    public enum EBookCancelType { Positional, Priority, PriorityAndPositional }
    public enum EErrorAction { Shutdown, ServiceUnavailable }

    // One quote update; a null value is one the update does not carry. Names follow the plug-in's comments.
    public class QuotePluginQT
    {
        public EExchangePlugin Exchange { get; }
        public EMarketPlugin Market { get; }
        public string Symbol { get; }
        public decimal? LastPrice { get; }
        public decimal? OpenInterest { get; }
        public DateTime? Time { get; }
        public EStatusPlugin? Status { get; }
        public decimal? OfferBidPrice { get; }
        public decimal? OfferBidVolume { get; }
        public decimal? OfferOfferPrice { get; }
        public decimal? OfferOfferVolume { get; }
        public decimal? PreviousClosingPrice { get; }
        public decimal? OpenPrice { get; }
        public decimal? LowPrice { get; }
        public decimal? AveragePrice { get; }
        public decimal? HighPrice { get; }
        public decimal? VolumeQty { get; }
        public decimal? VolumeFinancial { get; }
        public decimal? VolumeTrade { get; }
        public decimal? BestOfferBuyQty { get; }
        public decimal? BestOfferSellQty { get; }
        public decimal? ClosingPriceDay { get; }
        public decimal? PartialTrades { get; }
        public int? BuyerBroker { get; }
        public int? SellerBroker { get; }
        public long? Quantity { get; }

        public QuotePluginQT(EExchangePlugin exchange, EMarketPlugin market, string symbol, decimal? lastPrice, decimal? openInterest,
            DateTime? time, EStatusPlugin? status, decimal? offerBidPrice, decimal? offerBidVolume, decimal? offerOfferPrice,
            decimal? offerOfferVolume, decimal? previousClosingPrice, decimal? openPrice, decimal? lowPrice, decimal? averagePrice,
            decimal? highPrice, decimal? volumeQty, decimal? volumeFinancial, decimal? volumeTrade, decimal? bestOfferBuyQty,
            decimal? bestOfferSellQty, decimal? closingPriceDay, decimal? partialTrades, int? buyerBroker, int? sellerBroker, long? quantity)
        {
            Exchange = exchange; Market = market; Symbol = symbol; LastPrice = lastPrice; OpenInterest = openInterest;
            Time = time; Status = status; OfferBidPrice = offerBidPrice; OfferBidVolume = offerBidVolume; OfferOfferPrice = offerOfferPrice;
            OfferOfferVolume = offerOfferVolume; PreviousClosingPrice = previousClosingPrice; OpenPrice = openPrice; LowPrice = lowPrice;
            AveragePrice = averagePrice; HighPrice = highPrice; VolumeQty = volumeQty; VolumeFinancial = volumeFinancial;
            VolumeTrade = volumeTrade; BestOfferBuyQty = bestOfferBuyQty; BestOfferSellQty = bestOfferSellQty;
            ClosingPriceDay = closingPriceDay; PartialTrades = partialTrades; BuyerBroker = buyerBroker; SellerBroker = sellerBroker;
            Quantity = quantity;
        }
    }

    // An offer put into a symbol's book at a position.
    public class Book_InsertOfferPluginQT
    {
        public string Position { get; }
        public string Price { get; }
        public string Quantity { get; }
        public string Broker { get; }
        public string Date { get; }

        public Book_InsertOfferPluginQT(string position, string price, string quantity, string broker, string date)
        {
            Position = position; Price = price; Quantity = quantity; Broker = broker; Date = date;
        }
    }

    // An offer taken out of a symbol's book.
    public class Book_CancelOfferPluginQT
    {
        public string Position { get; }
        public EBookCancelType CancelType { get; }

        public Book_CancelOfferPluginQT(string position, EBookCancelType cancelType)
        {
            Position = position; CancelType = cancelType;
        }
    }

    // One change of a symbol's book on one side: an insert or a cancel.
    public class Book_UpdateOfferPluginQT
    {
        public string Symbol { get; }
        public EBookDirection Direction { get; }
        public Book_InsertOfferPluginQT Insert { get; }
        public Book_CancelOfferPluginQT Cancel { get; }

        public Book_UpdateOfferPluginQT(string symbol, EBookDirection direction, Book_InsertOfferPluginQT insert)
        {
            Symbol = symbol; Direction = direction; Insert = insert;
        }

        public Book_UpdateOfferPluginQT(string symbol, EBookDirection direction, Book_CancelOfferPluginQT cancel)
        {
            Symbol = symbol; Direction = direction; Cancel = cancel;
        }
    }

    public class CandlePluginQT
    {
        public string Symbol { get; }
        public DateTime Date { get; }
        public float Open { get; }
        public float High { get; }
        public float Low { get; }
        public float Close { get; }
        public float Volume { get; }
        public float VolumeTotal { get; }
        public float LongTermOpened { get; }
        public float LongTermClosed { get; }
        public float LongTermNew { get; }

        public CandlePluginQT(string symbol, DateTime date, float open, float high, float low, float close, float volume,
            float volumeTotal, float longTermOpened, float longTermClosed, float longTermNew)
        {
            Symbol = symbol; Date = date; Open = open; High = high; Low = low; Close = close; Volume = volume;
            VolumeTotal = volumeTotal; LongTermOpened = longTermOpened; LongTermClosed = longTermClosed; LongTermNew = longTermNew;
        }
    }

    // A symbol: its exchange, market, code and name.
    public class SecIDPluginQT
    {
        public EExchangePlugin Exchange { get; }
        public EMarketPlugin Market { get; }
        public string Symbol { get; }
        public string Name { get; }

        public SecIDPluginQT(EExchangePlugin exchange, EMarketPlugin market, string symbol, string name)
        {
            Exchange = exchange; Market = market; Symbol = symbol; Name = name;
        }
    }
}
