/*
 * Declares the enums and interfaces shared between data feeds, order modules and their login
 * controls. Many enums give extra names to existing values, so several names share one number: a
 * cast or comparison sees only the number, and after conversion an alias cannot be told from its
 * base member. IOms covers login, order commands with result events and the lists of supported
 * values; IDataFeed covers start and stop, history requests answered through a callback, and tick
 * subscriptions taken per IDataFeedClient and symbol.
 */
using System;
using System.Collections.Generic;

namespace JalvaDor.OMS.Interface
{
    /// <summary>
    /// Backed by byte; Enabled, Error and NoConnection are aliases of 0, 1 and 2, so a status set
    /// to Error compares equal to LoginFailed.
    /// </summary>
    public enum DataFeedStatus : byte
    {
        Online = 0,
        LoginFailed = 1,
        Offline = 2,
        Terminating = 3,
        NotAvailable = 4,
        Enabled = Online,
        Error = LoginFailed,
        NoConnection = Offline
    }

    /// <summary>
    /// Value 1 has four names and value 4 has four, so e.g. AfterHoursClose and AfterHoursOpen are
    /// the same value, a switch cannot have a case for each, and Enum.ToString on such a value may
    /// give any of its names.
    /// </summary>
    public enum ExpirationType
    {
        Day = 0,
        DayExt = 1,
        GTC = 2,
        GTCExt = 3,
        Unknown = 4,
        GoodTillCancel = GTC,
        AfterHoursClose = DayExt,
        AfterHoursOpen = DayExt,
        ExtendedDay = DayExt,
        GoodTillCancelExt = GTCExt,
        // TT's (014) good-till-date kinds, with no name of their own in the Studio
        AtTheClose = Unknown,
        GoodTillDate = Unknown,
        GoodTillTime = Unknown
    }

    /// <summary>
    /// Numbering starts at 1, so default(Periodicity), which is 0, is not a named member; the
    /// upper-case names are aliases of the same five values.
    /// </summary>
    public enum Periodicity : byte
    {
        Secondly = 1,
        Minutely = 2,
        Hourly = 3,
        Daily = 4,
        Weekly = 5,
        SECOND = Secondly,
        MINUTE = Minutely,
        HOURLY = Hourly,
        DAILY = Daily,
        WEEKLY = Weekly
    }

    /// <summary>
    /// Members run from Disconnected (0) to Error (4); the explicit 4 matches the implicit next
    /// number. ConnectInProgress and Authenticating both equal Connecting (1), and Fusion.Status
    /// converts this enum by number.
    /// </summary>
    public enum OmsStatus
    {
        Disconnected,
        Connecting,
        Connected,
        NotLoaded,
        Error = 4,
        ConnectInProgress = Connecting,
        Authenticating = Connecting
    }

    /// <summary>
    /// Implicit numbering runs from Open (0) to Inactive (18); e.g. Canceled is 6 and Executed 12.
    /// The aliases add no values, so Disabled, Cancelled and Canceled are all 6.
    /// </summary>
    public enum OrderStatus
    {
        Open,
        PartiallyFilled,
        Filled,
        Expired,
        Pending,
        PendingCancel,
        Canceled,
        PendingReplace,
        Replaced,
        ReplaceRejected,
        Received,
        ReviewRelease,
        Executed,
        Suspended,
        GtcHeld,
        Enter,
        Rejected,
        Unknown,
        Inactive,
        InProgress = Pending,
        AwaitingCancel = PendingCancel,
        AwaitingAccept = Received,
        Placed = Open,
        Disabled = Canceled,
        New = Open,
        PendinNew = Pending,
        Cancelled = Canceled,
        // MB Trading's (023) and TD Ameritrade's (005)
        Accepted = Open,
        /// <summary>
        /// CleanlyCanceled takes Executed's value 12, not Canceled's 6, so it never compares equal
        /// to Canceled.
        /// </summary>
        CleanlyCanceled = Executed,
        DoneForDay = Suspended,
        Review = ReviewRelease
    }

