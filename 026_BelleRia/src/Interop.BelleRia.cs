/*
 * Declares the managed shapes of a quote component and its callbacks so .NET code can call it
 * through COM interop. Creating an MiroliaQuotes creates an MiroliaQuotesClass, and each call goes
 * through a fixed dispatch id to the unmanaged object. Subscriptions pass a caller-supplied
 * IMiroliaQuotesNotify object, which receives QUOTERECORD, LEVEL2RECORD, TSRECORD and
 * OPTIONSRECORD structures by reference. Connection, close and logon events travel a separate
 * path: the event provider finds the component's connection point on the first handler added. It
 * then registers one sink helper per handler and releases the connection point once the last sink
 * is removed.
 */
namespace BelleRia
{

    using System;

    using System.Runtime.CompilerServices;

    using System.Runtime.InteropServices;



    /// <summary>
    /// Sequential layout with Pack = 8 must match the unmanaged record byte for byte. On a 32-bit
    /// process the three BSTR pointers take 12 bytes, lSize sits at 12, and dPrice is aligned to
    /// 16.
    /// </summary>
    [Guid("6CE8D5AD-1352-4ECC-B9E3-145E796FE4D1")]

    [StructLayout(LayoutKind.Sequential, Pack = 8)]

    public struct LEVEL2RECORD

    {

        /// <summary>
        /// Each BSTR field is marshalled to a managed string. Reordering or inserting fields shifts
        /// every later offset and corrupts the data read from the component.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrSymbol;

        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrMMID;

        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrSource;

        /// <summary>
        /// COM long is 32 bits, so it maps to int here and throughout the file, not to C# long.
        /// </summary>
        public int /*long*/ lSize;

        public double /*double*/ dPrice;

        public enumMarketSide /*enumMarketSide*/ side;

        /// <summary>
        /// VARIANT_BOOL holds -1 for true and 0 for false, so test it against zero rather than
        /// comparing with 1.
        /// </summary>
        public short /*VARIANT_BOOL*/ bClosed;

        /// <summary>
        /// A DateTime field in a marshalled struct crosses as an OLE Automation DATE. Only the
        /// field name, not the type, says which time zone it holds.
        /// </summary>
        public System.DateTime /*DATE*/ UTCTime;

    }



    /// <summary>CoClass MiroliaQuotesClass, GUID={A58A9CE8-7681-46FB-8064-35D6DF9CEA0C}</summary>

    [ClassInterface(ClassInterfaceType.None)]

    [ComSourceInterfaces(typeof(_IMiroliaQuotesEvents))]

    [Guid("A58A9CE8-7681-46FB-8064-35D6DF9CEA0C")]

    [TypeLibType(TypeLibTypeFlags.FCanCreate)]

    [ComImport]

    public class MiroliaQuotesClass : IMiroliaQuotes, MiroliaQuotes, _IMiroliaQuotesEvents_Event

    {

