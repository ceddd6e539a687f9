/*
 * Turns the solver engine's summary text for a set of tables into a DataTable. The static
 * UpdateSummary overloads call the engine with no output buffer and only report whether it
 * returned 1. Summary asks for the text, uses its first line as column headers and converts some
 * columns from engine codes into readable strings. Table names are joined with newlines before
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace CynoNo.Core
{
    public class Portfolio
    {
        /// <summary>
        /// The single table returned by each Summary call, so callers share it and its rows are
        /// replaced on the next call.
        /// </summary>
        private DataTable ReportData;

        public Portfolio()
        {
            ReportData = new DataTable("Portfolio Summary");
        }

        // Updates the specified set of symbols in the background
        public static bool UpdateSummary(string sServer, string sDB, string sTable)
        {
            // With a null buffer and size 0 no text is copied; only a return value of exactly 1
            // counts as success.
            int ret = Native.EESolverSummary(sServer, sDB, sTable, null, 0);
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        // Updates the specified set of symbols in the background
        public static bool UpdateSummary(IEnumerable<string> vSymbols)
        {
            int iCount = 0;
            string sTables = "";

            // Joins names one per line, e.g. {"A","B"} gives "A\nB", and counts them so an empty
            // sequence returns false without calling the engine.
            foreach (string table in vSymbols)
            {
                if (sTables.Length > 0)
                    sTables += "\n";
                sTables += table;
                ++iCount;
            }

            if (iCount == 0)
            {
                return false;
            }

            // Server and database are passed empty; the joined table list alone names what to
            // summarize.
            int ret = Native.EESolverSummary("", "", sTables, null, 0);
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        // The summary returns the total profit for all live tables. The following columns are returned:
        // Symbol - trading symbol
        // Time - last update time
        // Period - rate period
        // TotalProfit - profit result based upon closed trades
        // OpenProfit - currently open profit
        // Signal - recommended signal
        public DataTable Summary(IEnumerable<string> vSymbols)
        {
            // Removes rows only, so columns built on an earlier call are kept and reused.
            ReportData.Clear();

            int iCount = 0;
            string sTables = "";

            foreach (string table in vSymbols)
            {
                if (sTables.Length > 0)
                    sTables += "\n";
                sTables += table;
                ++iCount;
            }

            if (iCount == 0)
            {
                return ReportData;
            }

            // Capacity is 256 characters per symbol times 10, e.g. 3 symbols give 7680.
            int iTableLen = iCount * 256;
            int iBufferLen = iTableLen * 10;
            StringBuilder textBuffer = new StringBuilder(iBufferLen);

            int ret = Native.EESolverSummary("", "", sTables, textBuffer, iBufferLen);
            // A non-positive result or empty text returns the table with no rows.
            if (ret <= 0 || textBuffer.Length == 0)
            {
                return ReportData;
            }
            string text = textBuffer.ToString();
            {
                string[] vRows = text.Split('\n');
                if (vRows.Length == 0)
                    return ReportData;

                // Columns are created only once, all of type string, from the tab-separated first
                // line; headers from later calls are not applied.
                if (ReportData.Columns.Count == 0)
                {
                    ReportData.BeginInit();
                    string[] vColumns = vRows[0].Split('\t');
                    for (int h = 0; h < vColumns.Length; ++h)
                    {
                        AddColumn(vColumns[h], typeof(string));
                    }
                    ReportData.EndInit();
                }

                ReportData.MinimumCapacity = vRows.Length;
                ReportData.BeginLoadData();

                // Row 0 holds the headers, so data starts at 1. Values past the column count are
                // dropped, and missing ones stay null.
                for (int i = 1; i < vRows.Length; ++i)
                {
                    // fill data
                    int iColumns = ReportData.Columns.Count;
                    object[] vLine = new object[iColumns];
                    string[] vValues = vRows[i].Split('\t');
                    for (int h = 0; h < vValues.Length && h < iColumns; ++h)
                    {
                        // Deal with special values
                        if (h == 2)
                        {
                            // Parsing uses the current culture; a failure leaves this cell null
                            // but still keeps the row.
                            try
                            {
                                int iPeriod = int.Parse(vValues[h]);
                                vLine[h] = Bars.PeriodLongName(iPeriod);
                            }
                            catch
                            {
                            }
                        }
                        else if (h == 3)
                        {
                            try
                            {
                                // The value is an OLE Automation date, e.g. 1.5 is noon on 31
                                // December 1899.
                                double dTime = double.Parse(vValues[h]);
                                DateTime dt = DateTime.FromOADate(dTime);
                                vLine[h] = dt.ToString();
                            }
                            catch
                            {
                            }
                        }
                        else if (h == 5)
                        {
                            try
                            {
                                // Only a positive profit is shown; zero, negative or unparsable
                                // values leave the cell null.
                                double dProfit = double.Parse(vValues[h]);
                                if (dProfit > 0 && dProfit != double.NaN)
                                {
                                    vLine[h] = dProfit.ToString();
                                }
                            }
                            catch
                            {
                            }
                        }
                        else if (h == 6)
                        {
                            // Copied only when column 5 got a value, so it appears only beside a
                            // positive profit.
                            if (vLine[5] != null)
                            {
                                vLine[h] = vValues[h];
                            }
                        }
                        else if (h == 7)
                        {
                            try
                            {
                                int sig = int.Parse(vValues[h]);
                                vLine[h] = Solver.SignalName(sig);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            vLine[h] = vValues[h];
                        }
                    }
                    ReportData.Rows.Add(vLine);
                }

                ReportData.EndLoadData();
                return ReportData;
            }
        }

        private void AddColumn(string name, Type type)
        {
            // Read-only columns take their values when a row is added but cannot be edited
            // afterwards.
            DataColumn col = new DataColumn(name, type);
            col.Caption = name;
            col.ReadOnly = true;
            ReportData.Columns.Add(col);
        }
    }
}
