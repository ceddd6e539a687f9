/*
 * Carries the new account value, as an untyped object, to OnAccountChanged handlers.
 */
namespace AxValreTra
{
    public class _DMiroliaWatchEvents_OnAccountChangedEvent
    {
        public object pNewAcct;

        public _DMiroliaWatchEvents_OnAccountChangedEvent(object pNewAcct)
        {
            this.pNewAcct = pNewAcct;
        }
    }
}
