/*
 * Abstract base for exceptions that subclasses write to and read from storable streams, keeping
 * their message in a protected field that getMessage returns.
 */
using System;
using common.util.storable;
using IKVM.Attributes;

namespace solbenia.api
{
	/// <summary>Abstract super class for all exceptions using the storable
	/// interface.</summary>
	[Serializable]
	[Implements(new string[] { "common.util.storable.Storable" })]
	public abstract class StorableException : java.lang.Exception, Storable
	{
		public const string CLSID = "$Id: StorableException.java 7 2004-10-11 11:14:19Z jdoe $";

		// Stays null after the no-argument constructor; subclasses can assign it directly.
		protected internal string message;

		[Throws(new string[] { "java.io.IOException" })]
		public abstract void restoreObject(StorableInputStream input);

		[Throws(new string[] { "java.io.IOException" })]
		public abstract void storeObject(StorableOutputStream output);

		public abstract int getTypeVersion();

		[LineNumberTable((ushort)23)]
		protected internal StorableException()
		{
		}

		[LineNumberTable(new byte[] { 159, 170, 104, 103 })]
		protected internal StorableException(string message)
		{
			// The text goes only into this field, not to the base constructor, so the getMessage
			// override below is what exposes it.
			this.message = message;
		}

		public override string getMessage()
		{
			return this.message;
		}

		[HideFromJava]
		protected StorableException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
