/*
 * Shows a virtual grid with one row per index, up to the count returned by Core.Data.NumTables,
 * and six string columns. Init stores the server and database, sets the row and column counts and
 * builds the column descriptors. Until Init has run, every cell comes back as missing. GetRowValue
 * loads one Core.TableInfo per row on first use and keeps it, picks the field for the requested
 * column, and stores the formatted cell in Values so later reads skip the lookup.
 */
#region Reference
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using CynoNo.Util.Data.Virtual;
#endregion

namespace CynoNo.Fusion.Studio
{
    public class SymbolsList : CynoNo.Util.Data.Virtual.VirtualList
    {
        #region Member variables
        private string mServer;
        private string mDB;
        #endregion
        private string missing = "";
        /// <summary>
        /// Maps a column index to a DictionaryEntry whose key is the column header and whose value
        /// names the TableInfo field; only the key is read here.
        /// </summary>
        private Hashtable mComment;

        private Hashtable mNoComment;

        /// <summary>
        /// Holds one Core.TableInfo per row object, so a row's info is fetched once whichever of
        /// its columns is asked for first.
        /// </summary>
        private Hashtable mTableInfo;

        public SymbolsList()
        {
            fValues = new Hashtable();
            mTableInfo = new Hashtable();
            // Both counts stay zero until Init succeeds, so an uninitialised list has no rows and
            // no columns.
            fRecordCount = 0;
            fColumnCount = 0;
            mComment = new Hashtable();

            mComment.Add(0, new DictionaryEntry("Name", ""));
            mComment.Add(1, new DictionaryEntry("Symbol", "Symbol"));
            mComment.Add(2, new DictionaryEntry("Exchange", "Exchange"));
            mComment.Add(3, new DictionaryEntry("#Fields", "NumberOfColumns"));
            mComment.Add(4, new DictionaryEntry("Start", "FirstDateTime"));
            mComment.Add(5, new DictionaryEntry("End", "LastDateTime"));
        }

        #region Option

        /// <summary>
        /// Returns false and changes nothing when either argument is null; otherwise the counts
        /// must be set before CreateColumnCollection, which sizes its descriptor array from
        /// ColumnCount.
        /// </summary>
        public bool Init(string sServer, string sDB)
        {
            if (sServer == null || sDB == null)
            {
                return false;
            }

            mServer = sServer;
            mDB = sDB;

            fRecordCount = CynoNo.Core.Data.NumTables(mServer, mDB);

            fColumnCount = mComment.Count;

            CreateColumnCollection();

            return true;
        }
        #endregion

        // PropDescriptor est une classe secondaire de VirtualList 
        // Elle est definie dans VirtualList
        protected override void CreateColumnCollection()
        {
            PropDescriptor[] PropDesc = new PropDescriptor[ColumnCount];
            for (int col = 0; col < ColumnCount; col++)
            {
                // Every column is described as a string, matching the formatted text GetRowValue
                // returns.
                PropDesc[col] = new PropDescriptor(this, col, GetColumnName(col), typeof(string));
            }

            // copie les descripteurs dans une collection
            fColumnCollection = new PropertyDescriptorCollection(PropDesc);
        }

        public override string GetColumnName(int columnIndex)
        {
            try
            {
                // An index outside the six entries gives null instead of throwing.
                if (mComment.ContainsKey(columnIndex))
                {
                    DictionaryEntry value = (DictionaryEntry)mComment[columnIndex];
                    return value.Key.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        #region Access methods
        public override System.Object GetRowValue(object row, int colIndex)
        {
            // The cast sits outside the try, so a row that is not a boxed int throws to the caller
            // instead of returning missing.
            int iRow = (int) (row);

            if (iRow < 0 || iRow >= fRecordCount || colIndex < 0 || colIndex > fColumnCount)
            {
                return missing;
            }

            if (mServer == null || mDB == null)
            {
                return missing;
            }

            object k = GetRowKey(iRow, colIndex);

            if (Values.ContainsKey(k))
            {
                return Values[k];
            }

            try
            {

                Core.TableInfo	TI;
                string sTableName;
                object value;
                // Keyed by the boxed row object, so each key matches only later calls that pass an
                // int of the same value.
                if (!mTableInfo.ContainsKey(row))
                {
                    sTableName = Core.Data.GetTableName(mServer, mDB, iRow);
                    TI		= Core.Data.TableInfo(mServer, mDB, sTableName);
                    mTableInfo.Add(row, TI);
                }
                else
                {
                    TI = (Core.TableInfo)mTableInfo[row];
                }
                value = missing;
                // A zero field count, or a date in year 1900 or earlier such as 1/1/1900, leaves
                // the cell as missing.
                switch (colIndex)
                {
                    case 0: value = TI.Name; break;
                    case 1: value = TI.Symbol; break;
                    case 2: value = TI.Exchange; break;
                    case 3: 
                        if (TI.NumberOfColumns > 0 ) 
                        {
                            value = TI.NumberOfColumns.ToString(); 
                        }
                        break;
                    case 4: if (TI.FirstDateTime.Year > 1900)
                            {
                                value = TI.FirstDateTime.ToString();
                            } break;
                    case 5:
                        if (TI.LastDateTime.Year > 1900)
                        {
                            value = TI.LastDateTime.ToString();
                        }
                        break;
                    default: value = missing; break;
                }
                // Missing results are stored too, so the same empty cell is not looked up again.
                Values[k] = value;
                return value;
            
            } //end try
            catch
            {
                // A failed lookup is not stored, so the next request for that cell tries again.
                return missing;
            }
        }
        #endregion
    }
}
