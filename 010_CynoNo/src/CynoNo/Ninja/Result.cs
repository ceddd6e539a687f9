/*
 * Holds a model's forecast as a two-column table of bar times and values, keyed by time so one
 * date appears only once. The table is built from a series over every chart bar with Create and
 * extended with Update, filled row by row with Add, or read back from a cached XML file. Anchor
 * matches the current bar's time against the stored dates and records that row as Offset, which
 * ValueAt, IsValueAt and Delay then use to line positions up with the chart. Save, Load, Delete
 * and Exists share one file name built from the instrument, bar period and model.
 */
namespace CynoNo.Ninja
{
    using System;
    using System.IO;
    using System.Data;
    using System.Drawing;
    using VeltaLia.Cbi;
    using VeltaLia.Data;
    using VeltaLia.Indicator;
    

    /// <summary>
    /// This is the result container..
    /// </summary>
    public class Result
    {
        #region Public Interface..

        public Result(Indicator stock, string model)
        {
            ResultsTable = null;
            BaseSeries = stock;
            Model = model;
        }

        /// <summary>
        /// True whenever a table exists, even with no rows; only a missing table, as after a failed
        /// Load or a Delete, gives false.
        /// </summary>
        public bool Valid
        {
            get { if (Length >= 0) { return true; } return false; }
        }

        /// <summary>
        /// Chart bars not covered by the results past the anchor: with 500 chart bars, 480 rows and
        /// Offset 10 this is 10.
        /// </summary>
        public int Delay
        {
            get { return ( BaseSeries.Count - Length - Offset); }    // Knows about VeltaLia's ringbuffer notion..
        }
        
        /// <summary>
        /// Row count, or -1 when there is no table; every read also prints the row count through
        /// the indicator, including each pass of Find's loop.
        /// </summary>
        public int Length
        {
            get
            {
                if (ResultsTable != null)
                {
                    BaseSeries.Print("Size: " + ResultsTable.Rows.Count.ToString());
                    return ResultsTable.Rows.Count;
                }
                return -1;
            }
        }

        /// <summary>
        /// Gives DateTime.MinValue for a missing table, an index past the end, a negative index or
        /// a value that will not convert; Value gives NaN in the same cases.
        /// </summary>
        public DateTime Date(int index)
        {
            DateTime value = DateTime.MinValue;
            if (ResultsTable != null)
                if (ResultsTable.Rows.Count > index)
                    try { value = Convert.ToDateTime(ResultsTable.Rows[index][0]); }
                    catch { }
            return value;
        }

        public double Value(int index)
        {
            double value = double.NaN;
            if (ResultsTable != null)
                if (ResultsTable.Rows.Count > index)
                    try { value = Convert.ToDouble(ResultsTable.Rows[index][1]); }
                    catch { }
            return value;
        }

        /// <summary>
        /// Shifts a position by Offset: with Offset 5, position 3 reads row 8. A negative position
        /// or anything at or past Length + Offset gives NaN, and a shifted row past the end also gives
        /// NaN through Value.
        /// </summary>
        public double ValueAt(int position)
        {
            if (position >= 0 && position < (Length + Offset))
                return (Value(position + Offset));
            return (double.NaN);
        }
        
        /// <summary>
        /// Accepts 0 through Length + Offset - 1, checking the range only and not the stored value.
        /// </summary>
        public bool IsValueAt(int position)
        {
            if (position >= 0 && position < (Length + Offset))
                return true;
            return false;
        }

        #endregion
        #region Persistance Methods..

