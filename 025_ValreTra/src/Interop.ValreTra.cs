/*
 * Declares the managed bindings needed to host a family of COM controls and to receive their
 * events from .NET code. The delegates at the top copy the parameter lists of the methods in the
 * events dispinterfaces further down, so handlers with these shapes can be attached to the
 * control's event sources. One creatable class forwards each property and method call to the
 * underlying COM object, and the interfaces describe further controls and their event sets. Every
 * call travels by IDispatch, so the runtime finds each member by its DispId rather than by its
 * name or position. Managed code keeps no state here, because the COM object holds it all.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ValreTra
{

    /// <summary>
    /// Each delegate below has the same parameters and marshalling as the same-named method in one
    /// of the events interfaces further down, and the two must be changed together.
    /// ComVisible(false) keeps these delegate types from being exported back to COM as interfaces
    /// of their own.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaOrderBookEvents_OnInitMenuEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol, [MarshalAs(UnmanagedType.IDispatch)]object pSelOpenOrder, [MarshalAs(UnmanagedType.BStr)]out string pbstrMenuItemList);

    /// <summary>
    /// Receives the menu item chosen from the list that the matching OnInitMenu handler returned,
    /// for the same symbol and selected order object.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaOrderBookEvents_OnMenuCommandEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol, [MarshalAs(UnmanagedType.IDispatch)]object pSelOpenOrder, [MarshalAs(UnmanagedType.BStr)]string MenuItem);

    /// <summary>
    /// bMouse arrives as a plain bool with no MarshalAs, so it uses the default marshalling for a
    /// bool parameter.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaOrderBookEvents_OnSymbolItemChangedEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol, bool bMouse);

    /// <summary>
    /// The flags arrive as a raw int, and this code gives no meaning to particular bit values.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaOrderBookEvents_OnBookShowFlagsChangedEventHandler(int lBookShowFlags);

    /// <summary>
    /// The book view arrives as a raw int that is passed through unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaOrderBookEvents_OnBookViewChangedEventHandler(int lBookView);

    /// <summary>
    /// The new account comes in as an IDispatch-backed object, so callers can only reach its
    /// members by late binding or by casting it to a COM interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaOrderBookEvents_OnAccountChangedEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pNewAcct);

    /// <summary>
    /// This has the same shape as the order-book OnInitMenu delegate but belongs to the open-orders
    /// event set, so the two cannot be swapped for each other.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol, [MarshalAs(UnmanagedType.IDispatch)]object pSelOpenOrder, [MarshalAs(UnmanagedType.BStr)]out string pbstrMenuItemList);

    [ComVisible(false)]
    public delegate void _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol, [MarshalAs(UnmanagedType.IDispatch)]object pSelOpenOrder, [MarshalAs(UnmanagedType.BStr)]string MenuItem);

    [ComVisible(false)]
    public delegate void _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol, bool bMouse);

    [ComVisible(false)]
    public delegate void _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pNewAcct);

    /// <summary>
    /// OnOETemplateChanged has DispId 303 in both the option-chain and the L2 event interfaces, and
    /// this delegate mirrors the option-chain one.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaOptChainEvents_OnOETemplateChangedEventHandler(int NewTemplate);

    [ComVisible(false)]
    public delegate void _DMiroliaOptChainEvents_OnUnderlierChangedEventHandler([MarshalAs(UnmanagedType.BStr)]string Underlier);

    [ComVisible(false)]
    public delegate void _DMiroliaOptChainEvents_OnPutCallChangedEventHandler(int PutCall);

    [ComVisible(false)]
    public delegate void _DMiroliaOptChainEvents_OnAccountChangedEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pNewAccount);

    /// <summary>
    /// Carries the selection as separate scalars: a BSTR symbol, a double strike, int put/call,
    /// month and year, and an extra int lParam that is passed through without interpretation here.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaOptChainEvents_OnOptionSelectedEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol, double dStrike, int PutCall, int lExpMonth, int lExpYear, int lParam);

    /// <summary>
    /// The MAT delegates mirror _DMiroliaMatEvents, whose ids run 317 to 319 and also include 301
    /// and 330.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaMatEvents_OnMATGroupChangedEventHandler([MarshalAs(UnmanagedType.BStr)]string Group);

    [ComVisible(false)]
    public delegate void _DMiroliaMatEvents_OnAccountDblClkEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pAcct);

    [ComVisible(false)]
    public delegate void _DMiroliaMatEvents_OnActiveTabChangedEventHandler(int NewIndex);

    [ComVisible(false)]
    public delegate void _DMiroliaMatEvents_OnSymbolChangedEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol);

    [ComVisible(false)]
    public delegate void _DMiroliaMatEvents_OnManualAccountFocusChangedEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol);

    [ComVisible(false)]
    public delegate void _DMiroliaL2Events_OnSymbolChangedEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol);

    [ComVisible(false)]
    public delegate void _DMiroliaL2Events_OnAccountChangedEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pNewAcct);

    [ComVisible(false)]
    public delegate void _DMiroliaL2Events_OnOETemplateChangedEventHandler(int NewTemplate);

    /// <summary>
    /// This is the only delegate whose argument is an enum, enumECNViewFlags, instead of an int or
    /// a string; it is passed with the enum's default marshalling.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaL2Events_OnECNViewChangedEventHandler(enumECNViewFlags NewFlags);

    [ComVisible(false)]
    public delegate void _DMiroliaL2Events_OnQQHeightChangedEventHandler(int NewHeight);

    [ComVisible(false)]
    public delegate void _DMiroliaL2Events_OnOEHeightChangedEventHandler(int NewHeight);

    [ComVisible(false)]
    public delegate void _DMiroliaL2Events_OnTickerWidthChangedEventHandler(int NewWidth);

    /// <summary>
    /// The basket delegates mirror _DMiroliaBasketEvents; the new basket is passed by name as a
    /// BSTR.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DMiroliaBasketEvents_OnBasketChangedEventHandler([MarshalAs(UnmanagedType.BStr)]string NewBasket);

    [ComVisible(false)]
    public delegate void _DMiroliaBasketEvents_OnAccountChangedEventHandler([MarshalAs(UnmanagedType.IDispatch)]object pNewAccount);

    [ComVisible(false)]
    public delegate void _DMiroliaBasketEvents_OnManualSymbolFocusChangedEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol);

    [ComVisible(false)]
    public delegate void _DMiroliaBasketEvents_OnSymbolItemChangedEventHandler([MarshalAs(UnmanagedType.BStr)]string Symbol, bool bMouse);

    /// <summary>
    /// Creatable control class. FCanCreate together with ComImport lets `new MiroliaWatchClass()`
    /// create the COM object from the CLSID in Guid, and every extern member then forwards to that
    /// object. ComSourceInterfaces takes a null-separated list of source interface names ended by a
    /// double null, which names the events interface that the runtime connects handlers to.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("53B032AF-20B8-47C1-8D13-DADE23622590")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("ValreTra._DMiroliaWatchEvents\0\0")]
    public class MiroliaWatchClass : _DMiroliaWatch, MiroliaWatch, _DMiroliaWatchEvents_Event
    {

        /// <summary>
        /// DispId -518 is the standard OLE stock caption id, the same value the Alerts, Basket and
        /// OpenOrders interfaces use, so late-bound hosts that look up the stock property find it.
        /// </summary>
        [DispId(-518)]
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// 0x6f is 111 and 0x70 is 112, which match the decimal ids that _DMiroliaOpenOrdersCtrl
        /// gives its CaptionBarVisible and CaptionFormat. The number is what counts at dispatch
        /// time, so hex or decimal form does not matter, but the value must stay the same.
        /// </summary>
        [DispId(0x6f)]
        public virtual extern bool CaptionBarVisible { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x70)]
        public virtual extern string CaptionFormat { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Account is typed as object and holds an IDispatch-based account; AccountSemiDelimited at
        /// 0x65 (101) is a separate string property with its own id.
        /// </summary>
        [DispId(100)]
        public virtual extern object Account { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x65)]
        public virtual extern string AccountSemiDelimited { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x68)]
        public virtual extern int OETemplate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Watchlist uses decimal 120, which falls between hex ids such as 0x68 (104) and 0x7b
        /// (123); all of them must be unique within this class.
        /// </summary>
        [DispId(120)]
        public virtual extern string Watchlist { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x66)]
        public virtual extern string Symbol { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// EmbeddedOE is also untyped object, so its members can only be reached by late binding or
        /// by casting to a COM interface; OEOrderType at 0x90 is 144.
        /// </summary>
        [DispId(0x7b)]
        public virtual extern object EmbeddedOE { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x90)]
        public virtual extern int OEOrderType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// InternalCall with extern means there is no managed body, and the runtime sends the call
        /// to the COM object. PreserveSig keeps the declared void signature rather than having it
        /// rewritten to return an HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(202)]
        public virtual extern void AddSymbol([MarshalAs(UnmanagedType.BStr)] string Symbol);

        /// <summary>
        /// RemoveSymbol takes the symbol as a BSTR, the same way AddSymbol does.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(203)]
        public virtual extern void RemoveSymbol([MarshalAs(UnmanagedType.BStr)] string Symbol);

        /// <summary>
        /// Takes no arguments; what the default watchlist is and which list is replaced are decided
        /// entirely by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(204)]
        public virtual extern void SetDefaultWatchlist();

        /// <summary>
        /// Renames through the object using a BSTR argument, and is separate from the Watchlist
        /// property setter at id 120.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(205)]
        public virtual extern void RenameWatchlist([MarshalAs(UnmanagedType.BStr)] string NewName);

        /// <summary>
        /// DispId 211 is used for GetExportData on every control interface in this file, so one
        /// late-bound call by id 211 reaches the export on any of them. The BSTR return is
        /// marshalled into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(211)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetExportData();
    }

    /// <summary>
    /// FHidden marks the interface as hidden from browsing tools, and InterfaceIsIDispatch makes
    /// every call go through IDispatch.Invoke, so only the DispIds, and not the member order, need
    /// to match.
    /// </summary>
    [ComImport]
    [Guid("1997D3E5-1C19-44CC-AAE2-FC27881F1BE6")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMiroliaAlerts
    {
        /// <summary>
        /// These three caption members reuse -518, 0x6f and 0x70, the same ids as the watch class.
        /// </summary>
        [DispId(-518)]
        string Caption { get; set; }

        [DispId(0x6f)]
        bool CaptionBarVisible { get; set; }

        [DispId(0x70)]
        string CaptionFormat { get; set; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(211)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExportData();
    }

    /// <summary>
    /// This is the basket control's own dispatch interface, separate from _DMiroliaBasketEvents,
    /// which carries notifications in the other direction.
    /// </summary>
    [ComImport]
    [Guid("F377C133-0146-4CE8-BB20-22D6DA89ED42")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMiroliaBasket
    {
        [DispId(-518)]
        string Caption { get; set; }

        /// <summary>
        /// Title has its own id, 1, apart from the stock Caption at -518, so setting one does not
        /// go through the other's dispatch entry.
        /// </summary>
        [DispId(1)]
        string Title { get; set; }

        [DispId(0x6f)]
        bool CaptionBarVisible { get; set; }

        [DispId(0x70)]
        string CaptionFormat { get; set; }

        [DispId(100)]
        object Account { get; set; }

        [DispId(0x65)]
        string AccountSemiDelimited { get; set; }

        /// <summary>
        /// Rename and Remove use low ids 2 and 3 that are unique to this interface, while
        /// GetExportData keeps the shared 211.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Rename([MarshalAs(UnmanagedType.BStr)] string NewName);

        /// <summary>
        /// Remove takes no arguments, so what it acts on is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Remove();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(211)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExportData();
    }

    /// <summary>
    /// An events dispinterface that is not hidden: the control calls these methods on the sink, and
    /// the DispIds are what the sink is matched on, which is why the delegates above must keep
    /// their parameter lists in step.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("7DF98137-18EF-4371-8B08-77A533528AD0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMiroliaBasketEvents
    {
        /// <summary>
        /// Its DispId, 314, belongs only to the basket; the basket's account change uses the shared
        /// 300.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(314)]
        void OnBasketChanged([MarshalAs(UnmanagedType.BStr)] string NewBasket);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(300)]
        void OnAccountChanged([MarshalAs(UnmanagedType.IDispatch)] object pNewAccount);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(313)]
        void OnManualSymbolFocusChanged([MarshalAs(UnmanagedType.BStr)] string Symbol);

        /// <summary>
        /// OnSymbolItemChanged has DispId 329 in the basket, order-book and open-orders event sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(329)]
        void OnSymbolItemChanged([MarshalAs(UnmanagedType.BStr)] string Symbol, bool bMouse);
    }

    /// <summary>
    /// This L2 event set has seven methods, 300 to 310 with gaps, and mirrors the seven L2
    /// delegates one for one.
    /// </summary>
    [ComImport]
    [Guid("25132704-1921-4A84-B375-16B75AC420A7")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMiroliaL2Events
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(300)]
        void OnAccountChanged([MarshalAs(UnmanagedType.IDispatch)] object pNewAcct);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(301)]
        void OnSymbolChanged([MarshalAs(UnmanagedType.BStr)] string Symbol);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(303)]
        void OnOETemplateChanged(int NewTemplate);

        /// <summary>
        /// The new ECN view arrives as the enumECNViewFlags type, passed with its default
        /// marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(307)]
        void OnECNViewChanged(enumECNViewFlags NewFlags);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(308)]
        void OnQQHeightChanged(int NewHeight);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(309)]
        void OnOEHeightChanged(int NewHeight);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(310)]
        void OnTickerWidthChanged(int NewWidth);
    }

    /// <summary>
    /// The MAT dispatch interface exposes only GetExportData; the rest of the control's behaviour
    /// reaches managed code through _DMiroliaMatEvents.
    /// </summary>
    [ComImport]
    [Guid("A17FB247-A846-4C80-84F1-A2413995D3F4")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMiroliaMat
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(211)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExportData();
    }

    /// <summary>
    /// These MAT events mix ids unique to this set (317, 318, 319, 330) with 301, which is shared
    /// with L2 OnSymbolChanged.
    /// </summary>
    [ComImport]
    [Guid("346F02FA-CD19-4E19-8572-9B0210252BFD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DMiroliaMatEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(317)]
        void OnMATGroupChanged([MarshalAs(UnmanagedType.BStr)] string Group);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(318)]
        void OnAccountDblClk([MarshalAs(UnmanagedType.IDispatch)] object pAcct);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(319)]
        void OnActiveTabChanged(int NewIndex);

        /// <summary>
        /// Shares DispId 301 with the L2 OnSymbolChanged, and the signature is the same, a single
        /// BSTR symbol.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(301)]
        void OnSymbolChanged([MarshalAs(UnmanagedType.BStr)] string Symbol);

        /// <summary>
        /// The parameter is named Symbol even though the event concerns account focus; it is
        /// marshalled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(330)]
        void OnManualAccountFocusChanged([MarshalAs(UnmanagedType.BStr)] string Symbol);
    }

    /// <summary>
    /// Writes its caption ids in decimal (111, 112) and the account ids as 100 and 101, which are
    /// the same numbers as the hex forms used in the watch class.
    /// </summary>
    [ComImport]
    [Guid("428FD4C1-CB82-4197-95C6-84A3DA31BF05")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface _DMiroliaOpenOrdersCtrl
    {
        [DispId(-518)]
        string Caption { get; set; }

        [DispId(111)]
        bool CaptionBarVisible { get; set; }

        [DispId(112)]
        string CaptionFormat { get; set; }

        [DispId(100)]
        object Account { get; set; }

        [DispId(101)]
        string AccountSemiDelimited { get; set; }

        [DispId(102)]
        string Symbol { get; set; }

        /// <summary>
        /// OrderNumber uses 117 and is typed as a string, not a number.
        /// </summary>
        [DispId(117)]
        string OrderNumber { get; set; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(211)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExportData();
    }

    /// <summary>
    /// The open-orders events cover the account change at 300 and the menu and symbol-item trio at
    /// 327 to 329.
    /// </summary>
    [ComImport]
    [Guid("694E871F-BA33-4228-A487-26DFE686E922")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DMiroliaOpenOrdersCtrlEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(300)]
        void OnAccountChanged([MarshalAs(UnmanagedType.IDispatch)] object pNewAcct);

        /// <summary>
        /// pbstrMenuItemList is an out BSTR: the sink must assign it, and its value is marshalled
        /// back to the control. This is the only way in these event sets for a handler to hand data
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(327)]
        void OnInitMenu([MarshalAs(UnmanagedType.BStr)] string Symbol, [MarshalAs(UnmanagedType.IDispatch)] object pSelOpenOrder, [MarshalAs(UnmanagedType.BStr)] out string pbstrMenuItemList);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(328)]
        void OnMenuCommand([MarshalAs(UnmanagedType.BStr)] string Symbol, [MarshalAs(UnmanagedType.IDispatch)] object pSelOpenOrder, [MarshalAs(UnmanagedType.BStr)] string MenuItem);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(329)]
        void OnSymbolItemChanged([MarshalAs(UnmanagedType.BStr)] string Symbol, bool bMouse);
    }

    /// <summary>
    /// The option-chain events combine the shared 300 and 303 with ids unique to this set: 311, 312
    /// and 320.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("F431DFA8-4E1B-4000-B75B-6720C980C7AC")]
    public interface _DMiroliaOptChainEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(300)]
        void OnAccountChanged([MarshalAs(UnmanagedType.IDispatch)] object pNewAccount);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(311)]
        void OnPutCallChanged(int PutCall);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(312)]
        void OnUnderlierChanged([MarshalAs(UnmanagedType.BStr)] string Underlier);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(303)]
        void OnOETemplateChanged(int NewTemplate);

        /// <summary>
        /// Carries six parameters with different marshalling (BSTR, double and four ints), and
        /// their order must match the delegate exactly for late binding to match.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(320)]
        void OnOptionSelected([MarshalAs(UnmanagedType.BStr)] string Symbol, double dStrike, int PutCall, int lExpMonth, int lExpYear, int lParam);
    }

    /// <summary>
    /// The order-book interface exposes only the shared export call at 211.
    /// </summary>
    [ComImport]
    [Guid("A304E7B2-B3D2-4AC7-B863-175242221232")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface _DMiroliaOrderBook
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(211)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExportData();
    }

    /// <summary>
    /// The order book adds 315 and 316 for view and flags to the shared 300 and 327 to 329.
    /// </summary>
    [ComImport]
    [Guid("39A0EF87-7064-4F39-B34B-35CD85B0770C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMiroliaOrderBookEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(300)]
        void OnAccountChanged([MarshalAs(UnmanagedType.IDispatch)] object pNewAcct);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(315)]
        void OnBookViewChanged(int lBookView);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(316)]
        void OnBookShowFlagsChanged(int lBookShowFlags);

        /// <summary>
        /// This has the same DispId, 327, and the same out-BSTR contract as the open-orders
        /// OnInitMenu: whatever the handler assigns goes back to the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(327)]
        void OnInitMenu([MarshalAs(UnmanagedType.BStr)] string Symbol, [MarshalAs(UnmanagedType.IDispatch)] object pSelOpenOrder, [MarshalAs(UnmanagedType.BStr)] out string pbstrMenuItemList);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(328)]
        void OnMenuCommand([MarshalAs(UnmanagedType.BStr)] string Symbol, [MarshalAs(UnmanagedType.IDispatch)] object pSelOpenOrder, [MarshalAs(UnmanagedType.BStr)] string MenuItem);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(329)]
        void OnSymbolItemChanged([MarshalAs(UnmanagedType.BStr)] string Symbol, bool bMouse);
    }

    /// <summary>
    /// The positions interface is hidden and dispatch-only, and, like the MAT and order-book
    /// interfaces, exposes just the export call at 211.
    /// </summary>
    [ComImport]
    [Guid("762D41F2-DBD8-4D9F-B233-4A8CD90036DB")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMiroliaPositions
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(211)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExportData();
    }
}
