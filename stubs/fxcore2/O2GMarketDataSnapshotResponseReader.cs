/* Stand-in for fxcore2's market data snapshot reader: bars read through the implementation a factory is given. */
using System;

namespace fxcore2
{
    /// <summary>What a market data snapshot reader reads: the bars of a response.</summary>
    public interface IO2GMarketDataSnapshotResponseReaderImpl
    {
        int Count { get; }
        DateTime getDate(int index);
        double getBidOpen(int index);
        double getBidHigh(int index);
        double getBidLow(int index);
        double getBidClose(int index);
        double getAskOpen(int index);
        double getAskHigh(int index);
        double getAskLow(int index);
        double getAskClose(int index);
        double getVolume(int index);
    }

    public class O2GMarketDataSnapshotResponseReader
    {
        private readonly IO2GMarketDataSnapshotResponseReaderImpl mImpl;

        internal O2GMarketDataSnapshotResponseReader(IO2GMarketDataSnapshotResponseReaderImpl impl) { mImpl = impl; }

        public int Count { get { return mImpl.Count; } }
        public DateTime getDate(int index) { return mImpl.getDate(index); }
        public double getBidOpen(int index) { return mImpl.getBidOpen(index); }
        public double getBidHigh(int index) { return mImpl.getBidHigh(index); }
        public double getBidLow(int index) { return mImpl.getBidLow(index); }
        public double getBidClose(int index) { return mImpl.getBidClose(index); }
        public double getAskOpen(int index) { return mImpl.getAskOpen(index); }
        public double getAskHigh(int index) { return mImpl.getAskHigh(index); }
        public double getAskLow(int index) { return mImpl.getAskLow(index); }
        public double getAskClose(int index) { return mImpl.getAskClose(index); }
        public double getVolume(int index) { return mImpl.getVolume(index); }
    }

    public static class O2GMarketDataSnapshotResponseReaderFactory
    {
        /// <summary>
        /// In this stub a reader is built by this factory over any implementation passed in, which
        /// supplies the bars; in fxcore2 a snapshot reader is made from a server response by
        /// O2GResponseReaderFactory.
        /// </summary>
        public static O2GMarketDataSnapshotResponseReader createReader(IO2GMarketDataSnapshotResponseReaderImpl impl)
        {
            return new O2GMarketDataSnapshotResponseReader(impl);
        }
    }
}