        /// <summary>
        /// The methods are extern with InternalCall, so the runtime forwards each call to the COM
        /// object created for this class. The DispId values must stay as the component defines
        /// them. The int result of Connect is returned as is; what its values mean is not shown.
        /// </summary>
        [DispId(1)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        public virtual extern int /*long*/ Connect();



        /// <summary>
        /// pNotify is marshalled as a COM interface, and the component calls its OnXxx methods for
        /// the symbol. lServiceFlags is an int, so a bit combination of enumQuoteServiceFlags
        /// values can be passed in it.
        /// </summary>
        [DispId(2)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        public virtual extern void AdviseSymbol([In, MarshalAs(UnmanagedType.Interface)] IMiroliaQuotesNotify /*IMiroliaQuotesNotify*/ pNotify, [MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol, int /*long*/ lServiceFlags);



        /// <summary>
        /// Takes the same three arguments as AdviseSymbol, while UnadviseAll takes only the notify
        /// object.
        /// </summary>
        [DispId(3)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        public virtual extern void UnadviseSymbol([In, MarshalAs(UnmanagedType.Interface)] IMiroliaQuotesNotify /*IMiroliaQuotesNotify*/ pNotify, [MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol, int /*long*/ lServiceFlags);



        [DispId(4)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        public virtual extern void UnadviseAll([In, MarshalAs(UnmanagedType.Interface)] IMiroliaQuotesNotify /*IMiroliaQuotesNotify*/ pNotify);



        /// <summary>
        /// Disconnect returns nothing, so any outcome reaches the caller only through the OnClose
        /// event or a COM exception.
        /// </summary>
        [DispId(5)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        public virtual extern void Disconnect();



        /// <summary>
        /// The record comes back by value, and its BSTR fields are converted to managed strings as
        /// it is returned.
        /// </summary>
        [DispId(6)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        public virtual extern QUOTERECORD GetCachedQuote([In, MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol);



        /// <summary>
        /// Dispatch ids jump from 6 to 12 here; the gap is the component's numbering and must not
        /// be closed up.
        /// </summary>
        [DispId(12)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        public virtual extern OPTIONSRECORD GetCachedOptionsRecord([In, MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol);



        /// <summary>
        /// Combines a symbol, a price and an enumMarketSide into one int result. Passing a side
        /// outside msBid or msAsk still compiles because enums accept any int.
        /// </summary>
        [DispId(13)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        public virtual extern int /*long*/ GetCachedAggregateLevel2Size([In, MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol, double /*double*/ dPrice, enumMarketSide /*enumMarketSide*/ side);



        /// <summary>
        /// Unlike GetCachedQuote, this call takes an lTimeout, passed through unchanged as a 32-bit
        /// int.
        /// </summary>
        [DispId(14)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        public virtual extern QUOTERECORD GetSingleQuote([In, MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol, int /*long*/ lTimeout);



    }



    /// <summary>
    /// Must match the component's options record layout. The eight doubles come first, so with Pack
    /// = 8 each one lands on an 8-byte boundary after the two BSTR pointers.
    /// </summary>
    [Guid("345495FA-527D-4A50-A8C4-4A1C4A9C2D46")]

    [StructLayout(LayoutKind.Sequential, Pack = 8)]

    public struct OPTIONSRECORD

    {

        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrSymbol;

        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrUnderlier;

        public double /*double*/ dLast;

        public double /*double*/ dBid;

        public double /*double*/ dAsk;

        public double /*double*/ dPrevClose;

        public double /*double*/ dHigh;

        public double /*double*/ dLow;

        public double /*double*/ dOpen;

        public double /*double*/ dStrikePrice;

        public int /*long*/ lBidSize;

        public int /*long*/ lAskSize;

        public int /*long*/ lLastSize;

        public int /*long*/ lVolume;

        /// <summary>
        /// Expiry is carried as separate month and year integers, not as a date.
        /// </summary>
        public int /*long*/ lExpMonth;

        public int /*long*/ lExpYear;

        public int /*long*/ lOpenInterest;

        public System.DateTime /*DATE*/ UTCDateTime;

        /// <summary>
        /// Enum fields occupy the size of their underlying int in the layout.
        /// </summary>
        public enumTick /*enumTick*/ tick;

        public enumPutCall /*enumPutCall*/ putcall;

    }



    /// <summary>
    /// The largest record in the file, and the one that GetCachedQuote, GetSingleQuote and
    /// OnQuoteData all share. Any change to its field list breaks all three.
    /// </summary>
    [Guid("9BE86BB5-99D4-4F03-AC5A-C115128573C0")]

    [StructLayout(LayoutKind.Sequential, Pack = 8)]

    public struct QUOTERECORD

    {

        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrSymbol;

        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrMarket;

        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrCompany;

        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrUnderlier;

        public double /*double*/ dLast;

        public double /*double*/ dBid;

        public double /*double*/ dAsk;

        public double /*double*/ dPrevClose;

        public double /*double*/ dHigh;

        public double /*double*/ dLow;

        public double /*double*/ dOpen;

        public double /*double*/ dMarginMult;

        public double /*double*/ dStrikePrice;

        public int /*long*/ lBidSize;

        public int /*long*/ lAskSize;

        public int /*long*/ lLastSize;

        public int /*long*/ lVolume;

        /// <summary>
        /// A bare int whose bits are not described by any enum in this file.
        /// </summary>
        public int /*long*/ lFlags;

        public int /*long*/ lContractSize;

        public int /*long*/ lExpMonth;

        public int /*long*/ lExpYear;

        public System.DateTime /*DATE*/ UTCDateTime;

        public enumTick /*enumTick*/ tick;

        public enumPutCall /*enumPutCall*/ putcall;

        /// <summary>
        /// This double follows the two enum fields, so alignment inserts padding before it on both
        /// 32-bit and 64-bit processes.
        /// </summary>
        public double /*double*/ dNegBorrowPct;

    }



    /// <summary>
    /// The record delivered to OnTSData. Its layout rules are the same as the other records.
    /// </summary>
    [Guid("9B55F875-A3A7-476E-8D18-55961A7AF0ED")]

    [StructLayout(LayoutKind.Sequential, Pack = 8)]

    public struct TSRECORD

    {

        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrSymbol;

        [MarshalAs(UnmanagedType.BStr)]
        public string /*BSTR*/ bstrExchange;

        public double /*double*/ dPrice;

        public int /*long*/ lSize;

        /// <summary>
        /// This raw int sits next to the typed enumTickType field below, and the two are separate
        /// fields at different offsets.
        /// </summary>
        public int /*long*/ lType;

        public System.DateTime /*DATE*/ UTCTime;

        public enumTickType /*enumTickType*/ type;

        public enumTickStatus /*enumTickStatus*/ status;

        public enumTickCondition /*enumTickCondition*/ cond;

    }



    /// <summary>Interface _IMiroliaQuotesEvents</summary>

    [TypeLibType(4096)]

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]

    [Guid("C13BD25A-B87F-4EFF-924C-F7109261A394")]

    [ComImport]

    public interface _IMiroliaQuotesEvents

    {

        /// <summary>
        /// The source interface is IDispatch-based, so the component raises events by DispId 1 to
        /// 3. The sink helper's methods must keep these ids to be reached.
        /// </summary>
        [DispId(1)]

        [PreserveSig, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnConnect([In] int /*long*/ lErrorCode);



        [DispId(2)]

        [PreserveSig, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnClose([In] int /*long*/ lErrorCode);



        [DispId(3)]

        [PreserveSig, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnLogonSucceed();

    }



    /// <summary>Interface IMiroliaQuotes</summary>

    [ComImport]

    [Guid("7DEAC3B3-CA70-4E48-8552-E5CCA5493B71")]

    [TypeLibType(4160)]

    public interface IMiroliaQuotes

    {

        /// <summary>
        /// No InterfaceType is given, so the runtime treats this interface as dual. Method order
        /// then defines the vtable and must match the component's.
        /// </summary>
        [DispId(1)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        int /*long*/ Connect();



        [DispId(2)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        void AdviseSymbol([In, MarshalAs(UnmanagedType.Interface)] IMiroliaQuotesNotify pNotify, [MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol, int /*long*/ lServiceFlags);



        [DispId(3)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        void UnadviseSymbol([In, MarshalAs(UnmanagedType.Interface)] IMiroliaQuotesNotify pNotify, [MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol, int /*long*/ lServiceFlags);



        [DispId(4)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        void UnadviseAll([In, MarshalAs(UnmanagedType.Interface)] IMiroliaQuotesNotify pNotify);



        [DispId(5)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        void Disconnect();



        [DispId(6)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        QUOTERECORD GetCachedQuote([In, MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol);



        [DispId(12)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        OPTIONSRECORD GetCachedOptionsRecord([In, MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol);



        [DispId(13)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        int /*long*/ GetCachedAggregateLevel2Size([In, MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol, double dPrice, enumMarketSide side);



        [DispId(14)]

        [MethodImpl(MethodImplOptions.InternalCall)]

        QUOTERECORD GetSingleQuote([In, MarshalAs(UnmanagedType.BStr)] string /*BSTR*/ bstrSymbol, int /*long*/ lTimeout);

    }



    /// <summary>Interface IMiroliaQuotesNotify</summary>

    [ComImport]

    [Guid("C8323838-B094-4E3C-B9BE-D08B5C06E6BE")]

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    [TypeLibType(256)]

    public interface IMiroliaQuotesNotify

    {

        /// <summary>
        /// The interface is IUnknown-based and has no DispIds, so the component calls these methods
        /// by vtable slot. Their declaration order must not change, and an implementing class must
        /// keep the same signatures.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]

        void OnQuoteData([In] ref QUOTERECORD pRec);



        [MethodImpl(MethodImplOptions.InternalCall)]

        void OnLevel2Data([In] ref LEVEL2RECORD pRec);



        [MethodImpl(MethodImplOptions.InternalCall)]

        void OnTSData([In] ref TSRECORD pRec);



        [MethodImpl(MethodImplOptions.InternalCall)]

        void OnOptionsData([In] ref OPTIONSRECORD pRec);

    }



    /// <summary>Interface MiroliaQuotes</summary>

    [Guid("7DEAC3B3-CA70-4E48-8552-E5CCA5493B71")]

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]

    [TypeLibType(4160)]

    [ComImport]

    [CoClass(typeof(MiroliaQuotesClass))]

    public interface MiroliaQuotes : IMiroliaQuotes

    {

    }



    /// <summary>
    /// ComEventInterface pairs the _IMiroliaQuotesEvents source interface with
    /// _IMiroliaQuotesEvents_EventProvider, the class that holds the add and remove logic.
    /// </summary>
    [TypeLibType(4096)]

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    [Guid("C13BD25A-B87F-4EFF-924C-F7109261A394")]

    [ComVisible(false)]

    [ComEventInterface(typeof(_IMiroliaQuotesEvents), typeof(_IMiroliaQuotesEvents_EventProvider))]

    public interface _IMiroliaQuotesEvents_Event

    {

    }



    /// <summary>
    /// One helper object is advised per handler added. Only the delegate for the event it was added
    /// under is set, and the other two stay null.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IMiroliaQuotesEvents_SinkHelper : _IMiroliaQuotesEvents
    {
        /// <summary>
        /// The cookie returned by IConnectionPoint.Advise, kept so the remove accessor can pass it
        /// to Unadvise.
        /// </summary>
        public int m_dwCookie;

        public _IMiroliaQuotesEvents_OnConnectEventHandler m_OnConnectDelegate;

        public _IMiroliaQuotesEvents_OnCloseEventHandler m_OnCloseDelegate;

        public _IMiroliaQuotesEvents_OnLogonSucceedEventHandler m_OnLogonSucceedDelegate;

        /// <summary>
        /// All fields start empty; the provider fills in the cookie and one delegate right after
        /// Advise succeeds.
        /// </summary>
        internal _IMiroliaQuotesEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnConnectDelegate = null;
            m_OnCloseDelegate = null;
            m_OnLogonSucceedDelegate = null;
        }

        /// <summary>
        /// When the component fires OnConnect at a helper created for OnClose, m_OnConnectDelegate
        /// is null and the call does nothing. Every helper receives all three events, but each
        /// reacts to only one.
        /// </summary>
        public void OnConnect(int /*long*/ lErrorCode)
        {
            if (m_OnConnectDelegate != null)
                m_OnConnectDelegate(lErrorCode);
        }

        public void OnClose(int /*long*/ lErrorCode)
        {
            if (m_OnCloseDelegate != null)
                m_OnCloseDelegate(lErrorCode);
        }

        public void OnLogonSucceed()
        {
            if (m_OnLogonSucceedDelegate != null)
                m_OnLogonSucceedDelegate();
        }

    }



    /// <summary>
    /// All three events share one connection point and one list of sink helpers. Every accessor
    /// locks the provider instance with Monitor, so adds and removes from different threads never
    /// interleave.
    /// </summary>
    internal sealed class _IMiroliaQuotesEvents_EventProvider : _IMiroliaQuotesEvents_Event, IDisposable
    {
        public event _IMiroliaQuotesEvents_OnConnectEventHandler OnConnect
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // The connection point is looked up lazily on the first add, and again after a
                    // removal released it.
                    if (m_ConnectionPoint == null)
                        Init();

                    _IMiroliaQuotesEvents_SinkHelper sinkHelper = new _IMiroliaQuotesEvents_SinkHelper();

                    int /*long*/ dwCookie = 0;
                    // The helper is added to the list only after Advise returns. If Advise throws,
                    // nothing is recorded and the lock is still released by finally.
                    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                    sinkHelper.m_dwCookie = dwCookie;
                    sinkHelper.m_OnConnectDelegate = value;

                    // Adding the same delegate twice creates two helpers with two cookies, so the
                    // handler then runs twice per event.
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Removes at most one helper, the first whose delegate equals value. Removing a
            // handler that was never added finds no match and changes nothing.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // The list is null before the first add and after the last helper is released,
                    // so removal then returns at once.
                    if (m_aEventSinkHelpers == null)
                        return;

                    // The count is taken before RemoveAt, and the loop breaks right after the
                    // removal, so the shrinking list is never indexed past its end.
                    int cnt = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < cnt; i++)
                    {
                        _IMiroliaQuotesEvents_SinkHelper sinkHelper = (_IMiroliaQuotesEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate.Equals matches on the same target and method, so a new delegate
                        // built from the same instance method removes the earlier one.
                        if (sinkHelper.m_OnConnectDelegate != null && sinkHelper.m_OnConnectDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The helper leaves the list before Unadvise, so if Unadvise throws,
                            // the helper is already gone from the list.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // cnt counts helpers of all three events. With one OnConnect and one
                            // OnClose helper, cnt is 2 when the OnClose helper is removed, so the
                            // connection point is kept for the OnConnect helper.
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same add and remove logic as OnConnect, but the helper carries m_OnCloseDelegate
        /// instead.
        /// </summary>
        public event _IMiroliaQuotesEvents_OnCloseEventHandler OnClose
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    _IMiroliaQuotesEvents_SinkHelper sinkHelper = new _IMiroliaQuotesEvents_SinkHelper();

                    int /*long*/ dwCookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                    sinkHelper.m_dwCookie = dwCookie;
                    sinkHelper.m_OnCloseDelegate = value;

                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers == null)
                        return;

                    int cnt = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < cnt; i++)
                    {
                        _IMiroliaQuotesEvents_SinkHelper sinkHelper = (_IMiroliaQuotesEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnCloseDelegate != null && sinkHelper.m_OnCloseDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern again, for the parameterless logon callback.
        /// </summary>
        public event _IMiroliaQuotesEvents_OnLogonSucceedEventHandler OnLogonSucceed
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    _IMiroliaQuotesEvents_SinkHelper sinkHelper = new _IMiroliaQuotesEvents_SinkHelper();

                    int /*long*/ dwCookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                    sinkHelper.m_dwCookie = dwCookie;
                    sinkHelper.m_OnLogonSucceedDelegate = value;

                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers == null)
                        return;

                    int cnt = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < cnt; i++)
                    {
                        _IMiroliaQuotesEvents_SinkHelper sinkHelper = (_IMiroliaQuotesEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnLogonSucceedDelegate != null && sinkHelper.m_OnLogonSucceedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Set once by the constructor and never released by this class.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds sink helpers for all three events together; it is null whenever m_ConnectionPoint
        /// is null.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;

        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only under the lock from an add accessor. It fetches the connection point and
        /// creates an empty helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;

            // The connection point container uses this interface id to choose which connection
            // point FindConnectionPoint returns.
            Guid tmpGUID = new Guid(new byte[] { 0x5A, 0xD2, 0x3B, 0xC1, 0x7F, 0xB8, 0xFF, 0x4E, 0x92, 0x4C, 0xF7, 0x10, 0x92, 0x61, 0xA3, 0x94 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out tmp);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;

            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The cast throws InvalidCastException if objNotify does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public _IMiroliaQuotesEvents_EventProvider(object objNotify)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)objNotify;
        }

        /// <summary>
        /// Dispose unadvises every remaining helper, releases the connection point and suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }

        ~_IMiroliaQuotesEvents_EventProvider()
        {
            ReleaseSinks();
        }

        private void ReleaseSinks()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        _IMiroliaQuotesEvents_SinkHelper sinkHelper = (_IMiroliaQuotesEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

    }



    /// <summary>_IMiroliaQuotesEvents_OnConnectEventHandler : Delegate</summary>
    [ComVisible(false)]
    public delegate void _IMiroliaQuotesEvents_OnConnectEventHandler([In] int /*long*/ lErrorCode);



    /// <summary>_IMiroliaQuotesEvents_OnCloseEventHandler : Delegate</summary>
    [ComVisible(false)]
    public delegate void _IMiroliaQuotesEvents_OnCloseEventHandler([In] int /*long*/ lErrorCode);



    /// <summary>_IMiroliaQuotesEvents_OnLogonSucceedEventHandler : Delegate</summary>
    [ComVisible(false)]
    public delegate void _IMiroliaQuotesEvents_OnLogonSucceedEventHandler();



    /// <summary>Enum enumConnectionState</summary>

    [Guid("327186E2-2060-4782-ABC6-D2A6D942121B")]

    public enum enumConnectionState

    {

        /// <summary>
        /// Values run from -1 to 6 with no gaps between them.
        /// </summary>
        csILG = -1,

        csDisconnected = 0,

        csConnecting = 1,

        csConnected = 2,

        csLoggingIn = 3,

        csLoggedIn = 4,

        /// <summary>
        /// csMAX is one above the last state listed, csIndeterminate.
        /// </summary>
        csIndeterminate = 5,

        /// <summary>csMAX = 6</summary>
        csMAX = 6,

    }



    /// <summary>Enum enumMarketSide</summary>

    [Guid("6F148281-9F45-4BD0-8F14-88A78C6CD10E")]

    public enum enumMarketSide

    {

        /// <summary>
        /// Values start at 1, so a default-initialised field holding 0 matches neither side.
        /// </summary>
        msBid = 1,

        msAsk = 2,

    }



    /// <summary>Enum enumPutCall</summary>

    [Guid("59DF4C3B-7103-4346-B79F-12082B9C156C")]

    public enum enumPutCall

    {

        /// <summary>
        /// Unlike enumMarketSide, this enum starts at 0, so a zeroed record reads as pcCall.
        /// </summary>
        pcCall = 0,

        pcPut = 1,

        pcBoth = 2,

    }



    /// <summary>Enum enumQuoteServiceFlags</summary>

    [Guid("21BF9044-962A-476E-B8B1-CBE423921311")]

    public enum enumQuoteServiceFlags

    {

        /// <summary>
        /// Each value is a distinct power of two. For example, qsfLevelOne | qsfTimeAndSales is 1 |
        /// 4 = 5, and each bit can still be tested on its own.
        /// </summary>
        qsfLevelOne = 1,

        qsfLevelTwo = 2,

        qsfTimeAndSales = 4,

        qsfOptions = 8,

    }



    /// <summary>Enum enumTick</summary>

    [Guid("12591C06-B9DB-4994-8C73-584F547F95F4")]

    public enum enumTick

    {

        /// <summary>
        /// Only two values are defined, and a zeroed record reads as tickEvenUp.
        /// </summary>
        tickEvenUp = 0,

        tickDown = 1,

    }



    /// <summary>Enum enumTickCondition</summary>

    [Guid("5C5674C1-29F0-42DE-9147-58B63A916C26")]

    public enum enumTickCondition

    {

        /// <summary>
        /// The values have gaps (4, 12 to 16, and others are absent), so they cannot index an array
        /// directly.
        /// </summary>
        tcTrade_RegularSale = 0,

        tcTrade_Acquistion = 1,

        tcTrade_Distribution = 2,

        tcTrade_Split = 3,

        tcTrade_Cash_Sale = 5,

        tcTrade_NextDaySale = 6,

        tcTrade_SellerSale = 7,

        tcTrade_Rule155 = 8,

        tcTrade_SoldLastSale = 9,

        tcTrade_OpenSale = 10,

        tcTrade_OutOfSequence = 11,

        tcTrade_Reopen = 17,

        tcTrade_Stopped = 21,

        tcTrade_Bunched = 22,

        tcTrade_BunchedSold = 23,

        tcTrade_MidPrice = 27,

        tcTrade_Settlement = 28,

        tcTrade_FormT = 29,

        tcTrade_LateOpen = 30,

        tcTrade_AutoExecute = 31,

        tcTrade_IntradayDetail = 32,

        tcTrade_OpeningDetail = 33,

        tcTrade_Rule127 = 34,

        tcTrade_PriorReferencePrice = 41,

        tcTrade_DirectPlus = 42,

        tcTrade_YellowFlag = 43,

        tcTrade_IntermarketSweep = 44,

        tcTrade_DerivativelyPriced = 45,

        tcTrade_CapElectionTrade = 46,

        tcTrade_ClosePrice = 47,

        tcTrade_AveragePrice = 53,

        tcTrade_BasketIndexClose = 55,

        /// <summary>
        /// Trade conditions stay below 100 and quote conditions start at 100. For example,
        /// tcQuote_Halted is 128, so testing value &gt;= 100 separates the two groups.
        /// </summary>
        tcQuote_RegularQuote = 100,

        tcQuote_OfferDepth = 101,

        tcQuote_Opening = 104,

        tcQuote_Closing = 105,

        tcQuote_NewsDistribution = 106,

        tcQuote_FastMarket = 107,

        tcQuote_NonFirm = 110,

        tcQuote_NewsPending = 111,

        tcQuote_DueToRelated = 112,

        tcQuote_OrderImbalance = 114,

        tcQuote_NoOpenResume = 115,

        tcQuote_Halted = 128,

        tcQuote_Suspended = 136,

        tcQuote_OutOfSequence = 137,

        tcQuote_Restricted = 138,

        tcQuote_QuoteRequest = 149,

        tcQuote_QuoteResume = 150,

        tcQuote_TradeResume = 151,

    }



    /// <summary>Enum enumTickStatus</summary>

    [Guid("5C5674C1-29F0-42DE-9147-58B63A916C22")]

    public enum enumTickStatus

    {

        /// <summary>
        /// A zeroed TSRECORD reads as tsNormal.
        /// </summary>
        tsNormal = 0,

        tsFiltered = 1,

        tsOutOfSeq = 2,

        tsDeleted = 3,

    }



    /// <summary>Enum enumTickType</summary>

    [Guid("5C5674C1-29F0-42DE-9147-58B63A916C21")]

    public enum enumTickType

    {

        /// <summary>
        /// A zeroed TSRECORD reads as ttTradeTick.
        /// </summary>
        ttTradeTick = 0,

        ttBidTick = 1,

        ttAskTick = 2,

    }

}
