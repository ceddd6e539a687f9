/*
 * Carries the new underlier string to OnUnderlierChanged handlers; the constructor stores it
 * unchanged.
 */
namespace AxValreTra
{
    public class _DMiroliaOptChainEvents_OnUnderlierChangedEvent
    {
        public string underlier;

        public _DMiroliaOptChainEvents_OnUnderlierChangedEvent(string underlier)
        {
            this.underlier = underlier;
        }
    }
}
