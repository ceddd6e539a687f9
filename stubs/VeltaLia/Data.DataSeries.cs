// Stand-in for the host's series (VeltaLia.Data): values of a script's bars indexed by bars ago (0 is the bar being
// updated), the prices of its bars (IDataSeries), their times (TimeSeries) and the values a script plots (DataSeries:
// one value per bar, 0 until set).
namespace VeltaLia.Data
{
    using System;
    using System.Collections.Generic;
    using VeltaLia.Indicator;

    public interface IDataSeries
    {
        double this[int barsAgo] { get; }
        int Count { get; }
    }

    public class DataSeries : IDataSeries
    {
        readonly IndicatorBase owner;
        readonly List<double> values = new List<double>();

        public DataSeries(IndicatorBase owner)
        {
            this.owner = owner;
        }

        public int Count { get { return owner.Count; } }

        public double this[int barsAgo]
        {
            get
            {
                int bar = owner.CurrentBar - barsAgo;
                return bar >= 0 && bar < values.Count ? values[bar] : 0;
            }
            set { Set(barsAgo, value); }
        }

        public void Set(double value)
        {
            Set(0, value);
        }

        public void Set(int barsAgo, double value)
        {
            int bar = owner.CurrentBar - barsAgo;
            while (values.Count <= bar)
                values.Add(0);
            values[bar] = value;
        }
    }

    public class TimeSeries
    {
        readonly IndicatorBase owner;

        internal TimeSeries(IndicatorBase owner)
        {
            this.owner = owner;
        }

        public DateTime this[int barsAgo] { get { return owner.Bars.Times[owner.CurrentBar - barsAgo]; } }
        public int Count { get { return owner.Count; } }
    }

    internal class PriceSeries : IDataSeries
    {
        readonly IndicatorBase owner;
        readonly Func<int, double> price;

        internal PriceSeries(IndicatorBase owner, Func<int, double> price)
        {
            this.owner = owner;
            this.price = price;
        }

        public double this[int barsAgo] { get { return price(owner.CurrentBar - barsAgo); } }
        public int Count { get { return owner.Count; } }
    }
}
