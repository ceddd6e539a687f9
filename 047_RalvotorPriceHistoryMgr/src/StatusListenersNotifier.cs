/*
 * Relays status events from the native communicator to the managed status listeners held in the
 * inherited listener list. The two delegate types describe the cdecl callbacks through which
 * readiness and initialization failures arrive. Each on* method passes its event to every listener
 * that listeners() returns.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// Hands the native communicator's status changes to the managed status listeners; the native error stays the shim's
    /// </summary>
    internal sealed class StatusListenersNotifier : ListenerList<IPriceHistoryCommunicatorStatusListener>
    {
        /// <summary>
        /// The flag crosses the boundary as a single byte (I1), so the native caller must pass a
        /// one-byte boolean.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void COMMUNICATOR_STATUS_CHANGED_CALLBACK([MarshalAs(UnmanagedType.I1)] bool ready);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void COMMUNICATOR_INIT_FAILED_CALLBACK(IntPtr nativeError);

        internal void addStatusListener(IPriceHistoryCommunicatorStatusListener listener)
        {
            add(listener);
        }

        internal void removeStatusListener(IPriceHistoryCommunicatorStatusListener listener)
        {
            remove(listener);
        }

        internal void onCommunicatorStatusChanged(bool ready)
        {
            foreach (IPriceHistoryCommunicatorStatusListener listener in listeners()) listener.onCommunicatorStatusChanged(ready);
        }

        internal void onCommunicatorInitFailed(IntPtr nativeError)
        {
            // The native error is wrapped once, so every listener gets the same PriceHistoryError
            // object.
            PriceHistoryError error = PriceHistoryError.createFromNativePointer(nativeError);
            foreach (IPriceHistoryCommunicatorStatusListener listener in listeners()) listener.onCommunicatorInitFailed(error);
        }
    }
}
