/*
 * A quote listener that does nothing: subclasses override what they need. dd() is the
 * static-initialisation trigger the decompiled subclasses call.
 */
namespace solbenia.api
{
	public class QuoteUpdateAdapter : global::java.lang.Object, QuoteUpdateListener
	{
		public static void dd()
		{
		}

		public virtual void onQuotesUpdate(Quote[] quotes)
		{
		}
	}
}
