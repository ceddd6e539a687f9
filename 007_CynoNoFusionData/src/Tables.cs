/*
 * Lazily caches the tables of one server and database behind ITables: positions map to names and
 * names map to Table objects, both filled on first lookup through the native calls. Create and
 * Delete drop every cache first, since adding or removing a table can shift positions and change
 * the count.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CynoNo.Fusion.Data
{
    public class Tables : ITables
    {
        Server mServer;
        Database mDB;
        /// <summary>
        /// Position-to-name cache, filled only by integer lookups.
        /// </summary>
        Dictionary<int, string> mTableName;
        /// <summary>
        /// Name-to-Table cache; an entry means the name was found or already used here.
        /// </summary>
        Dictionary<string, Table> mTable;
        /// <summary>
        /// Cached table count; 0 doubles as not yet read, so an empty database is queried again on
        /// every Count.
        /// </summary>
        int mCount;

        internal Tables(Server server, Database db)
        {
            mServer     = server;
            mDB         = db;
            mTable      = new Dictionary<string, Table>();
            mTableName  = new Dictionary<int, string>();
            mCount      = 0;
        }

        public void Clear()
        {
            mTable.Clear();
            mTableName.Clear();
            mCount = 0;
        }

        public int Count
        {
            get
            {
                if (mCount == 0)
                    mCount = Native.NumTables(mServer.Name, mDB.Name);
                return mCount;
            }
        }

        private string TableName(Object Index)
        {
            // Only boxed string and int keys are recognised; any other type, such as a long, gives
            // null, and a null Index throws on GetType.
            Type t = Index.GetType();
            if (t == typeof(string))
            {
                string s = (string)Index;
                if (mTable.ContainsKey(s))
                    return s;
                else
                {
                    // check if it exists
                    if (Native.NumColumns(mServer.Name, mDB.Name, s) >= 0)
                    {
                        // A NumColumns result of zero or more counts as existence, so the Table
                        // object is cached at once.
                        mTable.Add(s, new Table(mServer, mDB, s));
                        return s;
                    }
                    // doesn't exist or unknown error
                    return null;
                }
            }
            else if (t == typeof(int))
            {
                int i = Convert.ToInt32(Index);
                if (mTableName.ContainsKey(i))
                    return mTableName[i];
                else
                {
                    // extract table name
                    int max = Native.MaxTableName(mServer.Name, mDB.Name);
                    StringBuilder text = new StringBuilder(max);
                    // Only status 1 stores the name, so a failed lookup is retried on the next
                    // call.
                    if (Native.GetTableName(mServer.Name, mDB.Name, i, text, max) == 1)
                    {
                        mTableName.Add(i, text.ToString());
                        return text.ToString();
                    }
                    return null;
                }
            }
            else
                return null;
        }

        public Table this[Object Index]
        {
            get
            {
                string name = TableName(Index);
                if (name == null)
                {
                    return null;
                }
                // Integer lookups cache only the name, so their Table object is created here on
                // first access.
                if (!mTable.ContainsKey(name))
                    mTable.Add(name, new Table(mServer, mDB, name));
                return mTable[name];
            }
        }

        public bool Create(string Name)
        {
            // The caches are cleared even when creation then fails.
            Clear();
            if (Native.CreateTable(mServer.Name, mDB.Name, Name) > 0)
                return true;
            return false;
        }

        public bool Delete(Object Index)
        {
            string name = TableName(Index);
            if (name != null)
            {
                // Clearing before the native delete keeps a stale name or position from surviving
                // either outcome.
                Clear();
                if (Native.DeleteTable(mServer.Name, mDB.Name, name) > 0)
                    return true;
                return false;
            }
            return false;
        }
    }
}
