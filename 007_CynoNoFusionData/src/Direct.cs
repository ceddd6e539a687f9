/*
 * Wraps the native data-manager exports from Native in static methods that turn C-style results
 * into .NET values, over modules, servers, databases, tables, columns, records and comments, with
 * servers, databases and tables addressed by their name strings. String getters first ask the
 * native side for a maximum length, size a StringBuilder buffer to it, and return the text only
 * when the call reports status 1, otherwise null. Date-times cross the boundary as OLE Automation
 * doubles, with NaN mapped to Engine.NoDate. The array getters and setters cover a whole table by
 * reading its first and last date-times and passing that span to the range-based native calls.
 * Most count, open, close, create and delete wrappers return the native integer unchanged.
 */
using System;
using System.Text;

namespace CynoNo.Fusion.Data
{
    public class Direct
    {
        // modules

        public static int NumModules()
        {
            return Native.NumModules();
        }

        /// <summary>
        /// Asks for the maximum module-name length first and sizes the buffer to it, so the native
        /// call has room to write; only a status of exactly 1 returns the text, and every other
        /// status gives null.
        /// </summary>
        public static string GetModuleName(int index)
        {
            int max = Native.MaxModuleName();
            StringBuilder text = new StringBuilder(max);
            int sta = Native.GetModuleName(index, text, max);
            if (sta == 1)
                return text.ToString();
            return null;
        }

        public static int OpenModule(string path)
        {
            return Native.OpenModule(path);
        }

        public static int CloseModule(string path)
        {
            return Native.CloseModule(path);
        }

        public static int OpenModulePath(string path)
        {
            return Native.OpenModulePath(path);
        }

        public static int CloseModulePath(string path)
        {
            return Native.CloseModulePath(path);
        }

        // operations

        public static string SelectServer(System.Windows.Forms.Form window)
        {
            // The dialog is owned by the given form's window handle; the buffer starts empty with
            // capacity max and is marshalled in and out, so the chosen server name comes back in
            // the same buffer.
            int max = Native.MaxServerName();
            StringBuilder text = new StringBuilder(@"", max);
            if (Native.SelectServerDlg(window.Handle, text, max) == 1)
                return text.ToString();
            return null;
        }

        /// <summary>
        /// Database names are bounded per server, so the limit comes from MaxDatabaseName for that
        /// server before the dialog runs.
        /// </summary>
        public static string SelectDatabase(System.Windows.Forms.Form window, string server)
        {
            int max = Native.MaxDatabaseName(server);
            StringBuilder text = new StringBuilder(@"", max);
            if (Native.SelectDatabaseDlg(window.Handle, server, text, max) == 1)
                return text.ToString();
            return null;
        }

        /// <summary>
        /// Overloads OpenDatabase(server, db) by parameter types: this one shows a dialog and
        /// returns the chosen name, or null when its status isn't 1, rather than a native status
        /// code.
        /// </summary>
        public static string OpenDatabase(System.Windows.Forms.Form window, string server)
        {
            int max = Native.MaxDatabaseName(server);
            StringBuilder text = new StringBuilder(@"", max);
            if (Native.OpenDatabaseDlg(window.Handle, server, text, max) == 1)
                return text.ToString();
            return null;
        }

        /// <summary>
        /// Arguments go to EECopyTable in the order given, the source triple first and then the
        /// target.
        /// </summary>
        public static int CopyTable(string serverSource, string dbSource, string tableSource,
                                    string serverTarget, string dbTarget, string tableTarget)
        {
             return Native.EECopyTable(serverSource, dbSource, tableSource, serverTarget, dbTarget, tableTarget);
        }

        /// <summary>
        /// Unlike CopyTable, the target triple comes first here and the source second; callers must
        /// keep that order.
        /// </summary>
        public static int LinkTable(string serverTarget, string dbTarget, string tableTarget,
                                    string serverSource, string dbSource, string tableSource)
        {
            return Native.EELinkTable(serverTarget, dbTarget, tableTarget, serverSource, dbSource, tableSource);
        }

