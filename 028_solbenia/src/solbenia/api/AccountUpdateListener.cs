/*
 * Callbacks pushed to listeners registered through AccountEventsProvider. Each method receives the
 * updated object, except position closes, which arrive as two plain ints with no Position
 * attached.
 */
namespace solbenia.api
{
	public interface AccountUpdateListener
	{
		
		public const string CLSID = "$Id: AccountUpdateListener.java 367 2010-07-13 13:50:21Z kbrown $";

		void onAccountPropertiesUpdate(Account a);

		void onProfileUpdate(solbenia.api.profile.Profile p);

		void onCashBalanceUpdate(CashBalance cb);

		void onPositionUpdate(Position p);

		void onPositionClose(int i1, int i2);

		void onTicketUpdate(Ticket t);

		void onTicketClose(Ticket t);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: AccountUpdateListener.java 367 2010-07-13 13:50:21Z kbrown $";
		}
	}
}