    /// <summary>
    /// Limit is 0 through Unknown at 5; because MarketToLimit shares 5 with Unknown, any check for
    /// Unknown also matches MarketToLimit.
    /// </summary>
    public enum OrderType
    {
        Limit,
        Market,
        StopLimit,
        StopMarket,
        Stop,
        Unknown,
        // TT's (014): market-to-limit has no name in the Studio; a stop-limit order carries a limit price too
        MarketToLimit = Unknown,
        LimitStopLimit = StopLimit
    }

    /// <summary>
    /// SecurityType runs 0 to 4 and TradeType 0 to 2; Fusion casts these by number, so inserting or
    /// reordering members shifts every value that crosses that boundary.
    /// </summary>
    public enum SecurityType
    {
        Stock,
        Option,
        Future,
        Spread,
        Unknown
    }

    public enum TradeType
    {
        Buy,
        Sell,
        SellShort
    }

    /// <summary>
    /// Interface for DataFeed
    /// </summary>
    public interface IDataFeed : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        void Start(string username, string password, params object[] args);
        void Stop();
        /// <summary>
        /// The bars are handed to onHistoryDataReady instead of being returned.
        /// </summary>
        void GetHistory(
            HistoryRequest historyRequest,
            Action<List<BarData>> onHistoryDataReady);
        void Subscribe(IDataFeedClient client, string symbol);
        void UnSubscribe(IDataFeedClient client, string symbol);
        DataFeedStatus DataFeedStatus { get; set; }
    }

    public interface IDataFeedLoginControl
    {
        string DataFeedName { get; }
        void Start(IDataFeed dataFeed);
        void Stop(IDataFeed dataFeed);
        DataFeedStatus Status { get; set; }
        /// <summary>
        /// Returns object; the caller passes the Type it wants and must cast the result to use it.
        /// </summary>
        object GetControl(Type expectedType);
    }

    public interface IDataFeedClient
    {
        Guid ClientId { get; }
        void OnTickData(TickData tickData);
    }

    public interface IWinFormAble
    {
        System.Windows.Forms.Form HostForm { get; }
        System.Windows.Forms.Control HostControl { get; }
    }

    /// <summary>
    /// Login reports failure by returning false, but the three order commands return void, so they
    /// can only signal failure by throwing; Fusion depends on this when it turns exceptions into
    /// false.
    /// </summary>
    public interface IOms : IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        string Name { get; }
        OmsStatus Status { get; }

        bool Login(string username, string password, params object[] args);

        void Logout();

        void PlaceOrder(OrderPlaceCommand orderInfo);
        void EditOrder(OrderEditCommand orderEditCommand);
        void CancelOrder(OrderCancelCommand orderCancelCommand);

        /// <summary>
        /// Fusion's OrdersInRange and OrdersByDate can stop partway through this sequence, so its
        /// ordering decides what they return.
        /// </summary>
        IEnumerable<OrderInfo> OrdersCollection { get; }

        IEnumerable<SecurityType> SupportedSecurityTypes { get; }
        IEnumerable<OrderType> SupportedOrderTypes { get; }
        IEnumerable<ExpirationType> SupportedExpirationTypes { get; }
        IEnumerable<string> SupportedExchanges { get; }

        event Action<IOms, Guid, OrderCommandResult> OrderSubmited;
        event Action<IOms, Guid, OrderCommandResult> OrderEdited;
        event Action<IOms, Guid, OrderCommandResult> OrderCanceled;
        event Action<IOms, Guid, OrderCommandResult> OrderStatusChanged;
    }

    public interface IOmsLoginControl
    {
        string OmsName { get; }
        OmsStatus OmsStatus { get; set; }
        void Login(IOms oms);
        object GetControl(Type expectedType);
    }
}
