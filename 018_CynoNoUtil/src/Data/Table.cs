using System;
using System.Data;

namespace CynoNo.Util.Data {
    public static class Table {
        // Adds a column captioned with its name; the grids' tables pass allowNull (their rows are rewritten in place).
        public static DataColumn AddColumn(this DataTable table, string name, Type type, bool allowNull = true) {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.AllowDBNull = allowNull;
            table.Columns.Add(column);
            return column;
        }
    }
}
