/*
 * Plain data holder: a profit value and summary, trade and statistics text.
 */
namespace CynoNo.Core
{
    public class TradeReport
    {
        public double Profit;
        public string Summary;
        public string Trades;
        public string Stats;
    }
}
