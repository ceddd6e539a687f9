/*
 * Holds the COM event wiring state for a second event interface. The constructor stores the
 * connection point container; Init, when called, looks up the connection point for that interface
 * and creates an empty sink list. The finalizer and Dispose both route through the shared Cleanup,
 * and Dispose suppresses finalization afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace VelraRo
{
    internal sealed class _DMiroliaSpeedTradingEvents_EventProvider : _DMiroliaSpeedTradingEvents_Event, IDisposable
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
            // Init reads m_ConnectionPointContainer, so it depends on the constructor having
            // stored an object that implements IConnectionPointContainer.
            IConnectionPoint tmpConnectionPoint = null;

            // Build the IID of the event interface from its bytes.
            Guid iid = new Guid(new byte[] { 251, 123, 213, 37, 111, 232, 91, 78, 175, 13, 250, 70, 80, 19, 145, 204 });

            // Find the connection point corresponding to the event interface.
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tmpConnectionPoint);
            // m_ConnectionPoint and m_aEventSinkHelpers are set together; a failing lookup throws
            // before either is assigned.
            m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;  // QI for the private interface.

            // Create new instance of ArrayList to hold the sink helpers for this connection point.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }


        /// <summary>
        /// Cleanup event service object.
        /// </summary>
        ~_DMiroliaSpeedTradingEvents_EventProvider()
        {
            // Dispose runs this same Cleanup and then suppresses the finalizer, so a disposed
            // instance does not repeat it at collection.
            Cleanup();
        }

        /// <summary>
        /// Cleanup part shared by the finalizer and Dispose.
        /// </summary>
        private void Cleanup()
        {
        }

        #endregion Ctor's and Dtor
 

        #region Ctor's and Dtor

        /// <summary>
        /// Creates an instance of the event handler.
        /// </summary>
        /// <param name="container">connection point container</param>
        public _DMiroliaSpeedTradingEvents_EventProvider(Object container)
        {
            // The cast throws InvalidCastException for an object that does not implement
            // IConnectionPointContainer, so a wrong container is caught at construction rather
            // than inside Init.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }



        /// <summary>
        /// Used to dispose event hanlder 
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
