/*
 * Declares, for .NET callers, a COM interface that a native component implements, so managed code
 * can call that component through a runtime-callable wrapper with no marshaling code of its own.
 * Every member is a signature only: the runtime forwards each call to the COM object and converts
 * arguments on the way in and out. Nearly all text crosses the boundary as BSTR strings, most of
 * them passed by reference so the component can write a new value back into the caller's variable.
 * By their names, the members cover connecting and logging in, refresh requests, order entry and
 * cancellation, quotes, historic data and log files, but what each one does is defined by the
 * component and not by this declaration.
 */
namespace DALVERIX
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// ComImport with this Guid binds the interface to an existing COM interface identifier, so the
    /// GUID must stay exactly as the type library declares it. No InterfaceType attribute is given,
    /// so the runtime treats the interface as dual and calls members by vtable slot in declaration
    /// order. Reordering, inserting or removing a member would therefore send calls to the wrong
    /// native method. The remaining flags are type-library metadata and change no call path here.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("582EC28D-FCEF-4D51-A95F-522D0325C216")]
    public interface _PFGAPI
    {
        /// <summary>
        /// InternalCall marks a method with no managed body; COM interop supplies the call. The
        /// bool result arrives as a VARIANT_BOOL and is converted to true or false. The path is
        /// passed by reference with In and Out, so whatever string the component leaves in it
        /// replaces the caller's variable after the call.
        /// </summary>
        [DispId(0x600300F6), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetLogFilePath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string szPath);
        /// <summary>
        /// An object return marshaled as Struct is a VARIANT: the caller gets a boxed value whose
        /// runtime type depends on what the component stored, so test or cast it before use.
        /// </summary>
        [DispId(0x600300F7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        object ShowLogFile([Out, MarshalAs(UnmanagedType.BStr), In] ref string AccessKey);
        [DispId(0x600300F8), MethodImpl(MethodImplOptions.InternalCall)]
        void Terminate();
        /// <summary>
        /// DispIds need not be consecutive: Terminate uses 0x600300F8 and StatusScreenShow uses
        /// 0x600300FA. Late-bound callers find members by these numbers, so each must match the
        /// value in the component's type library. The bool here is by reference, so the component
        /// may change the caller's variable.
        /// </summary>
        [DispId(0x600300FA), MethodImpl(MethodImplOptions.InternalCall)]
        void StatusScreenShow([Out, In] ref bool ShowHide);
        [DispId(0x600300FD), MethodImpl(MethodImplOptions.InternalCall)]
        void Disconnect();
        [DispId(0x600300FE), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetAccessKey();
        /// <summary>
        /// The first three strings are required and the last two carry Optional, so a C# caller may
        /// leave them out. Because this is a COM import, C# also lets the caller drop the ref
        /// keyword and pass plain values; in that case the compiler creates temporaries and any
        /// written-back text is discarded.
        /// </summary>
        [DispId(0x60030100), MethodImpl(MethodImplOptions.InternalCall)]
        void Connect([Out, MarshalAs(UnmanagedType.BStr), In] ref string idName, [Out, MarshalAs(UnmanagedType.BStr), In] ref string AccessKey, [Out, MarshalAs(UnmanagedType.BStr), In] ref string AcctNumber, [MarshalAs(UnmanagedType.BStr), In, Out, Optional] ref string IPAddress, [MarshalAs(UnmanagedType.BStr), In, Out, Optional] ref string PortNumber);
        [DispId(0x60030101), MethodImpl(MethodImplOptions.InternalCall)]
        void KillRefreshSocket();
        [DispId(0x60030102), MethodImpl(MethodImplOptions.InternalCall)]
        void LogOut();
        /// <summary>
        /// Besides Optional, both strings carry DefaultParameterValue(""), so an omitted argument
        /// is passed to the component as an empty string.
        /// </summary>
        [DispId(0x60030116), MethodImpl(MethodImplOptions.InternalCall)]
        void LogInToUserServer([MarshalAs(UnmanagedType.BStr), In, Out, Optional, DefaultParameterValue("")] ref string RefreshIP, [DefaultParameterValue(""), In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string RefreshPort);
        [DispId(0x60030117), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshCommodities([Out, MarshalAs(UnmanagedType.BStr), In] ref string Symbols);
        [DispId(0x60030118), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshCurrencies();
        [DispId(0x60030119), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshLogIn();
        [DispId(0x6003011A), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshBalances([MarshalAs(UnmanagedType.BStr), In, Optional] string Account);
        [DispId(0x6003011B), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshAccountBalance([MarshalAs(UnmanagedType.BStr), In] string Account);
        [DispId(0x6003011C), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshAccountInfo([MarshalAs(UnmanagedType.BStr), In, Optional] string Account, [MarshalAs(UnmanagedType.BStr), In, Out, Optional] ref string BeginningDate, [MarshalAs(UnmanagedType.BStr), In, Optional, Out] ref string EndingDate);
        [DispId(0x6003011D), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshAccountWorkingInfo([MarshalAs(UnmanagedType.BStr), In, Optional] string Account, [In, Out, MarshalAs(UnmanagedType.BStr), Optional] ref string BeginningDate, [Out, Optional, In, MarshalAs(UnmanagedType.BStr)] ref string EndingDate);
        [DispId(0x6003011E), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshFills([MarshalAs(UnmanagedType.BStr), In, Optional] string Account, [Optional, In, MarshalAs(UnmanagedType.BStr)] string BeginDate, [MarshalAs(UnmanagedType.BStr), In, Optional] string EndDate);
        [DispId(0x60030120), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshOrderInfo([MarshalAs(UnmanagedType.BStr), In, Out] ref string OrderList, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);
        [DispId(0x60030121), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshPositions([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);
        [DispId(0x60030122), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshBroker();
        [DispId(0x60030123), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshTrades([In, MarshalAs(UnmanagedType.BStr), Optional] string Account, [Optional, In, MarshalAs(UnmanagedType.BStr)] string BeginDate, [Optional, In, MarshalAs(UnmanagedType.BStr)] string EndDate);
        [DispId(0x60030124), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshBroker5();
        [DispId(0x60030125), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshBlockList();
        [DispId(0x60030126), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshAccounts();
        [DispId(0x60030127), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshWorkingOrders([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);
        [DispId(0x60030128), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshAllOrders([MarshalAs(UnmanagedType.BStr), In, Optional] string Account, [MarshalAs(UnmanagedType.BStr), In, Optional] string BeginDate, [Optional, In, MarshalAs(UnmanagedType.BStr)] string EndDate);
        [DispId(0x60030129), MethodImpl(MethodImplOptions.InternalCall)]
        void NewBuyOrder([In, MarshalAs(UnmanagedType.BStr), Out] ref string Description, [Out, In, MarshalAs(UnmanagedType.BStr)] ref string LimitPrice, [In, MarshalAs(UnmanagedType.BStr), Out] ref string StopPrice, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Quantity, [In, Out] ref teltabexOrderType OType, [In, Out] ref teltabexTimeInForce TIF, [MarshalAs(UnmanagedType.BStr), Optional, Out, In] ref string UserOrderNum, [MarshalAs(UnmanagedType.BStr), Optional, In, Out] ref string CustomerAccountNumber, [MarshalAs(UnmanagedType.BStr), Out, In, Optional] ref string BlockID);
        [DispId(0x6003012A), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetNextUserOrderNumber();
        [DispId(0x6003012D), MethodImpl(MethodImplOptions.InternalCall)]
        void NewSellOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string LimitPrice, [In, MarshalAs(UnmanagedType.BStr), Out] ref string StopPrice, [Out, In, MarshalAs(UnmanagedType.BStr)] ref string Quantity, [In, Out] ref teltabexOrderType OType, [Out, In] ref teltabexTimeInForce TIF, [Optional, Out, In, MarshalAs(UnmanagedType.BStr)] ref string UserOrderNum, [MarshalAs(UnmanagedType.BStr), Out, Optional, In] ref string CustomerAccountNumber, [Out, MarshalAs(UnmanagedType.BStr), In, Optional] ref string BlockID);
        [DispId(0x6003012E), MethodImpl(MethodImplOptions.InternalCall)]
        bool CancelOrder([MarshalAs(UnmanagedType.BStr), In, Out] ref string CancelOrderNumber, [Optional, Out, MarshalAs(UnmanagedType.BStr), In] ref string CustomerAccountNumber);
        [DispId(0x6003012F), MethodImpl(MethodImplOptions.InternalCall)]
        void NewOCOOrder([MarshalAs(UnmanagedType.BStr), In, Out] ref string OCOOrderNumber, [Out, MarshalAs(UnmanagedType.BStr), In] ref string Description, [Out, MarshalAs(UnmanagedType.BStr), In] ref string OriginalPrice, [MarshalAs(UnmanagedType.BStr), Out, In] ref string ReplacePrice, [In, Out] ref teltabexOrderType OType, [In, Out] ref teltabexTradeSide BuySell, [Out, MarshalAs(UnmanagedType.BStr), In] ref string Quantity, [Out, In] ref teltabexTimeInForce TIF, [MarshalAs(UnmanagedType.BStr), Optional, Out, In] ref string CustomerAccountNumber, [Out, MarshalAs(UnmanagedType.BStr), Optional, In] ref string StopPrice, [Out, In, MarshalAs(UnmanagedType.BStr), Optional] ref string TmpOrderNumber, [MarshalAs(UnmanagedType.BStr), Out, In, Optional] ref string BlockID);
        [DispId(0x60030130), MethodImpl(MethodImplOptions.InternalCall)]
        void CancelReplaceOrder([MarshalAs(UnmanagedType.BStr), Out, In] ref string CancelOrderNumber, [MarshalAs(UnmanagedType.BStr), Out, In] ref string Description, [Out, MarshalAs(UnmanagedType.BStr), In] ref string OriginalPrice, [MarshalAs(UnmanagedType.BStr), In, Out] ref string ReplacePrice, [Out, In] ref teltabexOrderType OType, [Out, In] ref teltabexTradeSide BuySell, [Out, MarshalAs(UnmanagedType.BStr), In] ref string Quantity, [Out, In] ref teltabexTimeInForce TIF, [In, Optional, Out, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber, [In, MarshalAs(UnmanagedType.BStr), Optional, Out] ref string StopPrice, [MarshalAs(UnmanagedType.BStr), Out, In, Optional] ref string UserOrderNumber, [Optional, Out, MarshalAs(UnmanagedType.BStr), In] ref string BlockID);
        [DispId(0x60030131), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string DeleteLogFile([MarshalAs(UnmanagedType.BStr), Out, In] ref string Msg);
        [DispId(0x6003013B), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        object ShowStatusWindow();
        [DispId(0x6003013C), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetClientCount();
        [DispId(0x6003013D), MethodImpl(MethodImplOptions.InternalCall)]
        short GetLastError([MarshalAs(UnmanagedType.BStr), Out, In] ref string Msg);
        [DispId(0x6003013F), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetStatus([MarshalAs(UnmanagedType.BStr), Out, In, Optional] ref string Delimiter);
        [DispId(0x60030145), MethodImpl(MethodImplOptions.InternalCall)]
        void SetTickFileName([MarshalAs(UnmanagedType.BStr), Out, In] ref string TickFileName);
        [DispId(0x60030148), MethodImpl(MethodImplOptions.InternalCall)]
        void SendMsg([Out, MarshalAs(UnmanagedType.BStr), In] ref string Msg);
        [DispId(0x60030149), MethodImpl(MethodImplOptions.InternalCall)]
        void NewOrderTradeString([MarshalAs(UnmanagedType.BStr), In] string TradeMsg, [In, Out] ref teltabexTimeInForce TIF);
        [DispId(0x6003014D), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserServerIP();
        [DispId(0x60030150), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetQuote([Out, MarshalAs(UnmanagedType.BStr), In] ref string Symbol);
        [DispId(0x60030151), MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckAccessKey([Out, MarshalAs(UnmanagedType.BStr), In] ref string Key);
        [DispId(0x60030152), MethodImpl(MethodImplOptions.InternalCall)]
        bool SocketIsConnected();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030153)]
        void InnerQuotesLogOn([MarshalAs(UnmanagedType.BStr), In, Out, Optional] ref string qIPAddress, [Out, In, MarshalAs(UnmanagedType.BStr), Optional] ref string qPortNumber);
        [DispId(0x60030154), MethodImpl(MethodImplOptions.InternalCall)]
        void QuotesLogOn([MarshalAs(UnmanagedType.BStr), Out, Optional, In, DefaultParameterValue("")] ref string qIPAddress, [MarshalAs(UnmanagedType.BStr), In, Out, Optional, DefaultParameterValue("")] ref string qPortNumber);
        [DispId(0x60030155), MethodImpl(MethodImplOptions.InternalCall)]
        void QuotesSubscribe([Out, MarshalAs(UnmanagedType.BStr), In] ref string Symbols, [In, Out, MarshalAs(UnmanagedType.BStr), Optional] ref string qAccountNumber);
        [DispId(0x60030156), MethodImpl(MethodImplOptions.InternalCall)]
        void QuotesDisconnect();
        [DispId(0x60030157), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string ProcessQuotes([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Msg);
        [DispId(0x60030158), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetContract([MarshalAs(UnmanagedType.BStr), In] string sStr);
        [DispId(0x60030159), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        object GetHistoricData([MarshalAs(UnmanagedType.BStr), In, Out] ref string IPAddress, [Out, In, MarshalAs(UnmanagedType.BStr)] ref string PortNumber, [Out, In, MarshalAs(UnmanagedType.BStr)] ref string Symbol, [Out, MarshalAs(UnmanagedType.BStr), In] ref string Minutes, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DaysOrBDate, [In, Optional, MarshalAs(UnmanagedType.BStr), Out] ref string EndDate, [MarshalAs(UnmanagedType.BStr), In, Out, Optional] ref string Account);
        [DispId(0x6003015A), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        object GetHistoricData2([MarshalAs(UnmanagedType.BStr), In, Out] ref string IPAddress, [Out, MarshalAs(UnmanagedType.BStr), In] ref string PortNumber, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Symbol, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Minutes, [Out, In, MarshalAs(UnmanagedType.BStr)] ref string DaysOrBDate, [In, MarshalAs(UnmanagedType.BStr), Optional, Out] ref string EndDate, [In, Out, MarshalAs(UnmanagedType.BStr), Optional] ref string Account);
        [DispId(0x6003015C), MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefreshIPAddress([Out, In, MarshalAs(UnmanagedType.BStr)] ref string NewIP);
        [DispId(0x6003015E), MethodImpl(MethodImplOptions.InternalCall)]
        void ForceNewRefreshIPAddress();
        [DispId(0x60030161), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string ParsePeriods([In, MarshalAs(UnmanagedType.BStr), Out] ref string sDate);
        [DispId(0x60030162), MethodImpl(MethodImplOptions.InternalCall)]
        teltabexConnectionState RefreshConnectionStatus();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030163)]
        void ReplaceFungibleCommodity([MarshalAs(UnmanagedType.BStr), Out, In] ref string Account, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string NewCommodityContract);
        [DispId(0x60030165), MethodImpl(MethodImplOptions.InternalCall)]
        void DevelopmentOnlyTest();
        [DispId(0x600301A4), MethodImpl(MethodImplOptions.InternalCall)]
        void OCOLinkOrders([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Order1, [MarshalAs(UnmanagedType.BStr), In, Out] ref string Order2);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600301A5)]
        void OCOUnlinkOrders([MarshalAs(UnmanagedType.BStr), Out, In] ref string Order1, [Out, MarshalAs(UnmanagedType.BStr), In] ref string Order2);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600301AC)]
        short GetQuoteQueueCount();
    }
}
