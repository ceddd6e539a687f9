// Stand-in for DevExpress XPO's SQLite data store: it makes the tables of persistent classes and reads and writes their rows through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.Metadata;
using Mono.Data.Sqlite;

namespace DevExpress.Xpo.DB
{
    /// <summary>
    /// Only DatabaseAndSchema exists in this stub, while DevExpress also has options such as None,
    /// SchemaOnly and SchemaAlreadyExists; XpoDefault.GetDataLayer here does not read the option at
    /// all.
    /// </summary>
    public enum AutoCreateOption
    {
        DatabaseAndSchema
    }

    public class SQLiteConnectionProvider
    {
        public static string GetConnectionString(string database)
        {
            return "XpoProvider=SQLite;Data Source=" + database;
        }
    }

    // One SQLite file. Each call opens the file and closes it again; a class's table is made
    // (and missing columns added) the first time the class is used.
    internal sealed class SqliteDataLayer : IDataLayer
    {
        private readonly string file;
        private readonly HashSet<Type> ready = new HashSet<Type>();

        internal SqliteDataLayer(string connectionString)
        {
            ConnectionStringParser parser = new ConnectionStringParser(connectionString);
            if (parser.GetPartByName("XpoProvider") != "SQLite" || string.IsNullOrEmpty(parser.GetPartByName("Data Source")))
                throw new ArgumentException("Not an SQLite connection string: " + connectionString);
            file = parser.GetPartByName("Data Source").Replace('\\', Path.DirectorySeparatorChar);
        }

        internal static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        internal static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is XPObject) return ((XPObject)value).Oid > 0 ? (object)((XPObject)value).Oid : DBNull.Value;
            if (value is DateTime) return ((DateTime)value).Ticks;
            if (value is bool || value is Enum) return Convert.ToInt64(value);
            return value;
        }

        internal static object FromDb(object value, Type type)
        {
            if (value == null || value is DBNull) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(DateTime)) return new DateTime(Convert.ToInt64(value));
            if (type.IsEnum) return Enum.ToObject(type, Convert.ToInt64(value));
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static string SqlType(Type type)
        {
            if (type == typeof(string)) return "TEXT";
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return "DOUBLE";
            return "INTEGER";
        }

        private SqliteConnection Open(XPClassInfo info)
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + file);
            connection.Open();
            lock (ready)
            {
                if (!ready.Contains(info.ClassType))
                {
                    CreateTable(connection, info);
                    ready.Add(info.ClassType);
                }
            }
            return connection;
        }

        private static void CreateTable(SqliteConnection connection, XPClassInfo info)
        {
            string table = Quote(info.TableName);
            Execute(connection, "CREATE TABLE IF NOT EXISTS " + table + " (\"Oid\" INTEGER PRIMARY KEY AUTOINCREMENT)", null);
            HashSet<string> columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (SqliteCommand command = Command(connection, "PRAGMA table_info(" + table + ")", null))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read()) columns.Add(Convert.ToString(reader["name"]));
            }
            foreach (XPMemberInfo member in info.Members)
            {
                if (!columns.Contains(member.Name))
                    Execute(connection, "ALTER TABLE " + table + " ADD COLUMN " + Quote(member.Name) + " " + SqlType(member.MemberType), null);
            }
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, IList<object> args)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            if (args != null)
            {
                for (int i = 0; i < args.Count; i++) command.Parameters.Add(new SqliteParameter("@p" + i, ToDb(args[i])));
            }
            return command;
        }

        private static int Execute(SqliteConnection connection, string sql, IList<object> args)
        {
            using (SqliteCommand command = Command(connection, sql, args)) return command.ExecuteNonQuery();
        }

        private static string ColumnList(XPClassInfo info, string format, string separator)
        {
            string[] columns = new string[info.Members.Count];
            for (int i = 0; i < columns.Length; i++) columns[i] = string.Format(format, Quote(info.Members[i].Name), i);
            return string.Join(separator, columns);
        }

        // The rows (Oid, then the members in order) that the condition selects, by Oid.
        internal List<object[]> Select(XPClassInfo info, string where, List<object> args)
        {
            string sql = "SELECT \"Oid\"" + ColumnList(info, ", {0}", "") + " FROM " + Quote(info.TableName)
                + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where) + " ORDER BY \"Oid\"";
            List<object[]> rows = new List<object[]>();
            using (SqliteConnection connection = Open(info))
            using (SqliteCommand command = Command(connection, sql, args))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }

        internal int Insert(XPClassInfo info, object[] values)
        {
            string sql = "INSERT INTO " + Quote(info.TableName) + " (" + ColumnList(info, "{0}", ", ") + ") VALUES ("
                + ColumnList(info, "@p{1}", ", ") + ")";
            using (SqliteConnection connection = Open(info))
            {
                Execute(connection, sql, values);
                using (SqliteCommand command = Command(connection, "SELECT last_insert_rowid()", null))
                    return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        internal void Update(XPClassInfo info, int oid, object[] values)
        {
            string sql = "UPDATE " + Quote(info.TableName) + " SET " + ColumnList(info, "{0} = @p{1}", ", ")
                + " WHERE \"Oid\" = @p" + values.Length;
            List<object> args = new List<object>(values);
            args.Add(oid);
            using (SqliteConnection connection = Open(info)) Execute(connection, sql, args);
        }

        internal void Delete(XPClassInfo info, int oid)
        {
            using (SqliteConnection connection = Open(info))
                Execute(connection, "DELETE FROM " + Quote(info.TableName) + " WHERE \"Oid\" = @p0", new object[] { oid });
        }
    }
}

namespace DevExpress.Xpo.DB.Helpers
{
    // Reads the Name=Value parts of a connection string.
    public class ConnectionStringParser
    {
        private readonly Dictionary<string, string> parts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ConnectionStringParser(string connectionString)
        {
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0) parts[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
            }
        }

        public string GetPartByName(string partName)
        {
            string value;
            return parts.TryGetValue(partName, out value) ? value : "";
        }
    }
}
