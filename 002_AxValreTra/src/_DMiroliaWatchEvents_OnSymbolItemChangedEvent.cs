/*
 * Carries a symbol string and the bMouse flag to OnSymbolItemChanged handlers; the constructor
 * takes symbol first.
 */
namespace AxValreTra
{
    public class _DMiroliaWatchEvents_OnSymbolItemChangedEvent
    {
        public bool bMouse;
        public string symbol;

        public _DMiroliaWatchEvents_OnSymbolItemChangedEvent(string symbol, bool bMouse)
        {
            this.symbol = symbol;
            this.bMouse = bMouse;
        }
    }
}
