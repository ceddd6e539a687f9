/*
 * Declares per-instrument bid and offer prices, their absolute and percent changes and the spread,
 * plus checks for whether bids, offers or both arrived.
 */
using java.lang;

namespace solbenia.api.place
{
	public interface QuotationProvider
	{
		bool receivedBids();
		bool receivedOffers();
		bool receivedBidsAndOffers();
		double getBid(int instrumentId);
		double getOffer(int instrumentId);
		float getBidAbsChange(int instrumentId);
        float getBidPercentChange(int instrumentId);
		float getOfferAbsChange(int instrumentId);
        float getOfferPercentChange(int instrumentId);
		float getSpread(int instrumentId);
	}
}
