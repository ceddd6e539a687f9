/*
 * Connects managed code to a COM historical data service in two ways. One way is through its own
 * callback object passed to SetNotifyInterface. The other is through connection-point events. The
 * event provider finds the container's connection point on first subscription and gives every
 * subscribed handler its own sink helper with its own Advise cookie. Removing the last handler
 * unadvises it and releases the point, so the next subscription looks it up again. The manager
 * class hands out tick, minute, day and price-volume objects. The day and minute ones are
 * forwarded to the service through the coclasses below.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace BelbeLia
{
    /// <summary>
    /// Sink object passed to IConnectionPoint.Advise; the service calls OnDataEvent and OnError on
    /// it, and it forwards each call to whichever delegate the event provider stored in it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IMiroliaHistEvents_SinkHelper : _IMiroliaHistEvents
    {
        /// <summary>
        /// Cookie returned by Advise for this sink; the provider's remove accessors pass it to
        /// Unadvise, so it must be kept with the helper for as long as the helper is registered.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Set only by the OnDataEvent add accessor; a helper created for an error handler leaves
        /// this null.
        /// </summary>
        public _IMiroliaHistEvents_OnDataEventEventHandler m_OnDataEventDelegate;
        /// <summary>
        /// Set only by the OnError add accessor; the two delegates are never both set on the same
        /// helper.
        /// </summary>
        public _IMiroliaHistEvents_OnErrorEventHandler m_OnErrorDelegate;

        /// <summary>
        /// Every sink is advised on the whole event interface, so error-only sinks also receive
        /// data calls; those find a null delegate and are silently ignored.
        /// </summary>
        public void OnDataEvent(int lRequestId, object pHist, enumHistEventType evt)
        {
            if (m_OnDataEventDelegate != null)
            {
                m_OnDataEventDelegate(lRequestId, pHist, evt);
                return;
            }
        }

        /// <summary>
        /// Mirrors OnDataEvent: a helper created for a data handler gets this call too and drops it
        /// because its error delegate is null.
        /// </summary>
        public void OnError(int lRequestId, object pHist, enumHistErrorType err)
        {
            if (m_OnErrorDelegate != null)
            {
                m_OnErrorDelegate(lRequestId, pHist, err);
                return;
            }
        }

        /// <summary>
        /// Internal, so only this assembly's provider creates helpers; the fields start empty and
        /// are filled in by the add accessors after Advise succeeds.
        /// </summary>
        internal _IMiroliaHistEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnDataEventDelegate = null;
            m_OnErrorDelegate = null;
        }
    }

    internal sealed partial class _IMiroliaHistEvents_EventProvider : _IMiroliaHistEvents_Event, IDisposable
    {
        /// <summary>
        /// Source of the connection point; the provider holds the manager's container for its whole
        /// life and looks up the point again after each full teardown.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One helper per added handler, in add order. Null both before the first add and after the
        /// last remove, and always null exactly when m_ConnectionPoint is null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Lazily found by Init; the remove accessors rely on it being non-null whenever
        /// m_aEventSinkHelpers is.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called from either add accessor under the provider lock whenever no connection point is
        /// held. It fetches the point and starts an empty helper list, so the two fields become
        /// non-null together.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // Interface ID of the outgoing event interface, built from raw bytes and passed by ref
            // to FindConnectionPoint.
            Guid iIDEvents = new Guid(new byte[] { 0xc1, 0x74, 0x56, 0x5c, 240, 0x29, 0xde, 0x42, 0x91, 0x47, 0x58, 0xb6, 0x3a, 0x91, 0x6c, 5 });
            // If the container does not support this interface, the call fails with an exception
            // and neither field is set, so the add that triggered it registers nothing.
            m_ConnectionPointContainer.FindConnectionPoint(ref iIDEvents, out connectionPoint);
            m_ConnectionPoint = (IConnectionPoint)connectionPoint;
            // A fresh list on each Init, so helpers from an earlier teardown are never reused.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each add creates a separate COM subscription, so adding the same delegate twice makes
        /// the service call it twice until it is removed twice.
        /// </summary>
        public event _IMiroliaHistEvents_OnDataEventEventHandler OnDataEvent
        {
            add
            {
                // Locks on the provider itself; both events share this lock, so data and error
                // subscriptions never interleave their Init, Advise or teardown steps.
                Monitor.Enter(this);
                try
                {
                    // First subscription, or first after the last one was removed: the connection
                    // point must be looked up before Advise can be called.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // A new helper per handler, rather than one shared sink, lets each handler be
                    // unadvised on its own by cookie.
                    _IMiroliaHistEvents_SinkHelper item = new _IMiroliaHistEvents_SinkHelper();
                    int pdwCookie = 0;
                    // If Advise throws, the helper is never added to the list, and the finally
                    // block still releases the lock.
                    m_ConnectionPoint.Advise(item, out pdwCookie);
                    item.m_dwCookie = pdwCookie;
                    item.m_OnDataEventDelegate = value;
                    // The list position matters only for lookup; removal searches by delegate
                    // equality, not by position.
                    m_aEventSinkHelpers.Add(item);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            // Removing a handler that was never added, or removing after teardown, falls through
            // without touching COM.
            remove
            {
                Monitor.Enter(this);
                try
                {
                    // A null list means no connection point is held either, so there is nothing to
                    // unadvise.
                    if (m_aEventSinkHelpers != null)
                    {
                        // Count is taken before any removal. The loop breaks right after RemoveAt,
                        // so the shrinking list is never indexed past its end.
                        int count = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _IMiroliaHistEvents_SinkHelper helper = (_IMiroliaHistEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Delegate equality matches the same target and method. Helpers made
                            // for OnError have a null data delegate and are skipped here.
                            if ((helper.m_OnDataEventDelegate != null) && helper.m_OnDataEventDelegate.Equals(value))
                            {
                                // Dropped from the list before Unadvise. If Unadvise throws, the
                                // helper is already gone, but the connection point is kept.
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Stops the service from calling this helper; other helpers keep
                                // their own cookies and stay advised.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Count was taken before RemoveAt, so 1 here means the list is now
                                // empty. For example, with one data handler, count is 1 and the
                                // point is released. With a data and an error handler, count is 2
                                // and the point stays for the error helper.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Only the first matching helper is removed per call, so a
                                // delegate added twice needs two removes.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same scheme as OnDataEvent, sharing the same helper list, lock and connection point;
        /// only the delegate field filled in differs.
        /// </summary>
        public event _IMiroliaHistEvents_OnErrorEventHandler OnError
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _IMiroliaHistEvents_SinkHelper item = new _IMiroliaHistEvents_SinkHelper();
                    int pdwCookie = 0;
                    m_ConnectionPoint.Advise(item, out pdwCookie);
                    item.m_dwCookie = pdwCookie;
                    // Only the error delegate is set, so this helper ignores data calls from the
                    // service.
                    item.m_OnErrorDelegate = value;
                    m_aEventSinkHelpers.Add(item);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            // Teardown by count here also releases the point when the last remaining helper
            // belongs to OnDataEvent's handlers, since both events share one list.
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _IMiroliaHistEvents_SinkHelper helper = (_IMiroliaHistEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Helpers holding data handlers have a null error delegate and are
                            // never matched by this accessor.
                            if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The cast asks the COM object for IConnectionPointContainer; an object without it makes
        /// the constructor throw. No connection point is looked up until the first handler is
        /// added.
        /// </summary>
        public _IMiroliaHistEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Dispose unadvises every remaining helper, releases the connection point and suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            ReleaseSinks();
            GC.SuppressFinalize(this);
        }

        ~_IMiroliaHistEvents_EventProvider()
        {
            ReleaseSinks();
        }

        private void ReleaseSinks()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        _IMiroliaHistEvents_SinkHelper sinkHelper = (_IMiroliaHistEvents_SinkHelper)m_aEventSinkHelpers[i];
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
                Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// Common record-navigation and control methods shared by every history object; the DispIds
    /// here are repeated unchanged in each derived interface and coclass.
    /// </summary>
    [Guid("5C5674C1-29F0-42DE-9147-58B63A916C01")]
    [TypeLibType((short)0x1050)]
    [ComImport]
    public interface IMiroliaHistBase
    {
        /// <summary>
        /// Next, Previous, First and Last have no parameters or return values; any result is read
        /// elsewhere on the object after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Previous();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void First();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Last();
        /// <summary>
        /// Takes a managed or native implementation of IMiroliaHistNotify. This is a callback path
        /// separate from the connection-point events handled by the provider.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] IMiroliaHistNotify pVal);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void StopUpdates();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [DispId(0xd0), MethodImpl(MethodImplOptions.InternalCall)]
        void LockObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
        void UnlockObject();
    }

    /// <summary>
    /// Derived COM interfaces repeat the base members with new so the runtime lays out the vtable
    /// in the native order; removing or reordering them would shift every later slot.
    /// </summary>
    [Guid("5C5674C1-29F0-42DE-9147-58B63A916C04")]
    [TypeLibType((short)0x1040)]
    [ComImport]
    public interface IMiroliaHistDayBar : IMiroliaHistBase
    {
        /// <summary>
        /// Declarations from here through UnlockObject must keep the base interface's order and
        /// DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        new void Next();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        new void Previous();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        new void First();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        new void Last();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        new void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] IMiroliaHistNotify pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        new void StopUpdates();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        new void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
        new void LockObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
        new void UnlockObject();
        /// <summary>
        /// Day requests take an integer period and an update flag. The DateTime arguments are
        /// marshaled as COM DATE values, and lRequestId is the value that comes back in OnDataEvent
        /// and OnError.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void SendRequest([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, DateTime timeStart, DateTime timeStop, int lMaxRecs, bool bUpdate);
    }

    /// <summary>
    /// Factory for the four history object kinds; each call returns a new COM object that the
    /// caller subscribes, requests and navigates on its own.
    /// </summary>
    [Guid("5C5674C1-29F0-42DE-9147-58B63A916C06")]
    [TypeLibType((short)0x1040)]
    [ComImport]
    public interface IMiroliaHistMgr
    {
        /// <summary>
        /// Results are typed as the coclass interfaces, so callers can use them with the matching
        /// I-interface members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MiroliaHistTick CreateHistTick();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MiroliaHistMinBar CreateHistMinBar();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MiroliaHistDayBar CreateHistDayBar();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MiroliaHistPVBar CreateHistPVBar();
    }

    /// <summary>
    /// Same base layout as the day interface; only the SendRequest signature differs.
    /// </summary>
    [Guid("5C5674C1-29F0-42DE-9147-58B63A916C03")]
    [TypeLibType((short)0x1040)]
    [ComImport]
    public interface IMiroliaHistMinBar : IMiroliaHistBase
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        new void Next();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        new void Previous();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        new void First();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        new void Last();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        new void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] IMiroliaHistNotify pVal);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        new void StopUpdates();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        new void Clear();
        [DispId(0xd0), MethodImpl(MethodImplOptions.InternalCall)]
        new void LockObject();
        [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall)]
        new void UnlockObject();
        /// <summary>
        /// Unlike the day form, this takes an extra trailing flag, bExtSession, after bUpdate.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void SendRequest([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, DateTime timeStart, DateTime timeStop, int lMaxRecs, bool bUpdate, bool bExtSession);
    }

    /// <summary>
    /// IUnknown-based rather than dispatch-based, so calls go through vtable order: OnDataEvent
    /// must stay first and OnError second.
    /// </summary>
    [Guid("5C5674C1-29F0-42DE-9147-58B63A916C28"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IMiroliaHistNotify
    {
        /// <summary>
        /// pHist arrives as an IDispatch object; the callee must cast it to the interface that
        /// matches the request.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDataEvent([In] int lRequestId, [MarshalAs(UnmanagedType.IDispatch)] object pHist, enumHistEventType evt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnError([In] int lRequestId, [MarshalAs(UnmanagedType.IDispatch)] object pHist, enumHistErrorType err);
    }

    /// <summary>
    /// Price-volume objects share the base navigation layout.
    /// </summary>
    [TypeLibType((short)0x1040), Guid("5C5674C1-29F0-42DE-9147-58B63A916D01")]
    [ComImport]
    public interface IMiroliaHistPVBar : IMiroliaHistBase
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        new void Next();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        new void Previous();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        new void First();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        new void Last();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        new void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] IMiroliaHistNotify pVal);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        new void StopUpdates();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        new void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)]
        new void LockObject();
        [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall)]
        new void UnlockObject();
        /// <summary>
        /// Compared with the day form, this overload has no bUpdate flag.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void SendRequest([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, DateTime timeStart, DateTime timeStop, int lMaxRecs);
    }

    /// <summary>
    /// Tick objects share the base layout; only the request signature differs.
    /// </summary>
    [TypeLibType((short)0x1040), Guid("5C5674C1-29F0-42DE-9147-58B63A916C02")]
    [ComImport]
    public interface IMiroliaHistTick : IMiroliaHistBase
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        new void Next();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        new void Previous();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        new void First();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        new void Last();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        new void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] IMiroliaHistNotify pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        new void StopUpdates();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        new void Clear();
        [DispId(0xd0), MethodImpl(MethodImplOptions.InternalCall)]
        new void LockObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
        new void UnlockObject();
        /// <summary>
        /// Takes an enumTickRequestFilter where the bar forms take an integer period.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void SendRequest([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol, int lRequestId, enumTickRequestFilter reqFilter, DateTime timeStart, DateTime timeStop, int lMaxRecs, bool bUpdate);
    }

    /// <summary>
    /// Runtime-callable wrapper for the day object. Each extern method is forwarded to the COM
    /// object under the DispId shown, which must match IMiroliaHistDayBar.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("5C5674C1-29F0-42DE-9147-58B63A916C0A")]
    [ComImport]
    public class MiroliaHistDayBarClass : IMiroliaHistDayBar, MiroliaHistDayBar
    {
        /// <summary>
        /// Extern bodies: the runtime supplies the calls, so these declarations carry no managed
        /// code and must keep their signatures in step with the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Next();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Previous();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void First();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Last();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] IMiroliaHistNotify pVal);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopUpdates();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        [DispId(0xd0), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LockObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)]
        public virtual extern void UnlockObject();
        /// <summary>
        /// Same parameter order and marshaling as IMiroliaHistDayBar.SendRequest; a mismatch would
        /// pass arguments into the wrong slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void SendRequest([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, DateTime timeStart, DateTime timeStop, int lMaxRecs, bool bUpdate);
    }

    /// <summary>
    /// ComSourceInterfaces names _IMiroliaHistEvents as the outgoing interface. That interface is
    /// what the event provider's connection-point lookup advises sinks on for OnDataEvent and
    /// OnError.
    /// </summary>
    [ComSourceInterfaces("BelbeLia._IMiroliaHistEvents\0\0"), TypeLibType((short)2), Guid("5C5674C1-29F0-42DE-9147-58B63A916C07"), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class MiroliaHistMgrClass : IMiroliaHistMgr, MiroliaHistMgr, _IMiroliaHistEvents_Event
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern MiroliaHistTick CreateHistTick();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MiroliaHistMinBar CreateHistMinBar();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MiroliaHistDayBar CreateHistDayBar();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MiroliaHistPVBar CreateHistPVBar();
        public virtual extern event _IMiroliaHistEvents_OnDataEventEventHandler OnDataEvent;
        public virtual extern event _IMiroliaHistEvents_OnErrorEventHandler OnError;
    }

    /// <summary>
    /// Wrapper for the minute object, following the same forwarding rules as the day wrapper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("5C5674C1-29F0-42DE-9147-58B63A916C09")]
    [ComImport]
    public class MiroliaHistMinBarClass : IMiroliaHistMinBar, MiroliaHistMinBar
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Next();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Previous();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void First();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Last();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] IMiroliaHistNotify pVal);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopUpdates();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        [DispId(0xd0), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LockObject();
        [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlockObject();
        /// <summary>
        /// Keeps the eight-argument form, with bExtSession last, to match IMiroliaHistMinBar.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendRequest([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, DateTime timeStart, DateTime timeStop, int lMaxRecs, bool bUpdate, bool bExtSession);
    }
}