        public static int UpdateTable(string server, string db, string table)
        {
            return Native.EEUpdateTable(server, db, table);
        }

        // servers
        public static int NumServers()
        {
            return Native.NumServers();
        }

        public static int MaxServerName()
        {
            return Native.MaxServerName();
        }

        /// <summary>
        /// Same length-then-buffer pattern as GetModuleName, indexed over servers.
        /// </summary>
        public static string GetServerName(int index)
        {
            int max = Native.MaxServerName();
            StringBuilder text = new StringBuilder(max);
            int sta = Native.GetServerName(index, text, max);
            if (sta == 1)
                return text.ToString();
            return null;
        }

        public static int OpenServer(string server)
        {
            return Native.OpenServer(server);
        }

        public static int CloseServer(string server)
        {
            return Native.CloseServer(server);
        }

        // databases
        public static int NumDatabases(string server)
        {
            return Native.NumDatabases(server);
        }

        public static int MaxDatabaseName(string server)
        {
            return Native.MaxDatabaseName(server);
        }

        public static string GetDatabaseName(string server, int index)
        {
            int max = Native.MaxDatabaseName(server);
            StringBuilder text = new StringBuilder(max);
            int sta = Native.GetDatabaseName(server, index, text, max);
            if (sta == 1)
                return text.ToString();
            return null;
        }

        public static int OpenDatabase(string server, string db)
        {
            return Native.OpenDatabase(server, db);
        }

        public static int CloseDatabase(string server, string db)
        {
            return Native.CloseDatabase(server, db);
        }

        public static int CreateDatabase(string server, string db)
        {
            return Native.CreateDatabase(server, db);
        }

        public static int DeleteDatabase(string server, string db)
        {
            return Native.DeleteDatabase(server, db);
        }

        // tables
        public static int NumTables(string server, string db)
        {
            return Native.NumTables(server, db);
        }

        public static int MaxTableName(string server, string db)
        {
            return Native.MaxTableName(server, db);
        }

        public static string GetTableName(string server, string db, int index)
        {
            int max = Native.MaxTableName(server, db);
            StringBuilder text = new StringBuilder(max);
            int sta = Native.GetTableName(server, db, index, text, max);
            if (sta == 1)
                return text.ToString();
            return null;
        }

        public static int OpenTable(string server, string db, string table)
        {
            return Native.OpenTable(server, db, table);
        }

        public static int CloseTable(string server, string db, string table)
        {
            return Native.CloseTable(server, db, table);
        }

        public static int CreateTable(string server, string db, string table)
        {
            return Native.CreateTable(server, db, table);
        }

        public static int DeleteTable(string server, string db, string table)
        {
            return Native.DeleteTable(server, db, table);
        }

        /// <summary>
        /// The native side reports the date as an OLE Automation double, counting days from 30
        /// December 1899 with the fraction as time of day, so 2.5 becomes 1 January 1900 at 12:00;
        /// NaN means no date and maps to Engine.NoDate.
        /// </summary>
        public static DateTime FirstDateTime(string server, string db, string table)
        {
            double date1 = Native.FirstDateTime(server, db, table);
            if (!double.IsNaN(date1))
                return DateTime.FromOADate(date1);
            else
                return Engine.NoDate;
        }

        public static DateTime LastDateTime(string server, string db, string table)
        {
            double date1 = Native.LastDateTime(server, db, table);
            if (!double.IsNaN(date1))
                return DateTime.FromOADate(date1);
            else
                return Engine.NoDate;
        }