        // Private..
        private bool CreateSchema()
        {
            ResultsTable = null;
            try
            {
                ResultsTable = new DataTable("ResultTable");
                ResultsTable.Columns.Add("Date", typeof(System.DateTime));
                ResultsTable.Columns.Add("Value", typeof(double));
                DataColumn[] columns = new DataColumn[1];
                columns[0] = ResultsTable.Columns["Date"];
                // Date is the primary key, so storing a time that is already present throws, which
                // Add and Update catch.
                ResultsTable.PrimaryKey = columns;
                return true;
            }
            catch (Exception e)
            {
                BaseSeries.Log("AuraResult: " + e.ToString(), LogLevel.Warning);
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the table from scratch: row i holds the series value at bar i for bars 0
        /// through CurrentBar, so there are CurrentBar + 1 rows. Any exception is swallowed and
        /// gives false without logging.
        /// </summary>
        public bool Create(DataSeries Series)
        {
            CreateSchema();
            try
            {
                int count = BaseSeries.CurrentBar;
                ResultsTable.MinimumCapacity = count;
                ResultsTable.BeginLoadData();
                for (int index = 0; index <= count; ++index)
                {
                    object[] data = new object[2];
                    int offset = (count - index);	// current offset..
                    data[0] = BaseSeries.Time[offset];
                    data[1] = Series[offset];
                    ResultsTable.Rows.Add(data);
                }
                ResultsTable.EndLoadData();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// The in-memory table is dropped before the file, so Valid is false afterwards even if the
        /// delete fails.
        /// </summary>
        public bool Delete()
        {
            ResultsTable = null;
            bool retval = false;

            string file = Cache.File(SymbolName, Model);
            if (file.Length > 0)
            {
                try
                {
                    File.Delete(file);
                    retval = true;
                }
                catch { }
            }
            return retval;
        }

        /// <summary>
        /// Appends only bars past the stored rows, keeping row i as bar i when the table was begun
        /// by Create at bar 0.
        /// </summary>
        public bool Update(DataSeries Series)
        {
            if (ResultsTable == null) return false;
            try
            {
                int count = BaseSeries.CurrentBar;
                ResultsTable.MinimumCapacity = count;
                ResultsTable.BeginLoadData();
                // With 101 rows and CurrentBar 103, indexes 101 to 103 are added at offsets 2, 1,
                // 0; a table already holding CurrentBar + 1 rows gets nothing.
                int index = ResultsTable.Rows.Count;	// until we fix series..
                for (; index <= count; index++)
                {
                    object[] data = new object[2];
                    int offset = (count - index);	// current offset..
                    data[0] = BaseSeries.Time[offset];
                    data[1] = Series[offset];
                    ResultsTable.Rows.Add(data);
                }
                ResultsTable.EndLoadData();
                return true;
            }            
            catch (Exception e)
            {
                BaseSeries.Log("AuraResult: " + e.ToString(), LogLevel.Warning);
            }
            return false;
        }

        /// <summary>
        /// A time already in the table makes the add fail, get logged and return false.
        /// </summary>
        public bool Add(DateTime time, double value)
        {
            if (ResultsTable == null) return false;
            try
            {
                object[] data = new object[2];
                data[0] = time;
                data[1] = value;
                ResultsTable.Rows.Add(data);
                return true;
            }
            catch (Exception e)
            {
                BaseSeries.Log("AuraResult: " + e.ToString(), LogLevel.Warning);
            }
            return false;
        }


        public bool Save()
        {
            // Writes only when there is a table and an instrument-derived name; the XML file
            // replaces any earlier one.
            if (ResultsTable != null && SymbolName.Length > 0)
            {
                string file = Cache.File(SymbolName, Model);
                try
                {
                    ResultsTable.WriteXml(file);
                    return true;
                }
                catch (Exception e)
                {
                    BaseSeries.Log("AuraTable: " + e.ToString(), LogLevel.Warning);
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the cached XML into a fresh keyed schema and resets Offset to 0, so Anchor must
        /// run again to line up with the chart. A missing or unreadable file leaves no table, so
        /// Length is -1.
        /// </summary>
        public bool Load()
        {
            string file = Cache.File(SymbolName, Model);
            try
            {
                if (File.Exists(file) == true)
                {
                    CreateSchema();
                    ResultsTable.ReadXml(file);
                    Offset = 0;
                    return true;
                }
            }
            catch (Exception e)
            {
                BaseSeries.Log("AuraTable: " + e.ToString(), LogLevel.Warning);
            }
            ResultsTable = null;
            return false;
        }

        /// <summary>
        /// Stores the index of the row dated at the current bar's time as Offset; when no row
        /// matches it returns -1 and keeps the old Offset.
        /// </summary>
        public int Anchor()
        {
            DateTime now = BaseSeries.Time[0];
            int index = Find(now);
            if (index >= 0)
                Offset = index;
            return index;
        }

        public bool Exists()
        {
            bool retval = false;
            string file = Cache.File(SymbolName, Model);

            if (file.Length > 0)
            {
                try { retval = File.Exists(file); }
                catch { }
            }
            return retval;
        }

        /// <summary>
        /// Joins instrument type, full instrument name, period value and period id, so each
        /// instrument and bar period gets its own cache name; empty when there is no instrument or
        /// no model.
        /// </summary>
        private string SymbolName
        {
            get {
                if (BaseSeries.Instrument != null && Model != null && Model.Length > 0)
                {
                    string suffix = BaseSeries.Instrument.MasterInstrument.InstrumentType.ToString();
                    suffix += BaseSeries.Instrument.FullName;
                
                    suffix += BaseSeries.Bars.Period.Value;
                    suffix += BaseSeries.Bars.Period.Id;
                    return suffix;
                }
                return "";
            }
        }

        #endregion
        #region Utils & Attributes..
        
        public DateTime FirstDate
        {
            get
            {
                DateTime value = DateTime.MinValue;
                if (ResultsTable != null)
                    if (ResultsTable.Rows.Count > 0)	// so we don't blow up
                        try { value = Convert.ToDateTime(ResultsTable.Rows[0][0]); }
                        catch { }
                return value;
            }
        }
        public DateTime LastDate
        {
            get
            {
                DateTime value = DateTime.MinValue;
                if (ResultsTable != null)
                    if (ResultsTable.Rows.Count > 0)	// so we don't blow up
                    {
                        int last = ResultsTable.Rows.Count - 1;
                        try { value = Convert.ToDateTime(ResultsTable.Rows[last][0]); }
                        catch { }
                    }
                return value;
            }
        }

        // Returns index in the results table of the date specified,
        // or -1 if not found.
        public int Find(DateTime date)
        {
            if (Length <= 0)
                return (-1);

            // Linear scan that relies on rows in rising date order: it stops at the first
            // unreadable date or the first date past the target, so a stored date after an
            // out-of-order row is not reached.
            for (int index = 0; index < Length; ++index)
            {
                DateTime first = Date(index);
        
                // first check for data miss out.  return -1 if so since we are
                // are past the point where we will find the date.
                if (first == DateTime.MinValue)
        		    return -1;

                if (first == date)
                     return index;

                // return -1 if we are now in the future without finding the date.
    	        if (first > date)
    	            return -1;
            }
            return (-1);
        }

        private string Model = null;
        /// <summary>
        /// Row index matched to the current bar by Anchor; reset to 0 by Load and left unchanged by
        /// Create.
        /// </summary>
        private int Offset = 0;
        private DataTable ResultsTable = null;
        private Indicator BaseSeries = null;
        #endregion
    }
}
