/*
 * Carries the newList string to OnWatchlistChanged handlers through one public mutable field.
 */
namespace AxValreTra
{
    public class _DMiroliaWatchEvents_OnWatchlistChangedEvent
    {
        public string newList;

        public _DMiroliaWatchEvents_OnWatchlistChangedEvent(string newList)
        {
            this.newList = newList;
        }
    }
}
