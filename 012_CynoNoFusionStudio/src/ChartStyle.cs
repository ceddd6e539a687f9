namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// How prices are drawn; stored as Chart.ChartType (0..2).
    /// </summary>
    public enum ChartStyle
    {
        Line = 0,
        Bar = 1,
        Candle = 2
    }
}
