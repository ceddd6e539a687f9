/*
 * Implements every OrderUpdateListener callback by logging the event name and its argument at
 * debug level through one shared log4j Category. This makes it either a tracing listener or a base
 * class whose virtual methods a subclass overrides selectively. The static constructor resolves
 * this type's class object through findClass and the lazily built caller ID, caches it in
 * adapterClass and names the logger after it. Callbacks that receive an Order log the order's text
 * form, while rejection and cancellation receive only the numeric order id.
 */
using System;

namespace solbenia.api
{
	public class OrderUpdateAdapter : java.lang.Object, OrderUpdateListener
	{
		/// <summary>
		/// Set once by the static constructor, so every callback can use it without a null check.
		/// </summary>
		private static org.apache.log4j.Category log;
		
		internal static java.lang.Class adapterClass;

		private static ikvm.@internal.CallerID callerID;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(17)]
		public OrderUpdateAdapter() : base()
		{
		}
		
		/// <summary>
		/// Turns a missing class into NoClassDefFoundError; the static constructor relies on this,
		/// so a failed lookup stops type initialisation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(18)]
		internal static java.lang.Class findClass(System.String className)
		{
			try
			{
				return java.lang.Class.forName(className, getCallerID());
			}
			catch (java.lang.ClassNotFoundException e)
			{
				throw new java.lang.NoClassDefFoundError(e.getMessage());
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 166, 127, 20 })]
		public virtual  void  onOrderIssue(Order order)
		{
			org.apache.log4j.Category category = log;
			// The whole message is concatenated before debug is called, so it costs the same when
			// debug output is off; a null order appears as the text null.
			category.debug(new java.lang.StringBuffer().append("onOrderIssue(").append(order).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 174, 127, 20 })]
		public virtual  void  onOrderParamsChange(Order order)
		{
			org.apache.log4j.Category category = log;
			category.debug(new java.lang.StringBuffer().append("onOrderParamsChange(").append(order).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 181, 127, 20 })]
		public virtual  void  onOrderFill(Order order)
		{
			org.apache.log4j.Category category = log;
			category.debug(new java.lang.StringBuffer().append("onOrderFill(").append(order).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 188, 127, 20 })]
		public virtual  void  onOrderBecamePending(Order order)
		{
			org.apache.log4j.Category category = log;
			category.debug(new java.lang.StringBuffer().append("onOrderBecamePending(").append(order).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 3, 127, 20 })]
		public virtual  void  onOrderBecameWorking(Order order)
		{
			org.apache.log4j.Category category = log;
			category.debug(new java.lang.StringBuffer().append("onOrderBecameWorking(").append(order).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 10, 127, 20 })]
		public virtual  void  onOrderReject(long orderId)
		{
			org.apache.log4j.Category category = log;
			// Only the id is available here; for example, 1001 logs onOrderReject(1001).
			category.debug(new java.lang.StringBuffer().append("onOrderReject(").append(orderId).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 17, 127, 20 })]
		public virtual  void  onOrderCancel(long orderId)
		{
			org.apache.log4j.Category category = log;
			// As with rejection, only the long id is logged, for example onOrderCancel(1001).
			category.debug(new java.lang.StringBuffer().append("onOrderCancel(").append(orderId).append(")").toString());
		}
		
		[IKVM.Attributes.LineNumberTable(18)]
		static OrderUpdateAdapter()
		{
			java.lang.Class loggerClass;
			// Reuses adapterClass when it is already set; otherwise resolves the name once and
			// stores the result.
			if (adapterClass == null)
			{
				loggerClass = findClass("solbenia.api.OrderUpdateAdapter");
				adapterClass = loggerClass;
			}
			else
			{
				loggerClass = adapterClass;
			}
			log = org.apache.log4j.Category.getInstance(loggerClass);
		}

		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID getCallerID()
		{
			// Builds the caller ID on first use and keeps it, so every findClass call passes the
			// same instance.
			if (callerID == null)
			{
				callerID = new solbenia.api.OrderUpdateAdapter.AdapterCallerID();
			}
			return callerID;
		}

		private sealed class AdapterCallerID : ikvm.@internal.CallerID
		{
			internal AdapterCallerID()
			{
			}
		}
	}
}
