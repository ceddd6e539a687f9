/*
 * Three ways to treat weekend candles: hide them, show them, or merge them into the next week.
 */
namespace Ralvotor.QuotesMgr
{
    public enum WeekendCandleMode
	{
		WeekendCandleHide,
		WeekendCandleShow,
		WeekendCandleMergeToNextWeek
	}
}
