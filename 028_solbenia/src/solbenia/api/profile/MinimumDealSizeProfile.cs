/*
 * Reads the minimum deal size for an instrument id as an int, keyed by the
 * MINIMUM_DEAL_SIZE_PROFILE type code.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace solbenia.api.profile
{
	public class MinimumDealSizeProfile : Profile
	{
		[SpecialName]
		public static void mk()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 158, 103
		})]
		public MinimumDealSizeProfile(Profile profile) : base(profile)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(23)]
		public virtual int getMinimumDealSize(int instrumentId)
		{
			return getInt(new PropertyKey(Profile.Type.MINIMUM_DEAL_SIZE_PROFILE.code(), instrumentId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(27)]
		public override string toString()
		{
			// Output is the runtime class name, a colon and two spaces, then the base Profile's
			// own string.
			return new global::java.lang.StringBuffer(256).append(getClass().getName()).append(":  ").append(base.toString()).toString();
		}

		[global::IKVM.Attributes.HideFromJavaAttribute]
		static MinimumDealSizeProfile()
		{
			// Class initialization calls Profile.fx once, before this type is first used.
			Profile.fx();
		}
	}
}
