/*
 * Solver ties together the algorithms attached to one table, server, database and period and
 * presents their output as a DataTable. Init must run first: it stores the four keys that every
 * later Native call uses, sorts algorithm IDs and names by type, and builds unique column names
 * that become the DataTable schema after a leading Date column. Table then fills rows from Native,
 * either by reloading the whole date range or by trimming and appending rows. It also refreshes
 * vLastValues, which LastForecast and LastValues read as well. The remaining methods forward
 * editing, back-testing, expert and status calls to Native with the same four keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CynoNo.Util;
using System.Data;

namespace CynoNo.Core
{
    public class Solver
    {
        #region Private Members

        /// <summary>
        /// Key set by Init and passed to every Native call; before Init runs these hold null names
        /// and a zero period.
        /// </summary>
        private string sServer;
        private string sDB;
        private string sTable;
        private int iPeriod;

        private List<string> vColNames; // The column names (lines) in the table
        private List<string> vColSolver; // The list of column names that are the output of a solver
        private DataTable SolverData;   // The results of a complete solver or calculation task
        /// <summary>
        /// Sized to colNums + 10 by Init and filled in place by Native; LastValues hands out this
        /// same array.
        /// </summary>
        private double[] vLastValues;  // The most recent calculated values (one for each column in table)

        private List<int> pAllAlgs; // All algorithms in table
        private List<int> pPredictors;  // The prediction algorithms (only 1 allowed)
        private List<int> pStrategies;  // The trading strategy (only 1 allowed)
        private List<int> pFilters; // The indicators used as filters in prediction strategy and trading strategy
        private List<int> pTests;   // The test algorithms applied to the solver

        /// <summary>
        /// Each name list is filled in the same order as its ID list, so index k of pAllAlgNames
        /// names the ID at index k of pAllAlgs.
        /// </summary>
        private List<string> pAllAlgNames;
        private List<string> pPredictorNames;
        private List<string> pStrategyNames;
        private List<string> pFilterNames;
        private List<string> pTestNames;

        #endregion

        /// <summary>
        /// Every property returns a new array copy, so callers cannot change the internal lists
        /// through it.
        /// </summary>
        public int[]    Algorithms      { get { return pAllAlgs.ToArray(); } }
        public int[]    Predictors      { get { return pPredictors.ToArray(); } }
        public int[]    Strategies      { get { return pStrategies.ToArray(); } }
        public int[]    Indicators      { get { return pFilters.ToArray(); } }
        public int[]    Tests           { get { return pTests.ToArray(); } }
        public string[] AlgorithmNames  { get { return pAllAlgNames.ToArray(); } }
        public string[] PredictorNames  { get { return pPredictorNames.ToArray(); } }
        public string[] StrategyNames   { get { return pStrategyNames.ToArray(); } }
        public string[] IndicatorNames  { get { return pFilterNames.ToArray(); } }
        public string[] TestNames       { get { return pTestNames.ToArray(); } }

        #region Con/Destructors
        /// <summary>
        /// Every list is allocated once here; Init and Free clear them instead of reallocating, so
        /// one Solver can be pointed at another table.
        /// </summary>
        public Solver()
        {
            pAllAlgs = new List<int>();
            pPredictors = new List<int>();
            pStrategies = new List<int>();
            pFilters = new List<int>();
            pTests = new List<int>();

            pAllAlgNames = new List<string>();
            pPredictorNames = new List<string>();
            pStrategyNames = new List<string>();
            pFilterNames = new List<string>();
            pTestNames = new List<string>();

            vColNames = new List<string>();
            vColSolver = new List<string>();
            SolverData = new DataTable("SolverData");

            vLastValues = null;
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Returns false when Native reports a negative algorithm or column count, when a property
        /// or line lookup fails, or on any exception, with state possibly half built. True means
        /// the type lists, column names and DataTable schema are ready.
        /// </summary>
        public bool Init(string server, string db, string table, int period)
        {
            // Free runs first so that a repeated Init starts from empty lists and an empty
            // DataTable schema.
            Free();

            sServer = server;
            sDB = db;
            sTable = table;
            iPeriod = period;

            try
            {
                int ARRSIZE = 32767;
                int[] iID = new int[ARRSIZE * 2];
                // Native fills iID with algorithm IDs and returns their count, which is negative
                // on failure.
                int iNumAlgs = Native.EESolvers(sServer, sDB, sTable, iPeriod, 0, iID, ARRSIZE);

                if (iNumAlgs < 0)
                {
                    // No test is allowed on the table: it needs t be closed
                    return false;
                }

                // Get the column names
                int colNums = Native.EESolverNumColumns(sServer, sDB, sTable, iPeriod);

                if (colNums < 0)
                {
                    // No test is allowed on the table: it needs t be closed
                    return false;
                }

                // create an empty colNums
                for (int j = 0; j < colNums; j++)
                {
                    // Empty placeholders keep both lists indexed by table column number, so later
                    // steps can assign vColNames[c] directly.
                    vColNames.Add("");
                    vColSolver.Add("");
                }

                // for each algorithm
                for (int i = 0; i < iNumAlgs; i++)
                {
                    int ID = iID[i];
                    
                    // Get type and properties
                    Properties Props = new Properties();
                    int r = Native.EESolverGetProps(sServer, sDB, sTable, iPeriod, ID, ref Props);

                    if (r != 1)
                    {
                        SolverData.Clear();
                        return false;
                    }

                    // Algorithms
                    pAllAlgs.Add(ID);

                    // A type other than the four checked still goes into pAllAlgs and pAllAlgNames
                    // but into no typed list.
                    if (Props.Type == (int)SolverType.Indicator)
                    {
                        pFilters.Add(ID);
                    }
                    else if (Props.Type == (int)SolverType.Prediction)
                    {
                        pPredictors.Add(ID);
                    }
                    else if (Props.Type == (int)SolverType.Strategy)
                    {
                        pStrategies.Add(ID);
                    }
                    else if (Props.Type == (int)SolverType.Test)
                    {
                        pTests.Add(ID);
                    }

                    string name = Props.Name;

                    // Algorithm names
                    pAllAlgNames.Add(name);

                    if (Props.Type == (int)SolverType.Indicator)
                    {
                        pFilterNames.Add(name);
                    }
                    else if (Props.Type == (int)SolverType.Prediction)
                    {
                        pPredictorNames.Add(name);
                    }
                    else if (Props.Type == (int)SolverType.Strategy)
                    {
                        pStrategyNames.Add(name);
                    }
                    else if (Props.Type == (int)SolverType.Test)
                    {
                        pTestNames.Add(name);
                    }

                    // Get the lines info of its underlying indicator
                    List<String> lines = new List<string>();
                    // Line names are looked up by algorithm name and line index, not by the table
                    // keys.
                    for (int l = 0; l < Props.NumLines; l++)
                    {
                        Line LineInfo = new Line();
                        r = Native.EEGetSolverLineInfo(name, l, ref LineInfo);

                        if (r != 1)
                        {
                            SolverData.Clear();
                            return false;
                        }
                        lines.Add(LineInfo.Name);
                    }

                    //Get its columns
                    int[] ColList = new int[2 * ARRSIZE];
                    // ColList maps the algorithm's n-th output to a table column index c.
                    int numCols = Native.EESolverColumnList(sServer, sDB, sTable, iPeriod, ID, ColList, ARRSIZE);

                    for (int n = 0; n < numCols; n++)
                    {
                        int c = ColList[n];

                        // Outputs whose column falls outside 0..colNums-1 or that have no matching
                        // line name are skipped, and their columns later get an Unnamed Column
                        // label.
                        if (c >= 0 && c < colNums && n < lines.Count)
                        {
                            int j = 0;
                            string s = lines[n];
                            // The first output takes the algorithm's own name and the others take
                            // their line names; this is how LastForecast finds a predictor's
                            // column by name.
                            if (n == 0)
                            {
                                s = name;
                            }

                            // A taken name gets "(1)", "(2)" and so on appended to the line name:
                            // a second "MA" becomes "MA(1)" and a third "MA(2)". DataTable rejects
                            // duplicate column names, so this keeps the schema buildable. The
                            // suffix goes onto lines[n] even for the first output.
                            while (vColNames.IndexOf(s) >= 0)
                            {
                                j++;
                                s = lines[n] + "(" + j.ToString() + ")";
                            }

                            vColNames[c] = s;

                            // Only indicator algorithms record themselves as owners in vColSolver;
                            // all other columns keep an empty string.
                            if (pFilterNames.Contains(name))
                            {
                                vColSolver[c] = name;
                            }
                        }
                    }

                    ColList = null;
                    lines = null;
                }
                iID = null;

                // Columns still unnamed are numbered in order as "Unnamed Column 1", "Unnamed
                // Column 2" and so on.
                int m = 1;
                for (int j = 0; j < colNums; j++)
                {
                    if (vColNames[j] == "")
                    {
                        vColNames[j] = "Unnamed Column ";
                        vColNames[j] += m.ToString();
                        m++;
                    }
                }

                vLastValues = new double[colNums + 10];

                SolverData.BeginInit();

                // Column 0 holds the bar date, so solver column j is DataTable column j + 1 in
                // every row that Table builds.
                SolverData.Columns.Add("Date", type: typeof(DateTime));

                for (int j = 0; j < colNums; j++)
                {
                    SolverData.Columns.Add(vColNames[j], typeof(double));
                }
                
                SolverData.EndInit();
            }
            catch { return false; }

            return true;
        }

        public void Free()
        {
            vColNames.Clear();
            vColSolver.Clear();
            SolverData.Clear();
            SolverData.Columns.Clear();
            vLastValues = null;

            pAllAlgs.Clear();
            pPredictors.Clear();
            pStrategies.Clear();
            pFilters.Clear();
            pTests.Clear();

            pAllAlgNames.Clear();
            pPredictorNames.Clear();
            pStrategyNames.Clear();
            pFilterNames.Clear();
            pTestNames.Clear();
        }

        /// <summary>
        /// Return the solver results as a DataTable that can be used as DataSource for a DataGrid etc
        /// </summary>
        /// <param name="iFirstBar">the index of the first bar of the rectangle</param>
        /// <param name="iLastBar">the index of the last bar of the rectangle</param>
        /// <param name="bFullUpdate">full table update (or incremental update)</param>
        /// <returns>a datatable of the results</returns>
        public DataTable Table(int iFirstBar, int iLastBar, bool bFullUpdate)
        {
            try
            {
                // Bar indexes are turned into OLE Automation times, and a time of 0 or NaN falls
                // back to the table's first or last bar time.
                double firstDate = Native.EEBarTime(sServer, sDB, sTable, iPeriod, iFirstBar);                
                double lastDate = Native.EEBarTime(sServer, sDB, sTable, iPeriod, iLastBar);

                if (firstDate == 0 || double.IsNaN(firstDate))
                {
                    firstDate = Native.EEFirstBarTime(sServer, sDB, sTable, iPeriod);
                }

                if (lastDate == 0 || double.IsNaN(lastDate))
                {
                    lastDate = Native.EELastBarTime(sServer, sDB, sTable, iPeriod);
                }

                DateTime first = DateTime.FromOADate(firstDate);
                DateTime last = DateTime.FromOADate(lastDate);

                // Row and column counts are asked of Native on each call rather than taken from
                // Init.
                int numRows = Native.EESolverNumRows(sServer, sDB, sTable, iPeriod, firstDate, lastDate);
                int numCols = Native.EESolverNumColumns(sServer, sDB, sTable, iPeriod);
                int current = SolverData.Rows.Count;

                if (current > 0)
                {
                    if (vLastValues == null)
                    {
                        vLastValues = new double[numCols+10];
                    }
                    // When the existing rows already span exactly the requested first and last
                    // dates, only the last row is refreshed and the method returns early, so
                    // bFullUpdate is ignored in that case.
                    if (first == (DateTime)(SolverData.Rows[0][0]) && last == (DateTime)(SolverData.Rows[current - 1][0]))
                    {
                        int r = Native.EESolverGetLastRow(sServer, sDB, sTable, iPeriod, vLastValues, numCols);

                        if (r == 1)
                        {
                            // vLastValues[i - 1] goes to column i because column 0 holds the date.
                            for (int i = 1; i <= numCols; i++)
                            {
                                SolverData.Rows[current - 1][i] = vLastValues[i - 1];
                            }
                        }
                        return SolverData;
                    }
                }

                if (bFullUpdate)
                {
                    SolverData.Rows.Clear();
                    double[] data = new double[numRows * (numCols + 1) * 2];

                    int r = Native.EESolverGetData(sServer, sDB, sTable, iPeriod, firstDate, lastDate, data, numRows * (numCols + 1));

                    // The rows were cleared before this call, so a failure returns an empty table
                    // that keeps its schema.
                    if (r != 1)
                    {
                        return SolverData;
                    }

                    SolverData.MinimumCapacity = numRows;

                    // BeginLoadData suspends notifications, index upkeep and constraints until
                    // EndLoadData, which speeds up adding many rows.
                    SolverData.BeginLoadData();
                    for (int i = 0; i < numRows; i++)
                    {
                        object[] values = new object[numCols + 1];

                        values[0] = DateTime.FromOADate(data[i]);
                        for (int j = 1; j <= numCols; j++)
                        {
                            // Data is laid out column by column in blocks of numRows values, with
                            // dates first. For example, with numRows 3 and numCols 2, dates are at
                            // data[0..2], column 1 at data[3..5] and column 2 at data[6..8], so
                            // row 1 reads data[1], data[4] and data[7].
                            values[j] = data[i + j * numRows];
                        }
                        SolverData.Rows.Add(values);
                    }
                    SolverData.EndLoadData();
                    data = null;
                }
                else
                {
                    // Update data incrementally based on date

                    // Delete ahead of beginning
                    while (SolverData.Rows.Count > 0)
                    {
                        // Trimming relies on rows being in ascending date order, which both load
                        // paths keep.
                        if (first > (DateTime)(SolverData.Rows[0][0]))
                        {
                            SolverData.Rows.RemoveAt(0);
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Delete past the end
                    while (SolverData.Rows.Count > 0)
                    {
                        int i = SolverData.Rows.Count - 1;
                        if (last < (DateTime)(SolverData.Rows[i][0]))
                        {
                            SolverData.Rows.RemoveAt(i);
                        }
                        else
                        {
                            break;
                        }
                    }
                    
                    List<double> newDate = new List<double>();

                    // Add new rows

                    int j = SolverData.Rows.Count - 1;
                    // With no rows left, DateTime.MinValue makes every bar in the range count as
                    // new.
                    DateTime lastDataDate = j >= 0 ? (DateTime)(SolverData.Rows[j][0]) : DateTime.MinValue;

                    // Bars are scanned from newest to oldest, and the scan stops at the first time
                    // that is not newer than the last kept row, so gaps before that point are not
                    // filled.
                    for (int i = iLastBar; i >= iFirstBar; i--)
                    {
                        double d = Native.EEBarTime(sServer, sDB, sTable, iPeriod, i);
                        if (DateTime.FromOADate(d) > lastDataDate)
                        {
                            newDate.Add(d);
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Add new values to front
                    SolverData.BeginLoadData();

                    // newDate holds times newest first, so walking it backwards appends rows in
                    // ascending date order; a bar whose row Native does not return with 1 is
                    // skipped.
                    for (int i = newDate.Count - 1; i >= 0; i--)
                    {
                        double date = newDate[i];
                        if (vLastValues == null)
                        {
                            vLastValues = new double[numCols + 10];
                        }

                        int r = Native.EESolverGetRow(sServer, sDB, sTable, iPeriod, date, vLastValues, numCols);
                        if (r == 1)
                        {
                            object[] values = new object[numCols + 1];

                            values[0] = DateTime.FromOADate(date);
                            for (int k = 1; k <= numCols; k++)
                            {
                                values[k] = vLastValues[k - 1];
                            }
                            SolverData.Rows.Add(values);
                        }
                    }

                    SolverData.EndLoadData();
                }
            }
            catch (Exception e)
            {
                // Any exception is logged, and the DataTable is returned in whatever state it
                // reached.
                CynoNo.Util.Debug.Log(e);
            }

            return SolverData;
        }

        public bool Calculate()
        {
            // Results of the recalculation are read back through Table or LastValues.
            int r = Native.EESolverCalculate(sServer, sDB, sTable, iPeriod);

            return (r == 1);
        }

        /// <summary>
        /// Looks up the column named after the first predictor in the most recent vLastValues,
        /// which Table and LastValues refresh. It returns 0 when there is no predictor, no values
        /// yet, or the name was changed by de-duplication in Init.
        /// </summary>
        public double LastForecast
        {
            get
            {
                if (vLastValues != null && pPredictorNames.Count > 0)
                {
                    int i = vColNames.IndexOf(pPredictorNames[0]);

                    if (i >= 0 && i < vLastValues.Length)
                    {
                        return vLastValues[i];
                    }
                    else return 0;
                }
                return 0;
            }
        }

        /// <summary>
        /// PredictorName and StrategyName return the first name Init found of that type, or null
        /// when there is none.
        /// </summary>
        public string PredictorName
        {
            get
            {
                if (pPredictorNames.Count > 0)
                {
                    return pPredictorNames[0];
                }
                return null;
            }
        }

        public string StrategyName
        {
            get
            {
                if (pStrategyNames.Count > 0)
                {
                    return pStrategyNames[0];
                }
                return null;
            }
        }

        public string[] ColumnNames
        {
            get
            {
                string[] Names = vColNames.ToArray();

                return Names;
            }
        }

        /// <summary>
        /// Parallel to ColumnNames: each entry is the indicator that writes that column, or an
        /// empty string.
        /// </summary>
        public string[] ColumnSolvers
        {
            get
            {
                return vColSolver.ToArray();
            }
        }

        /// <summary>
        /// Refreshes the shared array from Native on every read and returns that same array, so a
        /// value a caller holds changes on the next read or Table call. It stays null until Init
        /// has sized it.
        /// </summary>
        public double[] LastValues
        {
            get
            {
                if (vLastValues != null)
                {
                    int num = vLastValues.Length;
                    Native.EESolverGetLastRow(sServer, sDB, sTable, iPeriod, vLastValues, num);
                    return vLastValues;
                }

                return null;
            }
        }

        public double Profit
        {
            get
            {
                double profit = 0;
                return profit;
            }
        }

        /// <summary>
        /// Runs over the whole table range with a trade buffer of 128 characters per bar. The
        /// Native return code is not checked: the report is built from whatever the BackTest
        /// structure and the three buffers hold.
        /// </summary>
        public TradeReport BackTest()
        {
            double firstDate = Native.EEFirstBarTime(sServer, sDB, sTable, iPeriod);
            double lastDate = Native.EELastBarTime(sServer, sDB, sTable, iPeriod);
            int NumBars = Native.EENumBars(sServer, sDB, sTable, iPeriod, firstDate, lastDate);

            int BUFFER_SIZE = 32767;
            int bigNum = NumBars * 128; // estimated number of signals 1 signal per line per bar

            StringBuilder sumBuff = new StringBuilder(BUFFER_SIZE);
            StringBuilder statsBuff = new StringBuilder(BUFFER_SIZE);
            StringBuilder tradeBuff = new StringBuilder(bigNum);

            BackTest bt = new BackTest();
            Native.EESolverBackTest(sServer, sDB, sTable, iPeriod, ref bt, tradeBuff, bigNum, sumBuff, BUFFER_SIZE, statsBuff, BUFFER_SIZE);

            TradeReport t = new TradeReport();
            t.Profit = bt.Profit;
            t.Summary = sumBuff.ToString();
            t.Trades = tradeBuff.ToString();
            t.Stats = statsBuff.ToString();

            return t;
        }

        /// <summary>
        /// Builds an equity curve of nRows + 1 points. Point 0 is 0, and point i + 1 adds trade i's
        /// Exit Capital minus its Entry Capital to point i. The lowest running total is tracked in
        /// minProfit, which starts at 0.
        /// </summary>
        public static double[] PerformanceChart(DataTable DataTrades)
        {
            if (DataTrades == null)
            {
                return null;
            }

            int nRows = DataTrades.Rows.Count;

            if (nRows < 1)
                return null;
            
            double minProfit = 0;
            double[] date = new double[nRows + 1];
            date[0] = 0;
            // A missing column or an unconvertible value throws, and that case returns null.
            try
            {
                for (int i = 0; i < nRows; i++)
                {
                    double capI = Convert.ToDouble(DataTrades.Rows[i]["Entry Capital"]);
                    double capF = Convert.ToDouble(DataTrades.Rows[i]["Exit Capital"]);
                    double profit = capF - capI;

                    date[i + 1] = date[i] + profit;

                    if (date[i + 1] < minProfit)
                    {
                        minProfit = date[i + 1];
                    }
                }


                double entryCap = Convert.ToDouble(DataTrades.Rows[0]["Entry Capital"]);
                double cap = entryCap - minProfit;
                // Every point is raised by the smallest power of ten not below the first Entry
                // Capital minus the lowest running total. For example, entry 5000 with trades of
                // +200 and -700 gives 0, 200, -500; 5000 + 500 = 5500 rounds up to 10000, so the
                // result is 10000, 10200, 9500.
                double baseCap = System.Math.Pow(10, System.Math.Ceiling(System.Math.Log10(cap)));

                for (int i = 0; i < nRows + 1; i++)
                {
                    date[i] = baseCap + date[i];
                }
            }
            catch (Exception e)
            {
                string s = e.Message;
                return null;
            }

            return date;
        }

        // Editing Operations
        public void Clear()
        {
            // Removes all solvers from the table in Native; this object's lists stay as they are
            // until Init runs again.
            Native.EESolversClear(sServer, sDB, sTable, iPeriod);
        }

        public int Add(string name)
        {
            // Returns the ID that Native gives the newly added solver.
            int id = Native.EESolverAdd(sServer, sDB, sTable, iPeriod, name);

            return id;
        }

        public int Remove(int iSolverID)
        {
            int result = Native.EESolverRemove(sServer, sDB, sTable, iPeriod, iSolverID);

            return result;
        }

        /// <summary>
        /// The return code of EESolverGetProps is ignored, so a failed lookup returns a default
        /// Properties.
        /// </summary>
        public Properties Properties(int iSolverID)
        {
            Properties props = new Properties();
            Native.EESolverGetProps(sServer, sDB, sTable, iPeriod, iSolverID, ref props);
            return props;
        }

        /// <summary>
        /// The return code is ignored; the result is the buffer contents either way.
        /// </summary>
        public string GetSetting(int iSolverID, string setting)
        {
            int BUFFER_SIZE = 32767;
            StringBuilder buffer = new StringBuilder(BUFFER_SIZE);
            Native.EESolverGetSetting(sServer, sDB, sTable, iPeriod, iSolverID, setting, buffer, BUFFER_SIZE);

            return buffer.ToString();
        }

        public bool SetSetting(int iSolverID, string setting, string value)
        {
            int result = Native.EESolverSetSetting(sServer, sDB, sTable, iPeriod, iSolverID, setting, value);

            return  (result == 1);
        }

        /// <summary>
        /// Copies only the first numCols IDs out of the large scratch array; a zero or negative
        /// count gives an empty array.
        /// </summary>
        public int[] Columns(int iSolverID)
        {
            int ARRSIZE = 32767;
            int[] ColList = new int[2 * ARRSIZE];
            int numCols = Native.EESolverColumnList(sServer, sDB, sTable, iPeriod, iSolverID, ColList, ARRSIZE);

            if (numCols > 0)
            {
                int[] Columns = new int[numCols];
                for (int i = 0; i < numCols; i++)
                {
                    Columns[i] = ColList[i];
                }

                return Columns;
            }
            else
                return new int[0] { };
        }

        /// <summary>
        /// Maps the solver's column indexes to the names Init built; an index outside vColNames
        /// leaves null in that slot.
        /// </summary>
        public string[] Lines(int iSolverID)
        {
            int[] cols = Columns(iSolverID);

            string[] Names = new string[cols.Length];

            for (int i = 0; i < cols.Length; i++)
            {
                int j = cols[i];

                if (j >= 0 && j < vColNames.Count)
                {
                    Names[i] = vColNames[j];
                }
            }

            return Names;
        }

        // Expert routines

        public bool StartExpert()
        {
            // The same Native entry point both starts the run, with null buffers and size 0 here,
            // and reads its text into buffers in ExpertResults.
            int result = Native.EESolverExpert(sServer, sDB, sTable, iPeriod, null, null, 0);

            return (result == 1);
        }

        /// <summary>
        /// The ref strings change only when Native returns 1.
        /// </summary>
        public bool ExpertResults(ref string sExpert, ref string sStrategy)
        {
            int BUFFER_SIZE = 32767;
            StringBuilder bufferExpert = new StringBuilder(BUFFER_SIZE);
            StringBuilder bufferStrategy = new StringBuilder(BUFFER_SIZE);

            int success = Native.EESolverExpert(sServer, sDB, sTable, iPeriod, bufferExpert, bufferStrategy, BUFFER_SIZE);

            if (success == 1)
            {
                sExpert = bufferExpert.ToString();
                sStrategy = bufferStrategy.ToString();
                return true;
            }

            return false;
        }

        public void StopExpert()
        {
            Native.EESolverStop(sServer, sDB, sTable, iPeriod);
        }

        /// <summary>
        /// The Native integer is cast to CalcStatus without a check, so an undefined code yields an
        /// unnamed enum value.
        /// </summary>
        public CalcStatus Status()
        {
            int r = Native.EESolverStatus(sServer, sDB, sTable, iPeriod);
            return (CalcStatus)r;
        }

        public string Message()
        {
            int BUFFER_SIZE = 32767;
            StringBuilder buffer = new StringBuilder(BUFFER_SIZE);
            Native.EESolverMessage(sServer, sDB, sTable, iPeriod, buffer, BUFFER_SIZE);

            return buffer.ToString();
        }

        public double Progress()
        {
            double r = Native.EESolverProgress(sServer, sDB, sTable, iPeriod);
            return r;
        }

        #endregion // Public Functions

        #region Static

        /// <summary>
        /// Codes outside -2..2 return an empty string before the cast. Codes inside the range map
        /// through TradeSignal, and None or any unmatched value also gives an empty string.
        /// </summary>
        public static string SignalName(int iSignalType)
        {
            if (iSignalType < -2 || iSignalType > 2)
                return "";

            TradeSignal s = (TradeSignal)iSignalType;
            if (s == TradeSignal.LongEntry)
                return "Long Entry";
            else if (s == TradeSignal.LongExit)
                return "Long Exit";
            else if (s == TradeSignal.None)
                return "";
            else if (s == TradeSignal.ShortEntry)
                return "Short Entry";
            else if (s == TradeSignal.ShortExit)
                return "Short Exit";

            return "";
        }

        #endregion // Static
    }
}
