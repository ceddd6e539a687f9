/*
 * Carries the new putCall int to OnPutCallChanged handlers, stored with no check.
 */
namespace AxValreTra
{
    public class _DMiroliaOptChainEvents_OnPutCallChangedEvent
    {
        public int putCall;

        public _DMiroliaOptChainEvents_OnPutCallChangedEvent(int putCall)
        {
            this.putCall = putCall;
        }
    }
}
