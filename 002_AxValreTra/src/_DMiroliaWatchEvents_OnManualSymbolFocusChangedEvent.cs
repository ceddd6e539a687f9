/*
 * Carries the symbol string to OnManualSymbolFocusChanged handlers through one public mutable
 * field.
 */
namespace AxValreTra
{
    public class _DMiroliaWatchEvents_OnManualSymbolFocusChangedEvent
    {
        public string symbol;

        public _DMiroliaWatchEvents_OnManualSymbolFocusChangedEvent(string symbol)
        {
            this.symbol = symbol;
        }
    }
}
