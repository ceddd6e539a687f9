/*
 * Connects .NET delegates to a COM event source. The container object passed to the constructor is
 * asked for the connection point of one event interface, but only on the first subscription. Each
 * add call then advises a fresh sink helper on that connection point and stores the sink, with its
 * cookie, in a list. Each remove call searches that list for the sink whose matching event field
 * holds an equal delegate, unadvises it by its cookie, and releases the connection point once the
 * last sink is gone, so the next add starts over with Init. All adds and removes lock on the
 * provider itself, which serializes changes to the shared connection point and list.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace VelraRo
{
    /// <summary>
    /// One sink list serves all six events. Each sink carries a single non-null delegate field, for
    /// the event it was added for. So sinks of different events share one connection point, and the
    /// list mixes them in subscription order.
    /// </summary>
    internal sealed class _DMiroliaSmOEEvents_EventProvider : _DMiroliaSmOEEvents_Event, IDisposable
    {
        #region Helper variables

        /// <summary>
        /// Connection point container object for the connectable object (the CoClass that is the event source).  This is
        /// a runtime callable wrapper for IConnectionPointContainer.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Array list of event sink helpers.  Each event sink helper contains the connection point cookie returned
        /// from IConnectionPoint.Advise and delegate to the event handler.
        /// </summary>  
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection point object for the connectable object (the CoClass that is the event source).  This is 
        /// a runtime callable wrapper for IConnectionPoint.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        #endregion Helper variables

       
        #region Ctor's and Dtor

        /// <summary>
        /// Initialize the internal member variables of the event service object.
        /// </summary>		
        private void Init()
        {
            // Called only from the add methods, under the lock, and only while m_ConnectionPoint
            // is null: before the first subscription, or after the last sink was removed.
            IConnectionPoint tmpConnectionPoint = null;

            // Build the IID of the event interface from its bytes.
            Guid iid = new Guid(new byte[] { 148, 195, 33, 38, 197, 105, 157, 71, 144, 153, 113, 22, 66, 194, 154, 90 });

            // Find the connection point corresponding to the event interface.
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tmpConnectionPoint);
            // If the container does not expose this interface, FindConnectionPoint throws before
            // this assignment, so m_ConnectionPoint stays null and the list is not created, and a
            // later add simply runs Init again.
            m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;  // QI for the private interface.

            // Create new instance of ArrayList to hold the sink helpers for this connection point.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }


        /// <summary>
        /// Cleanup event service object.
        /// </summary>
        ~_DMiroliaSmOEEvents_EventProvider()
        {
            // Runs the same Cleanup that Dispose runs; Dispose suppresses this finalizer
            // afterwards, so a disposed instance does not repeat the steps at collection.
            Cleanup();
        }

        /// <summary>
        /// Cleanup part shared by the finalizer and Dispose.
        /// </summary>
        private void Cleanup()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        _DMiroliaSmOEEvents_SinkHelper sinkHelper = (_DMiroliaSmOEEvents_SinkHelper)m_aEventSinkHelpers[i];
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

        #endregion Ctor's and Dtor

        #region Implementation of _DMiroliaSmOEEvents_Event

        /// <summary>
        /// Subscribe delegate to OnAccountChanged event.
        /// </summary>
        public event _DMiroliaSmOEEvents_OnAccountChangedEventHandler OnAccountChanged
        {
        add
        {
            // The lock is entered before the null check, so two threads adding at once cannot both
            // run Init and overwrite each other's connection point in the field.
            try
            {
                // Monitor the lock to add sink in a thread safe manner, this implementation ensures
                // the connection point is initialized a single time
                System.Threading.Monitor.Enter(this);

                // Ensure event handler has pointed to the interface i.e.: the connection point
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink and register it with the connection point.
                _DMiroliaSmOEEvents_SinkHelper EventSink = new _DMiroliaSmOEEvents_SinkHelper();
                int Cookie;
                // Advise registers the sink with the event source before the sink enters the list;
                // if Advise throws, nothing is added and the finally block still releases the
                // lock.
                m_ConnectionPoint.Advise(EventSink, out Cookie);
                // The cookie is the only handle Unadvise accepts, so it is kept on the sink for
                // the matching remove call.
                EventSink.m_dwCookie = Cookie;
                // Only this one delegate field is set, which lets remove_OnAccountChanged tell
                // this sink apart from sinks added for the other five events.
                EventSink.m_OnAccountChangedDelegate = value;

                // Add the new sink to our event sink collection.
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                // Exit in finally pairs with Enter, so an exception from Init or Advise does not
                // leave the provider locked for later add and remove calls.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribe delegate from OnAccountChanged event.
        /// </summary>
        remove
        {
            // Takes the same lock as the add methods, so a sink cannot be removed while another
            // thread is advising or re-initializing the connection point.
            try
            {
                // Monitor the lock to remove sink in a thread safe manner
                System.Threading.Monitor.Enter(this);

                // The list is null before the first add and after the last sink was removed; in
                // both cases there is nothing to unsubscribe, and the call returns without
                // touching the connection point.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read once, before the loop; the loop breaks right after its
                    // only RemoveAt, and this captured value is what the last-sink check below
                    // tests.
                    int aEventSinkHelpersCnt = m_aEventSinkHelpers.Count;

                    // Loop over all the registered sinks and remove ones that match the 
                    // specified delegate.
                    for (int cnt = 0; cnt < aEventSinkHelpersCnt; cnt++)
                    {
                        // Example: with sinks [account h1, template t1, account h2] and
                        // value equal to h2, index 0 fails Equals, index 1 is skipped
                        // because its account field is null, and index 2 matches.
                        _DMiroliaSmOEEvents_SinkHelper aEventSinkHelper = (_DMiroliaSmOEEvents_SinkHelper)m_aEventSinkHelpers[cnt];

                        // We found a match.
                        if ((aEventSinkHelper.m_OnAccountChangedDelegate != null) && (aEventSinkHelper.m_OnAccountChangedDelegate.Equals(value)))
                        {
                            // Remove the sink from our collection.
                            m_aEventSinkHelpers.RemoveAt(cnt);

                            // Unadvise the connection point.
                            m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);

                            // If we have removed the last sink then release our reference
                            // to the connection point and null it out.
                            if (aEventSinkHelpersCnt == 1)
                            {
                                // Reached only when the list held one sink before RemoveAt, so it
                                // is now empty; releasing the runtime callable wrapper drops this
                                // provider's reference to the source's connection point.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // With both fields null, the next add runs Init again, which finds
                                // the connection point anew and creates a fresh list.
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first matching sink is removed. Example: adding h twice
                            // gives two sinks; the first remove unadvises one and, since the count
                            // was 2, keeps the connection point; a second remove sees a count of 1
                            // and releases it.
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Releases the lock even when Unadvise or ReleaseComObject throws.
                System.Threading.Monitor.Exit(this);
            }
        }
        }

        /// <summary>
        /// Subscribe delegate to OnTemplateChanged event.
        /// </summary>
        public event _DMiroliaSmOEEvents_OnTemplateChangedEventHandler OnTemplateChanged
        {
        add
        {
            // Same sequence as add_OnAccountChanged: initialize the shared connection point if
            // needed, advise a new sink, record its cookie and delegate, then list it.
            try
            {
                // Monitor the lock to add sink in a thread safe manner, this implementation ensures
                // the connection point is initialized a single time
                System.Threading.Monitor.Enter(this);

                // Ensure event handler has pointed to the interface i.e.: the connection point
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink and register it with the connection point.
                _DMiroliaSmOEEvents_SinkHelper EventSink = new _DMiroliaSmOEEvents_SinkHelper();
                int Cookie;
                m_ConnectionPoint.Advise(EventSink, out Cookie);
                EventSink.m_dwCookie = Cookie;
                // Only the template field is set, so the null checks in the other remove methods
                // skip this sink.
                EventSink.m_OnTemplateChangedDelegate = value;

                // Add the new sink to our event sink collection.
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribe delegate from OnTemplateChanged event.
        /// </summary>
        remove
        {
            try
            {
                // Monitor the lock to remove sink in a thread safe manner
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    // Example: list [account a1, template t1] and value t1. The count is
                    // 2; index 0 is skipped because its template field is null; index 1 matches
                    // and is removed. The connection point stays because the count was 2, leaving
                    // a1 advised.
                    int aEventSinkHelpersCnt = m_aEventSinkHelpers.Count;

                    // Loop over all the registered sinks and remove ones that match the 
                    // specified delegate.
                    for (int cnt = 0; cnt < aEventSinkHelpersCnt; cnt++)
                    {
                        _DMiroliaSmOEEvents_SinkHelper aEventSinkHelper = (_DMiroliaSmOEEvents_SinkHelper)m_aEventSinkHelpers[cnt];

                        // We found a match.
                        if ((aEventSinkHelper.m_OnTemplateChangedDelegate != null) && (aEventSinkHelper.m_OnTemplateChangedDelegate.Equals(value)))
                        {
                            // Remove the sink from our collection.
                            m_aEventSinkHelpers.RemoveAt(cnt);

                            // Unadvise the connection point.
                            m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);

                            // If we have removed the last sink then release our reference
                            // to the connection point and null it out.
                            if (aEventSinkHelpersCnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Breaking stops the loop from reading past the shortened list, since
                            // its bound still holds the count from before RemoveAt.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        }

        /// <summary>
        /// Subscribe delegate to OnSuggestedClientSizeChanged event.
        /// </summary>
        public event _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEventHandler OnSuggestedClientSizeChanged
        {
        add
        {
            try
            {
                // Monitor the lock to add sink in a thread safe manner, this implementation ensures
                // the connection point is initialized a single time
                System.Threading.Monitor.Enter(this);

                // Ensure event handler has pointed to the interface i.e.: the connection point
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink and register it with the connection point.
                _DMiroliaSmOEEvents_SinkHelper EventSink = new _DMiroliaSmOEEvents_SinkHelper();
                int Cookie;
                // A second Advise on the same connection point returns another cookie. So
                // subscribing the same delegate twice yields two sinks, each removed by its own
                // remove call.
                m_ConnectionPoint.Advise(EventSink, out Cookie);
                EventSink.m_dwCookie = Cookie;
                // The suggested-size field is the one remove_OnSuggestedClientSizeChanged compares
                // against.
                EventSink.m_OnSuggestedClientSizeChangedDelegate = value;

                // Add the new sink to our event sink collection.
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribe delegate from OnSuggestedClientSizeChanged event.
        /// </summary>
        remove
        {
            try
            {
                // Monitor the lock to remove sink in a thread safe manner
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    // An unknown delegate changes nothing: the loop visits every entry, none
                    // passes Equals, and neither the list nor the connection point is touched.
                    int aEventSinkHelpersCnt = m_aEventSinkHelpers.Count;

                    // Loop over all the registered sinks and remove ones that match the 
                    // specified delegate.
                    for (int cnt = 0; cnt < aEventSinkHelpersCnt; cnt++)
                    {
                        // Delegate Equals compares target and method, so a new delegate built from
                        // the same instance method still matches the one that was added.
                        _DMiroliaSmOEEvents_SinkHelper aEventSinkHelper = (_DMiroliaSmOEEvents_SinkHelper)m_aEventSinkHelpers[cnt];

                        // We found a match.
                        if ((aEventSinkHelper.m_OnSuggestedClientSizeChangedDelegate != null) && (aEventSinkHelper.m_OnSuggestedClientSizeChangedDelegate.Equals(value)))
                        {
                            // Remove the sink from our collection.
                            m_aEventSinkHelpers.RemoveAt(cnt);

                            // Unadvise the connection point.
                            m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);

                            // If we have removed the last sink then release our reference
                            // to the connection point and null it out.
                            if (aEventSinkHelpersCnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Dropping the list here is what makes later remove calls return
                                // early at the null check until an add runs Init.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        }

        /// <summary>
        /// Subscribe delegate to OnTabbingOut event.
        /// </summary>
        public event _DMiroliaSmOEEvents_OnTabbingOutEventHandler OnTabbingOut
        {
        add
        {
            try
            {
                // Monitor the lock to add sink in a thread safe manner, this implementation ensures
                // the connection point is initialized a single time
                System.Threading.Monitor.Enter(this);

                // Ensure event handler has pointed to the interface i.e.: the connection point
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink and register it with the connection point.
                _DMiroliaSmOEEvents_SinkHelper EventSink = new _DMiroliaSmOEEvents_SinkHelper();
                int Cookie;
                m_ConnectionPoint.Advise(EventSink, out Cookie);
                EventSink.m_dwCookie = Cookie;
                // The tabbing-out field is set after Advise and cookie storage, all inside the
                // lock, so no remove call can see this sink half-filled.
                EventSink.m_OnTabbingOutDelegate = value;

                // Add the new sink to our event sink collection.
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribe delegate from OnTabbingOut event.
        /// </summary>
        remove
        {
            try
            {
                // Monitor the lock to remove sink in a thread safe manner
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    // Sinks are compared in list order, so among equal tabbing-out delegates the
                    // earliest-added one is unadvised first.
                    int aEventSinkHelpersCnt = m_aEventSinkHelpers.Count;

                    // Loop over all the registered sinks and remove ones that match the 
                    // specified delegate.
                    for (int cnt = 0; cnt < aEventSinkHelpersCnt; cnt++)
                    {
                        _DMiroliaSmOEEvents_SinkHelper aEventSinkHelper = (_DMiroliaSmOEEvents_SinkHelper)m_aEventSinkHelpers[cnt];

                        // We found a match.
                        if ((aEventSinkHelper.m_OnTabbingOutDelegate != null) && (aEventSinkHelper.m_OnTabbingOutDelegate.Equals(value)))
                        {
                            // Remove the sink from our collection.
                            m_aEventSinkHelpers.RemoveAt(cnt);

                            // Unadvise the connection point.
                            m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);

                            // If we have removed the last sink then release our reference
                            // to the connection point and null it out.
                            if (aEventSinkHelpersCnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // The list is set to null rather than left empty, so the next
                                // add's null check on m_ConnectionPoint and this method's check on
                                // the list agree that Init must run again.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        }

        /// <summary>
        /// Subscribe delegate to OnOrderTypeChanged event.
        /// </summary>
        public event _DMiroliaSmOEEvents_OnOrderTypeChangedEventHandler OnOrderTypeChanged
        {
        add
        {
            try
            {
                // Monitor the lock to add sink in a thread safe manner, this implementation ensures
                // the connection point is initialized a single time
                System.Threading.Monitor.Enter(this);

                // Ensure event handler has pointed to the interface i.e.: the connection point
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink and register it with the connection point.
                _DMiroliaSmOEEvents_SinkHelper EventSink = new _DMiroliaSmOEEvents_SinkHelper();
                int Cookie;
                // If Init succeeded on this call but Advise throws, the connection point stays
                // held with an empty list, and the next add reuses it without calling Init.
                m_ConnectionPoint.Advise(EventSink, out Cookie);
                EventSink.m_dwCookie = Cookie;
                // Stores the caller's delegate unchanged; Equals in remove_OnOrderTypeChanged is
                // later applied to this same reference.
                EventSink.m_OnOrderTypeChangedDelegate = value;

                // Add the new sink to our event sink collection.
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribe delegate from OnOrderTypeChanged event.
        /// </summary>
        remove
        {
            try
            {
                // Monitor the lock to remove sink in a thread safe manner
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    // A count of 1 here means this may be the only sink of any event type,
                    // whichever event it was added for.
                    int aEventSinkHelpersCnt = m_aEventSinkHelpers.Count;

                    // Loop over all the registered sinks and remove ones that match the 
                    // specified delegate.
                    for (int cnt = 0; cnt < aEventSinkHelpersCnt; cnt++)
                    {
                        _DMiroliaSmOEEvents_SinkHelper aEventSinkHelper = (_DMiroliaSmOEEvents_SinkHelper)m_aEventSinkHelpers[cnt];

                        // We found a match.
                        if ((aEventSinkHelper.m_OnOrderTypeChangedDelegate != null) && (aEventSinkHelper.m_OnOrderTypeChangedDelegate.Equals(value)))
                        {
                            // Remove the sink from our collection.
                            m_aEventSinkHelpers.RemoveAt(cnt);

                            // Unadvise the connection point.
                            m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);

                            // If we have removed the last sink then release our reference
                            // to the connection point and null it out.
                            if (aEventSinkHelpersCnt == 1)
                            {
                                // Releasing also ends the provider's link for every event, which
                                // is correct only because the count check proved no other sink
                                // remained.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Example: with [order type o1, order type o2] and value o2,
                            // index 0 fails Equals, index 1 matches, the count was 2, and o1 stays
                            // advised after the break.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        }

        /// <summary>
        /// Subscribe delegate to OnOrderSubmitted event.
        /// </summary>
        public event _DMiroliaSmOEEvents_OnOrderSubmittedEventHandler OnOrderSubmitted
        {
        add
        {
            try
            {
                // Monitor the lock to add sink in a thread safe manner, this implementation ensures
                // the connection point is initialized a single time
                System.Threading.Monitor.Enter(this);

                // Ensure event handler has pointed to the interface i.e.: the connection point
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink and register it with the connection point.
                _DMiroliaSmOEEvents_SinkHelper EventSink = new _DMiroliaSmOEEvents_SinkHelper();
                int Cookie;
                // The sink passed to Advise is the same object later kept in the list, so its
                // cookie and delegate travel together into remove_OnOrderSubmitted.
                m_ConnectionPoint.Advise(EventSink, out Cookie);
                EventSink.m_dwCookie = Cookie;
                // The order-submitted field is the last of the six per-event fields; each add
                // method sets exactly one of them.
                EventSink.m_OnOrderSubmittedDelegate = value;

                // Add the new sink to our event sink collection.
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribe delegate from OnOrderSubmitted event.
        /// </summary>
        remove
        {
            try
            {
                // Monitor the lock to remove sink in a thread safe manner
                System.Threading.Monitor.Enter(this);

                if (m_aEventSinkHelpers != null)
                {
                    // Read under the lock, so no add call can grow the list between this count and
                    // the RemoveAt below.
                    int aEventSinkHelpersCnt = m_aEventSinkHelpers.Count;

                    // Loop over all the registered sinks and remove ones that match the 
                    // specified delegate.
                    for (int cnt = 0; cnt < aEventSinkHelpersCnt; cnt++)
                    {
                        _DMiroliaSmOEEvents_SinkHelper aEventSinkHelper = (_DMiroliaSmOEEvents_SinkHelper)m_aEventSinkHelpers[cnt];

                        // We found a match.
                        if ((aEventSinkHelper.m_OnOrderSubmittedDelegate != null) && (aEventSinkHelper.m_OnOrderSubmittedDelegate.Equals(value)))
                        {
                            // Remove the sink from our collection.
                            m_aEventSinkHelpers.RemoveAt(cnt);

                            // Unadvise the connection point.
                            m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);

                            // If we have removed the last sink then release our reference
                            // to the connection point and null it out.
                            if (aEventSinkHelpersCnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Nulled together with m_ConnectionPoint, so the two fields are
                                // always both set or both null after any completed add or remove.
                                m_aEventSinkHelpers = null;
                            }
                            // Ends the search after one unsubscription, matching one add per
                            // remove.
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Lock release on every exit from the method, as in all the other add and remove
                // calls.
                System.Threading.Monitor.Exit(this);
            }
        }
        }

        #endregion Implementation of _DMiroliaSmOEEvents_Event

        #region Ctor's and Dtor

        /// <summary>
        /// Creates an instance of the event handler.
        /// </summary>
        /// <param name="container">connection point container</param>
        public _DMiroliaSmOEEvents_EventProvider(Object container)
        {
            // The cast throws InvalidCastException for an object that does not implement
            // IConnectionPointContainer, so a wrong container fails here rather than at the first
            // add; no connection point is looked up yet.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }


        /// <summary>
        /// Used to dispose event handler 
        /// </summary>
        public void Dispose()
        {
            //Run the finalizer's cleanup.
            Cleanup();
            //The finalizer no longer needs to run.
            GC.SuppressFinalize(this);
        }

        #endregion Ctor's and Dtor
    }

}
