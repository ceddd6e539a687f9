/*
 * Account, instrument, history, swap and alarm queries over RMI, combined with the account event
 * registration inherited from AccountEventsProvider. Several calls exist in numbered generations
 * that return newer types: listAccountDetails, 2 and 3; listAvailableInstruments and
 * listSelectedInstruments against their 2 forms; listOrdersHistory against listOrdersHistory2.
 * Only the first two account-detail forms and listCurrencies are marked obsolete. Every method may
 * throw java.rmi.RemoteException.
 */
using System;

namespace solbenia.api
{
	[IKVM.Attributes.Implements(new string[] { "solbenia.api.AccountEventsProvider" })]
	public interface UserSupport : AccountEventsProvider
	{
		
		public const string CLSID = "$Id: UserSupport.java 200 2007-02-20 15:40:18Z msmith $";

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Instrument2[] listAvailableInstruments2();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Instrument2[] listSelectedInstruments2();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Account[] listAccounts();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        AccountDetails3[] listAccountDetails3();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        int[] changeSelectedInstruments(int[] iarr1, int[] iarr2);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Order[] listOrdersHistory(int i, long l1, long l2);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Transfer[] listTransfersHistory(int i, long l1, long l2);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        Currency[] listCurrencies();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Instrument[] listAvailableInstruments();

		// Resolves one Instrument2 at a time, by int or by string, where the list methods return
		// whole arrays.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Instrument2 resolveInstrumentById(int i);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Instrument2 resolveInstrumentBySymbol(string str);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Instrument[] listSelectedInstruments();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        AccountDetails[] listAccountDetails();


		// The attribute order differs from listAccountDetails above; in C# that has no effect.
		[Obsolete]
        [IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        AccountDetails2[] listAccountDetails2();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        AccountSummary getAccountSummary(int i);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        PositionView[] listPositionViews(int i);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        SwapPoint[] listSwapPoints();

		// Takes one more int argument than listOrdersHistory and returns Order2 rather than Order.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Order2[] listOrdersHistory2(int i1, long l1, long l2, int i2);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Order2[] listLastHistoryOrders2(int i, long l1, long l2);

		// Returns object[], so no element's type is known at compile time and each must be checked
		// before it is cast.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        object[] listQuotesWithTicker(int i);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        double getTicker(int i);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Alarm[] listAlarms();

		// addAlarm returns an int and removeAlarms takes an int array, so removals are done in
		// batches.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        int addAlarm(Alarm a);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        void removeAlarms(int[] iarr);

		// The alarm email is read and replaced as a single string through this pair of methods.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        string getAlarmEmail();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        void updateAlarmEmail(string str);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: UserSupport.java 200 2007-02-20 15:40:18Z msmith $";
		}
	}
}
