/*
 * Adapts a COM component's connection point to .NET events: each handler added to any event here
 * gets its own sink object, which is advised on one shared connection point and stored, with its
 * cookie, in one shared list. The connection point is looked up lazily through Init on the first
 * add, using the container given to the constructor. A remove searches that shared list for the
 * first sink whose delegate field for that event equals the handler, unadvises it by its cookie
 * and drops it. When that sink was the last one in the list, the connection point is released and
 * both fields go back to null, so the next add of any event starts over. All adds and removes lock
 * on the instance, so list changes and Advise/Unadvise calls on one provider happen one at a time.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DALVERIX
{
	/// <summary>
	/// Handles the events for the __PFGAPI COM object if the connection point interface is available.
	/// </summary>
	internal sealed partial class __PFGAPI_EventProvider: __PFGAPI_Event, IDisposable
	{
		// Private and Public Methods:

		/// <summary>
		/// Indirectly initializes class for receiving callbacks.
		/// </summary>
		private void Init()
		{
        IConnectionPoint tempConnectionPoint = null;
			// Interface ID that selects which of the container's connection points to look up; it
			// is built from sixteen bytes in the order the Guid(byte[]) constructor expects and
			// passed by ref because the interop signature declares it that way.
			Guid tempEventsGuid = new Guid(new Byte[] {
         78,0xE6,0,234,154,111,0xB5,70,169,76,152,62,105,0xED,111,0x88
               });
       // Uses the container saved by the constructor; a failing HRESULT surfaces as an exception,
       // which leaves m_ConnectionPoint null so a later add runs Init again.
       m_ConnectionPointContainer.FindConnectionPoint(ref tempEventsGuid, out tempConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint;
			// Init runs only while m_ConnectionPoint is null, and every path that nulls it also
			// nulls this list, so the new list never replaces registered sinks.
			m_aEventSinkHelpers = new ArrayList();
		}


		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_FillMessageEventHandler FillMessage
		{
			add
			{
				// Locking the provider instance keeps one add's lazy Init, Advise call and list
				// update from interleaving with another add or remove on this object.
				lock(this)
				{
					// Null before the first add and again after the last sink is removed, so setup
					// is lazy and repeats after a full teardown.
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					// Every handler gets its own sink, even for the same event, so adding one
					// delegate twice creates two sinks and two Advise registrations.
					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					// Advise returns the cookie that Unadvise later needs; if Advise throws, the
					// sink is never added to the list and the list is unchanged.
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// Only this event's delegate field is set on the sink, which is how remove
					// later tells which event a sink belongs to.
					eventSink.m_FillMessageDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					// Null before the first add and after teardown, in which case removing a
					// handler does nothing.
					if (m_aEventSinkHelpers != null)
					{
						// The count is read before any removal; the loop breaks right after
						// RemoveAt, so this stale bound never indexes past the shrunk list.
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							// Skips sinks that belong to other events: they share this list but
							// leave this field null.
							if (eventSink.m_FillMessageDelegate != null)
							{
								// Delegate equality compares target and method, so a separately
								// built delegate for the same method and instance still matches;
								// only the first match is removed per call.
								if (eventSink.m_FillMessageDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									// The cookie saved at add time tells the connection point
									// which registration to drop.
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									// nSinkCounts is the list size before removal, so 1 means the
									// list is now empty across all events; with one FillMessage
									// and one Ready sink, removing FillMessage counts 2 and keeps
									// the connection point.
									if (nSinkCounts == 1)
									{
										// Releases the runtime callable wrapper for the connection
										// point; nulling both fields afterwards makes the next add
										// rerun Init.
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_ReadyEventHandler Ready
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// Marks this sink as a Ready sink; all its other delegate fields stay null.
					eventSink.m_ReadyDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						// Example: with sinks [Fill A, Ready B, Ready C], removing C counts 3,
						// index 0 is skipped by the null check, index 1 fails Equals, and index 2
						// matches and is removed.
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_ReadyDelegate != null)
							{
								if (eventSink.m_ReadyDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									// In the three-sink example above the connection point stays,
									// since the other two handlers still depend on it.
									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_RefreshSocketReadyEventHandler RefreshSocketReady
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					// A sink is never reused, even after a teardown and a fresh Init; each add
					// builds a new one.
					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					eventSink.m_RefreshSocketReadyDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						// If value was never added, or was already removed, no sink matches and
						// the loop ends without changing anything.
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_RefreshSocketReadyDelegate != null)
							{
								if (eventSink.m_RefreshSocketReadyDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_RefreshAddressRecievedEventHandler RefreshAddressRecieved
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					// The cookie is kept on the sink itself, so remove needs no other lookup to
					// unadvise it.
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					eventSink.m_RefreshAddressRecievedDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_RefreshAddressRecievedDelegate != null)
							{
								// Delegate.Equals returns false for a null argument, so removing a
								// null handler matches nothing.
								if (eventSink.m_RefreshAddressRecievedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_HistoricQuotesEventHandler HistoricQuotes
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					// Each Advise yields a distinct cookie for the same connection point, which
					// keeps sinks for the same event apart.
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					eventSink.m_HistoricQuotesDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_HistoricQuotesDelegate != null)
							{
								if (eventSink.m_HistoricQuotesDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									// Example: with sinks [HistoricQuotes X] only, nSinkCounts is
									// 1, so removing X unadvises it, releases the connection point
									// and nulls the list; the next add of any event calls Init
									// again.
									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_HistoricQuotesCompleteEventHandler HistoricQuotesComplete
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// Set after Advise succeeds; the sink is already registered at this point,
					// with no delegate stored yet.
					eventSink.m_HistoricQuotesCompleteDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						// The loop walks sinks in add order, so among duplicate
						// HistoricQuotesComplete handlers the oldest is removed first.
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_HistoricQuotesCompleteDelegate != null)
							{
								if (eventSink.m_HistoricQuotesCompleteDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_QuotesRecievedQuoteEventHandler QuotesRecievedQuote
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						// Init fills both m_ConnectionPoint and m_aEventSinkHelpers, and the
						// Advise and Add below rely on both being non-null.
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					eventSink.m_QuotesRecievedQuoteDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							// Sinks for other quote events sit in the same list; this check keeps
							// them from being compared.
							if (eventSink.m_QuotesRecievedQuoteDelegate != null)
							{
								if (eventSink.m_QuotesRecievedQuoteDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_QuotesRecievedDataEventHandler QuotesRecievedData
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// Only this field is set, so one sink serves exactly one event and one
					// handler.
					eventSink.m_QuotesRecievedDataDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_QuotesRecievedDataDelegate != null)
							{
								if (eventSink.m_QuotesRecievedDataDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									// Unadvise runs after the sink is already out of the list;
									// both happen inside the lock.
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_QuotesConnectionStatusChangedEventHandler QuotesConnectionStatusChanged
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					// The cookie is stored right after Advise and before the sink enters the list,
					// so every listed sink carries a valid cookie.
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					eventSink.m_QuotesConnectionStatusChangedDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_QuotesConnectionStatusChangedDelegate != null)
							{
								if (eventSink.m_QuotesConnectionStatusChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									// Teardown depends on the total of sinks for all events, not
									// only this event's sinks.
									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_RefreshConnectionStatusChangedEventHandler RefreshConnectionStatusChanged
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					// All events share this one connection point, so this Advise and those of
					// every other event are registered in the same place.
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					eventSink.m_RefreshConnectionStatusChangedDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							// A sink with this field null belongs to another event and is passed
							// over without calling Equals.
							if (eventSink.m_RefreshConnectionStatusChangedDelegate != null)
							{
								if (eventSink.m_RefreshConnectionStatusChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_ReceivedQuoteEventHandler ReceivedQuote
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// Duplicate adds of this handler are kept as separate entries; none is merged
					// or rejected.
					eventSink.m_ReceivedQuoteDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_ReceivedQuoteDelegate != null)
							{
								if (eventSink.m_ReceivedQuoteDelegate.Equals(value))
								{
									// RemoveAt shifts later sinks down one slot, which is harmless
									// only because the loop breaks right after.
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_RefreshDataEventHandler RefreshData
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					// Any add after a full teardown lands in a new list created by Init.
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					eventSink.m_RefreshDataDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_RefreshDataDelegate != null)
							{
								if (eventSink.m_RefreshDataDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										// The release happens inside the lock, so a concurrent add
										// waits and then sees null and runs Init again.
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_LastErrorEventHandler LastError
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// Like every other event, the sink holds only this one delegate.
					eventSink.m_LastErrorDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_LastErrorDelegate != null)
							{
								// Matching is by delegate equality, not reference, so handlers
								// rebuilt from the same method still unsubscribe.
								if (eventSink.m_LastErrorDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_ReceivedDataEventHandler ReceivedData
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// The list grows by exactly one entry per successful add, whatever the event.
					eventSink.m_ReceivedDataDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						// Example: sinks [Ready A, ReceivedData B]; removing B counts 2, skips A
						// by the null check, removes B and keeps the connection point for A.
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_ReceivedDataDelegate != null)
							{
								if (eventSink.m_ReceivedDataDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_StatusMessageEventHandler StatusMessage
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// Cookie and delegate are both set before the sink enters the shared list.
					eventSink.m_StatusMessageDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_StatusMessageDelegate != null)
							{
								if (eventSink.m_StatusMessageDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									// Reached only when this StatusMessage sink was the sole entry
									// across all events.
									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_ConnectionStatusChangedEventHandler ConnectionStatusChanged
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// A handler for this event is identified later solely by this field's value.
					eventSink.m_ConnectionStatusChangedDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							// Sinks registered for status events other than this one have this
							// field null and are skipped.
							if (eventSink.m_ConnectionStatusChangedDelegate != null)
							{
								if (eventSink.m_ConnectionStatusChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_CancelStatusEventHandler CancelStatus
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// This sink will be found again only by a remove of this event with an equal
					// delegate.
					eventSink.m_CancelStatusDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_CancelStatusDelegate != null)
							{
								if (eventSink.m_CancelStatusDelegate.Equals(value))
								{
									// Only the first equal sink is removed, so a handler added
									// twice needs two removes.
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_OrderStatusEventHandler OrderStatus
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// Each add costs one Advise call on the component, with no batching across
					// handlers.
					eventSink.m_OrderStatusDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_OrderStatusDelegate != null)
							{
								if (eventSink.m_OrderStatusDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									// The cookie must be the one Advise returned for this sink;
									// the registration is looked up by that cookie.
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_QuoteServerConnectedEventHandler QuoteServerConnected
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// The delegate is stored on the sink object that was handed to Advise.
					eventSink.m_QuoteServerConnectedDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_QuoteServerConnectedDelegate != null)
							{
								if (eventSink.m_QuoteServerConnectedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										// After this both fields are null, so a later remove for
										// any event finds no list and returns at once.
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers delegate for receiving event.
		/// </summary>
		public event __PFGAPI_ResetRequestReceivedEventHandler ResetRequestReceived
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					__PFGAPI_SinkHelper eventSink = new __PFGAPI_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(eventSink, out cookie);
					eventSink.m_dwCookie = cookie;
					// The list keeps the sink alive alongside its cookie until a matching remove
					// takes it out.
					eventSink.m_ResetRequestReceivedDelegate = value;
					m_aEventSinkHelpers.Add(eventSink);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int nSinkCounts = m_aEventSinkHelpers.Count;
						for(int i = 0; i < nSinkCounts; i++)
						{
							__PFGAPI_SinkHelper eventSink = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
							if (eventSink.m_ResetRequestReceivedDelegate != null)
							{
								if (eventSink.m_ResetRequestReceivedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

									if (nSinkCounts == 1)
									{
										// Example: after the last remaining sink, which is
										// ResetRequestReceived, is removed, the count was 1, so
										// the connection point is released here.
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <c>__PFGAPI_EventProvider</c> class.
		/// </summary>
		/// <param name="container">
		/// Instance of COM object which implements the IConnectionPointContainer
		/// interface.
		/// </param>
		public __PFGAPI_EventProvider(Object container)
		{
			// The cast asks the COM object for IConnectionPointContainer and throws
			// InvalidCastException if it is not exposed; no connection point is looked up until
			// the first add.
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Dispose unadvises every remaining sink, releases the connection point and suppresses
		/// finalization.
		/// </summary>
		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}

		~__PFGAPI_EventProvider()
		{
			ReleaseSinks();
		}

		private void ReleaseSinks()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						__PFGAPI_SinkHelper sinkHelper = (__PFGAPI_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		// Private Members:

		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Shared by all events: one sink per added handler, in add order; null until the first add
		/// and again after the last removal.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Set by Init and released when the shared list empties; whenever it is non-null,
		/// m_aEventSinkHelpers is non-null too.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
	}
} /* DALVERIX */
