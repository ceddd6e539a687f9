/*
 * Runs one FIX session on a background thread and publishes its status changes. Setting Properties
 * builds the SessionID, settings, store, log and message factories and either a SocketAcceptor or
 * a SocketInitiator. It also restarts the process-wide HTTP server and replaces the worker thread.
 * The worker loops on two AutoResetEvents: Start makes it apply requested sequence numbers and
 * start the socket object, and Stop or Logout makes it stop that object, wait until it is logged
 * off and publish STOPPED. Each status change goes through the locked State setter, which raises
 * StateChanged, so Properties must be set before Start, Stop, Logout or any State assignment.
 */
using System;
using System.Threading;
using System.Drawing;

/* This class is responsibe for launching a session to start trading and to  */
/* handle its state. The start of a session is an asynchronous operation.    */
/* Updating of the state is also done in a decoubled way as many events may  */
/* be involved in the state transition.                                      */
/* The EventHandler delegate mechanism is used                               */
/* to trigger events when the session state is updated.                      */
namespace QuickFix
{

    public class SessionExecutor
    {
        /// <summary>
        /// Internal session status
        /// </summary>
        public enum SessionStatus {
            /// <summary>
            /// STOPPED is both the status the constructor sets and the one the worker publishes
            /// after a failed start or a finished stop.
            /// </summary>
            STOPPED,
            CREATED,
            STOPPING,
            STARTING,
            STARTED,
            LOGGING_OFF,
            LOGGED_OFF,
            LOGGED_ON
        };

        /// <summary>
        /// A delegate to start and login a session asynchronously.
        /// </summary>
        private delegate void SessionHandlerDelegate(SessionExecutor ex);

        /// <summary>
        /// The getter and setter take rwlProperties, but the worker thread reads this field
        /// directly.
        /// </summary>
        private SessionProperties sessionProperties = null; 
        private SessionExecutor.SessionStatus state;
        /// <summary>
        /// Requested next incoming and outgoing sequence numbers; the worker applies only values
        /// above zero.
        /// </summary>
        private int incomingSeqNum = 0;
        private int outgoingSeqNum = 0;

        private AppBaseEvents fixEvents;
        private LogEvents logEvents;

        /// <summary>
        /// Built in the Properties setter from BeginString, SenderCompID and TargetCompID. The
        /// worker uses it to look up the session whose sequence numbers it changes.
        /// </summary>
        private SessionID s = null;
        public SessionID SessionID { get { return s; } }
        private SessionSettings settings = null;
        private FileStoreFactory filestore = null;
        private LogFactoryBase logFactory = null;
        private DefaultMessageFactory factory = null;
        private SocketAcceptor acceptor = null;
        private SocketInitiator initiator = null;
        /// <summary>
        /// Each Set releases one WaitOne. A Set while the worker is not waiting stays pending and
        /// is consumed by its next wait on that event.
        /// </summary>
        private AutoResetEvent areStop;
        private AutoResetEvent areStart;
        private bool exitFlag = false;
        /// <summary>
        /// Static, so every executor shares it: it records whether the one global HTTP server was
        /// started, and stopHttpServer acts only when it is set.
        /// </summary>
        private static bool httpFlag = false;
        /// <summary>
        /// rwlState guards state and rwlProperties guards sessionProperties; the other fields use
        /// no lock.
        /// </summary>
        private ReaderWriterLock rwlState;
        private ReaderWriterLock rwlProperties;
                
        private Thread t = null;

       

        public SessionExecutor(AppBaseEvents fixEvents, LogEvents logEvents)
        {
            this.rwlState = new ReaderWriterLock();
            this.rwlProperties = new ReaderWriterLock();
            state = SessionExecutor.SessionStatus.STOPPED;
            this.fixEvents = fixEvents;
            this.logEvents = logEvents;
            areStop = new AutoResetEvent(false);
            areStart = new AutoResetEvent(false);
        }


        public static void startHttpServer(SessionSettings s)
        {
            HttpServer.startGlobal(s);
            httpFlag = true;
        }


