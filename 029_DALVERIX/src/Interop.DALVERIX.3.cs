/*
 * Declares the COM event side of the PFGAPI component for .NET callers. The component raises an
 * event by calling a method of the dispatch interface __PFGAPI; __PFGAPI_Event exposes one .NET
 * event per method, typed by the matching delegate declared here, and its ComEventInterface
 * attribute ties those events to __PFGAPI and to __PFGAPI_EventProvider, which connects
 * subscribers. PFGAPI, through its CoClass attribute, is the type client code creates and holds,
 * so one reference both calls the component and subscribes to its events. Arguments pass by
 * reference as BSTR strings, 16-bit numbers or enumeration values.
 */
namespace DALVERIX
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComVisible(false) keeps the delegates out of COM; they exist only for .NET handlers. [In,
    /// Out] ref with BSTR marshalling means a string a handler assigns is marshalled back to the
    /// component when the handler returns.
    /// </summary>
    [ComVisible(false)]
    public delegate void __PFGAPI_FillMessageEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string c, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string d, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string e);
    /// <summary>
    /// These delegates each carry a single by-reference string and nothing else.
    /// </summary>
    [ComVisible(false)]
    public delegate void __PFGAPI_RefreshAddressRecievedEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
    [ComVisible(false)]
    public delegate void __PFGAPI_HistoricQuotesEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
    [ComVisible(false)]
    public delegate void __PFGAPI_HistoricQuotesCompleteEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
    [ComVisible(false)]
    public delegate void __PFGAPI_QuotesRecievedQuoteEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
    [ComVisible(false)]
    public delegate void __PFGAPI_QuotesRecievedDataEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
    /// <summary>
    /// Eight strings, a to h, in the same order as the ReceivedQuote method of __PFGAPI; the names
    /// say nothing of meaning, so only position identifies a value.
    /// </summary>
    [ComVisible(false)]
    public delegate void __PFGAPI_ReceivedQuoteEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string c, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string d, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string e, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string f, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string g, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string h);
    [ComVisible(false)]
    public delegate void __PFGAPI_RefreshDataEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
    /// <summary>
    /// A 16-bit short passed by reference without BSTR marshalling, followed by a string.
    /// </summary>
    [ComVisible(false)]
    public delegate void __PFGAPI_LastErrorEventHandler([In, Out] ref short a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b);
    [ComVisible(false)]
    public delegate void __PFGAPI_ReceivedDataEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
    [ComVisible(false)]
    public delegate void __PFGAPI_StatusMessageEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
    /// <summary>
    /// Twelve arguments: the acknowledgement type first, the trade side eighth, all others strings.
    /// </summary>
    [ComVisible(false)]
    public delegate void __PFGAPI_CancelStatusEventHandler([In, Out] ref teltabexAckBackType a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string c, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string d, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string e, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string f, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string g, [In, Out] ref teltabexTradeSide h, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string i, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string j, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string k, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string l);
    /// <summary>
    /// Thirteen arguments, and the trade side sits fourth here rather than eighth as in
    /// CancelStatus, so a handler written for one cannot serve the other.
    /// </summary>
    [ComVisible(false)]
    public delegate void __PFGAPI_OrderStatusEventHandler([In, Out] ref teltabexAckBackType a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string c, [In, Out] ref teltabexTradeSide d, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string e, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string f, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string g, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string h, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string i, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string j, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string k, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string l, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string m);

    /// <summary>
    /// The server's outgoing event interface, as its sink helper implements it (the event provider
    /// looks up its connection point by IID).
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __PFGAPI
    {
        /// <summary>
        /// Each method with arguments takes exactly the parameters of its delegate above, in the
        /// same order and with the same marshalling; each delegate is named __PFGAPI_ plus the
        /// method name plus EventHandler.
        /// </summary>
        void FillMessage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string c, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string d, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string e);
        /// <summary>
        /// Ready, RefreshSocketReady, QuoteServerConnected and ResetRequestReceived take no
        /// arguments; the call itself is the whole message.
        /// </summary>
        void Ready();
        void RefreshSocketReady();
        void RefreshAddressRecieved([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
        void HistoricQuotes([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
        void HistoricQuotesComplete([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
        void QuotesRecievedQuote([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
        void QuotesRecievedData([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
        /// <summary>
        /// Three methods report a teltabexConnectionState by reference, here for quotes, next for
        /// refresh and at ConnectionStatusChanged with no prefix; a handler learns which only from
        /// the event raised.
        /// </summary>
        void QuotesConnectionStatusChanged([In, Out] ref teltabexConnectionState a);
        void RefreshConnectionStatusChanged([In, Out] ref teltabexConnectionState a);
        void ReceivedQuote([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string c, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string d, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string e, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string f, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string g, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string h);
        void RefreshData([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
        void LastError([In, Out] ref short a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b);
        void ReceivedData([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
        void StatusMessage([In, Out, MarshalAs(UnmanagedType.BStr)] ref string a);
        void ConnectionStatusChanged([In, Out] ref teltabexConnectionState a);
        void CancelStatus([In, Out] ref teltabexAckBackType a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string c, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string d, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string e, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string f, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string g, [In, Out] ref teltabexTradeSide h, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string i, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string j, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string k, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string l);
        void OrderStatus([In, Out] ref teltabexAckBackType a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string c, [In, Out] ref teltabexTradeSide d, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string e, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string f, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string g, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string h, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string i, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string j, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string k, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string l, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string m);
        void QuoteServerConnected();
        void ResetRequestReceived();
    }

    /// <summary>
    /// ComEventInterface names __PFGAPI as the source interface and __PFGAPI_EventProvider as the
    /// class that implements these events' add and remove accessors; the runtime forwards
    /// subscriptions on a PFGAPI reference to it.
    /// </summary>
    [ComEventInterface(typeof(__PFGAPI), typeof(__PFGAPI_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface __PFGAPI_Event
    {
        /// <summary>
        /// Event names match the __PFGAPI method names one for one, twenty in all, so every
        /// callback the component can make has an event.
        /// </summary>
        event __PFGAPI_FillMessageEventHandler FillMessage;
        event __PFGAPI_ReadyEventHandler Ready;
        event __PFGAPI_RefreshSocketReadyEventHandler RefreshSocketReady;
        event __PFGAPI_RefreshAddressRecievedEventHandler RefreshAddressRecieved;
        event __PFGAPI_HistoricQuotesEventHandler HistoricQuotes;
        event __PFGAPI_HistoricQuotesCompleteEventHandler HistoricQuotesComplete;
        event __PFGAPI_QuotesRecievedQuoteEventHandler QuotesRecievedQuote;
        event __PFGAPI_QuotesRecievedDataEventHandler QuotesRecievedData;
        event __PFGAPI_QuotesConnectionStatusChangedEventHandler QuotesConnectionStatusChanged;
        event __PFGAPI_RefreshConnectionStatusChangedEventHandler RefreshConnectionStatusChanged;
        event __PFGAPI_ReceivedQuoteEventHandler ReceivedQuote;
        event __PFGAPI_RefreshDataEventHandler RefreshData;
        event __PFGAPI_LastErrorEventHandler LastError;
        event __PFGAPI_ReceivedDataEventHandler ReceivedData;
        event __PFGAPI_StatusMessageEventHandler StatusMessage;
        event __PFGAPI_ConnectionStatusChangedEventHandler ConnectionStatusChanged;
        event __PFGAPI_CancelStatusEventHandler CancelStatus;
        event __PFGAPI_OrderStatusEventHandler OrderStatus;
        event __PFGAPI_QuoteServerConnectedEventHandler QuoteServerConnected;
        event __PFGAPI_ResetRequestReceivedEventHandler ResetRequestReceived;
    }

    /// <summary>
    /// ComImport with the Guid and CoClass(typeof(PFGAPIClass)) let C# code write new PFGAPI(),
    /// which creates PFGAPIClass; combining _PFGAPI with __PFGAPI_Event gives one reference for
    /// both calls into the component and event subscriptions.
    /// </summary>
    [ComImport, Guid("582EC28D-FCEF-4D51-A95F-522D0325C216"), CoClass(typeof(PFGAPIClass))]
    public interface PFGAPI : _PFGAPI, __PFGAPI_Event
    {
    }
}
