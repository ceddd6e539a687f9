/*
 * Exposes a COM component to managed code as a class whose methods and events have no managed
 * bodies. The runtime routes each method call to the COM object created from the class GUID.
 * Events are connected through the outgoing interface named on the class. No managed fields are
 * declared, so any state kept between calls lives inside the COM object and is shared by every
 * call made on the same instance. Results come back as return values, as strings written into ref
 * parameters, or through the events listed at the end.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DALVERIX
{
	/// <summary>
	/// ComImport with this Guid makes creating an instance ask COM for the object registered under
	/// that class ID, so construction throws a COMException when the component is not registered. A
	/// ClassInterface value of 0 is ClassInterfaceType.None: no class interface is generated, and
	/// members are reached through the interfaces listed on the class. ComSourceInterfaces takes a
	/// list of interface names separated by null characters and ended by a double null. Here the
	/// list holds one outgoing interface, which supplies the events.
	/// </summary>
	[ComImport, Guid("902D76C9-D8B3-4CF5-8DFD-61B96EA9F5F8"), ClassInterface((short) 0), ComSourceInterfaces("DALVERIX.__PFGAPI\0\0")]
	public class PFGAPIClass : _PFGAPI, PFGAPI, __PFGAPI_Event
	{
		/// <summary>
		/// Every method follows this pattern: InternalCall with extern means the method has no IL
		/// body, and the runtime forwards the call to the COM object. DispId is the dispatch ID
		/// used by IDispatch callers, so it has to match the component's own member IDs. The bool
		/// return is marshaled as a VARIANT_BOOL by default in COM interop. The path goes over as a
		/// BSTR, and because it is ref with In and Out, the component can write a different string
		/// back into the caller's variable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809590)]
		public virtual extern bool SetLogFilePath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string szPath);

		/// <summary>
		/// Marshaling the return as UnmanagedType.Struct on an object means it arrives as a
		/// VARIANT. Its managed type depends on the variant type the component chooses, so callers
		/// have to test the type before casting.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809591)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object ShowLogFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref string AccessKey);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809592)]
		public virtual extern void Terminate();

		/// <summary>
		/// ShowHide is passed by reference, so the flag the caller holds after the call is whatever
		/// the component leaves in it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809594)]
		public virtual extern void StatusScreenShow([In, Out] ref bool ShowHide);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809597)]
		public virtual extern void Disconnect();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809598)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetAccessKey();

		/// <summary>
		/// The first three strings are required. IPAddress and PortNumber carry Optional with no
		/// DefaultParameterValue, so no default is declared here for them. All five are ref with In
		/// and Out, so any of them may be rewritten by the component.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809600)]
		public virtual extern void Connect([In, Out, MarshalAs(UnmanagedType.BStr)] ref string idName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string AccessKey, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string AcctNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string IPAddress, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string PortNumber);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809601)]
		public virtual extern void KillRefreshSocket();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809602)]
		public virtual extern void LogOut();

		/// <summary>
		/// Unlike Connect, these optional parameters declare DefaultParameterValue(""), so an
		/// argument left out is supplied as an empty string rather than with no stated default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809622)]
		public virtual extern void LogInToUserServer([In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string RefreshIP, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string RefreshPort);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809623)]
		public virtual extern void RefreshCommodities([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Symbols);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809624)]
		public virtual extern void RefreshCurrencies();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809625)]
		public virtual extern void RefreshLogIn();

		/// <summary>
		/// Account is In only and not ref, so the component receives a copy as a BSTR and nothing
		/// it does to the value returns to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809626)]
		public virtual extern void RefreshBalances([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809627)]
		public virtual extern void RefreshAccountBalance([In, MarshalAs(UnmanagedType.BStr)] string Account);

		/// <summary>
		/// Account is passed in only, while the two date strings are ref with In and Out and may
		/// come back changed. All three are optional.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809628)]
		public virtual extern void RefreshAccountInfo([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BeginningDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string EndingDate);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809629)]
		public virtual extern void RefreshAccountWorkingInfo([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BeginningDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string EndingDate);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809630)]
		public virtual extern void RefreshFills([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account, [In, Optional, MarshalAs(UnmanagedType.BStr)] string BeginDate, [In, Optional, MarshalAs(UnmanagedType.BStr)] string EndDate);

		/// <summary>
		/// OrderList is required and comes first. The optional Account follows it and is passed in
		/// only.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809632)]
		public virtual extern void RefreshOrderInfo([In, Out, MarshalAs(UnmanagedType.BStr)] ref string OrderList, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809633)]
		public virtual extern void RefreshPositions([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809634)]
		public virtual extern void RefreshBroker();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809635)]
		public virtual extern void RefreshTrades([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account, [In, Optional, MarshalAs(UnmanagedType.BStr)] string BeginDate, [In, Optional, MarshalAs(UnmanagedType.BStr)] string EndDate);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809636)]
		public virtual extern void RefreshBroker5();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809637)]
		public virtual extern void RefreshBlockList();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809638)]
		public virtual extern void RefreshAccounts();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809639)]
		public virtual extern void RefreshWorkingOrders([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809640)]
		public virtual extern void RefreshAllOrders([In, Optional, MarshalAs(UnmanagedType.BStr)] string Account, [In, Optional, MarshalAs(UnmanagedType.BStr)] string BeginDate, [In, Optional, MarshalAs(UnmanagedType.BStr)] string EndDate);

		/// <summary>
		/// Prices and quantity travel as BSTR strings with no numeric parsing on the managed side,
		/// so their format is whatever the component accepts. The order type and time-in-force
		/// enums are passed by reference as their underlying integer values. The method returns
		/// nothing, so the ref parameters are the only direct output of the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809641)]
		public virtual extern void NewBuyOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string LimitPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StopPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Quantity, [In, Out] ref teltabexOrderType OType, [In, Out] ref teltabexTimeInForce TIF, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string UserOrderNum, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BlockID);

		/// <summary>
		/// The return value is marshaled from a BSTR into a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809642)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetNextUserOrderNumber();

		/// <summary>
		/// The parameter list matches NewBuyOrder name for name and position for position, so a
		/// change to one signature usually has to be mirrored in the other to keep callers
		/// symmetrical.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809645)]
		public virtual extern void NewSellOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string LimitPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StopPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Quantity, [In, Out] ref teltabexOrderType OType, [In, Out] ref teltabexTimeInForce TIF, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string UserOrderNum, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BlockID);

		/// <summary>
		/// The bool result comes back as a VARIANT_BOOL converted to a managed bool. The optional
		/// customer account, like the order number, is ref with In and Out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809646)]
		public virtual extern bool CancelOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string CancelOrderNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber);

		/// <summary>
		/// Arguments are positional. The trade-side enum sits between the order type and the
		/// quantity, and the quantity comes before the time-in-force. In NewBuyOrder and
		/// NewSellOrder, by contrast, quantity precedes both enums, so arguments cannot be copied
		/// across in the same order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809647)]
		public virtual extern void NewOCOOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string OCOOrderNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string OriginalPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ReplacePrice, [In, Out] ref teltabexOrderType OType, [In, Out] ref teltabexTradeSide BuySell, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Quantity, [In, Out] ref teltabexTimeInForce TIF, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string StopPrice, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string TmpOrderNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BlockID);

		/// <summary>
		/// The layout has twelve parameters, the same order and types as NewOCOOrder. Only the
		/// names of the first parameter and the eleventh, optional, one differ.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809648)]
		public virtual extern void CancelReplaceOrder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string CancelOrderNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string OriginalPrice, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ReplacePrice, [In, Out] ref teltabexOrderType OType, [In, Out] ref teltabexTradeSide BuySell, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Quantity, [In, Out] ref teltabexTimeInForce TIF, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string CustomerAccountNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string StopPrice, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string UserOrderNumber, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string BlockID);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809649)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string DeleteLogFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Msg);

		/// <summary>
		/// Like ShowLogFile, this returns a VARIANT converted to an object whose runtime type has
		/// to be checked by the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809659)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object ShowStatusWindow();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809660)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetClientCount();

		/// <summary>
		/// The return is a 16-bit short, and the text comes back through the ref Msg string. A
		/// caller therefore passes a variable and reads it after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809661)]
		public virtual extern short GetLastError([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Msg);

		/// <summary>
		/// Delimiter is optional and ref. The returned status arrives as a single BSTR string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809663)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetStatus([In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string Delimiter);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809669)]
		public virtual extern void SetTickFileName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string TickFileName);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809672)]
		public virtual extern void SendMsg([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Msg);

		/// <summary>
		/// TradeMsg is passed by value, so only the time-in-force enum can be changed by the
		/// component.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809673)]
		public virtual extern void NewOrderTradeString([In, MarshalAs(UnmanagedType.BStr)] string TradeMsg, [In, Out] ref teltabexTimeInForce TIF);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809677)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetUserServerIP();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809680)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetQuote([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Symbol);

		/// <summary>
		/// The key is passed by reference, so the string the caller supplied may have been replaced
		/// when the bool result returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809681)]
		public virtual extern bool CheckAccessKey([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Key);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809682)]
		public virtual extern bool SocketIsConnected();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809683)]
		public virtual extern void InnerQuotesLogOn([In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string qIPAddress, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string qPortNumber);

		/// <summary>
		/// This matches InnerQuotesLogOn except that its optional parameters declare empty-string
		/// defaults, so the two behave differently when arguments are left out from C#.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809684)]
		public virtual extern void QuotesLogOn([In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string qIPAddress, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string qPortNumber);

		/// <summary>
		/// Symbols is required, while the account number is optional. Both are ref and can be
		/// modified in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809685)]
		public virtual extern void QuotesSubscribe([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Symbols, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string qAccountNumber);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809686)]
		public virtual extern void QuotesDisconnect();

		/// <summary>
		/// The message goes in as a ref BSTR, and a separate BSTR comes back as the return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809687)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string ProcessQuotes([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Msg);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809688)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetContract([In, MarshalAs(UnmanagedType.BStr)] string sStr);

		/// <summary>
		/// All seven strings are ref BSTRs, and the last two are optional. The result is a VARIANT
		/// converted to an object of whatever type the component supplies.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809689)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetHistoricData([In, Out, MarshalAs(UnmanagedType.BStr)] ref string IPAddress, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string PortNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Symbol, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Minutes, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DaysOrBDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string EndDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string Account);

		/// <summary>
		/// The signature is identical to GetHistoricData, including the parameter order and the
		/// VARIANT return, so arguments can be passed the same way to either method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809690)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetHistoricData2([In, Out, MarshalAs(UnmanagedType.BStr)] ref string IPAddress, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string PortNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Symbol, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Minutes, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DaysOrBDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string EndDate, [In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string Account);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809692)]
		public virtual extern void SetRefreshIPAddress([In, Out, MarshalAs(UnmanagedType.BStr)] ref string NewIP);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809694)]
		public virtual extern void ForceNewRefreshIPAddress();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809697)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string ParsePeriods([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sDate);

		/// <summary>
		/// The return travels as the enum's underlying integer and is cast to the managed enum. A
		/// value outside its defined members would still come through unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809698)]
		public virtual extern teltabexConnectionState RefreshConnectionStatus();

		/// <summary>
		/// Both the account and the new contract string are ref with In and Out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809699)]
		public virtual extern void ReplaceFungibleCommodity([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Account, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string NewCommodityContract);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809701)]
		public virtual extern void DevelopmentOnlyTest();

		/// <summary>
		/// Both order identifiers are ref, the same layout as OCOUnlinkOrders.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809764)]
		public virtual extern void OCOLinkOrders([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Order1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Order2);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809765)]
		public virtual extern void OCOUnlinkOrders([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Order1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Order2);

		/// <summary>
		/// The count comes back as a 16-bit short, so it is limited to the range of Int16.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809772)]
		public virtual extern short GetQuoteQueueCount();
		/// <summary>
		/// Events are extern like the methods. Their add and remove work through the event
		/// interface this class implements, which ties handlers to the outgoing COM interface named
		/// on the class. A handler only sees notifications raised after it is attached.
		/// </summary>
		public virtual extern event __PFGAPI_FillMessageEventHandler FillMessage;
		public virtual extern event __PFGAPI_ReadyEventHandler Ready;
		public virtual extern event __PFGAPI_RefreshSocketReadyEventHandler RefreshSocketReady;
		public virtual extern event __PFGAPI_RefreshAddressRecievedEventHandler RefreshAddressRecieved;
		public virtual extern event __PFGAPI_HistoricQuotesEventHandler HistoricQuotes;
		public virtual extern event __PFGAPI_HistoricQuotesCompleteEventHandler HistoricQuotesComplete;
		public virtual extern event __PFGAPI_QuotesRecievedQuoteEventHandler QuotesRecievedQuote;
		public virtual extern event __PFGAPI_QuotesRecievedDataEventHandler QuotesRecievedData;
		public virtual extern event __PFGAPI_QuotesConnectionStatusChangedEventHandler QuotesConnectionStatusChanged;
		public virtual extern event __PFGAPI_RefreshConnectionStatusChangedEventHandler RefreshConnectionStatusChanged;
		/// <summary>
		/// Each event's delegate type fixes the argument list the component passes when it raises
		/// that event. Each name here has to match a member of the event interface.
		/// </summary>
		public virtual extern event __PFGAPI_ReceivedQuoteEventHandler ReceivedQuote;
		public virtual extern event __PFGAPI_RefreshDataEventHandler RefreshData;
		public virtual extern event __PFGAPI_LastErrorEventHandler LastError;
		public virtual extern event __PFGAPI_ReceivedDataEventHandler ReceivedData;
		public virtual extern event __PFGAPI_StatusMessageEventHandler StatusMessage;
		public virtual extern event __PFGAPI_ConnectionStatusChangedEventHandler ConnectionStatusChanged;
		public virtual extern event __PFGAPI_CancelStatusEventHandler CancelStatus;
		public virtual extern event __PFGAPI_OrderStatusEventHandler OrderStatus;
		public virtual extern event __PFGAPI_QuoteServerConnectedEventHandler QuoteServerConnected;
		/// <summary>
		/// This is the last event in the list. Like the others, its handler runs when the COM
		/// object raises the matching notification, not when a method here returns.
		/// </summary>
		public virtual extern event __PFGAPI_ResetRequestReceivedEventHandler ResetRequestReceived;
	}
}
