/*
 * The API's usage example: keeps a market state up to date from the session's quote updates (its
 * listener is ab), so cross rates can be asked of it.
 */
namespace solbenia.api.example
{
	public class ApiUsage : global::java.lang.Object
	{
		private readonly MarketState marketState = new MarketState();

		public ApiUsage(Session session)
		{
			session.addQuoteUpdateListener(new ab(this));
		}

		public virtual MarketState getMarketState()
		{
			return this.marketState;
		}

		internal static MarketState da(ApiUsage usage)
		{
			return usage.marketState;
		}
	}
}
