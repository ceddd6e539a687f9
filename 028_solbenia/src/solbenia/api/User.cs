/*
 * The user a login context belongs to; only the user's type travels (LoginContext), as its code.
 */
using System;
using System.Runtime.Serialization;

namespace solbenia.api
{
	public class User : java.lang.Object
	{
		[Serializable]
		public sealed class Type : com.velvator.enum11.Enumerable
		{
			public static readonly Type CLIENT = new Type(0, "CLIENT");
			public static readonly Type DEMO = new Type(1, "DEMO");

			private Type(int code, string name) : base(code, name) { }

			private Type(SerializationInfo info, StreamingContext context) : base(info, context) { }

			public static Type find(int code)
			{
				return (Type)findByCode(ikvm.@internal.ClassLiteral<Type>.Value, code);
			}
		}
	}
}
