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
        NoSignal = NoTrade, /*!< names of other versions for the same bits */
        Long = LongEntry,
        LongClose = LongExit,
        Short = ShortEntry,
        ShortClose = ShortExit,
        LONG_ENTRY = LongEntry,
        LONG_EXIT = LongExit,
        SHORT_ENTRY = ShortEntry,
        SHORT_EXIT = ShortExit,
        Buy = LongEntry,
        Sell = ShortEntry,
    }
}
