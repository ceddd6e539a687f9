/*
 * Receives the three native request callbacks, whose Cdecl signatures the delegates declare. Each
 * maps the native request pointer back to its managed request through the shared RequestStore,
 * then calls every registered listener in turn. Listeners run on whatever thread invokes the
 * callback.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// Hands the native requests' results to the managed listeners; a result of a request that is not in the
    /// request store is dropped. The native response is owned by its managed wrapper from here on; the native
    /// error stays the shim's.
    /// </summary>
    internal sealed class ListenersNotifier : ListenerList<IPriceHistoryCommunicatorListener>
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void REQUEST_COMPLETED_CALLBACK(IntPtr nativeRequest, IntPtr nativeResponse);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void REQUEST_CANCELLED_CALLBACK(IntPtr nativeRequest);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void REQUEST_FAILED_CALLBACK(IntPtr nativeRequest, IntPtr nativeError);

        private readonly RequestStore mRequestStore;

        internal ListenersNotifier(RequestStore requestStore)
        {
            mRequestStore = requestStore;
        }

        internal void addListener(IPriceHistoryCommunicatorListener listener)
        {
            add(listener);
        }

        internal void removeListener(IPriceHistoryCommunicatorListener listener)
        {
            remove(listener);
        }

        internal void onRequestCompleted(IntPtr nativeRequest, IntPtr nativeResponse)
        {
            // The response is wrapped before the request lookup. A dropped result's native
            // response therefore still has an owner, and it is released when that wrapper is
            // finalized.
            PriceHistoryCommunicatorResponse response = new PriceHistoryCommunicatorResponse(nativeResponse);
            PriceHistoryCommunicatorRequest request = mRequestStore.takeRequest(nativeRequest);
            if (null == request) return;
            // Every listener gets the same response instance. Because listeners() is a snapshot,
            // adding or removing a listener inside a callback only affects later notifications.
            foreach (IPriceHistoryCommunicatorListener listener in listeners()) listener.onRequestCompleted(request, response);
        }

        internal void onRequestCancelled(IntPtr nativeRequest)
        {
            PriceHistoryCommunicatorRequest request = mRequestStore.takeRequest(nativeRequest);
            if (null == request) return;
            foreach (IPriceHistoryCommunicatorListener listener in listeners()) listener.onRequestCancelled(request);
        }

        internal void onRequestFailed(IntPtr nativeRequest, IntPtr nativeError)
        {
            PriceHistoryCommunicatorRequest request = mRequestStore.takeRequest(nativeRequest);
            if (null == request) return;
            // The error object is made only once the request is found, so a dropped failure
            // creates none.
            PriceHistoryError error = PriceHistoryError.createFromNativePointer(nativeError);
            foreach (IPriceHistoryCommunicatorListener listener in listeners()) listener.onRequestFailed(request, error);
        }
    }
}
