/*
 * Read-only view of an account: getters that return ids, flags and a few numeric settings, with no
 * way to change them through this interface.
 */
namespace solbenia.api
{
	public interface IAccount
	{
		
		public const string CLSID = "$Id: IAccount.java 7 2004-10-11 11:14:19Z jdoe $";

		int getAccountId();

		int getOwnerId();

		int getTraderId();

		bool isDisabled();

		bool isLocked();

		int getMarkupPipsNum();

		double getMrp();

		double getInterestRate();

		int getBaseCurrencyId();

		int getLotSize();

		int getMaxDdlVolume();

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: IAccount.java 7 2004-10-11 11:14:19Z jdoe $";
		}
	}
}
