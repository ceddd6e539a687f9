/*
 * The currencies an account or an instrument is in, as an enumeration: only the code travels in a
 * stream, find turns it back into the shared instance. MAJOR_CURRENCY is the one cross rates go through.
 */
using System;
using System.Runtime.Serialization;

namespace solbenia.api
{
	[Serializable]
	public sealed class Currency : com.velvator.enum11.Enumerable
	{
		public static readonly Currency USD = new Currency(1, "USD");
		public static readonly Currency EUR = new Currency(2, "EUR");
		public static readonly Currency GBP = new Currency(3, "GBP");
		public static readonly Currency JPY = new Currency(4, "JPY");
		public static readonly Currency CHF = new Currency(5, "CHF");
		public static readonly Currency AUD = new Currency(6, "AUD");
		public static readonly Currency CAD = new Currency(7, "CAD");
		public static readonly Currency NZD = new Currency(8, "NZD");

		public static readonly Currency MAJOR_CURRENCY = USD;

		private Currency(int code, string name)
			: base(code, name)
		{
		}

		private Currency(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public static Currency find(int code)
		{
			return (Currency)findByCode(ikvm.@internal.ClassLiteral<Currency>.Value, code);
		}
	}
}
