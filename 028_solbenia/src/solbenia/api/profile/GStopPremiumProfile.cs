/*
 * Reads a whole-number premium for each instrument id from the Profile store, keyed by the
 * GSTOP_PREMIUM_PROFILE type code.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace solbenia.api.profile
{
	public class GStopPremiumProfile : Profile
	{
		[SpecialName]
		public static void mi()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 159, 103
		})]
		public GStopPremiumProfile(Profile profile) : base(profile)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(24)]
		public virtual int getPremium(int instrumentId)
		{
			// Returns an int through getInt, unlike the double lookups in the fee profiles.
			return getInt(new PropertyKey(Profile.Type.GSTOP_PREMIUM_PROFILE.code(), instrumentId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(28)]
		public override string toString()
		{
			return new global::java.lang.StringBuffer(256).append(getClass().getName()).append(":  ").append(base.toString()).toString();
		}

		[global::IKVM.Attributes.HideFromJavaAttribute]
		static GStopPremiumProfile()
		{
			// Static initialization calls Profile.fx once, before the first instance is made or a
			// static member is used.
			Profile.fx();
		}
	}
}
