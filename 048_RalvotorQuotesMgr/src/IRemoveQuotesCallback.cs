/*
 * Notifications for a RemoveQuotesTask: updates carrying an error, completion and cancellation.
 */
namespace Ralvotor.QuotesMgr
{
	
    public interface IRemoveQuotesCallback
    {
	    void update (RemoveQuotesTask task, QuotesManagerError error);
	    void onTaskCompleted (RemoveQuotesTask task);
	    void onTaskCanceled (RemoveQuotesTask task);
    }
}
