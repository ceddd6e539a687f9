/*
 * Bundles the six values of a selected option for OnOptionSelected handlers. The constructor
 * copies each argument into the public field of the same name without validation, so strike,
 * put/call, month, year and lParam arrive exactly as passed and stay writable.
 */
namespace AxValreTra
{
    public class _DMiroliaOptChainEvents_OnOptionSelectedEvent
    {
        public string symbol;
        public double dStrike;
        public int putCall;
        public int lExpMonth;
        public int lExpYear;
        public int lParam;

        public _DMiroliaOptChainEvents_OnOptionSelectedEvent(string symbol, double dStrike, int putCall, int lExpMonth, int lExpYear, int lParam)
        {
            this.symbol = symbol;
            this.dStrike = dStrike;
            this.putCall = putCall;
            this.lExpMonth = lExpMonth;
            this.lExpYear = lExpYear;
            this.lParam = lParam;
        }
    }
}
