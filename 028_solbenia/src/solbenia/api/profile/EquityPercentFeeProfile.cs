/*
 * Reads fee percentages from the base Profile's property store. The key is a property id derived
 * from the order type, paired with an instrument id.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace solbenia.api.profile
{
	public class EquityPercentFeeProfile : Profile
	{
		[SpecialName]
		public static void mg()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 160, 103
		})]
		public EquityPercentFeeProfile(Profile profile) : base(profile)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public virtual double getFeePercent(Order.Type type)
		{
			// Uses -1 in place of an instrument id, so this reads a separate key from the one the
			// per-instrument overload reads.
			return getDouble(new PropertyKey(Profile.feePropertyIdByOrderType(type), -1));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(32)]
		public virtual double getFeePercent(Order.Type type, int instrumentId)
		{
			return getDouble(new PropertyKey(Profile.feePropertyIdByOrderType(type), instrumentId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(36)]
		public override string toString()
		{
			return new global::java.lang.StringBuffer(256).append(getClass().getName()).append(":  ").append(base.toString()).toString();
		}

		[global::IKVM.Attributes.HideFromJavaAttribute]
		static EquityPercentFeeProfile()
		{
			// Runs once, before this class is first used, so Profile.fx is called before any
			// instance exists.
			Profile.fx();
		}
	}
}
