/*
 * Connects .NET delegates to COM event sources through connection points. For each event
 * interface, an event provider looks up the connection point on the wrapped container when the
 * first handler is added. It then creates one sink helper per added handler, advises it, and keeps
 * the sink and its cookie in a list. COM calls the sink helper's interface methods, which pass
 * their arguments unchanged to whichever delegate field is set. Removing a handler finds its sink
 * by delegate equality and unadvises it by cookie; once the last sink is gone, the connection
 * point is released so the next add starts over.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace TaiPanRTLib
{
	//*********************************************/
	//Helpers for INewsEvents
	//*********************************************/
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _INewsEvents_SinkHelper : _INewsEvents
	{
		/// <summary>
		/// Set by the provider only after Advise; while it is null, News calls are dropped.
		/// </summary>
		public _INewsEvents_NewsEventHandler m_NewsDelegate = null;
		/// <summary>
		/// Cookie returned by IConnectionPoint.Advise; the provider passes it to Unadvise to
		/// disconnect exactly this sink.
		/// </summary>
		public int m_dwCookie = 0;

		/// <summary>
		/// Internal, so sinks can only be created inside this assembly, for example by the event
		/// providers.
		/// </summary>
		internal _INewsEvents_SinkHelper()
		{
		}

		/// <summary>
		/// Called by the COM source. The null check makes a sink whose delegate is not yet assigned
		/// ignore the event instead of throwing.
		/// </summary>
		public void News(System.Int32 Zahl)
		{
			if (m_NewsDelegate != null)
			{
				m_NewsDelegate(Zahl);
			}
		}
	}
	/// <summary>
	/// Holds the state that add and remove share: the container given at construction, the lazily
	/// found connection point, and the list of advised sinks. The last two are null before the
	/// first add and become null again after the last remove.
	/// </summary>
	internal sealed class _INewsEvents_EventProvider : _INewsEvents_Event, System.IDisposable
	{
		IConnectionPointContainer m_ConnectionPointContainer = null;
		System.Collections.ArrayList m_aEventSinkHelpers = null;
		IConnectionPoint m_ConnectionPoint = null;

		/// <summary>
		/// Finds the connection point for the News event interface and starts an empty sink list.
		/// The add accessor calls it whenever m_ConnectionPoint is null, so it runs again after the
		/// last handler has been removed.
		/// </summary>
		void Init()
		{
			IConnectionPoint pCP = null;
			Guid MyGUID = new Guid(new byte[] {0x0F, 0x2D, 0xA9, 0x46, 0x8D, 0xC8, 0xDB, 0x4F, 0xA5, 0x65, 0x58, 0xEC, 0x5D, 0x28, 0xC6, 0x0B});
			// A failing HRESULT surfaces as an exception here, before any field is assigned, so
			// m_ConnectionPoint stays null and the next add retries.
			m_ConnectionPointContainer.FindConnectionPoint(ref MyGUID, out pCP);
			m_ConnectionPoint = (IConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _INewsEvents_NewsEventHandler News
		{
			add
			{
				// Add and remove both lock on the provider, so the list and the connection point
				// are changed together under one lock.
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_INewsEvents_SinkHelper helper = new _INewsEvents_SinkHelper();
					int Cookie = 0;
					// Advise runs before the delegate is stored, so an event arriving in between
					// reaches a sink with a null delegate and is dropped.
					m_ConnectionPoint.Advise(helper,out Cookie);
					helper.m_dwCookie = Cookie;
					helper.m_NewsDelegate = value;
					// Each add gets its own sink and cookie, so adding the same delegate twice
					// makes two connections and delivers each event twice.
					m_aEventSinkHelpers.Add(helper);
				}
			}
			remove
			{
				lock(this)
				{
					// A remove before any add, or after the last remove, finds no list and does
					// nothing.
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					else
					{
						// cnt is the count before removal, so the later cnt <= 1 test means the
						// list is now empty.
						int cnt = m_aEventSinkHelpers.Count;
						for(int index = 0; index < cnt; index++)
						{
							_INewsEvents_SinkHelper helper = (_INewsEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Removes only the first sink whose delegate equals value. For a
							// delegate added twice, one remove leaves the other sink connected. A
							// delegate that was never added changes nothing.
							if ((helper.m_NewsDelegate != null) && (helper.m_NewsDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if(cnt <= 1)
								{
									// With the last sink gone, the connection point's runtime
									// wrapper is released and both fields are reset, so the next
									// add calls Init again.
									System.Runtime.InteropServices.Marshal.ReleaseComObject((object) m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// The break is needed because RemoveAt shifts later indexes and
								// leaves cnt stale. Continuing the loop could read past the end of
								// the list.
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Takes the COM object whose events are wanted. The cast throws InvalidCastException at
		/// once if the object is not a connection point container.
		/// </summary>
		public _INewsEvents_EventProvider(object obj)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)obj;
		}
		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}

		~_INewsEvents_EventProvider()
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
						_INewsEvents_SinkHelper sinkHelper = (_INewsEvents_SinkHelper)m_aEventSinkHelpers[i];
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
	}
	//*********************************************/
	//Helpers for ILimitEvents
	//*********************************************/
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _ILimitEvents_SinkHelper : _ILimitEvents
	{
		/// <summary>
		/// The providers here set only one of these two fields per sink, depending on whether the
		/// handler was added to Ziel or to Stop.
		/// </summary>
		public _ILimitEvents_ZielEventHandler m_ZielDelegate = null;
		public _ILimitEvents_StopEventHandler m_StopDelegate = null;
		public int m_dwCookie = 0;

		internal _ILimitEvents_SinkHelper()
		{
		}

		/// <summary>
		/// Forwards all six arguments unchanged. On a sink created for Stop, m_ZielDelegate is null
		/// and this call is ignored.
		/// </summary>
		public void Ziel(System.Int32 Zahl, 
			System.String Symbol, 
			System.String Datenquelle, 
			System.Single Wert, 
			System.Single LimWert, 
			System.DateTime RTZeit)
		{
			if (m_ZielDelegate != null)
			{
				m_ZielDelegate(Zahl, Symbol, Datenquelle, Wert, LimWert, RTZeit);
			}
		}
		public void Stop(System.Int32 Zahl, 
			System.String Symbol, 
			System.String Datenquelle, 
			System.Single Wert, 
			System.Single LimWert, 
			System.DateTime RTZeit)
		{
			if (m_StopDelegate != null)
			{
				m_StopDelegate(Zahl, Symbol, Datenquelle, Wert, LimWert, RTZeit);
			}
		}
	}
	/// <summary>
	/// Ziel and Stop share one connection point and one sink list. The connection point is released
	/// only when that shared list empties, that is, after the last handler of either event is
	/// removed.
	/// </summary>
	internal sealed class _ILimitEvents_EventProvider : _ILimitEvents_Event, System.IDisposable
	{
		IConnectionPointContainer m_ConnectionPointContainer = null;
		System.Collections.ArrayList m_aEventSinkHelpers = null;
		IConnectionPoint m_ConnectionPoint = null;

		void Init()
		{
			IConnectionPoint pCP = null;
			Guid MyGUID = new Guid(new byte[] {0xA8, 0x74, 0xD8, 0x64, 0x65, 0xA5, 0x12, 0x4D, 0xBA, 0xD9, 0x26, 0x9F, 0xC1, 0x65, 0xA6, 0x2A});
			m_ConnectionPointContainer.FindConnectionPoint(ref MyGUID, out pCP);
			m_ConnectionPoint = (IConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Every add, for Ziel or for Stop, advises a whole _ILimitEvents sink, so COM calls both
		/// Ziel and Stop on each sink. The unset delegate filters out the other event.
		/// </summary>
		public event _ILimitEvents_ZielEventHandler Ziel
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_ILimitEvents_SinkHelper helper = new _ILimitEvents_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(helper,out Cookie);
					helper.m_dwCookie = Cookie;
					helper.m_ZielDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					else
					{
						int cnt = m_aEventSinkHelpers.Count;
						for(int index = 0; index < cnt; index++)
						{
							_ILimitEvents_SinkHelper helper = (_ILimitEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Sinks created for Stop have a null m_ZielDelegate and are skipped. A
							// delegate subscribed to both events is therefore removed only from
							// Ziel here.
							if ((helper.m_ZielDelegate != null) && (helper.m_ZielDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if(cnt <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject((object) m_ConnectionPoint);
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

		/// <summary>
		/// Mirrors the Ziel accessor; only the delegate field that is set and compared differs.
		/// </summary>
		public event _ILimitEvents_StopEventHandler Stop
		{
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_ILimitEvents_SinkHelper helper = new _ILimitEvents_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(helper,out Cookie);
					helper.m_dwCookie = Cookie;
					helper.m_StopDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					else
					{
						int cnt = m_aEventSinkHelpers.Count;
						for(int index = 0; index < cnt; index++)
						{
							_ILimitEvents_SinkHelper helper = (_ILimitEvents_SinkHelper)m_aEventSinkHelpers[index];
							if ((helper.m_StopDelegate != null) && (helper.m_StopDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if(cnt <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject((object) m_ConnectionPoint);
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
		public _ILimitEvents_EventProvider(object obj)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)obj;
		}
		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}

		~_ILimitEvents_EventProvider()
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
						_ILimitEvents_SinkHelper sinkHelper = (_ILimitEvents_SinkHelper)m_aEventSinkHelpers[i];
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
	}
	//*********************************************/
	//Helpers for IDataStreamEvents
	//*********************************************/
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IDataStreamEvents_SinkHelper : _IDataStreamEvents
	{
		/// <summary>
		/// One field per event of the data-stream interface. Each method below invokes its own
		/// field only when that field is set and ignores the call otherwise.
		/// </summary>
		public _IDataStreamEvents_BezahltEventHandler m_BezahltDelegate = null;
		public _IDataStreamEvents_BriefEventHandler m_BriefDelegate = null;
		public _IDataStreamEvents_GeldEventHandler m_GeldDelegate = null;
		public _IDataStreamEvents_BriefMTEventHandler m_BriefMTDelegate = null;
		public _IDataStreamEvents_GeldMTEventHandler m_GeldMTDelegate = null;
		public _IDataStreamEvents_StatusEventHandler m_StatusDelegate = null;
		public _IDataStreamEvents_AktuellMeldungEventHandler m_AktuellMeldungDelegate = null;
		public _IDataStreamEvents_OpenInterestEventHandler m_OpenInterestDelegate = null;
		public _IDataStreamEvents_KorrekturOpenEventHandler m_KorrekturOpenDelegate = null;
		public _IDataStreamEvents_KorrekturHighEventHandler m_KorrekturHighDelegate = null;
		public _IDataStreamEvents_KorrekturLowEventHandler m_KorrekturLowDelegate = null;
		public _IDataStreamEvents_KorrekturVolumeEventHandler m_KorrekturVolumeDelegate = null;
		public _IDataStreamEvents_IndiKursEventHandler m_IndiKursDelegate = null;
		public _IDataStreamEvents_NewsEventHandler m_NewsDelegate = null;
		public _IDataStreamEvents_ReloadEventHandler m_ReloadDelegate = null;
		/// <summary>
		/// Cookie from Advise for this sink, kept so the sink can later be unadvised.
		/// </summary>
		public int m_dwCookie = 0;

		internal _IDataStreamEvents_SinkHelper()
		{
		}

		/// <summary>
		/// Passes the four arguments through in the order received. Brief and Geld below follow the
		/// same pattern with their own delegates.
		/// </summary>
		public void Bezahlt(System.Int32 Zahl, 
			System.Single Wert, 
			System.Single Hilfswert, 
			System.DateTime RTZeit)
		{
			if (m_BezahltDelegate != null)
			{
				m_BezahltDelegate(Zahl, Wert, Hilfswert, RTZeit);
			}
		}
		public void Brief(System.Int32 Zahl, 
			System.Single Wert, 
			System.Single Hilfswert, 
			System.DateTime RTZeit)
		{
			if (m_BriefDelegate != null)
			{
				m_BriefDelegate(Zahl, Wert, Hilfswert, RTZeit);
			}
		}
		public void Geld(System.Int32 Zahl, 
			System.Single Wert, 
			System.Single Hilfswert, 
			System.DateTime RTZeit)
		{
			if (m_GeldDelegate != null)
			{
				m_GeldDelegate(Zahl, Wert, Hilfswert, RTZeit);
			}
		}
		/// <summary>
		/// The MT variants take the extra MTId argument between Zahl and Wert and pass it through
		/// in the same position.
		/// </summary>
		public void BriefMT(System.Int32 Zahl, 
			System.Int32 MTId, 
			System.Single Wert, 
			System.Single Hilfswert, 
			System.DateTime RTZeit)
		{
			if (m_BriefMTDelegate != null)
			{
				m_BriefMTDelegate(Zahl, MTId, Wert, Hilfswert, RTZeit);
			}
		}
		public void GeldMT(System.Int32 Zahl, 
			System.Int32 MTId, 
			System.Single Wert, 
			System.Single Hilfswert, 
			System.DateTime RTZeit)
		{
			if (m_GeldMTDelegate != null)
			{
				m_GeldMTDelegate(Zahl, MTId, Wert, Hilfswert, RTZeit);
			}
		}
		public void Status(System.Int32 Zahl)
		{
			if (m_StatusDelegate != null)
			{
				m_StatusDelegate(Zahl);
			}
		}
		public void AktuellMeldung(System.String Meldung)
		{
			if (m_AktuellMeldungDelegate != null)
			{
				m_AktuellMeldungDelegate(Meldung);
			}
		}
		/// <summary>
		/// Takes the OI value as an integer rather than a float, unlike the price-style events
		/// above.
		/// </summary>
		public void OpenInterest(System.Int32 Zahl, 
			System.Int32 OI, 
			System.DateTime RTZeit)
		{
			if (m_OpenInterestDelegate != null)
			{
				m_OpenInterestDelegate(Zahl, OI, RTZeit);
			}
		}
		/// <summary>
		/// The four Korrektur methods and IndiKurs share one signature, with LWert in the place
		/// Hilfswert takes in Bezahlt, and each forwards only to its own delegate.
		/// </summary>
		public void KorrekturOpen(System.Int32 Zahl, 
			System.Single Wert, 
			System.Single LWert, 
			System.DateTime RTZeit)
		{
			if (m_KorrekturOpenDelegate != null)
			{
				m_KorrekturOpenDelegate(Zahl, Wert, LWert, RTZeit);
			}
		}
		public void KorrekturHigh(System.Int32 Zahl, 
			System.Single Wert, 
			System.Single LWert, 
			System.DateTime RTZeit)
		{
			if (m_KorrekturHighDelegate != null)
			{
				m_KorrekturHighDelegate(Zahl, Wert, LWert, RTZeit);
			}
		}
		public void KorrekturLow(System.Int32 Zahl, 
			System.Single Wert, 
			System.Single LWert, 
			System.DateTime RTZeit)
		{
			if (m_KorrekturLowDelegate != null)
			{
				m_KorrekturLowDelegate(Zahl, Wert, LWert, RTZeit);
			}
		}
		public void KorrekturVolume(System.Int32 Zahl, 
			System.Single Wert, 
			System.Single LWert, 
			System.DateTime RTZeit)
		{
			if (m_KorrekturVolumeDelegate != null)
			{
				m_KorrekturVolumeDelegate(Zahl, Wert, LWert, RTZeit);
			}
		}
		public void IndiKurs(System.Int32 Zahl, 
			System.Single Wert, 
			System.Single LWert, 
			System.DateTime RTZeit)
		{
			if (m_IndiKursDelegate != null)
			{
				m_IndiKursDelegate(Zahl, Wert, LWert, RTZeit);
			}
		}
		/// <summary>
		/// This News has a different signature from _INewsEvents.News, a time and a text instead of
		/// a single number, and it keeps the arguments in the order received.
		/// </summary>
		public void News(System.DateTime RTZeit, 
			System.String Head)
		{
			if (m_NewsDelegate != null)
			{
				m_NewsDelegate(RTZeit, Head);
			}
		}
		public void Reload(System.Int32 Zahl, 
			System.DateTime RTZeit)
		{
			if (m_ReloadDelegate != null)
			{
				m_ReloadDelegate(Zahl, RTZeit);
			}
		}
	}
}
