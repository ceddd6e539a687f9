/*
 * Reports how an UpdateQuotesCatalogTask ends: failure with its error, completion, or
 * cancellation.
 */
namespace Ralvotor.QuotesMgr
{
    public interface IUpdateQuotesCatalogCallback
    {
	    void onTaskFailed (UpdateQuotesCatalogTask task, QuotesManagerError error);
	    void onTaskCompleted (UpdateQuotesCatalogTask task);
	    void onTaskCanceled (UpdateQuotesCatalogTask task);
    }
}
