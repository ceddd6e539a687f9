/*
 * Receives quotes in batches: each onQuotesUpdate call carries an array of the element type
 * Pricing.listQuotes returns.
 */
namespace solbenia.api
{
	public interface QuoteUpdateListener
	{
		
		public const string CLSID = "$Id: QuoteUpdateListener.java 7 2004-10-11 11:14:19Z jdoe $";

		void onQuotesUpdate(Quote[] qarr);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: QuoteUpdateListener.java 7 2004-10-11 11:14:19Z jdoe $";
		}
	}
}
