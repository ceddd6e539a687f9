/*
 * Registration point for AccountUpdateListener callbacks: add returns nothing, while remove
 * returns a bool the caller can check.
 */
namespace solbenia.api
{
	public interface AccountEventsProvider
	{
		
		public const string CLSID = "$Id: AccountEventsProvider.java 7 2004-10-11 11:14:19Z jdoe $";

		void addAccountUpdateListener(AccountUpdateListener aul);

		bool removeAccountUpdateListener(AccountUpdateListener aul);

		/// <summary>
		/// Holds CLSID again for .NET callers; keep both strings identical.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: AccountEventsProvider.java 7 2004-10-11 11:14:19Z jdoe $";
		}
	}
}
