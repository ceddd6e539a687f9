/*
 * Carries a URL string and a writable pbHandled flag to OnBrowseTo handlers; both fields are
 * public.
 */
namespace AxValreTra
{
    public class _DMiroliaWatchEvents_OnBrowseToEvent
    {
        public bool pbHandled;
        public string uRL;

        public _DMiroliaWatchEvents_OnBrowseToEvent(string uRL, bool pbHandled)
        {
            this.uRL = uRL;
            this.pbHandled = pbHandled;
        }
    }
}
