/*
 * Wraps a two-dimensional object array with its row and column counts and a list of column names,
 * so that a cell can be read by field name and row. The constructor receives the data whole, and
 * the default constructor gives an empty table in which every Field lookup returns null.
 */
using System;
using System.Collections;

namespace XLFiX
{
    public interface IMessageTable
    {
        object Data { get; }
        int RowCount { get; }
        int ColumnCount { get; }
        string[] FieldNames { get; }
        object Field(string name, int row);
    }

    public class MessageTable : IMessageTable
    {
        #region variable
        private object table;
        private int rows;
        private int columns;
        private ArrayList names;
        private object[,] array;

        public MessageTable()
        {
            array = new object[2, 2];
            table = 0;
            rows = 0;
            columns = 0;
            names = new ArrayList();
        }

        public MessageTable(object table, int rows, int columns, ArrayList names)
        {
            array = new object[2, 2];
            this.table = table;
            this.rows = rows;
            this.columns = columns;
            this.names = names;
            array = new object[rows + 1, columns + 1];
            // The cast throws InvalidCastException unless table is an object[,]; Data still
            // returns the object as it was passed.
            array = (object[,])table;
        }

        #endregion

        #region IMessageTable

        public object Data
        {
            get { return table; }
        }

        public int RowCount
        {
            get { return rows; }
        }

        public int ColumnCount
        {
            get { return columns; }
        }

        public string[] FieldNames
        {
            get { return (string[])(names.ToArray(typeof(string))); }

        }

        public object Field(string name, int row)
        {
            int fieldIndex = names.IndexOf(name);

            // With names Price and Qty, columns 2 and rows 3, Field("Qty", 1) finds index 1 and
            // returns array[1,1]; an unknown name gives index -1 and so null.
            if ((fieldIndex >= 0) & (fieldIndex < columns) & (row >= 0) & (row < rows))
                return array[row, fieldIndex];
            else
                return null;
        }

        #endregion

    }

}
