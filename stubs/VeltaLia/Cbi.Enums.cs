// Stand-in for the "VeltaLia" host SDK: the enums of its Cbi namespace that the add-ons use.
namespace VeltaLia.Cbi
{
    public enum Action { Buy, BuyToCover, Sell, SellShort }

    public enum ConnectionStatus { Disconnected, Connecting, Connected, ConnectionLost }

    public enum Currency { Unknown, AustralianDollar, BritishPound, CanadianDollar, Euro, JapaneseYen, SwissFranc, UsDollar }

    public enum ErrorCode { NoError, LogOnFailed, OrderRejected, UnableToCancelOrder, UnableToChangeOrder, UnableToSubmitOrder, NoMarketData, ServerConnectionIsBroken, Panic }

    public enum Exchange { Default, Amex, Cbot, Cme, Eurex, Globex, Nasdaq, Nyse, Nymex }

    public enum OrderState { Initialized, PendingSubmit, Accepted, Working, PendingChange, PendingCancel, PartFilled, Filled, Cancelled, Rejected, Unknown }

    public enum OrderType { Market, Limit, Stop, StopLimit, Unknown }

    public enum Right { Unknown, Call, Put }

    public enum TimeInForce { Day, Gtc, Gtd, Ioc, Opg }
}
