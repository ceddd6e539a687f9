namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// The expert adviser's result: the best predictor and strategy, the last forecast, the
    /// strategy's performance and its last advice (a TradeSignal value).
    /// </summary>
    public class BestStrategy
    {
        public string Algorithm = "";
        public string Strategy = "";
        public double Forecast;
        public double Performance;
        public int Advise;
    }
}
