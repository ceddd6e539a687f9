/*
 * Copies the host indicator's bars into one DataTable that is built once and then grown or
 * refreshed on each call. GetData fixes the column order and builds the schema on first use. It
 * then either appends the bars added since the last call or rewrites the last row with the
 * still-forming bar. Each row holds the bar time and five price series, with the indicator's own
 * price type first when it is one of the captured names. The debug overload instead clears the
 * table and reloads only the newest bars.
 */
namespace CynoNo.Ninja
{
    using System;
    using System.Data;
    using VeltaLia.Cbi;
    using VeltaLia.Data;

    /// <summary>
    /// This utility class is a simple VeltaLia data table wrapper. The class
    /// handles management of the table. It calls FillTable() whenever a new bar
    /// is added. It takes advantage of the fact that VeltaLia uses its own
    /// (within reason) internal data management. This means that it uses a ring
    /// buffer for storage. The table is allocated once and additional bars
    ///  added or replace the last row.
    /// </summary>
    public class Table
    {
        #region Public Interface..

        public Table(VeltaLia.Indicator.Indicator Stock)
        {
            BaseSeries = Stock;
        }

        // Load table from VeltaLia API.
        public bool GetData(ref DataTable data)
        {
            FillSeriesNames();
            SetupTable();
            bool retval = FillTable();
            data = AuraDataTable;
            return retval;
        }

        // DEBUG.. Load table from VeltaLia API at specific ordinal offset.
        public bool GetData(ref DataTable data, int depth)
        {
            FillSeriesNames();
            SetupTable();
            bool retval = FillTable(depth);
            data = AuraDataTable;
            return retval;
        }


        // Return a human readable name of the series..
        static public string SeriesName(PriceType type)
        {
            if (type == PriceType.Close)
                return "Close";
            if (type == PriceType.High)
                return "High";
            if (type == PriceType.Low)
                return "Low";
            if (type == PriceType.Open)
                return "Open";
            if (type == PriceType.Median)
                return "Median";
            if (type == PriceType.Typical)
                return "Typical";
            return "";
        }

        // Return the series from the indicator based on a name..
        protected IDataSeries SeriesByName(string name)
        {
            if (name == "Close")
                return BaseSeries.Close;
            if (name == "High")
                return BaseSeries.High;
            if (name == "Low")
                return BaseSeries.Low;
            if (name == "Open")
                return BaseSeries.Open;
            if (name == "Volume")
                return BaseSeries.Volume;
            return BaseSeries.Input;    // Default..
        }
        

        static public bool ValidSeriesName(string name)
        {
            foreach (string item in PriceNames)
                if (item == name)
                    return true;
            return false;
        }

        #endregion
        #region Protected Methods..

        /// <summary>
        /// Builds the five column names once: the base price name first when valid, then the rest
        /// of PriceNames in order, skipping that name. For PriceType High this gives High, Close,
        /// Low, Open, Volume; for Median the name is not valid, so the plain PriceNames order is
        /// used.
        /// </summary>
        private void FillSeriesNames()
        {
            if (ValuesSeries == null)
            {
                string name = SeriesName(BaseSeries.PriceType);
                ValuesSeries = new string[5];
                
                int next = 0;   // Current Series value to fill..
                if (ValidSeriesName(name))
                {
                    ValuesSeries[next] = name;
                    ++next;
                }
                    
                foreach (string item in PriceNames)
                {
                    if (item != name)   // Its not our base value..
                    {
                        ValuesSeries[next] = item;
                        ++next;
                    }
                    if (next >= ValuesSeries.Length)
                        break;
                }
            }
        }

        // One time only setup of the data table structure..
        private void SetupTable()
        {
            // Columns are Date then the five ValuesSeries names, so each row array holds the time
            // at 0 and the prices at 1 to 5.
            if (AuraDataTable == null)
            {
                AuraDataTable = new DataTable("StockTable");


                AuraDataTable.BeginInit();
                AddColumn("Date", typeof(DateTime));


                foreach (string item in ValuesSeries)
                    AddColumn(item, typeof(double));
                AuraDataTable.EndInit();
            }
        }
        // Fill the data with the current bar. Call when current bar has not closed..
        private bool FillTable()
        {
            // CurrentBar is zero-based and rows track bars 1 through CurrentBar, so row i holds
            // bar i + 1 and the last row is the current bar.
            int count = BaseSeries.CurrentBar;
            int odd = AuraDataTable.Rows.Count;
            if (count > odd) // Add the new bars..
            {
                AuraDataTable.MinimumCapacity = count;
                AuraDataTable.BeginLoadData();
                // Only bars not yet stored are read: with CurrentBar 3 and an empty table, indexes
                // 0 to 2 give bars-ago offsets 2, 1, 0; a later call at CurrentBar 4 adds just
                // index 3 at offset 0.
                for (int index = odd; index < count; index++)
                {
                    object[] data = new object[6];

                    int offset = (count - 1 - index);	// current offset..
                    data[0] = BaseSeries.Time[offset];
                    for (int jj = 0; jj < 5; jj++)
                    {
                        data[1 + jj] = SeriesByName(ValuesSeries[jj])[offset];
                    }
                    AuraDataTable.Rows.Add(data);
                }
                AuraDataTable.EndLoadData();
            }
            else if (count > 0) // Replace the last row..
            {
                // No new bar has arrived since the last fill, so the last row is overwritten with
                // the current bar's time and prices.
                AuraDataTable.Rows[count - 1][0] = BaseSeries.Time[0];
                
                for (int jj = 0; jj < 5; jj++)
                    AuraDataTable.Rows[count - 1][1 + jj] = SeriesByName(ValuesSeries[jj])[0];
            }
            return true;
        }

        // DEBUG.. Fill the data with the current bar. Call when current bar has not closed..
        private bool FillTable(int depth)
        {
            AuraDataTable.Rows.Clear();
            int count = BaseSeries.CurrentBar;
            // With CurrentBar 10 and depth 3, indexes 7 to 9 load offsets 2, 1, 0, the three
            // newest bars; a depth above CurrentBar returns false after the rows are already
            // cleared.
            int index = count - depth;

            if (index < 0)
                return false;

            AuraDataTable.MinimumCapacity = count;
            AuraDataTable.BeginLoadData();
            while (index < count)	// Load current bar..
            {
                object[] data = new object[6];

                int offset = (count - 1 - index);	// current offset..
                data[0] = BaseSeries.Time[offset];
                for (int jj = 0; jj < 5; jj++)
                {
                    data[1 + jj] = SeriesByName(ValuesSeries[jj])[offset];
                }
                AuraDataTable.Rows.Add(data);
                ++index;
            }
            AuraDataTable.EndLoadData();
            return true;
        }

      


        private void AddColumn(string name, Type type)
        {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.ReadOnly = false;
            AuraDataTable.Columns.Add(column);
        }

        #endregion
        #region Attributes..

        private DataTable AuraDataTable = null;
        private string[] ValuesSeries = null;   // Array of the 5 price representations we capture..
        private VeltaLia.Indicator.Indicator BaseSeries = null;
        /// <summary>
        /// Fixed order of the captured series; it sets both the column order and which base price
        /// types can lead.
        /// </summary>
        private static string[] PriceNames = { "Close", "High", "Low", "Open", "Volume" };
        #endregion
    }
}
