/*
 * Checked failure that Invoker throws when a remote call cannot be resolved or the reflective call
 * itself breaks. Exceptions thrown by the target become error replies instead. The constructors
 * pass the message and cause through to NestingException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using com.talviren.util;
using common.util.rif;
using IKVM.Attributes;
using IKVM.Runtime;

namespace common.util.rif
{
	[Serializable]
	public class InvocationFailure : NestingException
	{
		[LineNumberTable(new byte[] { 159, 157, 102 }), MethodImpl(MethodImplOptions.NoInlining)]
		public InvocationFailure()
		{
		}

		[LineNumberTable(new byte[] { 159, 161, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
		public InvocationFailure(string s)
		: base(s)
		{
		}

		[LineNumberTable(new byte[] { 159, 165, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
		public InvocationFailure(Exception throwable)
		: base(throwable)
		{
		}

		[LineNumberTable(new byte[] { 159, 169, 104 }), MethodImpl(MethodImplOptions.NoInlining)]
		public InvocationFailure(string s, Exception throwable)
		: base(s, throwable)
		{
		}

		/// <summary>
		/// Serialization constructor that restores the exception when it is deserialized.
		/// </summary>
		[HideFromJava]
		protected InvocationFailure(SerializationInfo info, StreamingContext context)
		: base(info, context)
		{
		}
	}
}
