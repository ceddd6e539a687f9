/*
 * Registration point for OrderUpdateListener callbacks; Trading inherits it, so order placement
 * and order events share one object.
 */
namespace solbenia.api
{
	public interface OrderEventsProvider
	{
		
		public const string CLSID = "$Id: OrderEventsProvider.java 7 2004-10-11 11:14:19Z jdoe $";

		void addOrderUpdateListener(OrderUpdateListener oul);

		bool removeOrderUpdateListener(OrderUpdateListener oul);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: OrderEventsProvider.java 7 2004-10-11 11:14:19Z jdoe $";
		}
	}
}
