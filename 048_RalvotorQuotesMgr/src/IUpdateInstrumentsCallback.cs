/*
 * Reports how an UpdateInstrumentsTask ends: failure with its error, completion, or cancellation.
 */
namespace Ralvotor.QuotesMgr
{
    public interface IUpdateInstrumentsCallback
    {
	    void onTaskFailed (UpdateInstrumentsTask task, QuotesManagerError error);
	    void onTaskCompleted (UpdateInstrumentsTask task);
	    void onTaskCanceled (UpdateInstrumentsTask task);
    }
}
