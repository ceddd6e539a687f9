/*
 * Tails a log file on a background thread, pulls FIX messages out of its lines and adds them to
 * message tables, raising an event on each status change. Setting Properties starts a new worker
 * thread, which blocks until Start signals it. Start, Stop and Exit talk to the worker only
 * through three auto-reset events. The worker rereads the file from its last saved byte offset
 * every two seconds, so only new complete lines are parsed. State and Properties each have their
 * own reader-writer lock.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using QuickFix;

namespace QuickFix
{
    public class MonitorExecutor
    {
        #region Private Members

        private SessionProperties sessionProperties;
        private MonitorStatus state;

        //EventHandle section
        private readonly AutoResetEvent areStop;
        private readonly AutoResetEvent areStart;
        private readonly AutoResetEvent areExit;

        //ReaderWriterLock section
        private readonly ReaderWriterLock rwlState;
        private readonly ReaderWriterLock rwlProperties;

        /// <summary>
        /// Worker thread running MonitorHandler; it is replaced when Properties gets a new value
        /// and is joined, then aborted, by Exit.
        /// </summary>
        private Thread t;
       
        #endregion Private Members

        private readonly Tables msgTables;
        /// <summary>
        /// Set by Start before the worker is signalled, so it is in place before any line is
        /// parsed.
        /// </summary>
        private DataDictionary dict;

        #region C-tor

        public MonitorExecutor(Tables msgTables, FieldDictionaries fds)
        {
            rwlState = new ReaderWriterLock();
            rwlProperties = new ReaderWriterLock();
            this.msgTables = msgTables;
            this.state = MonitorStatus.STOPPED;
            this.areStop = new AutoResetEvent(false);
            this.areStart = new AutoResetEvent(false);
            this.areExit = new AutoResetEvent(false);
        }

        #endregion C-tor

        #region Properties

        /// <summary>
        /// Green while running, orange for both transitional states, and red when stopped or for
        /// any other value.
        /// </summary>
        public Color StateColor
        {
            get
            {
                Color color=Color.Red;
                switch (this.State)
                {
                    case MonitorStatus.STARTED  : color = Color.Green; break;
                    case MonitorStatus.STARTING : color = Color.Orange; break;
                    case MonitorStatus.STOPPING : color = Color.Orange; break;
                    case MonitorStatus.STOPPED  : color = Color.Red; break;
                }
                return color;
            }
        }

        public SessionProperties Properties
        {
            get
            {
                rwlProperties.AcquireReaderLock(-1);
                SessionProperties copy = sessionProperties;
                rwlProperties.ReleaseReaderLock();
                return copy;
            }
            set
            {
                // Retries in one-second lock attempts until the writer lock is held. The old
                // worker gets up to the new LogonTimeout to finish before it is aborted, and then
                // a worker is started for the new settings.
                while (sessionProperties != value)
                {
                    rwlProperties.AcquireWriterLock(1000);
                    if (rwlProperties.IsWriterLockHeld)
                    {
                        this.sessionProperties = value;
                        if ((t != null))
                        {
                            t.Join(sessionProperties.LogonTimeout);
                            t.Abort();   
                        }
                        t = new Thread(new ThreadStart(MonitorHandler));
                        t.Start();
                        rwlProperties.ReleaseWriterLock();
                    }
                }
            }
        }

        public MonitorStatus State
        {
            get
            {
                rwlState.AcquireReaderLock(-1);
                MonitorStatus copy = state;
                rwlState.ReleaseReaderLock();
                return copy;
            }

            set
            {
                // Reads the session name without a lock, so Properties must be set before any
                // state change.
                string key = sessionProperties.Name;
                while (this.state != value)
                {
                    rwlState.AcquireWriterLock(1000);
                    if (rwlState.IsWriterLockHeld)
                    {
                        state = value;
                        rwlState.ReleaseWriterLock();
                        
                        // The event is raised after the lock is released, so handlers run without
                        // it held.
                        Color color = StateColor;
                        this.stateChange(new MonitorEventArgs(key, value, color));
                    }
                }
            }
        }

        #endregion Properties

        #region Methods

        public void Start()
        {
            // Any exception is swallowed and the worker is not signalled, for example when no
            // Properties have been set.
            try
            {
                SessionProperties p = this.Properties;
                // Prefers the session's own dictionary and falls back to the general one when it
                // is null.
                this.dict = p.DataDict ?? p.GeneralDataDict;
                this.State = MonitorStatus.STARTING;
                this.areStart.Set();

            }
            catch
            {
            }
            
        }

        public void Stop()
        {
            // Otherwise the worker finishes its current pass and sets STOPPED itself.
            if (this.State == MonitorStatus.STOPPED) return;
            this.State = MonitorStatus.STOPPING;
            this.areStop.Set();

        }

        public void Exit()
        {
            // All three events are set so that a worker blocked on areStart wakes, sees areExit
            // and returns.
            this.areStop.Set();
            this.areStart.Set();
            this.areExit.Set();
            if ((t != null))
            {
                t.Join(sessionProperties.LogonTimeout);
                t.Abort();
            }
        }

        private long checkFile(long lastPosition, Tables tables)
        {
            string filename = this.Properties.MonitorFilename;
			FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			StreamReader sr = new StreamReader(fs) ;
			sr.BaseStream.Position = lastPosition;
			string text = sr.ReadToEnd();
			// Only text up to the last newline is parsed, so a partly written final line waits for
			// the next pass.
			int end = text.LastIndexOf('\n') + 1;
			StringReader lines = new StringReader(text.Substring(0, end));
						
			while (lines.Peek() >= 0)
			{
                // A failure on one line is swallowed so the rest of the batch is still read.
                try
				{
					string s = getFixMessageString(lines.ReadLine());
					if (!s.Equals(string.Empty)) 
					{
						Message msg = new Message(s, this.dict);
						tables.AddMessage(msg);
					}
				}
				catch 
				{
				}

			}
			// Backs the offset up by the byte size of the unparsed tail. For example, a 100-byte
			// file ending in a 4-byte partial line returns 96.
			lastPosition = sr.BaseStream.Position - sr.CurrentEncoding.GetByteCount(text.Substring(end));
			sr.Close();
			return lastPosition;
		}	

		string getFixMessageString(string str)
		{
			const string sBeginString = "8=FIX";
			const int lenBeginString = 12;

			// Cuts the message from BeginString to its declared end, or returns an empty string
			// when BeginString or BodyLength is missing.
			int iBegin = str.IndexOf(sBeginString);
			if (iBegin >= 0)
			{
				int p1 = str.IndexOf("\u00019=", iBegin) + 3;
				// A missing BodyLength makes IndexOf return -1, which gives p1 a value of 2.
				if (p1 > 2)
				{
					int p2 = str.IndexOf('\u0001', p1);
					if (p2 > p1)
					{
						int lBodyLength = p2-p1;
						string sBodyLength = str.Substring(p1, lBodyLength);
						int iBodyLength = Convert.ToInt32(sBodyLength);
						// Header up to the BodyLength digits, plus the digits, their SOH, the body
						// and a 7-character CheckSum field; for
						// "8=FIX.4.2<SOH>9=5<SOH>35=0<SOH>10=123<SOH>" this is 12+5+1+8=26, the
						// whole message.
						int lAll = (p1 - iBegin) + iBodyLength + lBodyLength + 8;
						string mes = str.Substring(iBegin, lAll);
						return mes;
					}
				}
			}
			return string.Empty;
		}
		#endregion Methods

        #region Event Handler

        private delegate void MonitorHandlerDelegate(MonitorExecutor ex);

        private void MonitorHandler()
        {
            // The offset lives for the whole thread, so Stop followed by Start resumes where
            // reading left off.
            long position = 0;
            Tables tbl = null;
            HTMLTableExporter exp = null;
            // With an archive path, messages go into a private table that is exported to HTML each
            // pass, rather than into the shared msgTables.
            if (!Properties.Archive.Equals(string.Empty))
            {
                tbl = new Tables(this.Properties.Dictionary);
                exp = new HTMLTableExporter(Properties.Archive,Properties.Name + ".archive" ,tbl);
            }
            while (true)
            {
                this.areStart.WaitOne();

                // After a start signal, a pending exit signal ends the thread within half a
                // second.
                if (areExit.WaitOne(500, false))
                {
                    return;
                }
                try
                {
                    do
                    {
                        if (exp != null)
                        {
                            position = this.checkFile(position, tbl);
                            exp.ExportTables();
                        }
                        else
                        {
                            position = this.checkFile(position, msgTables);
                        }
                        // Set after each pass; the loop polls every two seconds until areStop is
                        // signalled.
                        this.State = MonitorStatus.STARTED;
                    }
                    while (!this.areStop.WaitOne(2000, false));
                }
                catch
                {
                }
                // Reached after a stop or after any exception in a pass.
                this.State = MonitorStatus.STOPPED;
            }
        }
        #endregion Event Handler
 
        #region Events
        public event MonitorEventHandler StateChanged;

        protected void stateChange(MonitorEventArgs e)
        {
            if (StateChanged != null) StateChanged(this, e);
        }
        #endregion Events

        /// <summary>
        /// Start and Stop set the two transitional values, and the worker sets STARTED and STOPPED.
        /// </summary>
        public enum MonitorStatus { STOPPED, STOPPING, STARTING, STARTED };
    }
}
