// Stand-in for the host's bars (VeltaLia.Data): the bars of an instrument at a period, oldest first, as a chart holds
// them. The bars added before a script is set up on them (IndicatorBase.SetUp) are its history; each bar added after
// that is a new real-time bar and each Tick a trade in the last one, and the scripts set up on the bars are run for it.
namespace VeltaLia.Data
{
    using System;
    using System.Collections.Generic;
    using VeltaLia.Cbi;
    using VeltaLia.Indicator;

    public class Bars
    {
        internal readonly List<DateTime> Times = new List<DateTime>();
        internal readonly List<double> Opens = new List<double>(), Highs = new List<double>(), Lows = new List<double>(),
                                       Closes = new List<double>(), Volumes = new List<double>();
        internal readonly List<IndicatorBase> Scripts = new List<IndicatorBase>();

        public Bars(Instrument instrument, Period period)
        {
            Instrument = instrument;
            Period = period;
        }

        public Instrument Instrument { get; private set; }
        public Period Period { get; private set; }
        public int Count { get { return Times.Count; } }

        public void Add(DateTime time, double open, double high, double low, double close, double volume)
        {
            Times.Add(time);
            Opens.Add(open); Highs.Add(high); Lows.Add(low); Closes.Add(close); Volumes.Add(volume);
            foreach (IndicatorBase script in Scripts.ToArray())
                script.Run(true);
        }

        public void Tick(double price, double volume)
        {
            int last = Count - 1;
            Closes[last] = price;
            Highs[last] = Math.Max(Highs[last], price);
            Lows[last] = Math.Min(Lows[last], price);
            Volumes[last] += volume;
            foreach (IndicatorBase script in Scripts.ToArray())
                script.Run(false);
        }
    }

    public class Period
    {
        public Period(PeriodType id, int value)
        {
            Id = id;
            Value = value;
        }

        public PeriodType Id { get; private set; }
        public int Value { get; private set; }
    }

    public enum PeriodType { Tick, Volume, Range, Second, Minute, Day, Week, Month, Year }

    public enum PriceType { Close, High, Low, Median, Open, Typical }
}
