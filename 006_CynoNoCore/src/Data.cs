/*
 * Static wrappers turn calls into the Native layer into .NET values for choosing and browsing
 * servers, databases and tables. Each method that reads text sizes a StringBuilder, passes it with
 * its capacity to Native, and converts it to a string only when the call reports success, which
 * the code takes to be a return of 1. Name lists come back as newline-separated text that is split
 * into arrays. Table properties come back in a TableProperties structure that is mapped field by
 * field onto TableInfo. Methods that only act on the store hand the Native return code straight
 * back to the caller.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace CynoNo.Core
{
    public class Data
    {
        #region Interface
        /// <summary>
        /// Shows the native server dialog owned by the form's window handle, returning the buffer
        /// text when the dialog returns 1 and null for any other result.
        /// </summary>
        public static string SelectServer(Form window)
        {
            int BUFFER_SIZE = 65535;
            StringBuilder buffer = new StringBuilder("", BUFFER_SIZE);

            if (Native.SelectServerDlg(window.Handle, buffer, BUFFER_SIZE) == 1)
            {
                return buffer.ToString();
            }

            return null;
        }

        /// <summary>
        /// Same dialog pattern as SelectServer, with the server name passed through to Native and a
        /// buffer four times as large; OpenDatabase below follows it exactly.
        /// </summary>
        public static string SelectDatabase(Form window, string server)
        {
            int BUFFER_SIZE = 65535 * 4;
            StringBuilder buffer = new StringBuilder("", BUFFER_SIZE);

            if (Native.SelectDatabaseDlg(window.Handle, server, buffer, BUFFER_SIZE) == 1)
            {
                return buffer.ToString();
            }

            return null;
        }

        public static string OpenDatabase(Form window, string server)
        {
            int BUFFER_SIZE = 65535 * 4;
            StringBuilder buffer = new StringBuilder("", BUFFER_SIZE);

            if (Native.OpenDatabaseDlg(window.Handle, server, buffer, BUFFER_SIZE) == 1)
            {
                return buffer.ToString();
            }

            return null;
        }

        /// <summary>
        /// Native fills the buffer with '\n'-separated names and returns a count. The count is only
        /// tested for being positive, so the array length comes from the split and not from the
        /// count.
        /// </summary>
        public static string[] ServerNames()
        {
            int BUFFER_SIZE = 32767;
            StringBuilder buffer = new StringBuilder("", BUFFER_SIZE);

            int numCount = Native.EEServerList(buffer, BUFFER_SIZE);
            if (numCount > 0)
            {
                string[] names = buffer.ToString().Split(new char[] { '\n' });
                return names;
            }

            // A zero or negative count gives an empty array rather than null, so callers can
            // iterate without a null check.
            return new string[0] { };
        }

        public static int OpenServer(string server)
        {
            int result = Native.OpenServer(server);

            return result;
        }

        /// <summary>
        /// Same list pattern as ServerNames, for the databases of one server.
        /// </summary>
        public static string[] DatabaseNames(string server)
        {
            int BUFFER_SIZE = 32767;
            StringBuilder buffer = new StringBuilder("", BUFFER_SIZE);

            int numCount = Native.EEDatabaseList(server, buffer, BUFFER_SIZE);
            if (numCount > 0)
            {
                string[] names = buffer.ToString().Split(new char[] { '\n' });
                return names;
            }

            return new string[0] { };
        }

        public static int OpenDatabase(string server, string db)
        {
            int result = Native.OpenDatabase(server, db);

            return result;
        }

        public static int NumTables(string server, string db)
        {
            int iNumTables = Native.NumTables(server, db);

            return iNumTables;
        }

        /// <summary>
        /// The index picks a table within the database; any result other than 1 yields an empty
        /// string, not null.
        /// </summary>
        public static string GetTableName(string server, string db, int index)
        {
            int BUFFER_SIZE = 65535 * 4;

            StringBuilder name = new StringBuilder(BUFFER_SIZE);

            int r = Native.GetTableName(server, db, index, name, BUFFER_SIZE);

            if (r == 1)
                return name.ToString();
            return "";
        }

        public static int CreateTable(string server, string db, string table)
        {
            int success = Native.CreateTable(server, db, table);

            return success;
        }

        public static int CopyTable(string serverSource, string dbSource, string tableSource, string serverTarget, string dbTarget, string tableTarget)
        {
            int success = Native.EECopyTable(serverSource, dbSource, tableSource, serverTarget, dbTarget, tableTarget);

            return success;
        }


        /// <summary>
        /// The filter's Name, Symbol, Country, Exchange, Sector, Industry and Category are copied
        /// into a TableProperties for Native. A return of -2 gives null, while any other non-1
        /// result or any exception gives an empty array, so callers can tell those two failure
        /// kinds apart.
        /// </summary>
        public static TableInfo[] FindTable(string server, string db, TableInfo filter)
        {
            try
            {
                int BUFFER_SIZE = 32767 * 10;
                StringBuilder buffer = new StringBuilder("", BUFFER_SIZE);

                TableProperties props = new TableProperties();
                props.Name = filter.Name;
                props.Symbol = filter.Symbol;
                props.Country = filter.Country;
                props.Exchange = filter.Exchange;
                props.Sector = filter.Sector;
                props.Industry = filter.Industry;
                props.Category = filter.Category;

                int success = Native.EEFindTable(server, db, props, buffer, BUFFER_SIZE);

                if (success == -2)
                    return null;

                if (success != 1)
                    return new TableInfo[] { };

                // The first line of the buffer is skipped and each later line becomes one
                // TableInfo, so a three-line buffer yields two entries; a trailing '\n' adds one
                // entry whose Name is empty.
                string[] lines = buffer.ToString().Split('\n');
                TableInfo[] tables = new TableInfo[lines.Length - 1];

                for (int i = 0; i < tables.Length; i++)
                {
                    // Fields are positional in the order Name, Symbol, Exchange, Category,
                    // Industry, Sector, Country, which differs from the filter order; missing
                    // trailing fields keep the entry's defaults.
                    string[] words = lines[i + 1].Split(',');

                    if (words.Length > 0)
                        tables[i].Name = words[0];
                    if (words.Length > 1)
                        tables[i].Symbol = words[1];
                    if (words.Length > 2)
                        tables[i].Exchange = words[2];
                    if (words.Length > 3)
                        tables[i].Category = words[3];
                    if (words.Length > 4)
                        tables[i].Industry = words[4];
                    if (words.Length > 5)
                        tables[i].Sector = words[5];
                    if (words.Length > 6)
                        tables[i].Country = words[6];
                    // An entry with no exchange of its own takes the filter's exchange.
                    if (String.IsNullOrEmpty(tables[i].Exchange))
                        tables[i].Exchange = filter.Exchange;
                }
                return tables;

            }
            catch (Exception e)
            {
                string s = e.Message;    
            }

            return new TableInfo[] { };
        }

        /// <summary>
        /// When Native does not return 1, a fresh TableInfo is returned unfilled, so a failure
        /// looks the same as an empty record.
        /// </summary>
        public static TableInfo TableInfo(string server, string db, string table)
        {
            TableInfo info = new TableInfo();
            TableProperties props = new TableProperties();

            int r = Native.EETableInfo(server, db, table, ref props);

            if (r != 1)
            {
                return info;
            }

            // Flags go through Convert.ToBoolean and the three times through FromOADate, which
            // reads them as OLE Automation dates. An exception here is swallowed, leaving the
            // fields after the failing one at their defaults.
            try
            {
                info.Name = props.Name;
                info.Symbol = props.Symbol;
                info.Country = props.Country;
                info.Exchange = props.Exchange;
                info.Sector = props.Sector;
                info.Industry = props.Industry;
                info.Category = props.Category;
                info.Optionable = System.Convert.ToBoolean(props.Optionable);
                info.MaturityYear = props.MaturityYear;
                info.MaturityMonth = props.MaturityMonth;
                info.IsActive = System.Convert.ToBoolean(props.IsActive);
                info.Intraday = System.Convert.ToBoolean(props.Intraday);
                info.RealTime = System.Convert.ToBoolean(props.RealTime);
                info.NumberOfColumns = props.NumberOfColumns;
                info.FirstDateTime = DateTime.FromOADate(props.FirstDateTime);
                info.LastDateTime = DateTime.FromOADate(props.LastDateTime);
                info.LastUpdateTime = DateTime.FromOADate(props.LastUpdateTime);
            }
            catch { }

            return info;
        }

        /// <summary>
        /// Reads the text of one named comment on a table; an empty string comes back when Native
        /// does not return 1.
        /// </summary>
        public static string GetCommentText(string server, string db, string table, string comment)
        {
            int BUFFER_SIZE = 32767;

            StringBuilder text = new StringBuilder(BUFFER_SIZE);

            int r = Native.GetCommentText(server, db, table, comment, text, BUFFER_SIZE);

            if (r == 1)
                return text.ToString();

            return "";
        }
        #endregion
    }
}
