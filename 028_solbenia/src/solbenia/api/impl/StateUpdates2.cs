/*
 * Extends a state-update snapshot with tickets, closed tickets, profiles and messages, carried
 * next to the accounts, balances, positions, quotes and order lists held by StateUpdates. It can
 * be built from all arrays at once or by wrapping an existing StateUpdates, whose accessor results
 * are passed to the base constructor. Serialization appends the four extra arrays after the base
 * fields in storeObject, and restoreObject reads them back in that same order, so the two methods
 * must change together.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace solbenia.api.impl
{
	public class StateUpdates2 : global::solbenia.api.impl.StateUpdates
	{
		/// <summary>
		/// Set by the constructors or by restoreObject; the accessors hand out this array itself
		/// rather than a copy.
		/// </summary>
		private global::solbenia.api.Ticket[] m_tickets;

		private global::solbenia.api.Ticket[] m_closedTickets;

		private global::solbenia.api.profile.Profile[] m_profiles;

		private global::solbenia.api.Message[] m_messages;

		public const string CLASS_VERSION = "$Id: StateUpdates2.java 127 2006-09-13 08:45:59Z asmith $";

		public const int TYPE_VERSION = 1;

		public const int INTRODUCED_IN_VERSION = 70;

		public virtual global::solbenia.api.Ticket[] tickets()
		{
			return this.m_tickets;
		}

		public virtual global::solbenia.api.Ticket[] closedTickets()
		{
			return this.m_closedTickets;
		}

		public virtual global::solbenia.api.profile.Profile[] profiles()
		{
			return this.m_profiles;
		}

		public virtual global::solbenia.api.Message[] messages()
		{
			return this.m_messages;
		}

		/// <summary>
		/// Leaves the four added arrays null; restoreObject fills them after the base state is
		/// read.
		/// </summary>
		[LineNumberTable(37)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StateUpdates2()
		{
		}

		[LineNumberTable(new byte[]
		{
			10,
			222,
			104,
			104,
			103,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StateUpdates2(global::solbenia.api.Account[] accounts, global::solbenia.api.profile.Profile[] profiles, global::solbenia.api.CashBalance[] balances, global::solbenia.api.Position[] positions, global::solbenia.api.Position[] closedPositions, global::solbenia.api.Ticket[] tickets, global::solbenia.api.Ticket[] closedTickets, global::solbenia.api.Quote[] quotes, global::solbenia.api.Order[] newlyIssuedOrders, global::solbenia.api.Order[] ordersWithChangedParams, global::solbenia.api.Order[] filledOrders, global::solbenia.api.Order[] ordersBecamePending, global::solbenia.api.Order[] reworkedOrders, long[] rejectedOrders, long[] cancelledOrders, global::solbenia.api.Message[] messages) : base(accounts, balances, positions, closedPositions, quotes, newlyIssuedOrders, ordersWithChangedParams, filledOrders, ordersBecamePending, reworkedOrders, rejectedOrders, cancelledOrders)
		{
			// Profiles, tickets, closedTickets and messages are kept here; every other array goes
			// straight to the base constructor in its own parameter order.
			this.m_tickets = tickets;
			this.m_closedTickets = closedTickets;
			this.m_profiles = profiles;
			this.m_messages = messages;
		}

		[LineNumberTable(new byte[]
		{
			30,
			255,
			49,
			69,
			103,
			103,
			104,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StateUpdates2(global::solbenia.api.impl.StateUpdates updates, global::solbenia.api.profile.Profile[] profiles, global::solbenia.api.Ticket[] tickets, global::solbenia.api.Ticket[] closedTickets, global::solbenia.api.Message[] messages) : base(updates.accounts(), updates.balances(), updates.positions(), updates.closedPositions(), updates.quotes(), updates.newlyIssuedOrders(), updates.ordersWithChangedParams(), updates.filledOrders(), updates.ordersBecamePending(), updates.reworkedOrders(), updates.rejectedOrders(), updates.cancelledOrders())
		{
			// The base constructor has already received the given updates' accessor results; only
			// the four extra arrays are stored here.
			this.m_profiles = profiles;
			this.m_tickets = tickets;
			this.m_closedTickets = closedTickets;
			this.m_messages = messages;
		}

		public override int getTypeVersion()
		{
			// Hard-coded to 1, the same value as TYPE_VERSION.
			return 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			86,
			103,
			108,
			108,
			108,
			108
		})]
		[ThrowsAttribute(new string[]
		{
			"java.io.IOException"
		})]
		public override void storeObject(global::common.util.storable.StorableOutputStream @out)
		{
			// Base fields are written first; the four writes after it fix the stream order
			// tickets, closedTickets, profiles, messages.
			base.storeObject(@out);
			@out.writeObject(this.m_tickets);
			@out.writeObject(this.m_closedTickets);
			@out.writeObject(this.m_profiles);
			@out.writeObject(this.m_messages);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			94,
			103,
			118,
			118,
			118,
			118
		})]
		[ThrowsAttribute(new string[]
		{
			"java.io.IOException"
		})]
		public override void restoreObject(global::common.util.storable.StorableInputStream @in)
		{
			// The base must consume its own fields before these reads; each readObject result is
			// cast to the array type written in that slot, so a stream written in another order
			// can fail the cast.
			base.restoreObject(@in);
			this.m_tickets = (global::solbenia.api.Ticket[])@in.readObject();
			this.m_closedTickets = (global::solbenia.api.Ticket[])@in.readObject();
			this.m_profiles = (global::solbenia.api.profile.Profile[])@in.readObject();
			this.m_messages = (global::solbenia.api.Message[])@in.readObject();
		}

		[LineNumberTable(new byte[]
		{
			106,
			112,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			127,
			13,
			108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Starts with capacity 256 and reports only the length of each array, not its
			// contents.
			global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer(256);
			stringBuffer.append("StateUpdates2 [accounts.length = ").append(lengthOf(this.accounts()));
			stringBuffer.append(", balances.length = ").append(lengthOf(this.balances()));
			stringBuffer.append(", positions.length = ").append(lengthOf(this.positions()));
			stringBuffer.append(", closedPositions.length = ").append(lengthOf(this.closedPositions()));
			// Tickets, closedTickets and profiles are listed among the position fields and
			// messages comes last, so this order differs from the constructor and serialization
			// order.
			stringBuffer.append(", tickets.length = ").append(lengthOf(this.tickets()));
			stringBuffer.append(", closedTickets.length = ").append(lengthOf(this.closedTickets()));
			stringBuffer.append(", profiles.length = ").append(lengthOf(this.profiles()));
			stringBuffer.append(", quotes.length = ").append(lengthOf(this.quotes()));
			stringBuffer.append(", newlyIssuedOrders.length = ").append(lengthOf(this.newlyIssuedOrders()));
			stringBuffer.append(", ordersWithChangedParams.length = ").append(lengthOf(this.ordersWithChangedParams()));
			stringBuffer.append(", filledOrders.length = ").append(lengthOf(this.filledOrders()));
			stringBuffer.append(", ordersBecamePending.length = ").append(lengthOf(this.ordersBecamePending()));
			stringBuffer.append(", reworkedOrders.length = ").append(lengthOf(this.reworkedOrders()));
			stringBuffer.append(", rejectedOrders.length = ").append(lengthOf(this.rejectedOrders()));
			stringBuffer.append(", cancelledOrders.length = ").append(lengthOf(this.cancelledOrders()));
			stringBuffer.append(", messages.length = ").append(lengthOf(this.messages()));
			stringBuffer.append("]");
			return stringBuffer.toString();
		}
	}
}
