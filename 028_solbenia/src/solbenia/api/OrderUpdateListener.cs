/*
 * Order lifecycle callbacks: issue, parameter change, fill, and the pending and working
 * transitions pass the full Order, while rejects and cancels pass only a long, the type Trading's
 * issue methods return.
 */
namespace solbenia.api
{
	public interface OrderUpdateListener
	{
		
		public const string CLSID = "$Id: OrderUpdateListener.java 95 2006-02-22 10:24:59Z msmith $";

		void onOrderIssue(Order o);

		void onOrderParamsChange(Order o);

		void onOrderFill(Order o);

		void onOrderBecamePending(Order o);

		void onOrderBecameWorking(Order o);

		void onOrderReject(long l);

		void onOrderCancel(long l);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: OrderUpdateListener.java 95 2006-02-22 10:24:59Z msmith $";
		}
	}
}