        public static void stopHttpServer()
        {
            if(httpFlag)
            {
                HttpServer.stopGlobal();
                httpFlag = false;
            }
        }

        /// <summary>
        /// Returns the appropriate color to the internal sessions state.
        /// </summary>
        /// <returns>the corresponding color</returns>
        public Color StateColor
        {
            get
            {
                // Red is the fallback. LOGGED_ON maps to green, STOPPED to red, and each of the
                // other six statuses to orange. The status is read through State, which takes the
                // reader lock.
                Color c = Color.Red;
                switch (State)
                {
                    case SessionStatus.LOGGED_OFF:       
                        c = Color.Orange;
                        break;
                    case SessionStatus.LOGGING_OFF:      
                        c = Color.Orange;
                        break;
                    case SessionStatus.STARTED:          
                        c = Color.Orange;
                        break;
                    case SessionStatus.CREATED:          
                        c = Color.Orange;
                        break;
                    case SessionStatus.STARTING:         
                        c = Color.Orange;
                        break;
                    case SessionStatus.LOGGED_ON:        
                        c = Color.Green;
                        break;
                    case SessionStatus.STOPPING:         
                        c = Color.Orange;
                        break;
                    case SessionStatus.STOPPED:          
                        c = Color.Red;
                        break;
                }
                return c;
            }
        }

        
        /// <value> Session Properties</value>
        /// <summary>Sets session properties</summary>
        public SessionProperties Properties
        {
            get
            {
                this.rwlProperties.AcquireReaderLock(-1);
                SessionProperties p = this.sessionProperties;
                this.rwlProperties.ReleaseReaderLock();
                return p;
            }
            set
            {
                // The loop repeats until the stored reference is the new value, so assigning the
                // same instance again rebuilds nothing.
                while(sessionProperties != value)
                {
                    // Waits up to 1000 ms for the writer lock. The body runs only while the lock
                    // is held, and the finally releases it even when a step below throws.
                    this.rwlProperties.AcquireWriterLock(1000);
                    if (this.rwlProperties.IsWriterLockHeld)
                    {
                        try
                        {
                        sessionProperties = value;
                        // The settings file is written first because SessionSettings below loads
                        // from SettingsFilePath.
                        sessionProperties.createSettingsFile();
                        // General session generation params
                        this.s = new SessionID(sessionProperties.BeginString, sessionProperties.SenderCompID, sessionProperties.TargetCompID);
                        this.settings = new SessionSettings(sessionProperties.SettingsFilePath);
                        this.filestore = new FileStoreFactory(settings);
                        this.logFactory = new LogFactoryBase(logEvents);
                        this.factory = new DefaultMessageFactory();
                        if (this.acceptor != null)
                        {
                            this.acceptor.stop();
                        }
                        if (this.initiator != null)
                        {
                            this.initiator.stop();
                        }
                    
                        // Because the HTTP server is global, setting properties on any executor
                        // restarts it with this executor's settings.
                        stopHttpServer();
                        // Acceptor details in case of proxy type session
                        if(sessionProperties.ConnectionType == SessionProperties.SocketConnectionType.acceptor)
                        {
                            this.acceptor = new SocketAcceptor(fixEvents, filestore, settings, logFactory, factory);
                            this.initiator = null;
                        }
                        // Initiator details in case of broker type session
                        else if(sessionProperties.ConnectionType == SessionProperties.SocketConnectionType.initiator)
                        {
                            this.initiator = new SocketInitiator(this.fixEvents, this.filestore, this.settings, this.logFactory, this.factory);
                            this.acceptor = null;
                        }
                        startHttpServer(settings);

                        // store asynchronous objects
                        if (this.t != null)
                        {
                            // wait for session logout here
                            this.t.Join(sessionProperties.LogonTimeout);
                            // Join takes LogonTimeout as milliseconds; a worker still running
                            // after that, for example one blocked in WaitOne, is aborted.
                            this.t.Abort();
                        }
                        // The new worker starts blocked on areStart, so nothing connects until
                        // Start is called.
                        this.t = new Thread(new ThreadStart(this.SessionHandler));
                        this.t.Start();
                        }
                        finally
                        {
                            this.rwlProperties.ReleaseWriterLock();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The session state can be affected by many elements 
        /// In this case three singletons  events handlers.
        /// As a consequence the state variable is synchronized and
        /// triggers a custom event "stateChange()"
        /// </summary>
        /// <value>Internal session state</value>
        public SessionExecutor.SessionStatus State
        {
            get
            {
                this.rwlState.AcquireReaderLock(-1);
                 SessionExecutor.SessionStatus p = this.state;
                 this.rwlState.ReleaseReaderLock();
                return p;
            }
            set
            {
                // The name is read once before the loop and carried in the event;
                // sessionProperties must already be set or this line throws.
                String n = sessionProperties.Name;
                // Assigning the current state skips the loop, so no event fires. Example: Stop
                // while already STOPPING raises nothing, although areStop is still set.
                while (state != value)
                {
                    this.rwlState.AcquireWriterLock(1000);
                    if (this.rwlState.IsWriterLockHeld)
                    {
                        state = value;
                        // The writer lock is released before StateColor and the event, so handlers
                        // run without holding it; StateColor takes only the reader lock.
                        this.rwlState.ReleaseWriterLock();
                        Color c = this.StateColor;
                        stateChange(new SessionEventArgs(n, value, c));
                    }
                }
            }
        }


        /// <summary>
        /// Example: Start(5, 0) makes the worker set the next expected incoming number to 5 and
        /// leave the outgoing number alone, because only values above zero are applied.
        /// </summary>
        public void Start(int inSeqNum, int outSeqNum)
        {
            this.incomingSeqNum = inSeqNum;
            this.outgoingSeqNum = outSeqNum;
            State = SessionStatus.STARTING;
            areStart.Set();
        }

        /// <summary>
        /// Logout and Stop wake the worker the same way and lead to the same shutdown; they differ
        /// only in the status published first.
        /// </summary>
        public void Logout()
        {
            Logger.LogMessage("Logging out session: " + Properties.Name, Logger.LogType.information);
            State = SessionStatus.LOGGING_OFF;
            areStop.Set();
        }

        public void Stop()
        {
            Logger.LogMessage("Stopping session: " + Properties.Name, Logger.LogType.information);
            State = SessionStatus.STOPPING;
            areStop.Set();
        }

        public void Exit()
        {
            // The flag is set before Start, so a worker waiting on areStart wakes, sees it and
            // returns; Start reuses the stored numbers. Stop then wakes a worker that was running
            // a session, so it shuts the session down and leaves its loop.
            exitFlag = true;
            Start(incomingSeqNum,outgoingSeqNum);
            Stop();
            if (t != null)
            {
                // wait for session logout here
                t.Join(sessionProperties.LogonTimeout);
                t.Abort();
            }
            this.initiator = null;
            this.acceptor = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        

        /// <summary>Asynchronous handler for session startup and shutdown</summary>
        private void SessionHandler()
        {
            // Each pass handles one start and one stop; after a failed start the pass ends early
            // and waits for the next start.
            while (!exitFlag)
            {
                // wait for session startup
                areStart.WaitOne();
                if (exitFlag)
                {
                    return;
                }
                try
                {
                    // launch a session
                    if(sessionProperties.ConnectionType == SessionProperties.SocketConnectionType.acceptor)
                    {
                        // The sequence numbers are changed on the session found through s before
                        // the socket object starts. The log line shows the earlier value taken
                        // from the properties.
                        if(outgoingSeqNum > 0)
                        {
                            Logger.LogMessage("[" + s.ToString() + "] changing next sequence number from " + sessionProperties.OutgoingSeqNum + " to " + outgoingSeqNum, Logger.LogType.debug);
                            Session.lookupSession(s).setNextSenderMsgSeqNum(outgoingSeqNum);
                        }
                        if(incomingSeqNum > 0)
                        {
                            Logger.LogMessage("[" + s.ToString() + "] changing next expected sequence number from " + sessionProperties.IncomingSeqNum + " to " + incomingSeqNum, Logger.LogType.debug);
                            Session.lookupSession(s).setNextTargetMsgSeqNum(incomingSeqNum);
                        }
                        this.acceptor.start();
                    }
                    else if(sessionProperties.ConnectionType == SessionProperties.SocketConnectionType.initiator)
                    {
                        if(outgoingSeqNum > 0)
                        {
                            Logger.LogMessage("[" + s.ToString() + "] changing next sequence number from " + sessionProperties.OutgoingSeqNum + " to " + outgoingSeqNum, Logger.LogType.debug);
                            Session.lookupSession(s).setNextSenderMsgSeqNum(outgoingSeqNum);
                        }
                        if(incomingSeqNum > 0)
                        {
                            Logger.LogMessage("[" + s.ToString() + "] changing next expected sequence number from " + sessionProperties.IncomingSeqNum + " to " + incomingSeqNum, Logger.LogType.debug);
                            Session.lookupSession(s).setNextTargetMsgSeqNum(incomingSeqNum);
                        }
                        this.initiator.start();
                    }
                }
                catch (Exception e)
                {
                    // A failed start publishes STOPPED and skips the wait on areStop, so the next
                    // signal the worker waits for is a start.
                    Logger.LogMessage("Failed to start session: " + sessionProperties.Name + ": " + e.Message, Logger.LogType.error);
                    State = SessionStatus.STOPPED;
                    continue;
                }

                // wait for session logout now
                areStop.WaitOne();
                try
                {
                    if (sessionProperties.ConnectionType == SessionProperties.SocketConnectionType.acceptor)
                    {
                        if (this.acceptor != null)
                        {
                            this.acceptor.stop();
                            // After stop, the logon status is polled every 500 ms, and STOPPED is
                            // published only once it reports logged off.
                            while (this.acceptor.isLoggedOn())
                            {
                                Thread.Sleep(500);
                            }
                        }
                    }
                    else if (sessionProperties.ConnectionType == SessionProperties.SocketConnectionType.initiator)
                    {
                        if (this.initiator != null)
                        {
                            this.initiator.stop();
                            while (this.initiator.isLoggedOn())
                            {
                                Thread.Sleep(500);
                            }
                        }
                    }
                    State = SessionStatus.STOPPED;
                }
                catch
                {
                    // If stopping throws, STOPPED is still published. A second failure there, such
                    // as one raised by a StateChanged handler, is only logged.
                    Logger.LogMessage("Executor stop failed...retrying", Logger.LogType.debug);
                    try
                    {
                        State = SessionStatus.STOPPED;
                    }
                    catch
                    {
                        Logger.LogMessage("Executor stop failed again!!!", Logger.LogType.error);
                    }
                }
            }
            
        }


        // asynchronous state update stuff        

        /// <summary>
        /// Event handler for the "StateChange" event.
        /// </summary>
        public event SessionEventHandler StateChanged;

        /// <summary>
        /// Handlers run on whichever thread assigned State. Within this class the worker publishes
        /// STOPPED, while Start, Stop and Logout publish from their caller's thread.
        /// </summary>
        protected void stateChange(SessionEventArgs e)
        {
            if (StateChanged != null)
            {
                StateChanged(this, e);
            }
        }
    }

    /// <summary>
    /// A custom event class for the event triggered on a session state change.
    /// </summary>
    public class SessionEventArgs
    {
       /// <summary>
       /// An immutable snapshot of one status change: the session name, the new status and its
       /// colour, all fixed by the constructor.
       /// </summary>
       readonly String name;
       readonly SessionExecutor.SessionStatus state;
       readonly Color color;

       public SessionEventArgs(String name, SessionExecutor.SessionStatus state, Color color)
        {
            this.name = name;
            this.state = state;
            this.color = color;
        }
       public String Name
        {
            get
            {
                return name;
            }
        }
       public SessionExecutor.SessionStatus State
        {
            get
            {
                return state;
            }
        }
       public Color Color
        {
            get
            {
                return color;
            }
        }
    }
}
