/*
 * Keeps a list of quote update listeners and hands each batch of quotes to all of them. The quotes
 * go on as one array per listener call. The listener list is copied under the vector's lock, and
 * the callbacks run outside it.
 */
namespace solbenia.api.impl
{
	using IKVM.Attributes;
	using System;

	[Modifiers(Modifiers.Super)]
	[Implements(new string[]{
		"solbenia.api.QuoteEventsProvider"
	})]
	public sealed class BasicQuoteEventsProvider : java.lang.Object, QuoteEventsProvider
	{
		#region Fields

		// Listeners in the order they were added, duplicates allowed. It is also the lock object
		// for distributeQuotes.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private java.util.Vector quote_listeners = default(java.util.Vector);

		#endregion

		#region Constructors

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 160, 136
		})]
		internal BasicQuoteEventsProvider()
		{
			quote_listeners = new java.util.Vector();
		}

		#endregion

		#region Methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 165, 107, 108
		})]
		public void addQuoteUpdateListener(QuoteUpdateListener listener)
		{
			com.talviren.util.Validate.notNull((object)listener, "listener is null");
			quote_listeners.addElement((object)listener);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)28)]
		public bool removeQuoteUpdateListener(QuoteUpdateListener listener)
		{
			return (listener != null && quote_listeners.removeElement((object)listener));
		}

		// Unlike the other providers, this one does not loop over the quotes. Every listener
		// receives the same array reference in one onQuotesUpdate call, and a null or empty array
		// is passed on as it is.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 179, 109, 113, 108, 127, 7, 112, 42, 168
		})]
		internal void distributeQuotes(Quote[] quotes)
		{
			QuoteUpdateListener[] listeners;
			// Sizing and copying under one lock keeps the snapshot consistent. A listener that
			// adds or removes listeners during the callback does not affect this round.
			lock (quote_listeners)
			{
				listeners = new QuoteUpdateListener[quote_listeners.size()];
				quote_listeners.copyInto((object[])listeners);
			}
			int index = 0;
			int count = listeners.Length;
			while (true)
			{
				if (index >= count)
				{
					break;
				}
				(listeners[index]).onQuotesUpdate(quotes);
				index++;
			}
		}

		#endregion
	}
}
