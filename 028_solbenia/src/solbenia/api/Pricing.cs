/*
 * Market-data queries over RMI, combined with the quote push registration inherited from
 * QuoteEventsProvider; every query may throw java.rmi.RemoteException.
 */
using System;

namespace solbenia.api
{
	[IKVM.Attributes.Implements(new string[] { "solbenia.api.QuoteEventsProvider" })]
	public interface Pricing : QuoteEventsProvider
	{
		
		public const string CLSID = "$Id: Pricing.java 196 2007-02-13 10:26:44Z msmith $";

		// Returns a raw java.util.Hashtable, so keys and values come back untyped and the caller
		// must cast them.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        java.util.Hashtable listLastTicks(int[] iarr, int i);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Candle[] listCandleHistory(int i1, Candle.Type ct, long l1, long l2, int i2);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Quote[] listQuotes();

		// Returns a raw byte array and leaves decoding it to the caller.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        byte[] requestChart(int i1, int i2, int i3, int i4, int i5, Indicator i6);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Fundamental[] listFundamentals();

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: Pricing.java 196 2007-02-13 10:26:44Z msmith $";
		}
	}
}
