/*
 * Reads per-instrument double values from a profile, each stored under a key built from the
 * MRP_PROFILE type code and an instrument id.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace solbenia.api.profile
{
	public class MRPProfile : Profile
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void ga()
		{
		}

		[LineNumberTable(23)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double getMRP(int instrumentId)
		{
			// Pairing the type code with instrumentId gives each instrument its own entry, fetched
			// via the inherited getDouble.
			return this.getDouble(new PropertyKey(Profile.Type.MRP_PROFILE.code(), instrumentId));
		}

		[LineNumberTable(new byte[]
		{
			159,
			158,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MRPProfile(Profile profile) : base(profile)
		{
		}

		[LineNumberTable(27)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Yields the runtime class name, a colon and two spaces, then the base text.
			return new StringBuffer().append(this.getClass().getName()).append(":  ").append(base.toString()).toString();
		}

		[HideFromJava]
		static MRPProfile()
		{
			Profile.fx();
		}
	}
}