        /// <summary>
        /// Reads every record date by taking the table's first and last date-times as the range,
        /// counting the records in it, then filling a buffer of exactly that size.
        /// </summary>
        public static DateTime[] GetDates(string server, string db, string table)
        {
            double d0    = Native.FirstDateTime(server, db, table);
            double d1    = Native.LastDateTime(server, db, table);
            // This count sizes the buffer and is also passed as its length, so the native call and
            // the loop below work on the same number of slots.
            int count    = Native.NumRecords(server, db, table, d0, d1);
            // An empty table gives null, not an empty array.
            if (count == 0)
                return null;
            double[]values = new double [count];
            int sta      = Native.GetDates(server, db, table, d0, d1, values, count);
            // A status of zero or less discards the buffer and returns null.
            if (sta <= 0)
                return null;
            DateTime[] dates = new DateTime[count];
            for (int i=0; i<count; ++i){
                double val = values[i];
                // Each NaN entry becomes Engine.NoDate, so the result keeps one slot per record.
                if (!double.IsNaN(val))
                    dates[i] = DateTime.FromOADate(val);
                else
                    dates[i] = Engine.NoDate;
            }
            return dates;
        }

        /// <summary>
        /// The range written is the table's current first-to-last span, read before the write; the
        /// count sent is the length of dates, each converted with ToOADate, so 1 January 1900 at
        /// 00:00 becomes 2.0.
        /// </summary>
        public static int SetDates(string server, string db, string table, DateTime[] dates)
        {
            double d0 = Native.FirstDateTime(server, db, table);
            double d1 = Native.LastDateTime(server, db, table);
            int count = dates.Length;
            double [] values = new double [count];
            for (int i=0; i<count; ++i)
                values[i] = dates[i].ToOADate();
            return Native.SetDates(server, db, table, d0, d1, values, count);
        }

        // columns

        public static int NumColumns(string server, string db, string table)
        {
            return Native.NumColumns(server, db, table);
        }

        public static int MaxColumnName(string server, string db, string table)
        {
            return Native.MaxColumnName(server, db, table);
        }

        public static string GetColumnName(string server, string db, string table, int index)
        {
            int max = Native.MaxColumnName(server, db, table);
            StringBuilder text = new StringBuilder(max);
            int sta = Native.GetColumnName(server, db, table, index, text, max);
            if (sta == 1)
                return text.ToString();
            return null;
        }

        public static int CreateColumn(string server, string db, string table, string column)
        {
            return Native.CreateColumn(server, db, table, column);
        }

        public static int DeleteColumn(string server, string db, string table, string column)
        {
            return Native.DeleteColumn(server, db, table, column);
        }

        /// <summary>
        /// Reads one column over the whole table span, with the buffer sized by NumRecords for that
        /// span; unlike GetDates, a negative count also returns null here.
        /// </summary>
        public static double[] GetColumn(string server, string db, string table, string column)
        {
            double d0    = Native.FirstDateTime(server, db, table);
            double d1    = Native.LastDateTime(server, db, table);
            int count    = Native.NumRecords(server, db, table, d0, d1);
            if (count <= 0)
                return null;
            double [] data = new double [count];
            int sta      = Native.GetColumn(server, db, table, column, d0, d1, data, count);
            // A status of zero or less means no usable data, so null is returned.
            if (sta <= 0)
            {
                data = null;
                return null;
            }
            return data;
        }

        /// <summary>
        /// Writes values over the table's current first-to-last span, passing values.Length as the
        /// count.
        /// </summary>
        public static int SetColumn(string server, string db, string table, string column, double [] values)
        {
            int count    = values.Length;
            double d0    = Native.FirstDateTime(server, db, table);
            double d1    = Native.LastDateTime(server, db, table);
            return Native.SetColumn(server, db, table, column, d0, d1, values, count);
        }

        // records

        public static int NumRecords(string server, string db, string table)
        {
            // Counts records over the whole table by using its own first and last date-times as
            // the range.
            double d0 = Native.FirstDateTime(server, db, table);
            double d1 = Native.LastDateTime(server, db, table);
            return Native.NumRecords(server, db, table, d0, d1);
        }
        
