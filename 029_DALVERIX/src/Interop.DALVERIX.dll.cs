/*
 * Declares the managed side of a COM interface so .NET code can call into an external component:
 * members named for sessions, data refreshes, order entry and cancellation, quote subscriptions,
 * historic data and logging, plus read/write configuration properties. No member has a managed
 * body, so every call and property access goes across the COM boundary to the object behind the
 * interface. Strings cross as BSTRs, bools as VARIANT_BOOL, enums as their underlying integers and
 * object returns as VARIANTs. Most string and enum arguments are passed by reference in both
 * directions, so the callee may hand back changed values in the caller's variables.
 */
namespace DALVERIX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with a Guid binds this type to an existing COM interface by that identifier, and
    /// with no InterfaceType attribute it is treated as dual. The order of members here fixes the
    /// vtable slots, so inserting, removing or reordering members makes early-bound calls reach the
    /// wrong native method. The DispIds must also stay as they are, because late-bound calls are
    /// routed by them.
    /// </summary>
    [ComImport, TypeLibType((short) 0x10), Guid("3B8DF2A8-9BF1-4AAC-9304-D9B678E02846")]
    public interface PFGAPI___v0
    {
        /// <summary>
        /// The bool return is marshalled as VARIANT_BOOL. Because the interface is a COM import, C#
        /// lets callers omit ref on parameters like szPath; a temporary is then passed, and any
        /// value the callee writes back is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300F6)]
        bool SetLogFilePath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string szPath);

        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT; the runtime turns it into a
        /// boxed value, or null for an empty variant, so callers should check the runtime type
        /// before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300F7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ShowLogFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref string AccessKey);

        /// <summary>
        /// PreserveSig is not set on any member, so a failing HRESULT from the native side arrives
        /// as an exception rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300F8)]
        void Terminate();

        /// <summary>
        /// The flag travels as a pointer to a VARIANT_BOOL, so after the call the caller's variable
        /// holds whatever the callee left in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300FA)]
        void StatusScreenShow([In, Out] ref bool ShowHide);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300FD)]
        void Disconnect();

        /// <summary>
        /// The returned BSTR is copied into a managed string and the native buffer is released by
        /// the marshaller, so the caller has nothing to free.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300FE)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAccessKey();

        /// <summary>
        /// The first three arguments are required. IPAddress and PortNumber are marked optional, so
        /// C# callers can leave them out. All five are in/out and may be rewritten by the callee.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030100)]
        void Connect([In, Out, MarshalAs(UnmanagedType.BStr)] ref string idName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string AccessKey, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string AcctNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string IPAddress, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string PortNumber);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030101)]
        void KillRefreshSocket();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030102)]
        void LogOut();

        /// <summary>
        /// Getter and setter share one DispId for late binding, but each accessor takes its own
        /// vtable slot in declaration order.
        /// </summary>
        [DispId(0x680300EF)]
        string IPAddress
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300EF)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300EF)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x680300EE)]
        string Port
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300EE)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300EE)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x680300ED)]
        string ID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300ED)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300ED)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x680300EC)]
        string AccountNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300EC)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300EC)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only. The enum crosses the boundary as its underlying integer, so a value outside
        /// the declared members can still arrive and should not be assumed to match one.
        /// </summary>
        [DispId(0x680300EB)]
        teltabexConnectionState ConnectionStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300EB)]
            get;
        }

        /// <summary>
        /// Unlike the optional parameters of Connect, these two carry an explicit
        /// DefaultParameterValue, which the C# compiler inserts when the caller leaves them out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030116)]
        void LogInToUserServer([In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string RefreshIP, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string RefreshPort);

        /// <summary>
        /// Symbols is the only parameter and is required; it is passed by reference, so the string
        /// may be changed by the callee.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030117)]
        void RefreshCommodities([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Symbols);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030118)]
        void RefreshCurrencies();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030119)]
        void RefreshLogIn();

        /// <summary>
        /// Account is passed by value and in only, so nothing flows back through it; it is optional
        /// and may be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003011A)]
        void RefreshBalances([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);

        /// <summary>
        /// Same shape as RefreshBalances except that Account is required here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003011B)]
        void RefreshAccountBalance([In, MarshalAs(UnmanagedType.BStr)] string Account);

        /// <summary>
        /// Account is in-only while the two dates are in/out, so only the dates can be rewritten by
        /// the callee. All three are optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003011C)]
        void RefreshAccountInfo([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BeginningDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string EndingDate);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003011D)]
        void RefreshAccountWorkingInfo([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BeginningDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string EndingDate);

        /// <summary>
        /// All three arguments are in-only by-value strings, unlike RefreshAccountInfo, whose dates
        /// are by reference; switching a caller between the two changes the call shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003011E)]
        void RefreshFills([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account, [In, Optional, MarshalAs(UnmanagedType.BStr)] string BeginDate, [In, Optional, MarshalAs(UnmanagedType.BStr)] string EndDate);

        /// <summary>
        /// The required in/out OrderList comes before the optional in-only Account, because
        /// optional parameters must follow required ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030120)]
        void RefreshOrderInfo([In, Out, MarshalAs(UnmanagedType.BStr)] ref string OrderList, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030121)]
        void RefreshPositions([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030122)]
        void RefreshBroker();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030123)]
        void RefreshTrades([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account, [In, Optional, MarshalAs(UnmanagedType.BStr)] string BeginDate, [In, Optional, MarshalAs(UnmanagedType.BStr)] string EndDate);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030124)]
        void RefreshBroker5();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030125)]
        void RefreshBlockList();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030126)]
        void RefreshAccounts();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030127)]
        void RefreshWorkingOrders([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030128)]
        void RefreshAllOrders([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account, [In, Optional, MarshalAs(UnmanagedType.BStr)] string BeginDate, [In, Optional, MarshalAs(UnmanagedType.BStr)] string EndDate);

        /// <summary>
        /// Prices and quantity are strings, not numbers, so the caller converts them to text before
        /// the call. OType and TIF travel as pointers to their integer values. The last three
        /// arguments are optional, and all nine are in/out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030129)]
        void NewBuyOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string LimitPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StopPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Quantity, [In, Out] ref teltabexOrderType OType, [In, Out] ref teltabexTimeInForce TIF, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string UserOrderNum, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BlockID);

        /// <summary>
        /// Returns the number as a BSTR, while the UserOrderNumber property is a 32-bit integer;
        /// callers converting between the two must parse or format.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003012A)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNextUserOrderNumber();

        /// <summary>
        /// Its parameter list matches NewBuyOrder position for position, so a change to one
        /// signature has to be made to the other as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003012D)]
        void NewSellOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string LimitPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StopPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Quantity, [In, Out] ref teltabexOrderType OType, [In, Out] ref teltabexTimeInForce TIF, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string UserOrderNum, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BlockID);

        /// <summary>
        /// The bool result arrives as VARIANT_BOOL. CustomerAccountNumber is optional and in/out
        /// like the order number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003012E)]
        bool CancelOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string CancelOrderNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber);

        /// <summary>
        /// Takes twelve arguments, eight of them required. The side is passed as a
        /// teltabexTradeSide value, and Quantity comes after OType and BuySell. In NewBuyOrder, by
        /// contrast, Quantity comes before OType, so positional calls copied between the two will
        /// misplace arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003012F)]
        void NewOCOOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string OCOOrderNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string OriginalPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ReplacePrice, [In, Out] ref teltabexOrderType OType, [In, Out] ref teltabexTradeSide BuySell, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Quantity, [In, Out] ref teltabexTimeInForce TIF, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string StopPrice, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string TmpOrderNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BlockID);

        /// <summary>
        /// The shape matches NewOCOOrder in order and types; only the names of the first and
        /// eleventh parameters differ, so positional callers can reuse the same argument layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030130)]
        void CancelReplaceOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string CancelOrderNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string OriginalPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ReplacePrice, [In, Out] ref teltabexOrderType OType, [In, Out] ref teltabexTradeSide BuySell, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Quantity, [In, Out] ref teltabexTimeInForce TIF, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string StopPrice, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string UserOrderNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BlockID);

        /// <summary>
        /// Returns a BSTR and also takes Msg by reference, so the callee can supply text both ways.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030131)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DeleteLogFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Msg);

        /// <summary>
        /// Returns a VARIANT converted to object; see ShowLogFile for how its value is unpacked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003013B)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ShowStatusWindow();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003013C)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetClientCount();

        /// <summary>
        /// The code comes back as a 16-bit short and the message through the in/out Msg. A caller
        /// has to pass a variable to read the text; if ref is omitted, the message is lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003013D)]
        short GetLastError([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Msg);

        /// <summary>
        /// Boolean properties cross as VARIANT_BOOL. The setter parameter is in-only, so a value
        /// written here is never returned through the set call.
        /// </summary>
        [DispId(0x680300EA)]
        bool Echo
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300EA)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300EA)]
            [param: In]
            set;
        }

        /// <summary>
        /// A 32-bit integer on both sides; assigning a long requires an explicit cast that
        /// truncates in an unchecked context.
        /// </summary>
        [DispId(0x680300E9)]
        int UserOrderNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E9)]
            [param: In]
            set;
        }

        /// <summary>
        /// Delimiter is optional and in/out; the status string is returned as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003013F)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStatus([In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string Delimiter);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030145)]
        void SetTickFileName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string TickFileName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030148)]
        void SendMsg([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Msg);

        [DispId(0x680300E8)]
        bool EnableRawData
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E8)]
            [param: In]
            set;
        }

        /// <summary>
        /// TradeMsg is an in-only string, while TIF is passed by reference and may be altered by
        /// the callee.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030149)]
        void NewOrderTradeString([In, MarshalAs(UnmanagedType.BStr)] string TradeMsg, [In, Out] ref teltabexTimeInForce TIF);

        [DispId(0x680300E7)]
        bool Verbose
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E7)]
            [param: In]
            set;
        }

        [DispId(0x680300E6)]
        bool UseComServerRefresh
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E6)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003014D)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserServerIP();

        [DispId(0x680300E5)]
        bool RunLocal
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E5)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only: there is no setter, so the value can only be read.
        /// </summary>
        [DispId(0x680300E4)]
        string Version
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Symbol is required and in/out; the quote is returned as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030150)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetQuote([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Symbol);

        [DispId(0x680300E3)]
        bool OverrideRefreshIP
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E3)]
            [param: In]
            set;
        }

        [DispId(0x680300E2)]
        bool IsReady
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E2)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030151)]
        bool CheckAccessKey([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Key);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030152)]
        bool SocketIsConnected();

        [DispId(0x680300E1)]
        string QuotesIPAddress
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x680300E0)]
        string QuotesPort
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300E0)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This has the same parameter names as QuotesLogOn, but both arguments are optional
        /// without defaults, whereas QuotesLogOn supplies explicit defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030153)]
        void InnerQuotesLogOn([In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string qIPAddress, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string qPortNumber);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030154)]
        void QuotesLogOn([In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string qIPAddress, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string qPortNumber);

        /// <summary>
        /// Symbols is required and qAccountNumber is optional; both are passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030155)]
        void QuotesSubscribe([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Symbols, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string qAccountNumber);

        /// <summary>
        /// Uses the same enum as ConnectionStatus but has its own DispId, so the two report
        /// separately.
        /// </summary>
        [DispId(0x680300DF)]
        teltabexConnectionState QuotesConnectionStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DF)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030156)]
        void QuotesDisconnect();

        [DispId(0x680300DE)]
        bool QuotesPreProcess
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DE)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DE)]
            [param: In]
            set;
        }

        /// <summary>
        /// Msg is in/out and a processed string is returned, so the caller receives results both in
        /// Msg and in the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030157)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ProcessQuotes([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Msg);

        /// <summary>
        /// The single argument is in-only, so unlike most string parameters here, the caller's
        /// value is not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030158)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetContract([In, MarshalAs(UnmanagedType.BStr)] string sStr);

        [DispId(0x680300DD)]
        string QuoteAccountNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DD)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DD)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read and written as the enum's underlying integer; values not declared in
        /// teltabexEncryptionType still pass through unchecked.
        /// </summary>
        [DispId(0x680300DC)]
        teltabexEncryptionType EncryptionType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DC)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DC)]
            [param: In]
            set;
        }

        /// <summary>
        /// Five required in/out strings, including Minutes and DaysOrBDate as text, then two
        /// optional ones. The result is a VARIANT, so its runtime type must be inspected before
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030159)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetHistoricData([In, Out, MarshalAs(UnmanagedType.BStr)] ref string IPAddress, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string PortNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Symbol, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Minutes, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DaysOrBDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string EndDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string Account);

        /// <summary>
        /// This has the same signature as GetHistoricData but a separate DispId and vtable slot, so
        /// the two are distinct native entry points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003015A)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetHistoricData2([In, Out, MarshalAs(UnmanagedType.BStr)] ref string IPAddress, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string PortNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Symbol, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Minutes, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DaysOrBDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string EndDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string Account);

        [DispId(0x680300DB)]
        bool UseSecureSocket
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DB)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DB)]
            [param: In]
            set;
        }

        [DispId(0x680300DA)]
        bool SilentConnection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DA)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300DA)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003015C)]
        void SetRefreshIPAddress([In, Out, MarshalAs(UnmanagedType.BStr)] ref string NewIP);

        [DispId(0x680300D9)]
        string ProgramVersionNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300D9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300D9)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003015E)]
        void ForceNewRefreshIPAddress();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030161)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ParsePeriods([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sDate);

        /// <summary>
        /// This is a method, not a property, so each call is an explicit invocation that returns
        /// the state enum; it is separate from the ConnectionStatus property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030162)]
        teltabexConnectionState RefreshConnectionStatus();

        [DispId(0x680300D8)]
        bool ShowFillMessage
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300D8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300D8)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030163)]
        void ReplaceFungibleCommodity([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Account, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string NewCommodityContract);

        /// <summary>
        /// This is a 16-bit value with a range of -32768 to 32767. Assigning an int needs a cast;
        /// in an unchecked context, (short)40000 wraps to 40000 - 65536 = -25536.
        /// </summary>
        [DispId(0x680300D7)]
        short HistoricDataTimeOut
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300D7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300D7)]
            [param: In]
            set;
        }

        [DispId(0x680300D6)]
        bool AutoRefresh
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300D6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300D6)]
            [param: In]
            set;
        }

        [DispId(0x680300D5)]
        bool IsQuoteConnectionInProcess
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300D5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x680300D5)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030165)]
        void DevelopmentOnlyTest();

        /// <summary>
        /// Both order identifiers are required and in/out; OCOUnlinkOrders below takes the same two
        /// parameters in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600301A4)]
        void OCOLinkOrders([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Order1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Order2);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600301A5)]
        void OCOUnlinkOrders([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Order1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Order2);

        /// <summary>
        /// Its DispId belongs to a different numeric block from the earlier properties, and it must
        /// be kept exactly as it is for late-bound access.
        /// </summary>
        [DispId(0x68030166)]
        string HostApplicationID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030166)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030166)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The count is a 16-bit short, so it cannot represent values above 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600301AC)]
        short GetQuoteQueueCount();
    }
}
