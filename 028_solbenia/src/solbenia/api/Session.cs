/*
 * Top-level client handle for one connection: it inherits every provider and query interface, and
 * also hands out Pricing, Trading, UserSupport and Messaging views through getters. A session
 * begins with start, either with a LoginRequest that yields a LoginContext or with no argument,
 * and ends with close; isActive and getUrl report on it. The long run of obsolete members
 * redeclares methods the sub-interfaces already carry, so one implementing method satisfies both.
 * Calls made through a Session reference raise obsolete warnings. Notice of session-state
 * invalidation arrives through the SessionEventsProvider listeners.
 */
using System;

namespace solbenia.api
{
	[IKVM.Attributes.Implements(new string[] { "solbenia.api.SessionEventsProvider", "solbenia.api.Pricing", "solbenia.api.Trading", "solbenia.api.UserSupport", "solbenia.api.Messaging" })]
	public interface Session : SessionEventsProvider, QuoteEventsProvider, Pricing, OrderEventsProvider, Trading, AccountEventsProvider, UserSupport, MessageEventsProvider, Messaging
	{
		
		public const string CLSID = "$Id: Session.java 203 2007-03-23 13:21:45Z msmith $";

		UserSupport getUserSupport();

		Pricing getPricing();

		Trading getTrading();

		Messaging getMessaging();

		// Both start overloads declare VersionException and LoginException as well as
		// RemoteException; C# does not enforce the Throws attribute, so callers must catch these
		// Java exceptions themselves.
		[IKVM.Attributes.Throws(new string[] { "solbenia.api.VersionException", "solbenia.api.LoginException", "java.rmi.RemoteException" })]
        LoginContext start(LoginRequest lr);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        void close();

		string getUrl();

		// Unlike start(LoginRequest), this overload returns no LoginContext.
		[IKVM.Attributes.Throws(new string[] { "solbenia.api.VersionException", "solbenia.api.LoginException", "java.rmi.RemoteException" })]
        void start();

		bool isActive();

		// Same signature as Pricing.listQuotes; the Obsolete mark applies only when the call goes
		// through Session, so calling it through getPricing() raises no warning.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        Quote[] listQuotes();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        java.util.Hashtable listLastTicks(int[] iarr, int i);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        Candle[] listCandleHistory(int i1, Candle.Type ct, long l1, long l2, int i2);

		// These two overloads match Trading's obsolete issueOrder forms; Trading's newer issue
		// methods are not redeclared here, so calling them through Session raises no warning.
		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        
		[Obsolete]
        long issueOrder(Order o);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        
		[Obsolete]
        long issueOrder(Order o, Order.Operation oo1, double d1, Order.Operation oo2, double d2, bool b);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        
		[Obsolete]
        void cancelOrder(long l);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        
		[Obsolete]
        void modifyOrder(long l1, double d, long l2);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        Order[] listIncompleteOrders(int i1, int i2);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        Order[] listOrdersHistory(int i, long l1, long l2);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        Transfer[] listTransfersHistory(int i, long l1, long l2);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        Currency[] listCurrencies();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        Instrument[] listAvailableInstruments();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        Instrument[] listSelectedInstruments();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        int[] changeSelectedInstruments(int[] iarr1, int[] iarr2);

		// Session redeclares listAccountDetails and listAccountDetails2 but not UserSupport's
		// listAccountDetails3, which stays callable without a warning.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        Account[] listAccounts();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        AccountDetails[] listAccountDetails();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        
		[Obsolete]
        AccountDetails2[] listAccountDetails2();

		// Listener registration is redeclared here as obsolete; the same add and remove methods on
		// the provider interfaces carry no Obsolete mark.
		[Obsolete]
        void addAccountUpdateListener(AccountUpdateListener aul);

		[Obsolete]
        bool removeAccountUpdateListener(AccountUpdateListener aul);

		[Obsolete]
        void addQuoteUpdateListener(QuoteUpdateListener qul);

		[Obsolete]
        bool removeQuoteUpdateListener(QuoteUpdateListener qul);

		[Obsolete]
        void addOrderUpdateListener(OrderUpdateListener oul);

		[Obsolete]
        bool removeOrderUpdateListener(OrderUpdateListener oul);

		[Obsolete]
        void addMessageUpdateListener(MessageUpdateListener mul);

		[Obsolete]
        bool removeMessageUpdateListener(MessageUpdateListener mul);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: Session.java 203 2007-03-23 13:21:45Z msmith $";
		}
	}
}
