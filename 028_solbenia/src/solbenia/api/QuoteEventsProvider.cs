/*
 * Registration point for QuoteUpdateListener callbacks; Pricing inherits it, so quote queries and
 * quote pushes come from the same object.
 */
namespace solbenia.api
{
	public interface QuoteEventsProvider
	{
		
		public const string CLSID = "$Id: QuoteEventsProvider.java 7 2004-10-11 11:14:19Z jdoe $";

		void addQuoteUpdateListener(QuoteUpdateListener qul);

		bool removeQuoteUpdateListener(QuoteUpdateListener qul);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: QuoteEventsProvider.java 7 2004-10-11 11:14:19Z jdoe $";
		}
	}
}
