/*
 * Declares the platform-invoke entry points of EEDtMgr.dll that Direct and Tables call, grouped
 * into modules, dialogs and copy operations, servers, databases, tables, columns, records,
 * comments and bars. Each declaration uses DllImport defaults, so strings and StringBuilder
 * buffers are marshalled as ANSI text and the calling convention is the platform default. Text
 * results come back by filling a caller-allocated StringBuilder whose capacity is passed alongside
 * as max, and numeric series are exchanged through caller-allocated double arrays with an explicit
 * element count. Date-times travel as doubles, and the range-based calls take a begin and end pair
 * of those doubles.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace CynoNo.Fusion.Data
{
    public class Native
    {
        // modules
        [DllImport("EEDtMgr.dll")]
        public static extern int NumModules();

        /// <summary>
        /// Gives the buffer size that GetModuleName expects in its max argument.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int MaxModuleName();

        /// <summary>
        /// With [Out] the StringBuilder's contents are only copied back from native memory after
        /// the call, not sent in; max carries the buffer capacity so the native side can bound its
        /// write.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int GetModuleName(int index, [Out]StringBuilder module, int max);

        [DllImport("EEDtMgr.dll")]
        public static extern int OpenModule(string path);

        [DllImport("EEDtMgr.dll")]
        public static extern int CloseModule(string path);

        [DllImport("EEDtMgr.dll")]
        public static extern int OpenModulePath(string path);

        [DllImport("EEDtMgr.dll")]
        public static extern int CloseModulePath(string path);

        // operations
        [DllImport("EEDtMgr.dll")]
        public static extern int SelectServerDlg(IntPtr HWnd, [In][Out]StringBuilder server, int max);

        /// <summary>
        /// Takes an owner window handle; [In][Out] marshals the buffer both ways, so its starting
        /// contents reach the native dialog and the result returns in the same buffer.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int SelectDatabaseDlg(IntPtr HWnd, string server, [In][Out]StringBuilder db, int max);


        /// <summary>
        /// Same shape as SelectDatabaseDlg: owner handle, server name, and an in-out buffer with
        /// its capacity.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int OpenDatabaseDlg(IntPtr HWnd, string server, [In][Out]StringBuilder db, int max);


        /// <summary>
        /// The source triple precedes the target triple.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int EECopyTable(string serverSource, string dbSource, string tableSource, string serverTarget, string dbTarget, string tableTarget);

        /// <summary>
        /// The target triple precedes the source triple, the reverse of EECopyTable.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int EELinkTable(string serverTarget, string dbTarget, string tableTarget, string serverSource, string dbSource, string tableSource);

        [DllImport("EEDtMgr.dll")]
        public static extern int EEUpdateTable(string server, string db, string table);

        // servers
        [DllImport("EEDtMgr.dll")]
        public static extern int NumServers();

        [DllImport("EEDtMgr.dll")]
        public static extern int MaxServerName();

        [DllImport("EEDtMgr.dll")]
        public static extern int GetServerName(int index, [Out]StringBuilder server, int max);

        [DllImport("EEDtMgr.dll")]
        public static extern int OpenServer(string server);

        [DllImport("EEDtMgr.dll")]
        public static extern int CloseServer(string server);


        // databases
        [DllImport("EEDtMgr.dll")]
        public static extern int NumDatabases(string server);

        [DllImport("EEDtMgr.dll")]
        public static extern int MaxDatabaseName(string server);

        /// <summary>
        /// Without an explicit attribute a StringBuilder is marshalled in and out by default, so
        /// this buffer behaves like those in the other name getters.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int GetDatabaseName(string server, int index, StringBuilder db, int max);

        [DllImport("EEDtMgr.dll")]
        public static extern int OpenDatabase(string server, string db);

        [DllImport("EEDtMgr.dll")]
        public static extern int CloseDatabase(string server, string db);

        [DllImport("EEDtMgr.dll")]
        public static extern int CreateDatabase(string server, string db);

        [DllImport("EEDtMgr.dll")]
        public static extern int DeleteDatabase(string server, string db);

        /// <summary>
        /// Overload that omits the owner window handle.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int SelectDatabaseDlg(string server, [In][Out]StringBuilder db, int max);

        // tables
        [DllImport("EEDtMgr.dll")]
        public static extern int NumTables(string server, string db);

        [DllImport("EEDtMgr.dll")]
        public static extern int MaxTableName(string server, string db);

        [DllImport("EEDtMgr.dll")]
        public static extern int GetTableName(string server, string db, int index, [Out]StringBuilder table, int max);

        [DllImport("EEDtMgr.dll")]
        public static extern int OpenTable(string server, string db, string table);

        [DllImport("EEDtMgr.dll")]
        public static extern int CloseTable(string server, string db, string table);

        [DllImport("EEDtMgr.dll")]
        public static extern int CreateTable(string server, string db, string table);

        [DllImport("EEDtMgr.dll")]
        public static extern int DeleteTable(string server, string db, string table);

        /// <summary>
        /// Returns the date-time as a double; Direct treats NaN as no date.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern double FirstDateTime(string server, string db, string table);

        [DllImport("EEDtMgr.dll")]
        public static extern double LastDateTime(string server, string db, string table);

        /// <summary>
        /// A double array is blittable, so with [Out] it is pinned and the native side writes into
        /// it in place; max passes its length.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int GetDates(string server, string db, string table, double begin, double end, [Out]double [] dates, int max);

        /// <summary>
        /// [In] sends the array's values to the native side without copying anything back.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int SetDates(string server, string db, string table, double begin, double end, [In]double [] dates, int max);

        // columns

        [DllImport("EEDtMgr.dll")]
        public static extern int NumColumns(string server, string db, string table);

        [DllImport("EEDtMgr.dll")]
        public static extern int MaxColumnName(string server, string db, string table);

        [DllImport("EEDtMgr.dll")]
        public static extern int GetColumnName(string server, string db, string table, int index, [Out]StringBuilder column, int max);

        [DllImport("EEDtMgr.dll")]
        public static extern int CreateColumn(string server, string db, string table, string column);

        [DllImport("EEDtMgr.dll")]
        public static extern int DeleteColumn(string server, string db, string table, string column);

        /// <summary>
        /// Reads one column's values between begin and end into the caller's array, whose length is
        /// passed as max.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int GetColumn(string server, string db, string table, string column, double begin, double end, [Out]double [] values, int max);

        [DllImport("EEDtMgr.dll")]
        public static extern int SetColumn(string server, string db, string table, string column, double begin, double end, [In]double [] values, int max);


        // records

        [DllImport("EEDtMgr.dll")]
        public static extern int NumRecords(string server, string db, string table, double begin, double end);

        /// <summary>
        /// Maps a record position to its date-time double.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern double GetRecordDate(string server, string db, string table, int index);

        /// <summary>
        /// Records are addressed by their date-time double rather than by position.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int CreateRecord(string server, string db, string table, double date);

        [DllImport("EEDtMgr.dll")]
        public static extern int DeleteRecord(string server, string db, string table, double date);

        /// <summary>
        /// Direct sizes values to the table's column count before calling this.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int GetRecord(string server, string db, string table, double date, [Out]double [] values, int max);

        [DllImport("EEDtMgr.dll")]
        public static extern int SetRecord(string server, string db, string table, double date, [In]double [] values, int max);

        // comments

        [DllImport("EEDtMgr.dll")]
        public static extern int NumComments(string server, string db, string table);

        /// <summary>
        /// Direct uses this one limit to size both comment-name and comment-text buffers.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int MaxCommentText(string server, string db, string table);

        [DllImport("EEDtMgr.dll")]
        public static extern int GetCommentName(string server, string db, string table, int index, [Out]StringBuilder comment, int max);

        [DllImport("EEDtMgr.dll")]
        public static extern int GetCommentText(string server, string db, string table, string comment, [Out]StringBuilder text, int max);

        /// <summary>
        /// The text goes in as a plain string with its limit passed separately.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int SetCommentText(string server, string db, string table, string comment, string text, int max);

        /// <summary>
        /// Marshalled in and out; Direct sizes it from the table count, comment count and comment
        /// length limit.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int GetComments(string server, string db, string table, string comment, [In][Out]StringBuilder text, int max);

        [DllImport("EEDtMgr.dll")]
        public static extern int SetComments(string server, string db, string table, string comment, string text, int max);

        // bars
        [DllImport("EEDtMgr.dll")]
        public static extern int EEBarPeriods(string server, string db, string table, [Out]int [] periods, int max);

        /// <summary>
        /// Looks up one bar time by period and position, returned as a date-time double.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern double EEBarTime(string server, string db, string table, int period, int index);

        /// <summary>
        /// First bar time for the given period, as a double.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern double EEFirstBarTime(string server, string db, string table, int period);

        /// <summary>
        /// Last bar time for the given period, as a double.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern double EELastBarTime(string server, string db, string table, int period);

        /// <summary>
        /// Counts bars of one period between begin and end.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int EENumBars(string server, string db, string table, int period, double begin, double end);

        /// <summary>
        /// Each ref double is passed by address, so the native side writes the last bar's date,
        /// close, high, low, open and volume straight into the caller's variables.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int EEGetLastBar(string server, string db, string table, int period, ref double date, ref double close, ref double high, ref double low, ref double open, ref double volume);

        [DllImport("EEDtMgr.dll")]
        public static extern int EEUpdateBars(string server, string db, string table, int period);

        /// <summary>
        /// Fills six parallel arrays, one element per bar, all sharing the single max length.
        /// </summary>
        [DllImport("EEDtMgr.dll")]
        public static extern int EEGetBars(string server, string db, string table, int period, double begin, double end, [Out]double [] dates, [Out]double [] close, [Out]double [] high, [Out]double [] low, [Out]double [] open, [Out]double [] volume, int max);

    }
}
