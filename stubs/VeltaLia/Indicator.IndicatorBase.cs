// Stand-in for the host's script base (VeltaLia.Indicator): what an indicator or strategy sees of its bars (Time, Open,
// High, Low, Close, Volume, Input by PriceType; CurrentBar, Count, Historical, FirstTickOfBar), its plots and their
// values, its settings, Print and Log; and the host's way of running it. SetUp puts the script on bars: Initialize,
// then OnBarUpdate for each bar of history, oldest first, all but the last (still forming) one when CalculateOnBarClose.
// Then each new bar runs it for the bar just closed (CalculateOnBarClose) or for the new one, and each tick for the
// forming bar unless CalculateOnBarClose. An indicator a script uses (AddIndicator) runs on the script's bars, before it.
namespace VeltaLia.Indicator
{
    using System;
    using System.Collections.Generic;
    using VeltaLia.Cbi;
    using VeltaLia.Data;
    using VeltaLia.Gui.Chart;

    public abstract class IndicatorBase
    {
        readonly List<IndicatorBase> indicators = new List<IndicatorBase>();
        DataSeries[] values = new DataSeries[0];

        protected IndicatorBase()
        {
            CalculateOnBarClose = true;
            PriceType = PriceType.Close;
            BarsRequired = 20;
            Time = new TimeSeries(this);
            Open = new PriceSeries(this, i => Bars.Opens[i]);
            High = new PriceSeries(this, i => Bars.Highs[i]);
            Low = new PriceSeries(this, i => Bars.Lows[i]);
            Close = new PriceSeries(this, i => Bars.Closes[i]);
            Volume = new PriceSeries(this, i => Bars.Volumes[i]);
            Input = new PriceSeries(this, Price);
        }

        public Bars Bars { get; private set; }
        public Instrument Instrument { get { return Bars == null ? null : Bars.Instrument; } }
        public int CurrentBar { get; private set; }
        public int Count { get { return Bars.Count; } }
        public bool Historical { get; private set; }
        public bool FirstTickOfBar { get; private set; }

        public TimeSeries Time { get; private set; }
        public IDataSeries Open { get; private set; }
        public IDataSeries High { get; private set; }
        public IDataSeries Low { get; private set; }
        public IDataSeries Close { get; private set; }
        public IDataSeries Volume { get; private set; }
        public IDataSeries Input { get; private set; }

        public bool CalculateOnBarClose { get; set; }
        public bool Overlay { get; set; }
        public bool PriceTypeSupported { get; set; }
        public bool PaintPriceMarkers { get; set; }
        public int BarsRequired { get; set; }
        public PriceType PriceType { get; set; }

        public DataSeries[] Values { get { return values; } }
        public DataSeries Value { get { return values[0]; } }

        protected virtual void Initialize() { }
        protected virtual void OnBarUpdate() { }
        public virtual void Dispose() { }

        public void Add(Plot plot)
        {
            Array.Resize(ref values, values.Length + 1);
            values[values.Length - 1] = new DataSeries(this);
        }

        // the host's output window and log
        public void Print(string text)
        {
            Console.WriteLine(text);
        }

        public void Log(string message, LogLevel level)
        {
            Console.WriteLine(level + ": " + message);
        }

        // the host: a script put on a chart's bars
        public void SetUp(Bars bars)
        {
            Bars = bars;
            Initialize();
            Historical = FirstTickOfBar = true;
            for (int bar = 0; bar < bars.Count - (CalculateOnBarClose ? 1 : 0); bar++)
                Update(bar);
            Historical = false;
            bars.Scripts.Add(this);
        }

        // the host: an indicator that this script uses, caught up to the bar being updated
        protected T AddIndicator<T>(T indicator) where T : IndicatorBase
        {
            indicator.Bars = Bars;
            indicator.Initialize();
            for (int bar = 0; bar <= CurrentBar; bar++)
                indicator.Update(bar, Historical, FirstTickOfBar);
            indicators.Add(indicator);
            return indicator;
        }

        internal void Run(bool newBar)
        {
            FirstTickOfBar = newBar;
            if (!CalculateOnBarClose)
                Update(Count - 1);
            else if (newBar && Count > 1)
                Update(Count - 2);
        }

        protected virtual void Update(int bar)
        {
            CurrentBar = bar;
            foreach (IndicatorBase indicator in indicators)
                indicator.Update(bar, Historical, FirstTickOfBar);
            OnBarUpdate();
        }

        void Update(int bar, bool historical, bool firstTick)
        {
            Historical = historical;
            FirstTickOfBar = firstTick;
            Update(bar);
        }

        double Price(int bar)
        {
            switch (PriceType)
            {
                case PriceType.Open: return Bars.Opens[bar];
                case PriceType.High: return Bars.Highs[bar];
                case PriceType.Low: return Bars.Lows[bar];
                case PriceType.Median: return (Bars.Highs[bar] + Bars.Lows[bar]) / 2;
                case PriceType.Typical: return (Bars.Highs[bar] + Bars.Lows[bar] + Bars.Closes[bar]) / 3;
                default: return Bars.Closes[bar];
            }
        }
    }
}
