namespace CynoNo.Core
{
    /// <summary>
    /// Source data period.
    /// </summary>
    public enum Period : int
    {
        Undefined = -1, /*!< Not a period */
        Tick = 0,   /*!< Smallest possible period - e.g., milliseconds, micro, nanosecons, etc.*/
        Second = 1, /*!< seconds */
        Minute = 60, /*!< number of seconds in a minute */
        Hour = Minute * 60, /*!< number of seconds in an hour */
        Day = Hour * 24, /*!< number of seconds in a day */
        Week = Day * 7, /*!< number of seconds in a week - this calculation of weekly time period assumes 7-day weeks, not 5-day weeks or other settings */
        Month = Day * 30, /*!< number of seconds in a month - this is fake, won't overflow for next 68 years, and will allow periods from 1 month to 12 months to be equally sized */
    }
}
