/*
 * Carries the new account object, untyped, to the option chain's OnAccountChanged handlers without
 * any conversion.
 */
namespace AxValreTra
{
    public class _DMiroliaOptChainEvents_OnAccountChangedEvent
    {
        public object pNewAccount;

        public _DMiroliaOptChainEvents_OnAccountChangedEvent(object pNewAccount)
        {
            this.pNewAccount = pNewAccount;
        }
    }
}
