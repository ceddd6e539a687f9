/*
 * Reads a native response's bars through the shim's getBars export into one flat double array, ten
 * values per bar. The IO2GMarketDataSnapshotResponseReaderImpl getters are served by offset into
 * that array.
 */
using System;
using System.Runtime.InteropServices;
using fxcore2;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// The bars of a native response, copied when the reader is created: per bar its date, bid open, high, low,
    /// close, ask open, high, low, close and volume
    /// </summary>
    internal sealed class PriceHistoryCommunicatorResponseReaderImpl : IO2GMarketDataSnapshotResponseReaderImpl
    {
        private const int FIELDS = 10;

        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private int PriceHistoryCommunicatorResponse_getBars(IntPtr nativeCommunicator, IntPtr nativeResponse, out IntPtr bars);

        private readonly double[] mBars;

        private PriceHistoryCommunicatorResponseReaderImpl(double[] bars)
        {
            mBars = bars;
        }

        internal static PriceHistoryCommunicatorResponseReaderImpl create(IntPtr nativeCommunicator, IntPtr nativeResponse)
        {
            IntPtr bars;
            // The export returns the bar count and fills the bars pointer. A count of zero leaves
            // an empty array and skips the copy, so Count is 0 and the pointer is never read.
            int count = PriceHistoryCommunicatorResponse_getBars(nativeCommunicator, nativeResponse, out bars);
            // Three bars give 30 doubles.
            double[] values = new double[count * FIELDS];
            if (count > 0) Marshal.Copy(bars, values, 0, values.Length);
            return new PriceHistoryCommunicatorResponseReaderImpl(values);
        }

        /// <summary>
        /// Count is derived from the array length. An index past Count - 1 throws
        /// IndexOutOfRangeException. For index 2, bid close is at 2 * 10 + 4 = 24.
        /// </summary>
        public int Count { get { return mBars.Length / FIELDS; } }
        /// <summary>
        /// The first field of each bar is an OLE Automation date, which FromOADate converts.
        /// </summary>
        public DateTime getDate(int index) { return DateTime.FromOADate(mBars[index * FIELDS]); }
        public double getBidOpen(int index) { return mBars[index * FIELDS + 1]; }
        public double getBidHigh(int index) { return mBars[index * FIELDS + 2]; }
        public double getBidLow(int index) { return mBars[index * FIELDS + 3]; }
        public double getBidClose(int index) { return mBars[index * FIELDS + 4]; }
        public double getAskOpen(int index) { return mBars[index * FIELDS + 5]; }
        public double getAskHigh(int index) { return mBars[index * FIELDS + 6]; }
        public double getAskLow(int index) { return mBars[index * FIELDS + 7]; }
        public double getAskClose(int index) { return mBars[index * FIELDS + 8]; }
        public double getVolume(int index) { return mBars[index * FIELDS + 9]; }
    }
}
