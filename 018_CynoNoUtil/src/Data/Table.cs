using System;
using System.Data;

namespace CynoNo.Util.Data {
    public static class Table {
        // Adds a column captioned with its name. A read-only column takes its value only while its row is new.
        public static DataColumn AddColumn(this DataTable table, string name, Type type, bool readOnly = false) {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.ReadOnly = readOnly;
            table.Columns.Add(column);
            return column;
        }
    }
}
