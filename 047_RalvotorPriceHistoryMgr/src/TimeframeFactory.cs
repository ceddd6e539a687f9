using System;
using System.Runtime.InteropServices;
using fxcore2;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// Timeframe factory over the communicator's native timeframe factory
    /// </summary>
    internal sealed class TimeframeFactory : ITimeframeFactory
    {
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr TimeframeFactory_create(IntPtr nativeFactory, [MarshalAs(UnmanagedType.LPStr)] string timeframe);

        private readonly IntPtr mNativeFactory;

        internal TimeframeFactory(IntPtr nativeFactory)
        {
            mNativeFactory = nativeFactory;
        }

        /// <summary>
        /// Creates the timeframe of the name, or returns null when the name is no timeframe
        /// </summary>
        public O2GTimeframe create(string timeframe)
        {
            IntPtr nativeTimeframe = TimeframeFactory_create(mNativeFactory, timeframe);
            return IntPtr.Zero == nativeTimeframe ? null : new O2GTimeframe(nativeTimeframe);
        }
    }
}
