namespace CynoNo.Core
{
    /// <summary>
    /// Trade bit.
    /// </summary>
    public enum TradeSignal : int
    {
        NoTrade = 0, /*!< no trade */
        None = NoTrade, /*!< same as NoTrade */
        LongEntry = 1, /*!< long trade entry bit */
        LongExit = -1, /*!< long trade exit bit */
        ShortEntry = 2, /*!< short trade entry bit */
        ShortExit = -2, /*!< short trade exit bit */
    }
}
