using System;
using System.Collections.Generic;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// The requests a communicator has sent and not yet heard the end of, by their native pointers
    /// </summary>
    internal sealed class RequestStore
    {
        private readonly Dictionary<IntPtr, PriceHistoryCommunicatorRequest> mRequests = new Dictionary<IntPtr, PriceHistoryCommunicatorRequest>();

        /// <returns>false if the request is registered already</returns>
        internal bool registerRequest(PriceHistoryCommunicatorRequest request)
        {
            lock (mRequests)
            {
                if (mRequests.ContainsKey(request.NativePointer)) return false;
                mRequests.Add(request.NativePointer, request);
                return true;
            }
        }

        internal void unregisterRequest(PriceHistoryCommunicatorRequest request)
        {
            lock (mRequests) mRequests.Remove(request.NativePointer);
        }

        /// <summary>
        /// Unregisters the request of the native pointer
        /// </summary>
        /// <returns>The request, or null if it is not registered</returns>
        internal PriceHistoryCommunicatorRequest takeRequest(IntPtr nativeRequest)
        {
            lock (mRequests)
            {
                PriceHistoryCommunicatorRequest request;
                if (!mRequests.TryGetValue(nativeRequest, out request)) return null;
                mRequests.Remove(nativeRequest);
                return request;
            }
        }
    }
}
