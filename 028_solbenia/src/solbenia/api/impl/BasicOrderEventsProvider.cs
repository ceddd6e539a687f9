/*
 * Keeps a list of order update listeners and passes order lifecycle events on to them. Callers
 * register and drop listeners through the public methods. Code in this assembly reports issued,
 * changed, filled, pending, working, rejected and cancelled orders through the internal distribute
 * methods. Each single-order method copies the listener list into an array under the vector's lock
 * and calls each listener outside the lock, in the order they were added. Rejections and
 * cancellations carry only the order id. Each plural method runs the matching single method once
 * per array element.
 */
namespace solbenia.api.impl
{
	using IKVM.Attributes;
	using System;

	[Modifiers(Modifiers.Super)]
	[Implements(new string[]{
		"solbenia.api.OrderEventsProvider"
	})]
	public sealed class BasicOrderEventsProvider : java.lang.Object, OrderEventsProvider
	{
		#region Fields

		// Listeners in the order they were added. The same listener may sit here more than once
		// and is then called once per entry. It is also the lock object for every distribute
		// method.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private java.util.Vector order_listeners = default(java.util.Vector);

		#endregion

		#region Constructors

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 160, 136
		})]
		internal BasicOrderEventsProvider()
		{
			order_listeners = new java.util.Vector();
		}

		#endregion

		#region Methods
		// The notNull check runs before the add, so a null listener never reaches the vector.
		// Duplicates are not checked.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 165, 107, 108
		})]
		public void addOrderUpdateListener(OrderUpdateListener listener)
		{
			com.talviren.util.Validate.notNull((object)listener, "listener is null");
			order_listeners.addElement((object)listener);
		}

		// Null gives false without touching the vector. Otherwise the result of removeElement is
		// returned, and that drops only the first matching entry.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)28)]
		public bool removeOrderUpdateListener(OrderUpdateListener listener)
		{
			return (listener != null && order_listeners.removeElement((object)listener));
		}

		// Every listener in the snapshot gets onOrderIssue with the same order object.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 178, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeNewlyIssuedOrder(Order order)
		{
			OrderUpdateListener[] listeners;
			// Taking the size and the copy under one lock on the vector keeps the array exactly as
			// long as the number of entries copied when other threads add or remove.
			lock (order_listeners)
			{
				listeners = new OrderUpdateListener[order_listeners.size()];
				order_listeners.copyInto((object[])listeners);
			}
			// Callbacks run outside the lock on the snapshot, so a listener may add or remove
			// listeners without changing this round. An exception from a callback ends the loop
			// and leaves the method.
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onOrderIssue(order);
				index++;
			}
		}

		// Follows the same snapshot-then-call steps, but calls onOrderParamsChange.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			9, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeOrderWithChangedParams(Order order)
		{
			OrderUpdateListener[] listeners;
			lock (order_listeners)
			{
				listeners = new OrderUpdateListener[order_listeners.size()];
				order_listeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onOrderParamsChange(order);
				index++;
			}
		}

		// Follows the same snapshot-then-call steps, but calls onOrderFill.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			32, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeFilledOrder(Order order)
		{
			OrderUpdateListener[] listeners;
			lock (order_listeners)
			{
				listeners = new OrderUpdateListener[order_listeners.size()];
				order_listeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onOrderFill(order);
				index++;
			}
		}

		// Follows the same snapshot-then-call steps, but calls onOrderBecamePending.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			55, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributePendingOrder(Order order)
		{
			OrderUpdateListener[] listeners;
			lock (order_listeners)
			{
				listeners = new OrderUpdateListener[order_listeners.size()];
				order_listeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onOrderBecamePending(order);
				index++;
			}
		}

		// Follows the same snapshot-then-call steps, but calls onOrderBecameWorking.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			78, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeReworkedOrder(Order order)
		{
			OrderUpdateListener[] listeners;
			lock (order_listeners)
			{
				listeners = new OrderUpdateListener[order_listeners.size()];
				order_listeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onOrderBecameWorking(order);
				index++;
			}
		}

		// Only the numeric order id is passed on, so listeners get onOrderReject with no order
		// object.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			101, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeRejectedOrder(long orderId)
		{
			OrderUpdateListener[] listeners;
			lock (order_listeners)
			{
				listeners = new OrderUpdateListener[order_listeners.size()];
				order_listeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onOrderReject(orderId);
				index++;
			}
		}

		// Like the rejection path, this passes only the id, here to onOrderCancel.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			124, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeCancelledOrder(long orderId)
		{
			OrderUpdateListener[] listeners;
			lock (order_listeners)
			{
				listeners = new OrderUpdateListener[order_listeners.size()];
				order_listeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onOrderCancel(orderId);
				index++;
			}
		}

		// Runs a full distributeNewlyIssuedOrder per element, front to back. With orders O1, O2
		// and listeners L1, L2 the calls run L1(O1), L2(O1), L1(O2), L2(O2). An empty array does
		// nothing. A null array throws on Length.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 191, 106, 41, 166
		})]
		internal void distributeNewlyIssuedOrders(Order[] orders)
		{
			int index = 0;
			while (true)
			{
				if (index >= orders.Length)
				{
					break;
				}
				distributeNewlyIssuedOrder(orders[index]);
				index++;
			}
		}

		// Sends each order through distributeOrderWithChangedParams, with a fresh snapshot per
		// order.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			22, 106, 41, 166
		})]
		internal void distributeOrdersWithChangedParams(Order[] orders)
		{
			int index = 0;
			while (true)
			{
				if (index >= orders.Length)
				{
					break;
				}
				distributeOrderWithChangedParams(orders[index]);
				index++;
			}
		}

		// Sends each order through distributeFilledOrder in array order.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			45, 106, 41, 166
		})]
		internal void distributeFilledOrders(Order[] orders)
		{
			int index = 0;
			while (true)
			{
				if (index >= orders.Length)
				{
					break;
				}
				distributeFilledOrder(orders[index]);
				index++;
			}
		}

		// Sends each order through distributePendingOrder in array order.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			68, 106, 41, 166
		})]
		internal void distributePendingOrders(Order[] orders)
		{
			int index = 0;
			while (true)
			{
				if (index >= orders.Length)
				{
					break;
				}
				distributePendingOrder(orders[index]);
				index++;
			}
		}

		// Sends each order through distributeReworkedOrder in array order.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			91, 106, 41, 166
		})]
		internal void distributeReworkedOrders(Order[] orders)
		{
			int index = 0;
			while (true)
			{
				if (index >= orders.Length)
				{
					break;
				}
				distributeReworkedOrder(orders[index]);
				index++;
			}
		}

		// Sends each id through distributeRejectedOrder. A throwing listener stops the ids after
		// it.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			114, 106, 41, 166
		})]
		internal void distributeRejectedOrders(long[] orderIds)
		{
			int index = 0;
			while (true)
			{
				if (index >= orderIds.Length)
				{
					break;
				}
				distributeRejectedOrder(orderIds[index]);
				index++;
			}
		}

		// Sends each id through distributeCancelledOrder in array order.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 73, 106, 41, 166
		})]
		internal void distributeCancelledOrders(long[] orderIds)
		{
			int index = 0;
			while (true)
			{
				if (index >= orderIds.Length)
				{
					break;
				}
				distributeCancelledOrder(orderIds[index]);
				index++;
			}
		}

		#endregion
	}
}
