/*
 * Wraps a native data-driver library behind managed objects. Engine.Start loads the drivers from a
 * DataDrv folder beside the executable on its first call and creates a shared Servers collection;
 * later calls only raise a count, and Stop unloads everything when the count falls back to zero,
 * so Start and Stop must be paired. Server and Database open and close their native counterparts
 * by name and remember that state, so a repeated open skips the native call. The static dialog
 * helpers size a buffer from the native maximum name length and return the chosen name, or null
 * when nothing was chosen.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace CynoNo.Fusion.Data
{
	public class Engine
	{
		static Servers mServers;
        /// <summary>
        /// Counts Start calls not yet matched by Stop; it is static, so all Engine instances share
        /// it.
        /// </summary>
        static uint counter = 0;
		
        public Engine()
        {
            try { Thread.CurrentThread.TrySetApartmentState(ApartmentState.STA); }
            catch (ThreadStateException) { } // Mono sets no apartment on a running thread
        }

        ~Engine()
        {
		}

        [STAThread]
        public bool Start()
        {
            if (counter == 0)
            {
                string path;

                path = System.Windows.Forms.Application.ExecutablePath;
                path = Path.GetDirectoryName(path);

                // For example, an executable in C:\App loads its drivers from C:\App\DataDrv.
                path += @"\DataDrv";
                
                Native.OpenModulePath(path);
                mServers = new Servers();
            }
            ++counter;
            return (true);
        }

        [STAThread]
        public void Stop()
        {
            --counter;
            if (counter == 0)
            {
                Native.CloseModulePath("DataDrv");
                Native.CloseModule (null);
                mServers = null;
            }
        }

		public Servers Server { get { return (mServers); } }

		public DateTime MissingDate { get { return(NoDate); } }
		public static DateTime NoDate { get { return(DateTime.MaxValue); } }

		public double MissingValue { get { return(NoValue); } }
		/// <summary>
		/// NaN never equals itself, so test for a missing value with double.IsNaN, not ==.
		/// </summary>
		public static double NoValue { get { return(Double.NaN); } }

		
		public static string SelectServer (Form window)
		{
			int	nLen;
			
			nLen = Native.MaxServerName();
			StringBuilder name = new StringBuilder ("", nLen);
			
			// Only a result of 1 counts as a choice; any other result gives null.
			if (Native.SelectServerDlg (window.Handle, name, nLen) == 1)
				return (name.ToString());
			return (null);
		}
        
        public static string SelectDatabase (Form window, string server)
        {
            int nLen;

            nLen = Native.MaxDatabaseName(server);
            StringBuilder name = new StringBuilder("", nLen);

            if (Native.SelectDatabaseDlg(window.Handle, server, name, nLen) == 1)
                return (name.ToString());
            return (null);
        }

        public static string OpenDatabase (Form window, string server)
        {
            int nLen;
			
            nLen = Native.MaxDatabaseName(server);
            StringBuilder name = new StringBuilder("", nLen);

            if (Native.OpenDatabaseDlg(window.Handle, server, name, nLen) == 1)
                return (name.ToString());
            return (null);
        }
	}

	public class Database
	{
		Server mServer;
		Tables mTables;
		string name;

		internal Database (Server server, string db)
		{
			mServer = server;
			name = db;

			mTables = null;
		}

        ~Database()
        {
		}		
		
		public Tables Table { get { return(mTables); } }
		public string Name { get { return(name); }}

		public bool Open()
		{
			// An existing Tables object means the database is already open, so the native call is
			// skipped.
			if (mTables != null)
				return(true);
			if (Native.OpenDatabase(mServer.Name, name ) > 0)
				mTables = new Tables(mServer, this);

			return (mTables != null);
		}

		public bool Close()
		{
			// The tables are dropped only when the native close reports success, and true means
			// closed.
			if (Native.CloseDatabase(mServer.Name, name) > 0)
				mTables = null;
			return(mTables == null);
		}
	}

	public class Server
	{
		string name;
		bool bOpen;

		internal Server (string server)
		{
			name = server;
		}

        ~Server()
        {
		}
		
		/// <summary>
		/// Every read opens the server if needed and builds a new Databases wrapper, or gives null
		/// if the open fails.
		/// </summary>
		public Databases Database { get { if (!Open()) return(null); return(new Databases(this)); } }
		public string Name { get { return(name); } }

        [STAThread]
        public bool Open ()
		{
			// Runs before the early return, so every call prepares OLE on the calling thread.
			System.Windows.Forms.Application.OleRequired();
			
            if (bOpen)
				return(true);
			if (Native.OpenServer(name) > 0)
				bOpen = true;
			return (bOpen);
		}

		public bool Close ()
		{
			if (Native.CloseServer(name) > 0)
				bOpen = false;
			return(!bOpen);
		}
	}

}
