/*
 * Unchecked exception for when no rate converts one Currency into another. Its message names both,
 * as in "no conversion rate from A to B".
 */
using System;

namespace solbenia.api
{
	[Serializable]
	public class NoConversionRateException : java.lang.RuntimeException
	{
		public NoConversionRateException(Currency source, Currency target) : base("no conversion rate from " + source + " to " + target)
		{
		}

		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected NoConversionRateException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
