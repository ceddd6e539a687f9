/*
 * Keeps a list of account update listeners and passes account, cash balance, position, ticket and
 * profile changes on to them. Outside code registers and drops listeners through the public add
 * and remove methods. The internal distribute methods push data in from this assembly. Each
 * single-item distribute method copies the listener list into an array under the vector's lock,
 * then calls every listener outside the lock, in the order they were added. Each plural method
 * loops over its input array and calls the matching single-item method per element, so every
 * element gets its own fresh snapshot.
 */
namespace solbenia.api.impl
{
	using IKVM.Attributes;
	using System;

	[Implements(new string[]{
		"solbenia.api.AccountEventsProvider"
	})]
	[Modifiers(Modifiers.Super)]
	public sealed class BasicAccountEventsProvider : java.lang.Object, AccountEventsProvider
	{
		#region Fields

		// Listeners in the order they were added. Nothing stops the same listener being added
		// twice, and it is then called once per entry. The constructor sets this field and nothing
		// reassigns it, and every distribute method locks on it.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private java.util.Vector accountListeners = default(java.util.Vector);

		#endregion

		#region Constructors

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 158, 136
		})]
		internal BasicAccountEventsProvider()
		{
			accountListeners = new java.util.Vector();
		}

		#endregion

		#region Methods
		// Throws a NullPointerException with the text "null listener" before touching the vector,
		// so no null entry gets in through this method. Duplicates are not checked.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 163, 102, 144, 108
		})]
		public void addAccountUpdateListener(AccountUpdateListener listener)
		{
			if (listener == null)
			{
				string message = "null listener";
				throw new java.lang.NullPointerException(message);
			}
			accountListeners.addElement((object)listener);
		}

		// A null listener returns false without touching the vector. Otherwise the vector's
		// removeElement result is returned, and that removes only the first matching entry, so a
		// listener added twice needs two removals.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)28)]
		public bool removeAccountUpdateListener(AccountUpdateListener listener)
		{
			return (listener != null && accountListeners.removeElement((object)listener));
		}

		// Every listener in the snapshot gets onAccountPropertiesUpdate with the same account
		// object.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 178, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeAccount(Account account)
		{
			AccountUpdateListener[] listeners;
			// Reading the size and copying under one lock on the vector keeps the array length
			// equal to the number of entries copied, even while other threads add or remove.
			lock (accountListeners)
			{
				listeners = new AccountUpdateListener[accountListeners.size()];
				accountListeners.copyInto((object[])listeners);
			}
			// Callbacks run on the snapshot outside the lock, so a listener that adds or removes
			// listeners while being called does not change who is called in this round. If a
			// callback throws, the loop ends there and the exception leaves this method.
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onAccountPropertiesUpdate(account);
				index++;
			}
		}

		// Follows the same snapshot-then-call steps as distributeAccount, but calls
		// onCashBalanceUpdate.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			9, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeCashBalance(CashBalance cashBalance)
		{
			AccountUpdateListener[] listeners;
			lock (accountListeners)
			{
				listeners = new AccountUpdateListener[accountListeners.size()];
				accountListeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onCashBalanceUpdate(cashBalance);
				index++;
			}
		}

		// Follows the same snapshot-then-call steps, but calls onPositionUpdate.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			32, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributePosition(Position position)
		{
			AccountUpdateListener[] listeners;
			lock (accountListeners)
			{
				listeners = new AccountUpdateListener[accountListeners.size()];
				accountListeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onPositionUpdate(position);
				index++;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			55, 109, 113, 108, 127, 7, 112, 53, 168
		})]
		internal void distributeClosedPosition(Position position)
		{
			AccountUpdateListener[] listeners;
			lock (accountListeners)
			{
				listeners = new AccountUpdateListener[accountListeners.size()];
				accountListeners.copyInto((object[])listeners);
			}
			// Listeners get the position's account id and instrument id rather than the position
			// itself. Both getters run again for each listener. With zero listeners the position
			// is never read, so a null position only fails once at least one listener is
			// registered.
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onPositionClose(position.getAccountId(), position.getInstrumentId());
				index++;
			}
		}

		// Follows the same snapshot-then-call steps, but calls onTicketUpdate.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			78, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeTicket(Ticket ticket)
		{
			AccountUpdateListener[] listeners;
			lock (accountListeners)
			{
				listeners = new AccountUpdateListener[accountListeners.size()];
				accountListeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onTicketUpdate(ticket);
				index++;
			}
		}

		// Follows the same snapshot-then-call steps, but calls onTicketClose with the whole
		// ticket.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			101, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeClosedTicket(Ticket ticket)
		{
			AccountUpdateListener[] listeners;
			lock (accountListeners)
			{
				listeners = new AccountUpdateListener[accountListeners.size()];
				accountListeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onTicketClose(ticket);
				index++;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			124, 109, 113, 108, 127, 7, 112, 47, 168
		})]
		internal void distributeProfile(solbenia.api.profile.Profile profile)
		{
			AccountUpdateListener[] listeners;
			lock (accountListeners)
			{
				listeners = new AccountUpdateListener[accountListeners.size()];
				accountListeners.copyInto((object[])listeners);
			}
			// getTypedProfile() is evaluated inside the loop, once per listener, not once up
			// front. With no listeners it is never called.
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onProfileUpdate(profile.getTypedProfile());
				index++;
			}
		}

		// Walks the array front to back with a full distributeAccount per element. With accounts
		// A1, A2 and listeners L1, L2 the calls run L1(A1), L2(A1), L1(A2), L2(A2). An empty array
		// notifies nobody. A null array throws on Length. A throwing listener stops the remaining
		// elements too.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 191, 106, 41, 166
		})]
		internal void distributeAccounts(Account[] accounts)
		{
			int index = 0;
			while (true)
			{
				if (index >= accounts.Length)
				{
					break;
				}
				distributeAccount(accounts[index]);
				index++;
			}
		}

		// Sends each cash balance through distributeCashBalance in array order, with its own
		// listener snapshot.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			22, 106, 41, 166
		})]
		internal void distributeCashBalances(CashBalance[] cashBalances)
		{
			int index = 0;
			while (true)
			{
				if (index >= cashBalances.Length)
				{
					break;
				}
				distributeCashBalance(cashBalances[index]);
				index++;
			}
		}

		// Sends each position through distributePosition in array order.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			45, 106, 41, 166
		})]
		internal void distributeUpdatedPositions(Position[] positions)
		{
			int index = 0;
			while (true)
			{
				if (index >= positions.Length)
				{
					break;
				}
				distributePosition(positions[index]);
				index++;
			}
		}

		// Sends each position through distributeClosedPosition, so listeners see one
		// onPositionClose per element.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			68, 106, 41, 166
		})]
		internal void distributeClosedPositions(Position[] positions)
		{
			int index = 0;
			while (true)
			{
				if (index >= positions.Length)
				{
					break;
				}
				distributeClosedPosition(positions[index]);
				index++;
			}
		}

		// Sends each ticket through distributeTicket in array order.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			91, 106, 41, 166
		})]
		internal void distributeUpdatedTickets(Ticket[] tickets)
		{
			int index = 0;
			while (true)
			{
				if (index >= tickets.Length)
				{
					break;
				}
				distributeTicket(tickets[index]);
				index++;
			}
		}

		// Sends each ticket through distributeClosedTicket in array order.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			114, 106, 41, 166
		})]
		internal void distributeClosedTickets(Ticket[] tickets)
		{
			int index = 0;
			while (true)
			{
				if (index >= tickets.Length)
				{
					break;
				}
				distributeClosedTicket(tickets[index]);
				index++;
			}
		}

		// Sends each profile through distributeProfile, so getTypedProfile runs once per profile
		// per listener.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 73, 106, 41, 166
		})]
		internal void distributeProfiles(solbenia.api.profile.Profile[] profiles)
		{
			int index = 0;
			while (true)
			{
				if (index >= profiles.Length)
				{
					break;
				}
				distributeProfile(profiles[index]);
				index++;
			}
		}

		#endregion
	}
}
