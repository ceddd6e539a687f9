/*
 * Extends Pricing with a listCandleHistory overload that takes an int where Pricing takes
 * Candle.Type; the argument's type picks the overload, and an implementer must supply both.
 */
using System;

namespace solbenia.api.impl
{
	[IKVM.Attributes.Implements(new string[] { "solbenia.api.Pricing" })]
	public interface ServerSidePricing : QuoteEventsProvider, solbenia.api.Pricing
	{
		
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Candle[] listCandleHistory(int p0, int p1, long p2, long p3, int p4);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Candle[] listCandleHistory(int p0, Candle.Type p1, long p2, long p3, int p4);
	}
}
