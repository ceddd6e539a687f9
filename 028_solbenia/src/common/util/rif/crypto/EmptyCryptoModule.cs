/*
 * Acts as a pass-through CryptoModule: encrypt and decrypt hand back the array they were given,
 * unchanged. The constructor is private, so the one shared instance is created by the static
 * initializer and reached through INSTANCE.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace common.util.rif.crypto
{
	[Implements(new string[]{"common.util.rif.crypto.CryptoModule"})]
	public class EmptyCryptoModule : java.lang.Object, CryptoModule
	{
		[LineNumberTable(15)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private EmptyCryptoModule()
			: base()
		{
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void tu()
		{
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static EmptyCryptoModule INSTANCE;

		public virtual string getAlgorithmName()
		{
			return "";
		}

		[Throws(new string[]{"common.util.rif.crypto.CryptoException"})]
		public virtual byte[] encrypt(byte[] input)
		{
			// The same array reference is returned, not a copy, so a caller that changes the
			// result also changes its input.
			return input;
		}

		[Throws(new string[]{"common.util.rif.crypto.CryptoException"})]
		public virtual byte[] decrypt(byte[] encrypted_message)
		{
			return encrypted_message;
		}

		[LineNumberTable(13)]
		static EmptyCryptoModule()
		{
			INSTANCE = new EmptyCryptoModule();
		}
	}
}
