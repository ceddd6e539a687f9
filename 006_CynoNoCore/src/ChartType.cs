namespace CynoNo.Core
{
    /// <summary>
    /// How a chart draws prices, stored as an integer with the chart (the Studio reads 0 line, 1 bar, 2 candle stick).
    /// </summary>
    public enum ChartType : int
    {
        StockCandleStick = 2 /*!< candle sticks */
    }
}
