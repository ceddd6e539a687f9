/*
 * Keeps a list of session state listeners and tells them all when the session state is
 * invalidated. The signal carries no data. The listener list is copied under the vector's lock,
 * and the listeners are called outside it, in the order they were added.
 */
namespace solbenia.api.impl
{
	using IKVM.Attributes;
	using System;

	[Modifiers(Modifiers.Super)]
	[Implements(new string[]{
		"solbenia.api.SessionEventsProvider"
	})]
	public sealed class BasicSessionEventsProvider : java.lang.Object, SessionEventsProvider
	{
		#region Fields

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private java.util.Vector session_listeners = default(java.util.Vector);

		#endregion

		#region Constructors

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 159, 136
		})]
		internal BasicSessionEventsProvider()
		{
			session_listeners = new java.util.Vector();
		}

		#endregion

		#region Methods
		// The notNull check runs before the add, so null is never stored. The same listener can be
		// added twice and is then notified twice.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 164, 107, 108
		})]
		public void addSessionStateListener(SessionStateListener listener)
		{
			com.talviren.util.Validate.notNull((object)listener, "listener is null");
			session_listeners.addElement((object)listener);
		}

		// Null gives false without a lookup. Otherwise only the first matching entry is removed.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)27)]
		public bool removeSessionStateListener(SessionStateListener listener)
		{
			return (listener != null && session_listeners.removeElement((object)listener));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 177, 109, 113, 108, 127, 7, 112, 41, 168
		})]
		protected internal void distributeSessionStateInvalidation()
		{
			SessionStateListener[] listeners;
			// Copying under the lock gives a fixed snapshot, so listeners that add or remove
			// others during the callback do not change who is notified now.
			lock (session_listeners)
			{
				listeners = new SessionStateListener[session_listeners.size()];
				session_listeners.copyInto((object[])listeners);
			}
			// If a listener throws, the listeners after it are not notified and the exception
			// leaves this method.
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onSessionStateInvalidation();
				index++;
			}
		}

		#endregion
	}
}
