/*
 * The Aura helpers of the add-on indicators, on the host's script base: forecasts of the forecast engine (008's
 * Solver) on the chart's bars, given to it as 010's Table (the bar time and five prices, the indicator's price type
 * first, which the engine forecasts). The value at a bar is the forecast of the next bar made at that bar: a
 * calculation on all the bars gives it for every bar, each from the bars before; a forecast on a period takes the
 * latest Period bars alone.
 */
namespace VeltaLia.Indicator
{
    using System;
    using System.Data;
    using CynoNo.Forecast.Engine;
    using VeltaLia.Cbi;
    using VeltaLia.Data;

    public partial class Indicator : IndicatorBase
    {
        CynoNo.Ninja.Table auraTable;
        DataTable auraOutput, auraVariance;
        string auraModel, auraParam;

        // The algorithms an indicator can plot: the forecast engine's predictors.
        public static string[] AuraAlgorithms()
        {
            return Solvers.PredictorNames();
        }

        protected void AuraInit()
        {
            auraTable = new CynoNo.Ninja.Table(this);
        }

        // The bars the algorithm needs: Period, or the algorithm's shortest input when Period is 0 or shorter.
        protected int CheckInputLenght(string algorithm, int period)
        {
            int min = Solver.MinInputLen(algorithm);
            if (period > 0 && period < min)
                Log("AuraEngine: " + algorithm + " needs a period of at least " + min, LogLevel.Warning);
            return Math.Max(period, min);
        }

        protected bool CheckAlgorithmName(string algorithm)
        {
            if (Array.IndexOf(AuraAlgorithms(), algorithm) >= 0)
                return true;
            Log("AuraEngine: unknown algorithm " + algorithm, LogLevel.Error);
            return false;
        }

        // The forecast of the next bar from the latest period bars (0: all), 0 when there are too few.
        protected double AuraForecast(string algorithm, int period)
        {
            DataTable data = null, output = null, variance = null;
            string model = null, param = null;
            if (period > 0 ? !new CynoNo.Ninja.Table(this).GetData(ref data, period) : !auraTable.GetData(ref data))
                return 0;
            if (!Solver.CalculateForecasts(algorithm, 1, data, ref output, ref variance, ref model, ref param))
                return 0;
            return Forecast(output, data.Rows.Count);
        }

        // The series gets each bar's forecast.
        protected void AuraForecasts(ref DataSeries series, string algorithm)
        {
            DataTable data = null;
            auraTable.GetData(ref data);
            if (!Solver.CalculateForecasts(algorithm, 1, data, ref auraOutput, ref auraVariance, ref auraModel, ref auraParam))
                return;
            for (int row = 0; row <= data.Rows.Count; row++)
                if (Forecast(auraOutput, row) != 0)
                    series.Set(CurrentBar - row, Forecast(auraOutput, row));
        }

        // The forecasts of the latest count bars, the current one first.
        protected double[] AuraForecasts(string algorithm, int count)
        {
            DataTable data = null;
            auraTable.GetData(ref data);
            if (!Solver.CalculateForecasts(algorithm, 1, data, ref auraOutput, ref auraVariance, ref auraModel, ref auraParam))
                return new double[0];
            double[] values = new double[Math.Min(count, data.Rows.Count + 1)];
            for (int i = 0; i < values.Length; i++)
                values[i] = Forecast(auraOutput, data.Rows.Count - i);
            return values;
        }

        protected double Round(double value, double step)
        {
            return step > 0 ? Math.Round(value / step) * step : value;
        }

        // Row 0 of the table is bar 1, so the forecast row r, of the bar after bar r, is bar r's value.
        static double Forecast(DataTable output, int row)
        {
            double value = Convert.ToDouble(output.Rows[row][1]);
            return double.IsNaN(value) || double.IsInfinity(value) ? 0 : value;
        }
    }
}
