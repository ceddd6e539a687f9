/*
 * Holds the new account object, untyped and as passed, for the basket's OnAccountChanged handlers.
 */
namespace AxValreTra
{
    public class _DMiroliaBasketEvents_OnAccountChangedEvent
    {
        public object pNewAccount;

        public _DMiroliaBasketEvents_OnAccountChangedEvent(object pNewAccount)
        {
            this.pNewAccount = pNewAccount;
        }
    }
}
