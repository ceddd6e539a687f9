/*
 * Notifications for a PrepareQuotesTask: updates carrying an error, completion and cancellation.
 */
namespace Ralvotor.QuotesMgr
{
    public interface IPrepareQuotesCallback 
    {
	    void update (PrepareQuotesTask task, QuotesManagerError error);
	    void onTaskCompleted (PrepareQuotesTask task);
	    void onTaskCanceled (PrepareQuotesTask task);
    }
}
