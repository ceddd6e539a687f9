/*
 * Extends Trading with an issueOrder overload that takes strings in place of Order.Operation
 * values. It also redeclares Trading's issueOrder, closeAtMarket and closePositionsAtMarket, so
 * one implementing method satisfies both interfaces.
 */
namespace solbenia.api.impl
{
	[IKVM.Attributes.Implements(new string[] { "solbenia.api.Trading" })]
	public interface ServerSideTrading : OrderEventsProvider, Trading
	{
		
		// Differs from the next overload only in taking a string rather than an Order.Operation as
		// the second and fourth arguments.
		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long issueOrder(Order p0, string p1, double p2, string p3, double p4, bool p5);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long issueOrder(Order p0, Order.Operation p1, double p2, Order.Operation p3, double p4, bool p5);

		long issueOrder(Order2 p0, Order2 p1, Order2 p2, bool p3);

		[IKVM.Attributes.Throws(new string[] { "solbenia.api.OrderException", "java.rmi.RemoteException" })]
        long closeAtMarket(int p0, int p1);

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        java.util.Hashtable closePositionsAtMarket(int p0, int[] p1);
	}
}
