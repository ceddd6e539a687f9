/*
 * Looks up a minimum fee for each currency id as a double, under the MINIMUM_FEE_PROFILE type
 * code. The key pairs that code with the currency id.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace solbenia.api.profile
{
	public class MinimumFeeProfile : Profile
	{
		[SpecialName]
		public static void ml()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 158, 103
		})]
		public MinimumFeeProfile(Profile profile) : base(profile)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(23)]
		public virtual double getMinimumFee(int currencyId)
		{
			// The second part of the key is a currency id, not an instrument id, as in the two
			// adjustment profiles.
			return getDouble(new PropertyKey(Profile.Type.MINIMUM_FEE_PROFILE.code(), currencyId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(27)]
		public override string toString()
		{
			return new global::java.lang.StringBuffer(256).append(getClass().getName()).append(":  ").append(base.toString()).toString();
		}

		[global::IKVM.Attributes.HideFromJavaAttribute]
		static MinimumFeeProfile()
		{
			Profile.fx();
		}
	}
}
