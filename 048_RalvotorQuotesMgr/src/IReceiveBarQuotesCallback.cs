/*
 * Receives bar quotes one by one, each with bid and ask open, high, low, close and volume, then
 * one completion, cancellation or failure.
 */
namespace Ralvotor.QuotesMgr
{
    using System;
    public interface IReceiveBarQuotesCallback
    {
	    void nextBarQuote (ReceiveBarQuotesTask task, DateTime date,
												    double bidOpen, double bidHigh, double bidLow, double bidClose, double bidVolume, double askOpen, double askHigh, double askLow, double askClose, double askVolume);
	    void onTaskCompleted (ReceiveBarQuotesTask task, DateTime lastMinute, double lastMinuteVolume);
	    void onTaskCanceled (ReceiveBarQuotesTask task);
	    void onTaskFailed (ReceiveBarQuotesTask task, QuotesManagerError error);
    }
}
