/*
 * The Aura helpers of the add-on strategy, on the host's strategy base: the cached forecast indicator of given
 * parameters on the strategy's bars (made once, then run by the host with the strategy), and the orders that carry
 * out an advise of CynoNo.Ninja.Strategy.Advise.
 */
namespace VeltaLia.Strategy
{
    using System.Collections.Generic;
    using VeltaLia.Data;

    public partial class Strategy : StrategyBase
    {
        readonly List<VeltaLia.Indicator.AuraIndicatorCache> auraIndicators = new List<VeltaLia.Indicator.AuraIndicatorCache>();

        protected IDataSeries AuraIndicatorCache(string algorithm, int period, double roundTo)
        {
            foreach (VeltaLia.Indicator.AuraIndicatorCache cached in auraIndicators)
                if (cached.Algorithm == algorithm && cached.Period == period && cached.RoundTo == roundTo)
                    return cached.Value;
            VeltaLia.Indicator.AuraIndicatorCache indicator = new VeltaLia.Indicator.AuraIndicatorCache();
            indicator.Algorithm = algorithm;
            indicator.Period = period;
            indicator.RoundTo = roundTo;
            auraIndicators.Add(indicator);
            return AddIndicator(indicator).Value;
        }

        // advise[1] (the exit of the position held, before a reversal) first, then advise[0]
        protected void AuraTrade(int[] advise)
        {
            for (int i = advise.Length - 1; i >= 0; i--)
            {
                if (advise[i] == CynoNo.Ninja.Strategy.LONG_ENTRY) EnterLong();
                if (advise[i] == CynoNo.Ninja.Strategy.LONG_EXIT) ExitLong();
                if (advise[i] == CynoNo.Ninja.Strategy.SHORT_ENTRY) EnterShort();
                if (advise[i] == CynoNo.Ninja.Strategy.SHORT_EXIT) ExitShort();
            }
        }
    }
}
