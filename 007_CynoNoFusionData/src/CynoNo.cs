/*
 * Wraps a native store of servers, databases and tables in lightweight .NET objects. Each table
 * holds time-stamped records, named columns of doubles and named text comments. Every wrapper
 * keeps only the names of its parents and passes them to the static Native or Direct calls on each
 * access. Some wrappers cache results (column values, table dates, column names, comment names and
 * texts) until Clear, Close or a write drops them. Dates cross the native boundary as OLE
 * Automation doubles, and the getters that check for NaN turn it into Engine.NoDate. Series and
 * Bars build read-only DataTables from a whole table or from bars grouped by a period given in
 * seconds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data;

namespace CynoNo.Fusion.Data
{
    /// <summary>
    /// Stateless pass-through to the native server calls; each method forwards its argument and
    /// returns the native result unchanged, so callers must read the meaning of the int codes from
    /// the native side.
    /// </summary>
    public class Driver
    {

        public Driver()
        {
        
        }

        /// <summary>
        /// Returns the number of servers.
        /// </summary>
        /// <returns></returns>
        public int NumServers()
        {
            return Native.NumServers();
        }

        /// <summary>
        /// Returns the length of the longest server name.
        /// </summary>
        /// <returns></returns>
        public int MaxServerName()
        {
            return Native.MaxServerName();
        }

        /// <summary>
        /// Opens a network connection to a server.
        /// </summary>
        /// <param name="server">
        /// Name of the host to be connected.
        /// </param>
        /// <returns></returns>
        public int OpenServer( string server)
        {
            return Native.OpenServer(server);
        }

        /// <summary>
        /// Closes a network connection with a server.
        /// </summary>
        /// <param name="server">
        /// Name of the host whose connection to be closed.
        /// </param>
        /// <returns></returns>
        public int CloseServer(string server)
        {
            return Native.CloseServer(server);
        }
    }

    /// <summary>
    /// Represents a data column.
    /// </summary>
    public class Column
    {
        /// <summary>
        /// Parent objects are held so that their Name properties can be read on every native call;
        /// the column itself stores no data beyond its name and a cached copy of its values.
        /// </summary>
        private Server mServer = null;
        private Database mDB = null;
        private Table mTable = null;
        private string name = null;
        private double[] mValues = null;

        /// <summary>
        /// Only the collection classes in this namespace construct columns, so the server, database
        /// and table passed in are always the ones the collection itself was built with.
        /// </summary>
        internal Column(Server server, Database db, Table table, string column)
        {
            mServer = server;
            mDB = db;
            mTable = table;
            name = column;
            mValues = null;
        }

        /// <summary>
        /// Name of the column.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Array of values.
        /// </summary>
        public double[] Values
        {
            get
            {
                // Values are fetched once and reused; the setter and a failed read both reset the
                // cache, so a later get goes back to the native store.
                if (mValues != null)
                    return mValues;
                // The whole stored range is read: the first and last record times bound the
                // request, so the array holds one value per record, in record order.
                double firstdate = Native.FirstDateTime(mServer.Name, mDB.Name, mTable.Name);
                double lastdate = Native.LastDateTime(mServer.Name, mDB.Name, mTable.Name);
                int recs = Native.NumRecords(mServer.Name, mDB.Name, mTable.Name, firstdate, lastdate);
                // The buffer is sized from the record count before the native call fills it; for
                // example 250 records give a 250-element array.
                mValues = new double[recs];
                int result = Native.GetColumn(mServer.Name, mDB.Name, mTable.Name, name, firstdate, lastdate, mValues, recs);
                // Only a result of exactly 1 counts as success; any other code drops the
                // half-filled buffer so a later get retries instead of returning stale data.
                if (result != 1)
                {
                    mValues = null;
                    return null;
                }
                return mValues;
            }
            set
            {
                // The record count passed to the native call comes from the array length, and a
                // null array throws here before anything is written.
                int recs = value.GetLength(0);
                double firstdate = Native.FirstDateTime(mServer.Name, mDB.Name, mTable.Name);
                double lastdate = Native.LastDateTime(mServer.Name, mDB.Name, mTable.Name);
                Native.SetColumn(mServer.Name, mDB.Name, mTable.Name, name, firstdate, lastdate, value, recs);
                // The cache is dropped rather than set to the new array, so the next get reads
                // back what the native store actually kept.
                mValues = null;
            }
        }

    }

    /// <summary>
    /// Represents a database table.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// Dates and the three collections are created lazily and cached; Clear and Close discard
        /// them so they are rebuilt on next use.
        /// </summary>
        private Server mServer = null;
        private Database mDB = null;
        private string name = null;
        private DateTime[] mDates = null;
        private Columns mCols = null;
        private Records mRows = null;
        private Comments mComments = null;
        /// <summary>
        /// Tracks whether the native table has been opened by this object, so Open calls the native
        /// side only until it first succeeds.
        /// </summary>
        private bool bOpen;

        internal Table( Server server, Database db, string table)
        {
            mServer = server;
            mDB = db;
            name = table;
            mDates = null;
            mCols = null;
            mRows = null;
            mComments = null;
        }

        /// <summary>
        /// Dropping the cached collections also drops any column names, counts and comment texts
        /// they held, so the next access rebuilds them from the native store.
        /// </summary>
        public void Clear()
        {
            mDates = null;
            mCols = null;
            mRows = null;
            mComments = null;
        }

        /// <summary>
        /// Collection of Columns.
        /// </summary>
        public Columns Column
        {
            get
            {
                // Columns and records are only handed out for a table that opens; a failed open
                // returns null rather than an empty collection.
                if (Open() == false)
                    return null;
                if (mCols == null)
                    mCols = new Columns(mServer, mDB, this);
                return mCols;
            }
        }

        /// <summary>
        /// Collection of Records.
        /// </summary>
        public Records Record
        {
            get
            {
                if (Open() == false)
                    return null;
                if (mRows == null)
                    mRows = new Records(mServer, mDB, this);
                return mRows;
            }
        }

        /// <summary>
        /// Collection of Comments.
        /// </summary>
        public Comments Comment
        {
            get
            {
                // Unlike Column and Record, comments are returned without opening the table first.
                if (mComments == null)
                    mComments = new Comments(mServer, mDB, this);
                return mComments;
            }
        }

        /// <summary>
        /// Name of the table.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Opens a file containing a table.
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            // Once open, later calls return at once without another native call.
            if (bOpen)
                return true;
            // Any positive native result counts as opened; zero or negative leaves the flag false,
            // so the next call tries again.
            if (Native.OpenTable(mServer.Name, mDB.Name, name) > 0)
                bOpen = true;
            return bOpen;
        }

        /// <summary>
        /// Stops working with a table and closes the file.
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            // Caches are cleared before the native close, so they are gone even if the close
            // fails.
            Clear();
            if (Native.CloseTable(mServer.Name, mDB.Name, name) > 0)
                bOpen = false;
            // True means the table is now closed; when the native close returns zero or less the
            // flag stays set and false is returned.
            return !bOpen;
        }

        /// <summary>
        /// The time stamp of the first table record.
        /// </summary>
        public DateTime FirstDate
        {
            get
            {
                double fdate = Native.FirstDateTime(mServer.Name, mDB.Name, name);
                // A NaN from the native side means there is no first record, and Engine.NoDate is
                // returned in its place.
                if (!double.IsNaN(fdate))
                    return DateTime.FromOADate(fdate);
                else
                    return Engine.NoDate;
            }
        }

        /// <summary>
        /// The time stamp of the last table record.
        /// </summary>
        public DateTime LastDate
        {
            get
            {
                double ldate = Native.LastDateTime(mServer.Name, mDB.Name, name);
                if (!double.IsNaN(ldate))
                    return DateTime.FromOADate(ldate);
                else
                    return Engine.NoDate;
            }
        }

        /// <summary>
        /// Array of date/time.
        /// </summary>
        public DateTime[] Dates
        {
            get
            {
                // A cached array is returned without reopening the table or asking the native side
                // again.
                if (mDates != null)
                    return mDates;
                if (Open() == false)
                    return null;
                double firstdate = Native.FirstDateTime(mServer.Name, mDB.Name, name);
                double lastdate = Native.LastDateTime(mServer.Name, mDB.Name, name);
                int records = Native.NumRecords(mServer.Name, mDB.Name, name, firstdate, lastdate);
                // An empty table returns null and caches nothing, so the next get asks again.
                if (records == 0)
                    return null;
                double[] dates = new double[records];
                int result = Native.GetDates(mServer.Name, mDB.Name, name, firstdate, lastdate, dates, records);
                // Only a result of 0 is treated as failure here, unlike the column read, which
                // demands exactly 1.
                if (result == 0)
                    return null;
                mDates = new DateTime[records];
                for (int i = 0; i < records; i++)
                {
                    double date = dates[i];
                    // Each OLE date becomes a DateTime, and a NaN slot becomes Engine.NoDate so
                    // the array keeps one entry per record.
                    if (!double.IsNaN(date))
                        mDates[i] = DateTime.FromOADate(date);
                    else
                        mDates[i] = Engine.NoDate;
                }
                return mDates;
            }
            set
            {
                // Writes are silently skipped if the table cannot be opened.
                if (Open() == false)
                    return;
                double firstdate = Native.FirstDateTime(mServer.Name, mDB.Name, name);
                double lastdate = Native.LastDateTime(mServer.Name, mDB.Name, name);
                // The number written comes from the array passed in, while the range comes from
                // the table's current first and last record times.
                int records = value.Length;
                double[] dates = new double[records];
                for (int i = 0; i < records; i++)
                    dates[i] = value[i].ToOADate();
                // Each DateTime was converted with ToOADate, the same format the getter reads
                // back.
                Native.SetDates(mServer.Name, mDB.Name, name, firstdate, lastdate, dates, records);
            }
        }

    }

    /// <summary>
    /// Collection of Columns.
    /// </summary>
    public class Columns
    {
        private Server mServer = null;
        private Database mDB = null;
        private Table mTable = null;
        /// <summary>
        /// Parallel caches indexed by column position: the column objects and their names; both are
        /// sized by Count.
        /// </summary>
        private Column[] mCols = null;
        private string[] mColName = null;
        /// <summary>
        /// Zero doubles as "not yet read", so Count asks the native side again whenever the cached
        /// value is 0.
        /// </summary>
        private  int mCount = 0;

        internal Columns( Server server, Database db, Table table)
        {
            mServer = server;
            mDB = db;
            mTable = table;
            mCols = null;
            mColName = null;
            mCount = 0;
        }

        /// <summary>
        /// Resets the count to zero, which makes the next Count re-query the native side and
        /// reallocate both caches.
        /// </summary>
        public void Clear()
        {
            mCols = null;
            mColName = null;
            mCount = 0;
        }

        /// <summary>
        /// The number of columns.
        /// </summary>
        public int Count
        {
            get
            {
                // Allocating here also discards any cached names and columns; for a table with no
                // columns this runs on every call.
                if (mCount == 0)
                {
                    mCount = Native.NumColumns(mServer.Name, mDB.Name, mTable.Name);
                    mCols = new Column[mCount];
                    mColName = new string[mCount];
                }
                return mCount;
            }
        }

        /// <summary>
        /// Turns an index of type string or int into a column name; any other type gives null.
        /// </summary>
        private string ColumnName(object Index)
        {
            Type itype = Index.GetType();
            // A string is returned as-is, without checking that such a column exists.
            if (itype == typeof(string))
            {
                string name = (string)Index;
                return name;
            }
            if (itype == typeof(int))
            {
                int i = Convert.ToInt32(Index);
                // Reading Count here also makes sure the name cache is allocated before it is
                // indexed.
                if (i >= 0 && i < Count )
                {
                    if (mColName[i] != null)
                        return mColName[i];
                    string name = Direct.GetColumnName(mServer.Name, mDB.Name, mTable.Name, i);
                    // An empty or null native name is not cached and yields null, so it is fetched
                    // again next time.
                    if (String.IsNullOrEmpty(name) == false)
                    { 
                        mColName[i] = name;
                        return name;
                    }
                    return null;
                }
                else
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Index of the column with the given name.
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public Int32 ColumnIndex(string Name)
        {
            // Null or empty names never match and give -1 without touching the native store.
            if (String.IsNullOrEmpty( Name))
                return -1;
            for (int i=0; i< Count; i++)
            {
                // Names are fetched and cached lazily as the scan passes each position, so a hit
                // at position 2 leaves later positions unfetched.
                if (String.IsNullOrEmpty( mColName[i]))
                {
                    string colName = Direct.GetColumnName(mServer.Name, mDB.Name, mTable.Name, i);
                    if (String.IsNullOrEmpty(colName) == false)
                        mColName[i] = colName;
                }
                // String == compares ordinally and is case-sensitive, so "close" does not match
                // "Close".
                if (mColName[i] == Name)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns the column corresponding to an index.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public Column this[object Index]
        {
            get
            {
                // Only an int index returns a column; a string or any other type returns null.
                Type itype = Index.GetType();
                if (itype == typeof(int))
                {
                    // Resolving the name first also runs Count, which allocates mCols before it is
                    // indexed below.
                    string name = ColumnName(Index);
                    if (name != null)
                    {
                        int index = Convert.ToInt32( Index);
                        // Columns are created once per position and reused until Clear or a new
                        // Count allocation discards them.
                        if (index >= 0 && index < mCount)
                        {
                            if (mCols[index] == null)
                                mCols[index] = new Column(mServer, mDB, mTable, name);
                            return mCols[index];
                        }
                        else
                            return null;
                    }
                    else
                        return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Creates a column.
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public bool Create(string Name)
        {
            // Caches are cleared before creating, so counts and names are re-read afterwards
            // whether or not the native call succeeds.
            Clear();
            int result = Native.CreateColumn(mServer.Name, mDB.Name, mTable.Name, Name);
            if (result > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Deletes a column.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public bool Delete(object Index)
        {
            // The name is resolved before Clear, because resolving an int index reads the caches
            // that Clear resets.
            string name = ColumnName(Index);
            if (name != null)
            {
                // After a delete the positions of later columns shift, so all cached names and
                // columns are discarded.
                Clear();
                int result = Native.DeleteColumn(mServer.Name, mDB.Name, mTable.Name, name);
                if (result > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

    }

    /// <summary>
    /// Collection of Records.
    /// </summary>
    public class Records
    {
        /// <summary>
        /// Keeps only the parent objects; the count and every record are fetched fresh from the
        /// native store on each access.
        /// </summary>
        private Server mServer = null;
        private Database mDB = null;
        private Table mTable = null;

        internal Records( Server server, Database db, Table table)
        {
            mServer = server;
            mDB = db;
            mTable = table;
        }

        /// <summary>
        /// Number of records.
        /// </summary>
        public int Count
        {
            get
            {
                // The count is recomputed on each read over the table's full first-to-last time
                // range.
                double firstdate = Native.FirstDateTime(mServer.Name, mDB.Name, mTable.Name);
                double lastdate = Native.LastDateTime(mServer.Name, mDB.Name, mTable.Name);
                int recs = Native.NumRecords(mServer.Name, mDB.Name, mTable.Name, firstdate, lastdate);
                return recs;
            }
        }

        /// <summary>
        /// Records are addressed by their time stamp as an OLE double. A DateTime is converted
        /// (Engine.NoDate becomes NaN), a double passes through unchanged, an int is looked up as a
        /// record position on the native side, and any other type gives NaN.
        /// </summary>
        private double RecordDate(object Index)
        {
            Type itype = Index.GetType();
            if (itype == typeof(DateTime))
            {
                DateTime date = (DateTime)Index;
                // Engine.NoDate maps to NaN so it is rejected by the callers' NaN checks.
                if (date == Engine.NoDate)
                    return double.NaN;
                return date.ToOADate();
            }
            // A double is taken as an OLE date directly; no check is made that a record has that
            // time stamp.
            if (itype == typeof(double))
                return (double)Index;
            if (itype == typeof(int))
            {
                int i = Convert.ToInt32(Index);
                return Native.GetRecordDate(mServer.Name, mDB.Name, mTable.Name, i);
            }
            // NaN is the failure marker that the indexer and Delete test for.
            return double.NaN;
        }

        /// <summary>
        /// Returns a record corresponding to an index.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public Record this[object Index]
        {
            get
            {
                // A new Record is built on every access; records are not cached, so two reads of
                // the same index give distinct objects with the same date.
                double rdate = RecordDate(Index);
                if (!double.IsNaN(rdate))
                    return new Record(mServer, mDB, mTable, rdate);
                else
                    return null;
            }
        }

        /// <summary>
        /// Creates a record.
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public bool Create(DateTime Date)
        {
            // The new record is keyed by the OLE form of the DateTime; any positive native result
            // counts as success.
            double rdate = Date.ToOADate();
            int result = Native.CreateRecord(mServer.Name, mDB.Name, mTable.Name, rdate);
            if (result > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Deletes a record.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public bool Delete(object Index)
        {
            // The index is resolved to a time stamp first; an unresolvable index returns false
            // without calling the native delete.
            double rdate = RecordDate(Index);
            if (!double.IsNaN(rdate))
            {
                int result = Native.DeleteRecord(mServer.Name, mDB.Name, mTable.Name, rdate);
                if (result > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

    }

    /// <summary>
    /// Represents a table record.
    /// </summary>
    
    public class Record
    {
        /// <summary>
        /// A record is identified only by its parent names and its time stamp; its values are
        /// always read from or written to the native store directly.
        /// </summary>
        private Server mServer = null;
        private Database mDB = null;
        private Table mTable = null;
        /// <summary>
        /// OLE Automation date of the record; may be NaN, which Date reports as Engine.NoDate.
        /// </summary>
        private double date;

        internal Record(Server server, Database db, Table table, double rdate)
        {
            mServer = server;
            mDB = db;
            mTable = table;
            date = rdate;
        }

        /// <summary>
        /// The record date and time.
        /// </summary>
        public DateTime Date
        {
            get
            {
                // NaN means no valid time stamp, so Engine.NoDate is returned instead of
                // converting.
                if (!double.IsNaN(date))
                    return DateTime.FromOADate(date);
                else
                    return Engine.NoDate;
            }
        }

        /// <summary>
        /// An array of the record references.
        /// </summary>
        public double[] Values
        {
            get 
            {
                // One value per column, sized from the current column count on each read, so a
                // column added since the last read is included.
                int size = Native.NumColumns(mServer.Name, mDB.Name, mTable.Name);
                double[] values = new double[size];
                int result = Native.GetRecord(mServer.Name, mDB.Name, mTable.Name, date, values, size);
                // A result of 0 returns null; any other result returns the filled array.
                if (result == 0)
                    return null;
                return values;
            }
            set 
            {
                // The number of values written is the array's length, whatever the table's column
                // count is.
                int size = value.GetLength(0);
                Native.SetRecord(mServer.Name, mDB.Name, mTable.Name, date, value, size);
            }
        }

    }

    /// <summary>
    /// Collection of Comments.
    /// </summary>
    public class Comments
    {
        private Server mServer = null;
        private Database mDB = null;
        private Table mTable = null;
        /// <summary>
        /// Zero means "not yet read", so Count asks the native side again whenever it holds 0.
        /// </summary>
        private  Int32 mCount = 0;
        /// <summary>
        /// Cache of comment names keyed by their position.
        /// </summary>
        protected Dictionary<Int32, string> mCommentName = null;
        /// <summary>
        /// Cache of comment texts keyed by comment name; the setter removes an entry after writing
        /// so the next get re-reads it.
        /// </summary>
        protected Dictionary<string, string> mComment = null;

        internal Comments( Server server, Database db, Table table)
        {
            mServer = server;
            mDB = db;
            mTable = table;
            mCommentName = new Dictionary<int, string>();
            mComment = new Dictionary<string, string>();
            mCount = 0;
        }

        /// <summary>
        /// Resets the count and both caches, so names and texts are fetched again from the native
        /// store.
        /// </summary>
        public void Clear()
        {
            mCommentName.Clear();
            mComment.Clear();
            mCount = 0;
        }

        /// <summary>
        /// The number of comments.
        /// </summary>
        public Int32 Count
        {
            get
            {
                // A table with no comments is re-queried on every read, because 0 is also the
                // unread marker.
                if (mCount == 0)
                {
                    mCount = Native.NumComments(mServer.Name, mDB.Name, mTable.Name);
                }
                return mCount;
            }
        }

        /// <summary>
        /// Name of the comment with the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string Name(Int32 index)
        {
            return this.CommentName((object)index);
        }

        /// <summary>
        /// Name of the comment with the given index.
        /// </summary>
        private string CommentName(object Index)
        {
            // Resolves a string or int index to a comment name: null gives null, a string passes
            // through unchecked, an int is range-checked against Count and looked up, and any
            // other type gives null.
            if (Index == null)
                return null;
            Type itype = Index.GetType();
            if (itype == typeof(string))
            {
                return (string)Index;
            }
            if (itype == typeof(int))
            {
                int i = Convert.ToInt32(Index);
                // Out-of-range positions, including negatives, give null without a native call.
                if (i < 0 || i >= Count)
                    return null;
                // A cached name is returned without a native call; the check also keeps Add below
                // from meeting a duplicate key.
                if (mCommentName.ContainsKey(i))
                    return mCommentName[i];

                // The buffer capacity is the maximum comment text length reported for the table.
                int size = Native.MaxCommentText(mServer.Name, mDB.Name, mTable.Name);
                StringBuilder name = new StringBuilder(size);
                int result = Native.GetCommentName(mServer.Name, mDB.Name, mTable.Name, (int)Index, name, size);
                // Only exactly 1 counts as success, and only then is the name cached.
                if (result == 1)
                {
                    mCommentName.Add( i, name.ToString());
                    return name.ToString();
                }
                else
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Comment corresponding to an index.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public string this[object Index]
        {
            get
            {
                // Resolves the index to a name first, so a string index reads by name and an int
                // index reads by position.
                string name = this.CommentName(Index);
                if (name != null)
                {
                    // Texts are cached by name, so an int index and the matching string index
                    // share one cache entry.
                    if (mComment.ContainsKey(name))
                        return mComment[name];
                    int size = Native.MaxCommentText(mServer.Name, mDB.Name, mTable.Name);
                    StringBuilder comment = new StringBuilder(size);
                    int result = Native.GetCommentText(mServer.Name, mDB.Name, mTable.Name, name, comment, size);
                    // A failed read returns null and caches nothing, so the next get asks again.
                    if (result == 1)
                    {
                        mComment.Add( name, comment.ToString());
                        return comment.ToString();
                    }
                    else
                        return null;
                }
                return null;
            }
            set
            {
                // An unresolvable index makes the set do nothing.
                string name = CommentName(Index);
                if (name != null)
                {
                    int size = Native.MaxCommentText(mServer.Name, mDB.Name, mTable.Name);
                    Native.SetCommentText(mServer.Name, mDB.Name, mTable.Name, name, value, size);
                    // The cached text is dropped after writing, so the next get re-reads what the
                    // native store kept.
                    mComment.Remove(name);
                }
            }
        }
        /// <summary>
        /// Creates a comment.
        /// </summary>
        public bool Create(string Name)
        {
            // All caches and the count are cleared first, so the new comment appears in Count and
            // name lookups afterwards.
            Clear();
            int size = Native.MaxCommentText(mServer.Name, mDB.Name, mTable.Name);
            // A comment is created by writing a single-space text under the new name; any positive
            // result counts as success.
            int result = Native.SetCommentText(mServer.Name, mDB.Name, mTable.Name, Name, " ", size);
            if (result > 0)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Utility functions.
    /// </summary>
    public class Series
    {
        /// <summary>
        /// Names of the server, database and table this series reads from, fixed at construction.
        /// </summary>
        private string sServer = null;
        private string sDB = null;
        private string sTable = null;
        /// <summary>
        /// Cache of column names filled by Columns; it stays null while the table reports no
        /// columns, so it is retried on each call.
        /// </summary>
        private string[] vColName = null;

        /// <summary>
        /// Constructs a series for the given server, database and table.
        /// </summary>
        public Series(string strServer, string strDB, string strTable)
        {
            sServer = strServer;
            sDB = strDB;
            sTable = strTable;
         }

        /// <summary>
        /// Constructs a .Net DataTable from a Series data.
        /// </summary>
        /// <param name="sServer"></param>
        /// <param name="sDB"></param>
        /// <param name="sTable"></param>
        /// <param name="sFirstColumn"></param>
        /// <param name="iLenght"></param>
        /// <returns></returns>
        public static DataTable Table(string sServer, string sDB, string sTable, string sFirstColumn, int iLenght)
        {
            // The empty table named "StockTable" is what every early exit returns.
            DataTable table = new DataTable("StockTable");
            // Missing names return the empty table without touching the native store.
            if (sServer == null || sServer.Length == 0 ||
                sDB == null || sDB.Length == 0 ||
                sTable == null || sTable.Length == 0)
                return table;
            // Only a result of exactly 1 from the open is treated as success.
            Int32 result = Direct.OpenTable(sServer, sDB, sTable);
            if (result != 1)
                return table;
            Int32 recs = Direct.NumRecords(sServer, sDB, sTable);
            // A length of zero, a negative length or one larger than the record count means all
            // records.
            if (iLenght <= 0 || iLenght > recs)
                iLenght = recs;
            // Rows are taken from the end; for example 500 records and a length of 100 give rows
            // 400 to 499.
            Int32 iFirstRow = recs - iLenght;
            try
            {
                Int32 cols = Direct.NumColumns(sServer, sDB, sTable);
                List<string> vColNames = new List<string>(cols);
                for (int i = 0; i < cols; i++)
                {
                    string name = Direct.GetColumnName(sServer, sDB, sTable, i);
                    vColNames.Add(name);
                }
                List<string> vColOrder = new List<string>(cols);
                // The requested column goes first and the rest keep their native order; with Open,
                // High, Low, Close and "Close" requested, the order becomes Close, Open, High,
                // Low. An unknown name leaves the native order unchanged.
                if (vColNames.Contains(sFirstColumn))
                {
                    vColOrder.Add(sFirstColumn);
                    vColNames.Remove(sFirstColumn);
                }
                vColOrder.AddRange(vColNames);

                // The layout is a Date column followed by one read-only Double column per table
                // column, in the chosen order.
                table.BeginInit();
                AddColumn(table, "Date", System.Type.GetType("System.DateTime"));
                for (int i = 0; i < cols; i++)
                {
                    string name = vColOrder[i];
                    AddColumn(table, name, System.Type.GetType("System.Double"));
                }
                table.EndInit();

                // Dates and each column are read whole, so every row index below refers to the
                // same record in each array.
                DateTime[] dates = Direct.GetDates(sServer, sDB, sTable);
                List<double[]> values = new List<double[]>(cols);
                for (int c = 0; c < cols; c++)
                {
                    string name = vColOrder[c];
                    double[] col = Direct.GetColumn(sServer, sDB, sTable, name);
                    values.Add(col);
                }

                // Capacity is reserved for all records even when only the tail is loaded.
                table.MinimumCapacity = recs;
                table.BeginLoadData();
                // Each row is built as an object array of the date plus one value per column in
                // vColOrder order.
                for (int r = iFirstRow; r < recs; r++)
                {
                    // Element 0 is the date, so column c's value goes to element c + 1, matching
                    // the layout built above.
                    object[] row = new object[cols + 1];
                    row[0] = dates[r];
                    for (int c = 0; c < cols; c++)
                        row[c + 1] = values[c][r];
                    table.Rows.Add(row);
                }
                table.EndLoadData();
            }
            catch
            {
            }
            // Any exception in the try block is swallowed, so the caller gets the table as far as
            // it was built, possibly with no columns or only some rows.
            return table;
        }

        /// <summary>
        /// Returns an array of column names.
        /// </summary>
        public string[] Columns()
        {
            // Names are read once per instance and reused; later changes to the table's columns
            // are not seen.
            if (vColName == null)
            {
                int cnt = Native.NumColumns(sServer, sDB, sTable);
                // A count of zero or less leaves the cache null, and null is returned.
                if (cnt > 0)
                {
                    vColName = new string[cnt];
                    for (int i = 0; i < cnt; i++)
                    {
                        string name = Direct.GetColumnName(sServer, sDB, sTable, i);
                        vColName[i] = name;
                    }
                }
            }
            return vColName;
        }
        
        /// <summary>
        /// Returns the column index for a column name.
        /// </summary>
        public int ColumnIndex(string Name)
        {
            // Fills the name cache first; null after that means the table reported no columns.
            this.Columns();
            if (vColName == null)
                return -1;
            for (int i = 0; i < vColName.Length; i++)
            {
                // Ordinal, case-sensitive comparison; the first match wins.
                if (vColName[i] == Name)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Every column is read-only, with its caption equal to its name.
        /// </summary>
        private static void AddColumn(DataTable data, string name, Type type)
        {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.ReadOnly = true;
            data.Columns.Add(column);
        }

    }

    /// <summary>
    /// Thin view over the databases of one server; the count and names are fetched from the native
    /// store on each access.
    /// </summary>
    public class Databases
    {
        private Server mServer = null;

        internal Databases( Server server)
        {
            mServer = server;
        }

        /// <summary>
        /// Number of Databases.
        /// </summary>
        public int Count
        {
            get
            {
                return Native.NumDatabases(mServer.Name);
            }
        }

        /// <summary>
        /// Resolves a string or int index to a database name; any other type gives null.
        /// </summary>
        private string DatabaseName(object Index)
        {
            Type itype = Index.GetType();
            if (itype == typeof(string))
            {
                string name = Convert.ToString(Index);
                // A string name is accepted only if the native table count for it is zero or more.
                if (Native.NumTables(mServer.Name, name) >= 0)
                    return name;
                else
                    return null;
            }
            if (itype == typeof(int))
            {
                int index = Convert.ToInt32(Index);
                // The name buffer is sized by the server's longest database name, and only a
                // result of exactly 1 is accepted.
                int size = Native.MaxDatabaseName(mServer.Name);
                StringBuilder name = new StringBuilder(size);
                int result = Native.GetDatabaseName(mServer.Name, index, name, size);
                if (result == 1)
                    return name.ToString();
                else
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Returns a Database corresponding to an index.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public Database this[object Index]
        {
            get
            {
                // A new Database object is built on each access.
                string name = DatabaseName( Index);
                if (name != null)
                    return new Database(mServer, name);
                else
                    return null;
            }
        }

        /// <summary>
        /// Creates a Database.
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public bool Create(string Name)
        {
            int result = Native.CreateDatabase(mServer.Name, Name);
            if (result > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Deletes a Database.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public bool Delete(object Index)
        {
            string name = DatabaseName(Index);
            if (name != null)
            {
                int result = Native.DeleteDatabase(mServer.Name, name);
                if (result > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Opens a file containing a database.
        /// </summary>
        public bool Add(string Name)
        {
            // Opens an existing database by name; any positive native result counts as success.
            int result = Native.OpenDatabase(mServer.Name, Name);
            if (result > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Stops working with a database and closes the file.
        /// </summary>
        public bool Remove(object Index)
        {
            string name = DatabaseName(Index);
            if (name != null)
            {
                // Closes the database through the native table close, passing null as the table
                // name; any positive result counts as success.
                int result = Native.CloseTable(mServer.Name, name, null);
                if (result > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
    }

    /// <summary>
    /// Helpers for bars: periods are counted in seconds, and bar data is read as Close, High, Low,
    /// Open and Volume arrays.
    /// </summary>
    public class Bars
    {
        public static int Tick = 0;
        public static int Second = 1;
        public static int Minute = 60;
        public static int Hour = 3600;
        public static int Day = 86400;
        /// <summary>
        /// Static fields initialize in the order written, so Day is already 86400 here and Week
        /// becomes 604800, Month 2592000.
        /// </summary>
        public static int Week = 7 * Day;
        public static int Month = 30 * Day;

        /// <summary>
        /// Sixteen standard periods in ascending order from one minute to one day; MaxPeriod scans
        /// this list from the end.
        /// </summary>
        static int[] vStandardPeriods = { 1 * Minute, 2 * Minute, 3 * Minute, 
                                          4 * Minute, 5 * Minute, 6 * Minute, 
                                         10 * Minute, 12 * Minute, 15 * Minute, 
                                         20 * Minute, 30 * Minute, 1 * Hour, 
                                          2 * Hour, 3 * Hour, 4 * Hour, 1 * Day };
        
        static string[] vColumns = { "Close", "High", "Low", "Open", "Volume" };

        public static List<int> StandardPeriods
        {
            // Each read returns a new list, so callers cannot change the shared array.
            get { return new List<int>(vStandardPeriods); }
        }

        public static List<string> Columns
        {
            get { return new List<string>(vColumns); }
        }

        /// <summary>
        /// Position in the Close, High, Low, Open, Volume order; for example "Open" gives 3, and an
        /// unknown name gives -1.
        /// </summary>
        public int ColumnIndex(string Name)
        {
            for (int i = 0; i < vColumns.Length; i++)
            {
                if (vColumns[i] == Name)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Picks the largest unit that divides the period evenly, testing month, week, day, hour
        /// and minute in that order; for example 7200 gives "H2", 2592000 gives "MN1", 90 gives
        /// "S90", and zero or less gives an empty string.
        /// </summary>
        public static string PeriodShortName(int period)
        {
            if (period <= 0)
                return "";
            // Month is tested before Week, so a period that is a whole number of both, such as 210
            // days, is named in months.
            if (period % Month == 0)
            {
                period = period / Month;
                return "MN" + period.ToString();
            }
            if (period % Week == 0)
            {
                period = period / Week;
                return "W" + period.ToString();
            }
            if (period % Day == 0)
            {
                period = period / Day;
                return "D" + period.ToString();
            }
            if (period % Hour == 0)
            {
                period = period / Hour;
                return "H" + period.ToString();
            }
            if (period % Minute == 0)
            {
                period = period / Minute;
                return "M" + period.ToString();
            }
            if (period > 0)
                return "S" + period.ToString();
            if (period == 0)
                return "T";
            return "U";
        }

        /// <summary>
        /// Uses the same unit order as PeriodShortName; for example 120 gives "2 minutes" and 3600
        /// gives "1 hour", and zero or less gives an empty string.
        /// </summary>
        public static string PeriodLongName(int period)
        {
            if (period <= 0)
                return "";
            string suffix;
            if (period % Month == 0)
            {
                period = period / Month;
                suffix = "month";
            }
            else if (period % Week == 0)
            {
                period = period / Week;
                suffix = "week";
            }
            else if (period % Day == 0)
            {
                period = period / Day;
                suffix = "day";
            }
            else if (period % Hour == 0)
            {
                period = period / Hour;
                suffix = "hour";
            }
            else if (period % Minute == 0)
            {
                period = period / Minute;
                suffix = "minute";
            }
            else if (period > 0)
                suffix = "second";
            else if (period == 0)
                return "ticks";
            else
                return "undefined";
            // Plural only when the count is more than one.
            if (period > 1)
                suffix += "s";
            return period.ToString() + " " + suffix;

        }

       /// <summary>
        /// The first/min bar period.
        /// </summary>
        public static int MinPeriod(string sServer, string sDB, string sTable)
        {
            // Room is made for 256 periods, and only the first is used.
            int[] periods = new int[256];
            int result = Native.EEBarPeriods(sServer, sDB, sTable, periods, 256);
            // On success the first reported period is returned; otherwise the first standard
            // period, 60 seconds.
            if (result == 1)
                return periods[0];
            else
                return StandardPeriods[0];
        }

        /// <summary>
        /// The max bar period for a given min bar count.
        /// </summary>
        public static int MaxPeriod(string sServer, string sDB, string sTable, int iMinBars)
        {
            // Both ends are taken with period 0.
            DateTime firstBarTime = Bars.FirstBarTime(sServer, sDB, sTable, 0);
            DateTime lastBarTime = Bars.LastBarTime(sServer, sDB, sTable, 0);
            TimeSpan span = lastBarTime - firstBarTime;
            int seconds = (int)span.TotalSeconds;
            // For example a span of 10 days (864000 s) and 100 minimum bars give 8640 seconds per
            // bar; a zero bar count throws DivideByZeroException.
            int maxPeriod = seconds / iMinBars;
            // The largest standard period strictly below the limit wins: 8640 returns 7200 (two
            // hours). A limit of 60 or less returns 0.
            for (int i = vStandardPeriods.Length - 1; i >= 0; i--)
                if (maxPeriod > vStandardPeriods[i])
                    return vStandardPeriods[i];
            return 0; 
        }

        /// <summary>
        /// Returns the bar's time.
        /// </summary>
        /// <returns></returns>
        public static DateTime BarTime(string sServer, string sDB, string sTable, int iPeriod, int iBarIndex)
        {
            // NaN from the native side means no bar time, and Engine.NoDate is returned.
            double barTime = Native.EEBarTime(sServer, sDB, sTable, iPeriod, iBarIndex);
            if (!double.IsNaN(barTime))
                return DateTime.FromOADate(barTime);
            else
                return Engine.NoDate;
        }

        /// <summary>
        /// Returns the first bar's time.
        /// </summary>
        public static DateTime FirstBarTime(string sServer, string sDB, string sTable, int iPeriod)
        {
            double barTime = Native.EEFirstBarTime(sServer, sDB, sTable, iPeriod);
            if (!double.IsNaN(barTime))
                return DateTime.FromOADate(barTime);
            else
                return Engine.NoDate;
        }

        /// <summary>
        /// Returns the last bar's time.
        /// </summary>
        public static DateTime LastBarTime(string sServer, string sDB, string sTable, int iPeriod)
        {
            double barTime = Native.EELastBarTime(sServer, sDB, sTable, iPeriod);
            if (!double.IsNaN(barTime))
                return DateTime.FromOADate(barTime);
            else
                return Engine.NoDate;
        }

        /// <summary>
        /// Gets bar data.
        /// </summary>
        public static bool OHLCV(string sServer, string sDB, string sTable, int iPeriod, int iFirstBar, int iLastBar, 
            ref double[] vDates, ref double[] vOpen, ref double[] vHigh, ref double[] vLow, ref double[] vClose, ref double[] vVolume)
        {
            // Missing names fail at once, before any native call.
            if (string.IsNullOrEmpty(sServer) ||
                string.IsNullOrEmpty(sDB) ||
                string.IsNullOrEmpty(sTable))
                    return false;

            // The bars for this period are built or refreshed before any bar time or data is read;
            // only exactly 1 lets the read continue.
            int result = Native.EEUpdateBars(sServer, sDB, sTable, iPeriod);
            if (result != 1)
                return false;

            // Negative bar indexes are rejected after the bars have been updated.
            if (iFirstBar < 0 || iLastBar < 0)
                return false;
            // The range is inclusive: bars 10 to 19 give 10, and every output array must hold at
            // least that many values.
            int len = iLastBar - iFirstBar + 1;
            if (len < 0 ||
                vDates.Length < len ||
                vOpen.Length < len || 
                vHigh.Length < len || 
                vLow.Length < len || 
                vClose.Length < len ||
                vVolume.Length < len )
                    return false;

            // The bar indexes are turned into times because EEGetBars takes a time range rather
            // than indexes.
            double time1 = Native.EEBarTime(sServer, sDB, sTable, iPeriod, iFirstBar);
            double time2 = Native.EEBarTime(sServer, sDB, sTable, iPeriod, iLastBar);
            // A zero or NaN bar time falls back to the first or last bar time for the period.
            if (time1 == 0 || double.IsNaN(time1))
                time1 = Native.EEFirstBarTime(sServer, sDB, sTable, iPeriod);
            if (time2 == 0 || double.IsNaN(time2))
                time2 = Native.EELastBarTime(sServer, sDB, sTable, iPeriod);

            try
            {
                // The native call takes the arrays in the order dates, close, high, low, open,
                // volume, which differs from this method's parameter order; passing them by name
                // keeps each array in its slot.
                result = Native.EEGetBars(sServer, sDB, sTable, iPeriod, time1, time2, vDates, vClose, vHigh, vLow, vOpen, vVolume, len);
            }
            catch
            {
                return false;
            }
            if (result == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Fills a .Net DataTable with bar data.
        /// </summary>
        /// <param name="sServer"></param>
        /// <param name="sDB"></param>
        /// <param name="sTable"></param>
        /// <param name="iPeriod"></param>
        /// <param name="iLenght"></param>
        /// <returns></returns>
        public static DataTable Table(string sServer, string sDB, string sTable, int iPeriod, int iLenght)
        {
            // The empty table named "BarTable" is what every early exit returns.
            DataTable table = new DataTable("BarTable");
            if (string.IsNullOrEmpty(sServer) ||
                string.IsNullOrEmpty(sDB) ||
                string.IsNullOrEmpty(sTable))
                return table;

            Int32 result = Native.EEUpdateBars(sServer, sDB, sTable, iPeriod);
            if (result != 1)
                return table;
            // The bar count for the period is read with both time arguments 0.
            Int32 recs = Native.EENumBars(sServer, sDB, sTable, iPeriod, 0, 0);
            if (iLenght <= 0 || iLenght > recs)
                iLenght = recs;
            // Rows are taken from the end: 500 bars and a length of 100 load bars 400 to 499; a
            // length of zero, a negative length or one above the count loads all bars.
            Int32 firstRow = recs - iLenght;
            try
            {
                List<string> vColOrder = new List<string>(vColumns);
                table.BeginInit();
                AddColumn(table, "Date", typeof(DateTime));
                AddColumn(table, "Close", typeof(Double));
                AddColumn(table, "High", typeof(Double));
                AddColumn(table, "Low", typeof(Double));
                AddColumn(table, "Open", typeof(Double));
                AddColumn(table, "Volume", typeof(Double));
                table.EndInit();

                // All bars are read into full-size arrays, even when only the tail becomes rows.
                double[] vDates = new double[recs];
                double[] vClose = new double[recs];
                double[] vHigh = new double[recs];
                double[] vLow = new double[recs];
                double[] vOpen = new double[recs];
                double[] vVolume = new double[recs];
                // All bars are requested with both times 0, and the result code is overwritten
                // here without being tested before the rows are built.
                result = Native.EEGetBars(sServer, sDB, sTable, iPeriod, 0, 0, vDates, vClose, vHigh, vLow, vOpen, vVolume, recs);

                table.MinimumCapacity = recs;
                table.BeginLoadData();
                for (int r = firstRow; r < recs; r++)
                {
                    // Row layout matches the columns added above: Date, then Close, High, Low,
                    // Open, Volume.
                    object[] row = new object[6];
                    row[0] = DateTime.FromOADate( vDates[r]);
                    row[1] = vClose[r];
                    row[2] = vHigh[r];
                    row[3] = vLow[r];
                    row[4] = vOpen[r];
                    row[5] = vVolume[r];
                    table.Rows.Add(row);
                }
                table.EndLoadData();
            }
            catch
            {
            }
            return table;
        }

        static void AddColumn(DataTable data, string name, Type type)
        {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.ReadOnly = true;
            data.Columns.Add(column);
        }
    }

    /// <summary>
    /// Thin view over the servers known to the native layer; nothing is cached.
    /// </summary>
    public class Servers
    {

        internal Servers()
        {
        }

        /// <summary>
        /// Number of Servers.
        /// </summary>
        public int Count
        {
            get
            {
                return Native.NumServers();
            }
        }

        /// <summary>
        /// Returns a Server corresponding to an index.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public Server this[object Index]
        {
            get
            {
                // A string or int index gives a new Server object; any other type, or a failed
                // lookup, gives null.
                Type itype = Index.GetType();
                if (itype == typeof(string))
                {
                    string name = Convert.ToString(Index);
                    // A string name is accepted only if the native database count for it is zero
                    // or more.
                    if (Native.NumDatabases(name) >= 0)
                        return new Server(name);
                    else
                        return null;
                }
                if (itype == typeof(int))
                {
                    int index = Convert.ToInt32(Index);
                    // The name buffer is sized by the longest server name, and only a result of
                    // exactly 1 is accepted.
                    int size = Native.MaxServerName();
                    StringBuilder name = new StringBuilder(size);
                    int result = Native.GetServerName(index, name, size);
                    if (result == 1)
                        return new Server(name.ToString());
                    else
                        return null;
                }
                return null;
            }
        }


    }


}
