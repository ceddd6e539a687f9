/*
 * Bars loads one table's price bars at a set period through Native calls and keeps them in seven
 * parallel arrays: dates, OLE Automation times, open, high, low, close and volume. Init or the
 * second constructor fixes server, database, table and period, which every later call passes
 * unchanged. Load (or LoadAll) fills the arrays and NumBarsLoaded, and UpdateLast then moves that
 * window forward as new bars appear. The Buffer properties expose the arrays themselves, while the
 * Array properties and TableLoaded copy only the loaded prefix. Static helpers name periods, pick
 * standard periods and build random test tables with the same column layout.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace CynoNo.Core
{
    public class Bars
    {
        /// <summary>
        /// TimeSpan counts in 100 ns ticks, so one second is 10^7 ticks; PeriodSpan scales the
        /// period in seconds by this.
        /// </summary>
        public const long TICKS_PER_SECOND = 10000000;

        /// <summary>
        /// Source identity and bar period in seconds; every Native and Data call in this class
        /// receives these four values.
        /// </summary>
        private string sServer;
        private string sDB;
        private string sTable;
        private int iPeriod;

        /// <summary>
        /// iBarsLoaded is how many leading array slots hold loaded bars; iFirstLoaded and
        /// iLastLoaded are the bar indexes Load was asked for, and ClearBars sets both to -1.
        /// </summary>
        private int iBarsLoaded;
        private int iFirstLoaded;
        private int iLastLoaded;

        /// <summary>
        /// All seven arrays always share one length, set by Reserve, and slot i of each describes
        /// the same bar; that length is capacity, not the loaded count.
        /// </summary>
        private DateTime[]  vDates;
        private double[]    vTime;
        private double[]    vOpen;
        private double[]    vHigh;
        private double[]    vLow;
        private double[]    vClose;
        private double[]    vVolume;

        /// <summary>
        /// One DataTable instance is kept and returned by every Table call, so its rows are
        /// replaced each time rather than a new table being built.
        /// </summary>
        private DataTable   BarData;

        /// <summary>
        /// Reserve(0) leaves zero-length arrays rather than nulls, so the properties and Array()
        /// work before anything is loaded.
        /// </summary>
        public Bars()
        {
            InitTable();
            Reserve(0);
        }

        /// <summary>
        /// Reserve(200) runs before Init, and Init's ClearBars asks for 200 again, which
        /// reallocates nothing because the arrays are already that long.
        /// </summary>
        public Bars(string server, string db, string table, int period)
        {
            InitTable();
            Reserve(200);
            Init(server, db, table, period);
        }

        /// <summary>
        /// Column order Date, Close, High, Low, Open, Volume must match the object arrays
        /// TableLoaded adds as rows.
        /// </summary>
        private void InitTable()
        {
            BarData = new DataTable("BarData");
            BarData.BeginInit();
            AddColumn("Date", typeof(DateTime));
            AddColumn("Close", typeof(double));
            AddColumn("High", typeof(double));
            AddColumn("Low", typeof(double));
            AddColumn("Open", typeof(double));
            AddColumn("Volume", typeof(double));
            BarData.EndInit();
        }

        /// <summary>
        /// The values are stored even when one is null or empty; the false result only reports that
        /// later Load calls will refuse to run.
        /// </summary>
        public bool Init(string server, string db, string table, int period)
        {
            ClearBars();

            sServer = server;
            sDB = db;
            sTable = table;
            iPeriod = period;

            if (string.IsNullOrEmpty(sServer) || string.IsNullOrEmpty(sDB) || string.IsNullOrEmpty(sTable))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only counters are reset and capacity kept at 200 or more; array contents stay until the
        /// next Load overwrites them.
        /// </summary>
        public void ClearBars()
        {
            iBarsLoaded = 0;
            iFirstLoaded = -1;
            iLastLoaded = -1;

            Reserve(200);
        }

        /// <summary>
        /// Growing replaces all seven arrays with new zeroed ones, so loaded data and any
        /// references obtained from the Buffer properties are detached; a smaller or equal size
        /// changes nothing. Negative sizes are treated as 0.
        /// </summary>
        public void Reserve(int size)
        {
            if (size < 0)
            {
                size = 0;
            }

            if (vDates == null || size > vDates.Length)
            {
                vDates = new DateTime[size];
                vTime = new double[size];
                vOpen = new double[size];
                vHigh = new double[size];
                vLow = new double[size];
                vClose = new double[size];
                vVolume = new double[size];
            }

            // MinimumCapacity is only ever raised here, never lowered.
            if (size > BarData.MinimumCapacity)
            {
                BarData.MinimumCapacity = size;
            }
        }

        public int NumBarsLoaded
        {
            get { return iBarsLoaded; }
        }

        /// <summary>
        /// Load writes only the first NumBarsLoaded dates; later slots can still hold dates from an
        /// earlier, longer load.
        /// </summary>
        public DateTime[] Dates
        {
            get { return vDates; }
        }

        /// <summary>
        /// The Buffer properties return the live arrays, whose length is the capacity, so callers
        /// must stop at NumBarsLoaded and see any later in-place updates.
        /// </summary>
        public double[] TimeBuffer
        {
            get { return vTime; }
        }
        public double[] OpenBuffer
        {
            get { return vOpen; }
        }
        public double[] HighBuffer
        {
            get { return vHigh; }
        }
        public double[] LowBuffer
        {
            get { return vLow; }
        }
        public double[] CloseBuffer
        {
            get { return vClose; }
        }
        public double[] VolumeBuffer
        {
            get { return vVolume; }
        }

        /// <summary>
        /// The Array properties return fresh copies cut to NumBarsLoaded, so they are safe to keep
        /// across later loads.
        /// </summary>
        public double[] TimeArray
        {
            get { return Array(vTime); }
        }
        public double[] OpenArray
        {
            get { return Array(vOpen); }
        }
        public double[] HighArray
        {
            get { return Array(vHigh); }
        }
        public double[] LowArray
        {
            get { return Array(vLow); }
        }
        public double[] CloseArray
        {
            get { return Array(vClose); }
        }
        public double[] VolumeArray
        {
            get { return Array(vVolume); }
        }

        public string Server
        {
            get { return sServer; }
        }

        public string Database
        {
            get { return sDB; }
        }

        public string TableName
        {
            get { return sTable; }
        }

        public int Period
        {
            get { return iPeriod; }
        }

        public TimeSpan PeriodSpan
        {
            get
            {
                // Widened to long before multiplying because one day, 86400 s, times 10^7 is
                // 8.64e11 ticks, far beyond int range.
                long t = iPeriod;
                t *= TICKS_PER_SECOND;
                return new TimeSpan(t);
            }
        }

        /// <summary>
        /// Period units in seconds; Tick is 0 and Month is a fixed 30 days, 2,592,000 s.
        /// </summary>
        public static int Tick = 0;
        public static int Second = 1;
        public static int Minute = 60;
        public static int Hour = 60 * Minute;
        public static int Day = 24 * Hour;
        public static int Week = 7 * Day;
        public static int Month = 30 * Day;

        /// <summary>
        /// Ascending list from one minute to one day; MinPeriod falls back to its first entry and
        /// the MaxPeriod searches scan it from the end.
        /// </summary>
        private static int[] vStandardPeriods = new int[]{Minute, 2 * Minute, 3 * Minute, 4 * Minute, 5 * Minute,
            6 * Minute, 10 * Minute, 12 * Minute, 15 * Minute, 20 * Minute, 30 * Minute,                                        
            Hour, 2 * Hour, 3 * Hour, 4 * Hour, 1 * Day
        };

        /// <summary>
        /// Value columns without Date, in the same order as BarData's columns after Date;
        /// ColumnIndex indexes into this list.
        /// </summary>
        private static string[] vColumns = new string[] { "Close", "High", "Low", "Open", "Volume" };

        /// <summary>
        /// Asks Native for up to 256 periods and returns the first one reported, or one minute (60)
        /// when none are.
        /// </summary>
        public int MinPeriod()
        {
            int[] pPArray = new int[256];

            int pNumPeriods = Native.EEBarPeriods(sServer, sDB, sTable,
						   pPArray, 256);

            if (pNumPeriods > 0) // has data
            {
                return pPArray[0];
            }

            return vStandardPeriods[0];
        }

        /// <summary>
        /// Divides the period-0 time span by iMinBars and returns the largest standard period
        /// strictly below the seconds per bar. Example: a 10-day span is 864000 s; with iMinBars
        /// 100 that is 8640 s per bar, so Day, 4 Hour and 3 Hour are skipped and 7200 (2 hours) is
        /// returned. An iMinBars of 0 throws DivideByZeroException, which the catch turns into 0.
        /// </summary>
        public int MaxPeriod(int iMinBars)
        {
            try
            {
                double d1 = Native.EEFirstBarTime(sServer, sDB, sTable, 0);
                double d2 = Native.EELastBarTime(sServer, sDB, sTable, 0);
                DateTime dt1 = DateTime.FromOADate(d1);
                DateTime dt2 = DateTime.FromOADate(d2);
                TimeSpan ts = dt2 - dt1;

                // The cast applies to TotalSeconds before the integer division.
                int iSecs = (int)ts.TotalSeconds / iMinBars;

                for (int i = vStandardPeriods.Length - 1; i >= 0; i--)
                {
                    if (iSecs > vStandardPeriods[i])
                    {
                        return vStandardPeriods[i];
                    }
                }
            }
            catch
            {
            }

            return 0;
        }


        /// <summary>
        /// Counts bars from the first to the last bar time at the current period, costing three
        /// Native calls per use.
        /// </summary>
        public int NumBars()
        {
            double dFirst = Native.EEFirstBarTime(sServer, sDB, sTable, iPeriod);
            double dLast = Native.EELastBarTime(sServer, sDB, sTable, iPeriod);

            return Native.EENumBars(sServer, sDB, sTable, iPeriod, dFirst, dLast);
        }

        /// <summary>
        /// Times with magnitude 1e7 or more are treated as no time and give Global.NoDate
        /// (DateTime.MaxValue) instead of being converted.
        /// </summary>
        public DateTime BarTime(int iBarIndex)
        {
            double d1 = Native.EEBarTime(sServer, sDB, sTable, iPeriod, iBarIndex);
            if (Math.Abs(d1) < 1e7)
            {
                return DateTime.FromOADate(d1);
            }

            return Global.NoDate;
        }

        public DateTime FirstBarTime()
        {
            double d1 = Native.EEFirstBarTime(sServer, sDB, sTable, iPeriod);
            if (Math.Abs(d1) < 1e7)
            {
                return DateTime.FromOADate(d1);
            }

            return Global.NoDate;
        }


        public DateTime LastBarTime()
        {
            double d1 = Native.EELastBarTime(sServer, sDB, sTable, iPeriod);
            if (Math.Abs(d1) < 1e7)
            {
                return DateTime.FromOADate(d1);
            }

            return Global.NoDate;
        }

        /// <summary>
        /// Native fills the Bar's value fields by reference; a result of 1 sets the date, any other
        /// result leaves Date as NoDate, and an exception returns the Bar as constructed.
        /// </summary>
        public Bar GetLastBar()
        {
            Bar bBar = new Bar();
            double dtBarTime = 0.0;

            try
            {
                int res = Native.EEGetLastBar(sServer, sDB, sTable, iPeriod, ref dtBarTime,
                                     ref bBar.Close, ref bBar.High, ref bBar.Low,
                                     ref bBar.Open, ref bBar.Volume);

                if (res == 1) // has data
                {
                    bBar.Date = DateTime.FromOADate(dtBarTime);
                }
                else // no data
                {
                    bBar.Date = Global.NoDate;
                }
            }
            catch
            {
            }

            return bBar;
        }

        /// <summary>
        /// Each quote comes from a named comment text; an empty text leaves that Spread field
        /// untouched, while text that fails to parse makes double.TryParse set it to 0.
        /// </summary>
        public Spread GetSpread()
        {
            Spread sSpread = new Spread();

            try
            {
                string s1 = Data.GetCommentText(sServer, sDB, sTable, "AskPrice");
                string s2 = Data.GetCommentText(sServer, sDB, sTable, "AskVolume");
                string s3 = Data.GetCommentText(sServer, sDB, sTable, "BidPrice");
                string s4 = Data.GetCommentText(sServer, sDB, sTable, "BidVolume");

                if (!string.IsNullOrEmpty(s1))
                {
                    double.TryParse(s1, out sSpread.Ask);
                }
                if (!string.IsNullOrEmpty(s2))
                {
                    double.TryParse(s2, out sSpread.AskSize);
                }
                if (!string.IsNullOrEmpty(s3))
                {
                    double.TryParse(s3, out sSpread.Bid);
                }
                if (!string.IsNullOrEmpty(s4))
                {
                    double.TryParse(s4, out sSpread.BidSize);
                }
            }
            catch
            {
            }

            return sSpread;
        }

        /// <summary>
        /// Returns an unfilled Bar for indexes outside 0..NumBars()-1; otherwise converts the index
        /// to a bar time and fetches the bar at that time.
        /// </summary>
        public Bar GetBar(int index)
        {
            Bar bBar = new Bar();
            double dtBarTime = 0.0;

            if (index < 0 || index >= NumBars())
            {
                return bBar;
            }

            try
            {
                dtBarTime = Native.EEBarTime(sServer, sDB, sTable, iPeriod, index);

                int res = Native.EEGetBar(sServer, sDB, sTable, iPeriod, dtBarTime,
                                     ref bBar.Close, ref bBar.High, ref bBar.Low,
                                     ref bBar.Open, ref bBar.Volume);

                if (res == 1) // has data
                {
                    bBar.Date = DateTime.FromOADate(dtBarTime);
                }
                else // no data
                {
                    bBar.Date = Global.NoDate;
                }
            }
            catch
            {
            }

            return bBar;
        }

        /// <summary>
        /// Index 0 for both ends makes Load take the first and last bar times, so the whole series
        /// is read.
        /// </summary>
        public bool LoadAll()
        {
            return Load(0, 0);
        }

        /// <summary>
        /// Loads the bars between the times of indexes iFirstBar and iLastBar into the arrays and
        /// returns false on any failure, leaving NumBarsLoaded at 0 because ClearBars runs first.
        /// </summary>
        public bool Load(int iFirstBar, int iLastBar)
        {
            ClearBars();

            if (iFirstBar < 0 || iLastBar < 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(sServer) || string.IsNullOrEmpty(sDB) || string.IsNullOrEmpty(sTable))
            {
                return false;
            }

            try
            {
                int res = Native.EEUpdateBars(sServer, sDB, sTable, iPeriod);
                if (res != 1)
                {
                    return false;
                }

                double d1 = Native.EEFirstBarTime(sServer, sDB, sTable, iPeriod);
                double d2 = Native.EELastBarTime(sServer, sDB, sTable, iPeriod);
                int nb = Native.EENumBars(sServer, sDB, sTable, iPeriod, d1, d2);

                double d3, d4;

                // A first index of 0 maps to the first bar time; a last index of 0, or one at or
                // past the final bar, maps to the last bar time. Example: with 300 bars, Load(100,
                // 299) reads bar 100 to the end.
                if (iFirstBar <= 0)
                {
                    d3 = d1;
                }
                else
                {
                    d3 = Native.EEBarTime(sServer, sDB, sTable, iPeriod, iFirstBar); 
                }
                if (iLastBar <= 0 || iLastBar >= nb - 1)
                {
                    d4 = d2;
                }
                else
                {
                    d4 = Native.EEBarTime(sServer, sDB, sTable, iPeriod, iLastBar); 
                }

                // A reversed range, such as Load(200, 100), is rejected before anything is
                // fetched.
                if (d4 < d3)
                {
                    return false;
                }

                int iTotalBars = Native.EENumBars(sServer, sDB, sTable, iPeriod, d3, d4);
                if (iTotalBars <= 0)
                {
                    return false;
                }

                // Twice the bar count guarantees free slots after the fetched bars, which the
                // zero-time scan below needs as a terminator.
                Reserve(2 * iTotalBars);

                // Times are zeroed across the whole capacity because the first slot with time 0.0
                // marks where the fetched bars end.
                for (int i = 0; i < vTime.Length; i++)
                {
                    vTime[i] = 0.0;
                    vClose[i] = 0.0;
                    vHigh[i] = 0.0;
                    vLow[i] = 0.0;
                    vOpen[i] = 0.0;
                    vVolume[i] = 0.0;
                }

                // Native fills the arrays in the order time, close, high, low, open, volume with
                // at most iTotalBars bars; any result other than 1 clears the state again.
                res = Native.EEGetBars(sServer, sDB, sTable, iPeriod, d3, d4,
                                     vTime, vClose, vHigh, vLow, vOpen, vVolume, iTotalBars);
                if (res != 1)
                {
                    ClearBars();
                    return false;
                }

                // The loaded count is the index of the first zero time, and only the slots before
                // it get DateTime values.
                for (int i = 0; i < vTime.Length; i++)
                {
                    if (vTime[i] == 0.0)
                    {
                        iBarsLoaded = i;
                        break;
                    }
                    else
                    {
                        vDates[i] = DateTime.FromOADate(vTime[i]);
                    }
                }

                // These record the requested indexes, so after LoadAll both are 0 rather than real
                // bar positions.
                iFirstLoaded = iFirstBar;
                iLastLoaded = iLastBar;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps the loaded window current: a large gap triggers a full reload of the same count,
        /// otherwise the last slot is refreshed and each newer bar is shifted in at the end.
        /// </summary>
        public bool UpdateLast()
        {
            // More than this many bars past iLastLoaded means shifting one by one is abandoned for
            // a reload.
            int iLastWeirdBar = 10;

            int numBars = NumBars();
            if (numBars <= 0)
            {
                return false;
            }

            // Example: 500 bars loaded, 520 in the table and iLastLoaded 505 gives a gap of 15, so
            // Load(20, 519) reloads the newest 500 bars. With nothing loaded, Load(0, numBars - 1)
            // reads everything.
            if (iBarsLoaded <= 0 || numBars - iLastLoaded > iLastWeirdBar)
            {
                return Load(iBarsLoaded > 0 ? numBars - iBarsLoaded : 0, numBars - 1);
            }

            // A gap of 0 or 1 means no bar beyond the last loaded one, so nothing changes.
            if (numBars - iLastLoaded <= 1)
            {
                return true;
            }

            // The window size stays i for the whole shift; each new bar drops slot 0 and lands in
            // slot i - 1.
            int i = iBarsLoaded;
            // The bar at iLastLoaded is reread first, since that bar may have changed after it was
            // loaded.
            Bar bBar = GetBar(iLastLoaded);
            if (bBar.IsValid())
            {
                vDates[i - 1] = bBar.Date;
                vTime[i - 1] = bBar.Date.ToOADate();
                vOpen[i - 1] = bBar.Open;
                vHigh[i - 1] = bBar.High;
                vLow[i - 1] = bBar.Low;
                vClose[i - 1] = bBar.Close;
                vVolume[i - 1] = bBar.Volume;
            }

            for (int j = iLastLoaded + 1; j < numBars; j++)
            {
                bBar = GetBar(j);
                if (!bBar.IsValid())
                {
                    return false;
                }
                // Bars older than the stored last date are skipped and do not advance iFirstLoaded
                // or iLastLoaded.
                if (bBar.Date < vDates[i - 1])
                {
                    continue;
                }

                for (int k = 0; k < i - 1; k++)
                {
                    vDates[k] = vDates[k + 1];
                    vTime[k] = vTime[k + 1];
                    vOpen[k] = vOpen[k + 1];
                    vHigh[k] = vHigh[k + 1];
                    vLow[k] = vLow[k + 1];
                    vClose[k] = vClose[k + 1];
                    vVolume[k] = vVolume[k + 1];
                }

                vDates[i - 1] = bBar.Date;
                vTime[i - 1] = bBar.Date.ToOADate();
                vOpen[i - 1] = bBar.Open;
                vHigh[i - 1] = bBar.High;
                vLow[i - 1] = bBar.Low;
                vClose[i - 1] = bBar.Close;
                vVolume[i - 1] = bBar.Volume;

                // Both indexes advance by one per appended bar so the window keeps its size while
                // following the table.
                ++iFirstLoaded;
                ++iLastLoaded;
            }

            return true;
        }

        public DataTable Table()
        {
            return Table(0, 0);
        }

        /// <summary>
        /// Order matters: rows are cleared first so every failure returns an empty table, Update
        /// and the identity check come next, and only a successful Load leads to TableLoaded
        /// filling rows.
        /// </summary>
        public DataTable Table(int iFrom, int iTo)
        {
            BarData.Rows.Clear();

            if (!Update())
            {
                return BarData;
            }

            if (string.IsNullOrEmpty(sServer) || string.IsNullOrEmpty(sDB) || string.IsNullOrEmpty(sTable))
            {
                return BarData;
            }

            bool loaded = Load(iFrom, iTo);
            if (!loaded)
            {
                return BarData;
            }

            return TableLoaded();
        }

        /// <summary>
        /// Rebuilds BarData's rows from the first NumBarsLoaded slots without calling Native; an
        /// exception leaves whatever rows were added before it.
        /// </summary>
        public DataTable TableLoaded()
        {
            BarData.Rows.Clear();

            try
            {
                int n = NumBarsLoaded;
                BarData.MinimumCapacity = n;

                BarData.BeginLoadData();
                for (int i = 0; i < n; i++)
                {
                    // The date is rebuilt from vTime rather than read from vDates, in the column
                    // order set by InitTable.
                    object[] oRow = new object[] { DateTime.FromOADate(vTime[i]), vClose[i],
                        vHigh[i], vLow[i], vOpen[i], vVolume[i]};
                    BarData.Rows.Add(oRow);
                }
                BarData.EndLoadData();
            }
            catch
            {
            }

            return BarData;
        }

        /// <summary>
        /// True only when Native's update call returns 1.
        /// </summary>
        public bool Update()
        {
	        int res = Native.EEUpdateBars(sServer, sDB, sTable, iPeriod);

            return res == 1;
        }

        //'static'/////////////////////////////////////////////////////////////////

        public static int MinPeriod(string sServer, string sDB, string sTable)
        {
            int[] pPArray = new int[256];

            int pNumPeriods = Native.EEBarPeriods(sServer, sDB, sTable,
						   pPArray, 256);

            if (pNumPeriods > 0) // has data
            {
                return pPArray[0];
            }

            return vStandardPeriods[0];
        }


        /// <summary>
        /// Returns the larger of two estimates: the last period Native reports, taken only when it
        /// reports more than one, and the standard-period estimate worked out as in the instance
        /// MaxPeriod. The span estimate is used only when both times are below 1e7 in magnitude and
        /// iMinBars is positive; exceptions give 0.
        /// </summary>
        public static int MaxPeriod(string sServer, string sDB, string sTable,
            int iMinBars)
        {
            try
            {
                int iMax = 0;
                int iMax2 = 0;

                int[] pPArray = new int[256];

                int pNumPeriods = Native.EEBarPeriods(sServer, sDB, sTable,
						    pPArray, 256);

                if (pNumPeriods > 1) // has data
                {
                    iMax = pPArray[pNumPeriods - 1];
                }

                double d1 = Native.EEFirstBarTime(sServer, sDB, sTable, 0);
                double d2 = Native.EELastBarTime(sServer, sDB, sTable, 0);

                if (Math.Abs(d1) < 1e7 && Math.Abs(d2) < 1e7 && iMinBars > 0)
                {
                    DateTime dt1 = DateTime.FromOADate(d1);
                    DateTime dt2 = DateTime.FromOADate(d2);
                    TimeSpan ts = dt2 - dt1;

                    int iSecs = (int)ts.TotalSeconds / iMinBars;

                    for (int i = vStandardPeriods.Length - 1; i >= 0; i--)
                    {
                        if (iSecs > vStandardPeriods[i])
                        {
                            iMax2 = vStandardPeriods[i];
                            break;
                        }
                    }
                }

                return Math.Max(iMax, iMax2);
            }
            catch
            {
            }

            return 0;
        }

        /// <summary>
        /// Copies at most NumBarsLoaded leading values into a new array, so an empty load gives a
        /// zero-length array.
        /// </summary>
        private double[] Array(double[] values)
        {
            int n = Math.Min(values.Length, NumBarsLoaded); ;
            double[] v = new double[n];
            for (int i = 0; i < n; i++)
            {
                v[i] = values[i];
            }
            return v;
        }

        /// <summary>
        /// Columns are read-only, so values are set only when rows are added.
        /// </summary>
        private void AddColumn(string name, Type type)
        {
            DataColumn dc = new DataColumn(name, type);
            dc.Caption = name;
            dc.ReadOnly = true;
            BarData.Columns.Add(dc);
        }

        /// <summary>
        /// Returns a new list each time, so changes by callers do not reach the shared arrays.
        /// </summary>
        public static List<int> StandardPeriods
        {
            get { return new List<int>(vStandardPeriods); }
        }

        public static List<string> Columns
        {
            get { return new List<string>(vColumns); }
        }

        /// <summary>
        /// Case-sensitive lookup in vColumns: "Close" gives 0, "Date" or any unknown name gives -1;
        /// BarData's column for the same name is one higher because Date comes first.
        /// </summary>
        public static int ColumnIndex(string Name)
        {
            for (int i = 0; i < vColumns.Length; i++)
            {
                if (vColumns[i] == Name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Non-positive periods give an empty string. Larger units are tested first, so 2,592,000
        /// gives "MN1" rather than "D30", 7200 gives "H2", and 90 gives "S90".
        /// </summary>
        public static string PeriodShortName(int period)
        {
            if (period <= 0)
            {
                return "";
            }

            if (period % Month == 0)
            {
                period /= Month;
                return "MN" + period.ToString();
            }

            if (period % Week == 0)
            {
                period /= Week;
                return "W" + period.ToString();
            }

            if (period % Day == 0)
            {
                period /= Day;
                return "D" + period.ToString();
            }

            if (period % Hour == 0)
            {
                period /= Hour;
                return "H" + period.ToString();
            }

            if (period % Minute == 0)
            {
                period /= Minute;
                return "M" + period.ToString();
            }

            if (period > 0)
            {
                return "S" + period.ToString();
            }

            if (period == 0)
            {
                return "T";
            }

            return "U";
        }

        /// <summary>
        /// Uses the same unit order as PeriodShortName and adds a plural s when the count exceeds
        /// 1: 120 gives "2 Minutes", 3600 gives "1 Hour".
        /// </summary>
        public static string PeriodLongName(int period)
        {
            if (period <= 0)
            {
                return "";
            }

            string s;

            if (period % Month == 0)
            {
                period /= Month;
                s = "Month";
            }
            else if (period % Week == 0)
            {
                period /= Week;
                s = "Week";
            }
            else if (period % Day == 0)
            {
                period /= Day;
                s = "Day";
            }
            else if (period % Hour == 0)
            {
                period /= Hour;
                s = "Hour";
            }
            else if (period % Minute == 0)
            {
                period /= Minute;
                s = "Minute";
            }
            else if (period > 0)
            {
                s = "Second";
            }
            else
            {
                if (period == 0)
                {
                    return "Ticks";
                }
                return "Undefined";
            }

            if (period > 1)
            {
                s += "s";
            }

            return period.ToString() + " " + s;
        }

        /// <summary>
        /// Builds a table with the Bars column layout and iLenght random daily rows; zero or
        /// negative lengths give a table with no columns.
        /// </summary>
        public static DataTable RandomData(int iLenght)
        {
            DataTable table = new DataTable("StockTable");

            if (iLenght <= 0)
            {
                return table;
            }

            table.BeginInit();
            table.Columns.Add("Date", typeof(DateTime));
            foreach (string s in vColumns)
            {
                table.Columns.Add(s, typeof(double));
            }
            table.EndInit();

            table.MinimumCapacity = iLenght;

            // Starting iLenght days back and adding a day before each row makes the last row
            // today; 3 rows give today minus 2, minus 1 and today.
            DateTime dt0 = DateTime.Today;
            dt0 -= TimeSpan.FromDays(iLenght);

            TimeSpan ts1 = TimeSpan.FromDays(1.0);

            Random r = new Random();

            table.BeginLoadData();

            for (int i = 0; i < iLenght; i++)
            {
                dt0 += ts1;
                Bar bar = RandomBar(dt0, r);
                object[] o = new object[] { bar.Date, bar.Close, bar.High, bar.Low, bar.Open, bar.Volume };
                table.Rows.Add(o);
            }

            table.EndLoadData();

            r = null;

            return table;
        }

        /// <summary>
        /// Close is in [0, 100), Open within 0.5 of Close, and High and Low sit up to 1 beyond the
        /// larger and smaller of the two, so Low can go below zero when Close is small.
        /// </summary>
        public static Bar RandomBar(DateTime date, Random rand)
        {
            Bar bar = new Bar();

            bar.Date = date;
            bar.Close = rand.NextDouble() * 100;
            bar.Open = bar.Close + (0.5 - rand.NextDouble());
            bar.High = Math.Max(bar.Close, bar.Open) + rand.NextDouble();
            bar.Low = Math.Min(bar.Close, bar.Open) - rand.NextDouble();
            bar.Volume = rand.NextDouble() * 10000;

            return bar;
        }

    }
}
