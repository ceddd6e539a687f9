/*
 * Acts as a read-only list whose items are just row numbers 0 to Count-1. Column descriptors turn
 * each (row, column) pair into a cell value by calling the derived class's GetRowValue. A grid
 * therefore asks for a cell only when it displays it. A derived class sets fRecordCount and
 * fColumnCount and fills fColumnCollection in CreateColumnCollection, and it may cache fetched
 * cells in fValues keyed by GetRowKey.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace CynoNo.Util.Data.Virtual {
    /// <summary>
    /// A read-only list for a grid whose cells are fetched only when shown: each row is its index,
    /// each column a PropDescriptor that reads the cell through GetRowValue. Derived lists set the
    /// counts, build the columns and may keep fetched cells in Values under GetRowKey.
    /// </summary>
    public abstract class VirtualList : IList, ITypedList {
        /// <summary>
        /// Optional cell cache for derived lists. Its keys are the boxed long values from
        /// GetRowKey, so a lookup must use a long key.
        /// </summary>
        protected Hashtable fValues = new Hashtable();
        protected int fRecordCount;
        protected int fColumnCount;
        /// <summary>
        /// Empty until a derived class fills it, and until then a bound grid sees no columns.
        /// </summary>
        protected PropertyDescriptorCollection fColumnCollection = PropertyDescriptorCollection.Empty;

        public int ColumnCount { get { return fColumnCount; } }
        public Hashtable Values { get { return fValues; } }

        protected abstract void CreateColumnCollection();
        public abstract string GetColumnName(int columnIndex);
        public abstract object GetRowValue(object row, int colIndex);

        /// <summary>
        /// Numbers the cells row by row. With 3 columns, row 2 column 1 gives 2*3+1=7. The long
        /// multiply keeps large row counts from overflowing int. Keys are unique only while col is
        /// below fColumnCount and the column count does not change.
        /// </summary>
        protected object GetRowKey(int row, int col) {
            return (long)row * fColumnCount + col;
        }

        public int Count { get { return fRecordCount; } }
        /// <summary>
        /// Each item is its own index, so list[5] is 5. Cell data is reached only through the
        /// column descriptors.
        /// </summary>
        public object this[int index] {
            get { return index; }
            set { throw new NotSupportedException(); }
        }
        public bool IsReadOnly { get { return true; } }
        public bool IsFixedSize { get { return true; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }

        /// <summary>
        /// Only an int inside 0 to Count-1 is found, and it is its own position. Any other value,
        /// including a long or a boxed string, gives -1.
        /// </summary>
        public int IndexOf(object value) {
            return (value is int && (int)value >= 0 && (int)value < fRecordCount) ? (int)value : -1;
        }
        public bool Contains(object value) { return IndexOf(value) >= 0; }
        public IEnumerator GetEnumerator() {
            for (int i = 0; i < fRecordCount; i++) yield return i;
        }
        /// <summary>
        /// Writes the row numbers starting at the given array position. The array must be large
        /// enough to hold Count items from that position.
        /// </summary>
        public void CopyTo(Array array, int index) {
            for (int i = 0; i < fRecordCount; i++) array.SetValue(i, index + i);
        }
        /// <summary>
        /// Every IList method that changes the list throws, as IsReadOnly and IsFixedSize promise.
        /// </summary>
        int IList.Add(object value) { throw new NotSupportedException(); }
        void IList.Clear() { throw new NotSupportedException(); }
        void IList.Insert(int index, object value) { throw new NotSupportedException(); }
        void IList.Remove(object value) { throw new NotSupportedException(); }
        void IList.RemoveAt(int index) { throw new NotSupportedException(); }

        /// <summary>
        /// Ignores listAccessors, so any nested list request gets the same top-level columns.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
            return fColumnCollection;
        }
        public string GetListName(PropertyDescriptor[] listAccessors) {
            return GetType().Name;
        }

        /// <summary>
        /// Describes one column. The component it receives is a row number from the list, and
        /// GetValue passes it together with the column's index to GetRowValue.
        /// </summary>
        public class PropDescriptor : PropertyDescriptor {
            private readonly VirtualList list;
            private readonly int index;
            private readonly Type type;

            public PropDescriptor(VirtualList list, int index, string name, Type type) : base(name, null) {
                this.list = list;
                this.index = index;
                this.type = type;
            }

            public override object GetValue(object component) { return list.GetRowValue(component, index); }
            /// <summary>
            /// Declares the row-number int as the component type, matching the items the list
            /// returns.
            /// </summary>
            public override Type ComponentType { get { return typeof(int); } }
            public override Type PropertyType { get { return type; } }
            public override bool IsReadOnly { get { return true; } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            /// <summary>
            /// Cells cannot be edited through the descriptor, which agrees with IsReadOnly being
            /// true.
            /// </summary>
            public override void SetValue(object component, object value) { throw new NotSupportedException(); }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
