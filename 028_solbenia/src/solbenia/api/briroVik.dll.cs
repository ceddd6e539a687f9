using System;

namespace solbenia.api
{
	[Serializable]
	public class NoConversionRateException : java.lang.RuntimeException
	{
		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected NoConversionRateException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