        /// <summary>
        /// Looks a record's date up by position and converts the returned OLE Automation double
        /// straight to a DateTime.
        /// </summary>
        public static DateTime GetRecordDate(string server, string db, string table, int index)
        {
            double date = Native.GetRecordDate(server, db, table, index);
            return DateTime.FromOADate(date);
        }

        /// <summary>
        /// Records are keyed by date: the DateTime is converted with ToOADate before reaching the
        /// native side, so CreateRecord, DeleteRecord, GetRecord and SetRecord all address a record
        /// by that double.
        /// </summary>
        public static int CreateRecord(string server, string db, string table, DateTime date)
        {
            return Native.CreateRecord(server, db, table, date.ToOADate());
        }

        public static int DeleteRecord(string server, string db, string table, DateTime date)
        {
            return Native.DeleteRecord(server, db, table, date.ToOADate());
        }

        /// <summary>
        /// The buffer holds one slot per column, as counted by NumColumns, so the native call can
        /// write one value per column for the record at that date.
        /// </summary>
        public static double[] GetRecord(string server, string db, string table, DateTime date)
        {
            int count    = Native.NumColumns(server, db, table);
            double[] buf = new double[count];
            // Only a status of exactly 0 yields an empty array; any other status returns the
            // buffer as the native call left it.
            if (Native.GetRecord(server, db, table, date.ToOADate(), buf, count) == 0)
                return new double [0];
            return buf;
        }

        public static int SetRecord(string server, string db, string table, DateTime date, double [] values)
        {
            int count    = values.Length;
            return Native.SetRecord(server, db, table, date.ToOADate(), values, count);
        }

        // comments

        public static int NumComments(string server, string db, string table)
        {
            return Native.NumComments(server, db, table);
        }

        public static int MaxCommentText(string server, string db, string table)
        {
            return Native.MaxCommentText(server, db, table);
        }

        /// <summary>
        /// Comment names share the comment-text length limit for sizing their buffer.
        /// </summary>
        public static string GetCommentName(string server, string db, string table, int index)
        {
            int max         = Native.MaxCommentText(server, db, table);
            StringBuilder text = new StringBuilder(max);
            int sta         = Native.GetCommentName(server, db, table, index, text, max);
            if (sta == 1)
                return text.ToString();
            return null;
        }

        public static string GetCommentText(string server, string db, string table, string comment)
        {
            int max            = Native.MaxCommentText(server, db, table);
            StringBuilder text = new StringBuilder(max);
            int sta            = Native.GetCommentText(server, db, table, comment, text, max);
            if (sta == 1)
                return text.ToString();
            return null;
        }

        public static int SetCommentText(string server, string db, string table, string comment, string text, int max)
        {
            return Native.SetCommentText(server, db, table, comment, text, max);
        }


        /// <summary>
        /// The buffer is sized to hold comment text for every table: table count, times the larger
        /// comment count of table 0 and this table, times the longest comment length; with 3
        /// tables, 4 comments and a 50-character limit that is 600 characters.
        /// </summary>
        public static string GetComments(string server, string db, string table, string comment)
        {
            // The name of table 0 is needed for the comment count below; if it can't be read, null
            // is returned before any sizing.
            string tname = GetTableName(server, db, 0);
            if (tname == null)
                return null;
            int nt    = Native.NumTables(server, db);
            int nc    = Math.Max(Native.NumComments(server, db, tname), Native.NumComments(server, db, table));
            int nm    = Native.MaxCommentText(server, db, table);
            int max   = nt*nc*nm;
            StringBuilder text = new StringBuilder(max);
            int sta = Native.GetComments(server, db, table, comment, text, max);
            if (sta == 1)
                return text.ToString();
            return null;
        }

        /// <summary>
        /// The length handed to the native call is the text's own length.
        /// </summary>
        public static int SetComments(string server, string db, string table, string comment, string text, int max)
        {
            return Native.SetComments(server, db, table, comment, text, text.Length);
        }
    }
}
