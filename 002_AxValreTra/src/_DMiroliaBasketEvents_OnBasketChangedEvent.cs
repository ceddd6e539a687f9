/*
 * Carries the new basket string to OnBasketChanged handlers, stored exactly as given.
 */
namespace AxValreTra
{
    public class _DMiroliaBasketEvents_OnBasketChangedEvent
    {
        public string newBasket;

        public _DMiroliaBasketEvents_OnBasketChangedEvent(string newBasket)
        {
            this.newBasket = newBasket;
        }
    }
}
