using System;
using fxcore2;
using Ralvotor.QuotesMgr;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// Price history communicator: price history requests over a platform session, answered through the listeners
    /// </summary>
    public interface IPriceHistoryCommunicator : IDisposable
    {
        void addListener(IPriceHistoryCommunicatorListener listener);
        void removeListener(IPriceHistoryCommunicatorListener listener);
        void addStatusListener(IPriceHistoryCommunicatorStatusListener statusListener);
        void removeStatusListener(IPriceHistoryCommunicatorStatusListener statusListener);
        ITimeframeFactory TimeframeFactory { get; }
        IPriceHistoryCommunicatorRequest createRequest(string instrument, O2GTimeframe timeframe, DateTime from, DateTime to, int quotesCount);
        void sendRequest(IPriceHistoryCommunicatorRequest request);
        void cancelRequest(IPriceHistoryCommunicatorRequest request);
        bool isReady();
        O2GMarketDataSnapshotResponseReader createResponseReader(IPriceHistoryCommunicatorResponse response);
        QuotesManager getQuotesManager();
    }

    /// <summary>
    /// Price history request: what createRequest was given
    /// </summary>
    public interface IPriceHistoryCommunicatorRequest
    {
        string getInstrument();
        DateTime getFromDate();
        DateTime getToDate();
        int getQuotesCount();
        O2GTimeframe getTimeframe();
    }

    /// <summary>
    /// Price history response, read through IPriceHistoryCommunicator.createResponseReader
    /// </summary>
    public interface IPriceHistoryCommunicatorResponse
    {
    }

    /// <summary>
    /// Listener of the requests' results
    /// </summary>
    public interface IPriceHistoryCommunicatorListener
    {
        void onRequestCompleted(IPriceHistoryCommunicatorRequest request, IPriceHistoryCommunicatorResponse response);
        void onRequestCancelled(IPriceHistoryCommunicatorRequest request);
        void onRequestFailed(IPriceHistoryCommunicatorRequest request, PriceHistoryError error);
    }

    /// <summary>
    /// Listener of the communicator's status
    /// </summary>
    public interface IPriceHistoryCommunicatorStatusListener
    {
        void onCommunicatorStatusChanged(bool ready);
        void onCommunicatorInitFailed(PriceHistoryError error);
    }

    /// <summary>
    /// Makes the timeframes of requests from their names ("m1", "H1", "D1"...)
    /// </summary>
    public interface ITimeframeFactory
    {
        O2GTimeframe create(string timeframe);
    }
}
