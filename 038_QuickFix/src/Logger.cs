/*
 * Writes timestamped log lines to a per-process file in a "log" directory under the application
 * path, and copies each written line into the top list of a LoggerForm. All state is static. The
 * constructor sets up the shared file and viewer, and a later construction replaces them;
 * LogMessage and CloseLog work on whatever the last constructor opened. At start-up a log
 * directory created before today is moved to "oldlog". While running, the file is renamed aside
 * once it reaches the size limit. A Mutex serializes file writes and level changes across threads,
 * and screen updates are sent to the form's thread after the mutex is released.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace QuickFix
{
	public class Logger
	{	
		/// <summary>
		/// Cap on rows kept in the on-screen log; SetAddMessage drops the oldest row once the list
		/// holds this many.
		/// </summary>
		private const int MAX_MESSAGES = 1000;
		public enum LogType
		{
			INFO = 0,
			DETAIL = 1,
			DEBUG = 2,
			WARNING = 3,
			ERR = 4,
			/// <summary>
			/// The aliases share the five base values, so (int)msgType always falls in 0..4 and can
			/// index logTypeNames; an alias is written under its base name, e.g. Outgoing appears
			/// as INFO.
			/// </summary>
			Debug = DEBUG, debug = DEBUG, Internal = DETAIL, Event = DETAIL, error = ERR, information = INFO, FIX = INFO, Incoming = INFO, Outgoing = INFO,
			LOG_INFO = INFO, LOG_NORMAL = INFO, LOG_DEBUG = DEBUG, LOG_WARN = WARNING, LOG_ERROR = ERR
		}
		public enum LogLevel
		{
			Normal = 0,
			Detailed = 1,
			Debug = 2,
			/// <summary>
			/// LogMessage compares levels with &gt;= and ==, so the numeric order Normal &lt;
			/// Detailed &lt; Debug matters; Full is another name for Debug.
			/// </summary>
			Full = Debug
		}
		public enum MessageBeepType
		{
			Default = -1,
			Ok = 0x00000000,
			Error = 0x00000010,
			Question = 0x00000020,
			Warning = 0x00000030,
			Information = 0x00000040,
		}
		private static string appDir;
		private static string logDir;
		private static string logName;
		private static FileStream logFile;
		private static StreamWriter logWriter;
		/// <summary>
		/// Size in bytes at or above which LogMessage rolls the file over.
		/// </summary>
		private static long maxLogLength;
		private static LogLevel logLevel;
		/// <summary>
		/// Held around file writes and level changes; each WaitOne must be matched by ReleaseMutex
		/// on the same thread.
		/// </summary>
		private static Mutex mutex = new Mutex();
		/// <summary>
		/// Counts LogMessage calls since the last file-size check.
		/// </summary>
		private static long fsCheckCount;
		private delegate void SetAddMessageDelegate(string dateTime, string type, string msg);
		private static LoggerForm logViewer;
		private static readonly string[] logTypeNames = { "INFO", "DETAIL", "DEBUG", "WARNING", "ERR" };	// the LogType names the log shows, not their aliases

        [DllImport("user32.dll", SetLastError = true)]
		public static extern bool MessageBeep(MessageBeepType type);
	
		/// <summary>
		/// Order matters: appDir, logDir and logName must be set before backupLogFiles builds paths
		/// from them, and the level starts at Normal.
		/// </summary>
		public Logger(string appPath, string processName, int maxLength)
		{
            logViewer = new LoggerForm();
			logViewer.Select();
			appDir = appPath;
			logDir = appPath + Path.DirectorySeparatorChar + "log";
			logName = processName;
			maxLogLength = maxLength;
			backupLogFiles();
			logLevel = LogLevel.Normal;
            fsCheckCount = 0;
		}
	
		/// <summary>
		/// These accessors read the static viewer, so a Logger must have been constructed first.
		/// </summary>
		public static LoggerForm LogViewer
		{
			get
			{
				return logViewer;
			}
		}
		public static ListView LogListView
		{
			get
			{
				return logViewer.lvLog;
			}
		}
		public static ListView MessageListView
		{
			get
			{
				return logViewer.ListView1;
			}
		}
        public static TextBox LogText
        {
            get
            {
                return logViewer.txtMessage;
            }
        }
		public static LogLevel LoggingLevel
		{
			get
			{
				return logLevel;
			}
			set
			{
				// Taken so the level cannot change while LogMessage is deciding whether to write.
				mutex.WaitOne();
				logLevel = value;
				mutex.ReleaseMutex();
			}
		}
		private static void backupLogFiles()
		{
			// Rotation goes by the directory's creation time compared with today's midnight. A
			// directory made on an earlier day, or a missing one, is moved to "oldlog" and
			// replaced by an empty one (a missing path reports a 1601 creation time). A directory
			// made today is reused and its file appended to.
			string logBackupDir = appDir + Path.DirectorySeparatorChar + "oldlog";
			DirectoryInfo logDirInfo = new DirectoryInfo(logDir);
			if(logDirInfo.CreationTime.CompareTo(DateTime.Today) <= 0)
			{
				moveDirectory(logDir, logBackupDir);
				createDirectory(logDir);
				createLogFile();
			}else
				openLogFile();
		}
		
		private static void moveDirectory(string oldDirName, string newDirName)
		{
			// An existing target is deleted with all its contents first, so "oldlog" holds only
			// the directory moved last.
			if(Directory.Exists(oldDirName))
			{
				if(Directory.Exists(newDirName))
					Directory.Delete(newDirName, true);
				Directory.Move(oldDirName, newDirName);
			}
		}
		
		private static void createDirectory(string dirName)
		{
			if(!Directory.Exists(dirName))
				Directory.CreateDirectory(dirName);
		}

		private static void createLogFile()
		{
			string Fullpath = logDir + Path.DirectorySeparatorChar + logName + ".log";
			// CreateNew throws if the file already exists. The header line is written and the
			// stream closed. The file is then reopened for append with FileShare.Read, so other
			// programs can read it while it is being written.
			logFile = new FileStream(Fullpath, FileMode.CreateNew);	
			logWriter = new StreamWriter(logFile);
			logWriter.WriteLine("New logfile created: " + DateTime.Now.ToString());
			logWriter.Close();
			logFile = new FileStream(Fullpath, FileMode.Append, FileAccess.Write, FileShare.Read);
			logWriter = new StreamWriter(logFile);
		}
		
		private static void openLogFile()
		{
			string Fullpath = logDir + Path.DirectorySeparatorChar + logName + ".log";
			// Falls back to creating the file when the directory exists but holds no log yet.
			if(File.Exists(Fullpath))
			{			
				logFile = new FileStream(Fullpath, FileMode.Append, FileAccess.Write, FileShare.Read);
				logWriter = new StreamWriter(logFile);
			}
			else
				createLogFile();
		}
	
		public static void LogMessage(String msg, LogType msgType)
		{
			// The mutex is released only after the outer catch, so an exception inside does not
			// leave it held.
			mutex.WaitOne();
			string dt = string.Empty;
            bool write = false;

            //Handle exceptions in the logging mechanism gracefully.
            //if we log every exception it could cause an infinite
            //exception loop. This is especially since if the file was locked
            //(quickfixj) the logging system will throw an exception. We'll then try
            //and catch it and it will throw it again. Very bad!
            try
            {
                //make an assesment of the filesize only every 100 log entries
                fsCheckCount++;
                // The counter is reset to 0 after each check, so the size is read on the 101st
                // call after a reset: calls 1 to 100 skip and call 101 checks.
                if (fsCheckCount > 100)
                {
                    string Fullpath = logDir + Path.DirectorySeparatorChar + logName + ".log";
                    FileInfo info = new FileInfo(Fullpath);
                    if (info.Length.CompareTo(maxLogLength) >= 0)
                    {
                        try
                        {
                            // The writer is closed before the rename. If the rename or the new
                            // file fails, openLogFile reattaches to whatever file now sits at the
                            // log path. If that also fails, the writes below throw into their
                            // empty catch.
                            logWriter.Close();
                            backupLogFile();
                        }
                        catch
                        {
                            try
                            {
                                openLogFile();
                            }
                            catch
                            {
                            }
                        }
                    }
                    fsCheckCount = 0;
                }
		    
                switch(msgType)
			    {
                        // Debug lines are written only at Debug level and detail lines at Detailed
                        // or above. Info, warning and error lines are written at all three levels.
                        case(LogType.DEBUG):
                            if(logLevel == LogLevel.Debug)
                                write = true;
                            break;
				    case(LogType.DETAIL):
					    if(logLevel >= LogLevel.Detailed)
						    write = true;
					    break;
				    case(LogType.ERR):
					    if(logLevel >= LogLevel.Normal)
                            write = true;
					    // The beep sounds whether or not the line is written.
					    MessageBeep(MessageBeepType.Error);
					    break;
				    case(LogType.INFO):
					    if(logLevel >= LogLevel.Normal)
						    write = true;
					    break;
				    case(LogType.WARNING):
					    if(logLevel >= LogLevel.Normal)
                            write = true;
					    MessageBeep(MessageBeepType.Warning);
					    break;
            }
			
                if (write)
			    {
				    // At Debug level the id from AppDomain.GetCurrentThreadId is prefixed,
				    // zero-padded to eight digits, e.g. 42 becomes "[00000042]:".
				    if(logLevel == LogLevel.Debug)
					    msg = String.Format("[{0:D8}]:",AppDomain.GetCurrentThreadId()) + msg;
				    DateTime date = DateTime.Now;
				    dt = date.ToString("yyyyMMdd-HH:mm:ss\\.fff");
				
				    // Type names are padded with dots to seven characters, e.g. "ERR" becomes
				    // "ERR....", giving lines like "[yyyyMMdd-HH:mm:ss.fff][ERR....]text".
				    string str = "["+dt+"]["+logTypeNames[(int)msgType].PadRight(7,'.')+"]" + msg;
				    try
				    {
					    logWriter.WriteLine(str);
					    // Flushed on every line so the file stays current for readers sharing it.
					    logWriter.Flush();
				    }
				    catch
				    {
				    }
			    }
            }
            catch
            {
                //Nothing here. We don't want the loop to exist...
            }

			mutex.ReleaseMutex();
            // The viewer update runs after the mutex is released, since Invoke waits on the form's
            // thread. It reuses the file line's time stamp and padded type, and msg already
            // carries any thread prefix.
            if (write)
			    invokeAddMessage(dt, logTypeNames[(int)msgType].PadRight(7,'.'), msg);
		}
		
		private static void backupLogFile()
		{
			string oldFile = logDir + Path.DirectorySeparatorChar + logName + ".log";
			// The current file is renamed to name.yyyyMMddHHmmss, replacing a file of that name
			// from the same second, and a fresh file is started.
			string newFile = logDir + Path.DirectorySeparatorChar + logName + "." + DateTime.Now.ToString("yyyyMMddHHmmss");
			moveFile(oldFile, newFile);
			createLogFile();		
		}
		
		private static void moveFile(string oldFilename, string newFilename)
		{
			if(File.Exists(oldFilename))
			{
				if(File.Exists(newFilename))
					File.Delete(newFilename);
				File.Move(oldFilename, newFilename);
			}
		}
	
		public static void CloseLog()
		{
			if(logWriter != null)
				logWriter.Close();
			if(logFile != null)
				logFile.Close();
		}
		
		private static void invokeAddMessage(string dateTime, string type, string msg)
		{
			try
			{
				// Control.Invoke runs SetAddMessage on the form's thread and waits for it to
				// finish.
				logViewer.Invoke(new SetAddMessageDelegate(SetAddMessage), new object[] {dateTime, type, msg});					
			}
			catch
			{
				//do nothing! Might have caught a window closing signal
			}
		}
		
		private static void SetAddMessage(string dateTime, string type, string msg)
		{	
			ListView logView = logViewer.lvLog;
			logView.BeginUpdate();
			try
			{
				// Newest rows go to the top, so the last row is the oldest and is the one removed
				// to stay within MAX_MESSAGES.
				if(logView.Items.Count >= MAX_MESSAGES)
				{
					logView.Items.RemoveAt(logView.Items.Count - 1);					
				}
				ListViewItem item = logView.Items.Insert(0, dateTime);
				item.SubItems.Add(type);
				item.SubItems.Add(msg);
			}
			catch
			{
				//do nothing! Might have caught a window closing signal
			}
			// Placed outside the try so BeginUpdate is matched even when adding the row fails.
			logView.EndUpdate();
		}
	}
}
