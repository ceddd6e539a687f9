namespace CynoNo.Core
{
    /// <summary>
    /// Back-test result is explained here.
    /// </summary>
    public struct BackTest
    {
        public double Profit; /*!< profit percentage or net earnings */

        public double dBeginDate; /*!< beginning of the back test interval; zero or negative: from the first bar */

        public double dEndDate; /*!< end of the back test interval; zero or negative: till the last bar */

        public int iBeginJul; /*!< beginning in Julian days, used only if dBeginDate is zero */

        public int iEndJul; /*!< end in Julian days, used only if dEndDate is zero */

        public int iReportType; /*!< trading mode: 1 Holmes, 2 Expert, 4 Pro */
    }
}
