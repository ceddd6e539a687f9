/*
 * Pairs a symbol string with the bMouse flag for OnSymbolItemChanged handlers, storing both
 * exactly as passed.
 */
namespace AxValreTra
{
    public class _DMiroliaBasketEvents_OnSymbolItemChangedEvent
    {
        public string symbol;
        public bool bMouse;

        public _DMiroliaBasketEvents_OnSymbolItemChangedEvent(string symbol, bool bMouse)
        {
            this.symbol = symbol;
            this.bMouse = bMouse;
        }
    }
}
