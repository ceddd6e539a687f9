/*
 * Managed owner of one native price history response. The shim releases the pointer only in the
 * finalizer, so it is not freed while the wrapper is reachable.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// Price history response over its native object, released when the response is finalized
    /// </summary>
    internal sealed class PriceHistoryCommunicatorResponse : IPriceHistoryCommunicatorResponse
    {
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicatorResponse_release(IntPtr nativeResponse);

        private IntPtr mNativeResponse;

        internal PriceHistoryCommunicatorResponse(IntPtr nativeResponse)
        {
            mNativeResponse = nativeResponse;
        }

        ~PriceHistoryCommunicatorResponse()
        {
            // A wrapper around IntPtr.Zero releases nothing.
            if (IntPtr.Zero != mNativeResponse) PriceHistoryCommunicatorResponse_release(mNativeResponse);
        }

        internal IntPtr NativePointer { get { return mNativeResponse; } }
    }
}
