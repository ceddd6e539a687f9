/*
 * Places, modifies, cancels and closes orders over RMI, and inherits order event registration from
 * OrderEventsProvider. The issue methods return a long, the same type cancelOrder and modifyOrder
 * take as their first argument and the type OrderUpdateListener reports on reject or cancel.
 * Order-based and Order2-based methods exist side by side, and the Order-based issueOrder
 * overloads are obsolete.
 */
using System;

namespace solbenia.api
{
	[IKVM.Attributes.Implements(new string[] { "solbenia.api.OrderEventsProvider" })]
	public interface Trading : OrderEventsProvider
	{
		
		public const string CLSID = "$Id: Trading.java 369 2010-07-14 15:29:19Z kbrown $";

		// Takes the same parameters as listIncompleteOrders2; only the element type of the result
		// differs, Order here and Order2 there.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Order[] listIncompleteOrders(int i1, int i2);

		// These four methods share one signature, so swapping one for another still compiles; the
		// method name alone decides which order kind is sent.
		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long issueDirectDealOrder(int i1, int i2, Order.Operation oo, int i3, double d);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long issueStopOrder(int i1, int i2, Order.Operation oo, int i3, double d);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long issueLimitOrder(int i1, int i2, Order.Operation oo, int i3, double d);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long issueMarketOrder(int i1, int i2, Order.Operation oo, int i3, double d);

		// Takes three Operation and double pairs plus a bool, where issueOCOPair takes two pairs;
		// the pairs are positional, so their order matters.
		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long issueParentAndContingents(int i1, Order.Type ot, int i2, int i3, Order.Operation oo1, double d1, Order.Operation oo2, double d2, Order.Operation oo3, double d3, bool b);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long issueOCOPair(int i1, int i2, int i3, Order.Operation oo1, double d1, Order.Operation oo2, double d2);

		[Obsolete]
        [IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long issueOrder(Order o);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        [Obsolete]
        long issueOrder(Order o, Order.Operation oo1, double d1, Order.Operation oo2, double d2, bool b);

		// The issueOrder form without an Obsolete mark: three Order2 values and a bool.
		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long issueOrder(Order2 o1, Order2 o2, Order2 o3, bool b);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long closeAtMarket(int i1, int i2);

		// Declares only RemoteException, unlike closeAtMarket, which also declares OrderException;
		// its result is an untyped Hashtable that callers must cast.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        java.util.Hashtable closePositionsAtMarket(int i, int[] iarr);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        void cancelOrder(long l);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        void modifyOrder(long l1, double d, long l2);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Order2[] listIncompleteOrders2(int i1, int i2);

		// Returns nothing, whereas closeAtMarket, with the same pair of ints, returns a long.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException", "solbenia.api.OrderException" })]
        void closeTicketAtMarket(int i1, int i2);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: Trading.java 369 2010-07-14 15:29:19Z kbrown $";
		}
	}
}
