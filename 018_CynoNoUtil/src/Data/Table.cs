using System;
using System.Data;

namespace CynoNo.Util.Data {
    public static class Table {
        // Adds a column captioned with its name; the grids' tables pass allowNull (their rows are rewritten in place),
        // a column without it starts at its type's zero, as the expert's tables fill their rows after adding them.
        public static DataColumn AddColumn(this DataTable table, string name, Type type, bool allowNull = true) {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.AllowDBNull = allowNull;
            if (!allowNull && type.IsValueType)
                column.DefaultValue = Activator.CreateInstance(type);
            table.Columns.Add(column);
            return column;
        }
    }
}
