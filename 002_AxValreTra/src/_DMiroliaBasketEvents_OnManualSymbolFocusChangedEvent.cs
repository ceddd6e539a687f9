/*
 * Carries one symbol string to OnManualSymbolFocusChanged handlers; the constructor stores it
 * unchanged, null included.
 */
namespace AxValreTra
{
    public class _DMiroliaBasketEvents_OnManualSymbolFocusChangedEvent
    {
        public string symbol;

        public _DMiroliaBasketEvents_OnManualSymbolFocusChangedEvent(string symbol)
        {
            this.symbol = symbol;
        }
    }
}
