/*
 * Reads an integer contract size for each instrument from the profile data it is built from.
 */
using System.Runtime.CompilerServices;

namespace solbenia.api.profile
{
	public class ContractSizeProfile : global::solbenia.api.profile.Profile
	{
		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContractSizeProfile(global::solbenia.api.profile.Profile profile)
			: base(profile)
		{
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getContractSize(int instrumentId)
		{
			// The key pairs the contract-size type code with instrumentId, so the same id under
			// another type code is a different key.
			return this.getInt(new global::solbenia.api.profile.PropertyKey(global::solbenia.api.profile.Profile.Type.CONTRACT_SIZE_PROFILE.code(), instrumentId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Output is the class name, then a colon and two spaces, then the base text.
			return new global::java.lang.StringBuffer().append(this.getClass().getName()).append(":  ").append(base.toString()).toString();
		}

		#endregion
	}
}
