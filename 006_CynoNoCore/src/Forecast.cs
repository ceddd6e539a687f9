/*
 * Sends a numeric history to a native forecasting solver named by sSolverName and returns the
 * forecast. Both Calculate overloads follow the same steps. They pack the history into a
 * column-major double array and pre-fill output and variance arrays covering the history plus the
 * forecast horizon. They then pass a byte buffer and a parameter string in and out, and copy
 * results back only when the native call returns 1. On success the Base64 sBuffer and sParam are
 * replaced with what the solver left, and the caller can pass them to later calls, including
 * ModelReport. ModelReport and SetSetting forward directly to other native entry points.
 */
namespace CynoNo.Core
{
    public class Forecast
    {
        /// <summary>
        /// Table overload: Input column 0 must hold DateTime values and every other column numeric
        /// data. When bTest is set and Output or Variance already has a value column, its first
        /// rows seed the arrays sent to the solver. Returns true only when the native call returns
        /// 1 and no exception occurs.
        /// </summary>
        public static bool Calculate
        (
            bool bTest,
            string sSolverName,
            int iForecastLen,
            System.Data.DataTable Input,
            ref System.Data.DataTable Output,
            ref System.Data.DataTable Variance,
            ref string sBuffer,
            ref string sParam
        )
        {
            int status = 0;
            int numRows = Input.Rows.Count;
            int numAllRows = numRows + iForecastLen;
            // Column 0 is the timestamp, so only the remaining columns count as data.
            int numCols = Input.Columns.Count - 1;
            int numOutCols = 1;
            int oldSize = numRows * numCols;
            // There is one output series, so with 100 rows and iForecastLen 10, newSize is 110.
            int newSize = numAllRows * numOutCols;
            // Empty input, a table with no data columns, or a horizon negative enough to leave no
            // rows ends the call here, before any allocation.
            if (oldSize <= 0 || newSize <= 0)
            {
                return false;
            }

            double[] dates = new double[newSize];
            double[] oldData = new double[oldSize];
            double[] newData = new double[newSize];
            double[] newVariance = new double[newSize];

            try
            {
                for (int row = 0; row < numRows; row++)
                {
                    // The cast throws unless column 0 holds DateTime; the catch below then makes
                    // the call return false.
                    System.DateTime stamp = (System.DateTime)Input.Rows[row][0];
                    dates[row] = stamp.ToOADate();
                    for (int col = 0; col < numCols; col++)
                    {
                        // Column-major layout: with 3 rows, row 2 of data column 1 lands at index
                        // 2 + 1*3 = 5.
                        oldData[row + (col * numRows)] = System.Convert.ToDouble(Input.Rows[row][col + 1]);
                    }
                }
                // Date slots past the history are set to +Infinity; the whole array goes to the
                // native call.
                for (int row = numRows; row < newSize; row++)
                {
                    dates[row] = double.PositiveInfinity;
                }

                // Data column names are joined with newlines, in the same order as the columns
                // packed into oldData.
                System.Text.StringBuilder names = new System.Text.StringBuilder();
                names.EnsureCapacity(256 * Input.Columns.Count);
                for (int col = 1; col < Input.Columns.Count; col++)
                {
                    if (names.Length > 0)
                    {
                        names.Append("\n");
                    }
                    names.Append(Input.Columns[col].ColumnName);
                }

                // Only in test mode does an existing value column (index 1) seed the history rows.
                // History rows the table doesn't cover keep 0, and forecast rows become +Infinity.
                if (bTest && Output != null && Output.Columns.Count > 1)
                {
                    int numOutRows = Output.Rows.Count;
                    int numUsedOutRows = System.Math.Min(numRows, numOutRows);
                    for (int row = 0; row < numUsedOutRows; row++)
                    {
                        newData[row] = System.Convert.ToDouble(Output.Rows[row][1]);
                    }
                    for (int row = numRows; row < newSize; row++)
                    {
                        newData[row] = double.PositiveInfinity;
                    }
                }
                else
                {
                    // Otherwise every slot, history included, starts as +Infinity.
                    for (int row = 0; row < newSize; row++)
                    {
                        newData[row] = double.PositiveInfinity;
                    }
                }

                // Variance is seeded by the same rules as Output, from the variance table's column
                // 1.
                if (bTest && Variance != null && Variance.Columns.Count > 1)
                {
                    int numVarRows = Variance.Rows.Count;
                    int numUsedVarRows = System.Math.Min(numRows, numVarRows);
                    for (int row = 0; row < numUsedVarRows; row++)
                    {
                        newVariance[row] = System.Convert.ToDouble(Variance.Rows[row][1]);
                    }
                    for (int row = numRows; row < newSize; row++)
                    {
                        newVariance[row] = double.PositiveInfinity;
                    }
                }
                else
                {
                    for (int row = 0; row < newSize; row++)
                    {
                        newVariance[row] = double.PositiveInfinity;
                    }
                }

                // paramStr gets capacity paramSize + 1, while paramSize itself is the size
                // reported to the native call.
                int paramSize = 0x7fff;
                System.Text.StringBuilder paramStr = new System.Text.StringBuilder(paramSize + 1);
                if (sParam != null && sParam.Length > 0)
                {
                    paramStr.Insert(0, sParam);
                }

                int bufSize = 0x7fff;
                // The buffer is a fixed 32768 bytes. An sBuffer decoding to more bytes makes
                // CopyTo throw and the call return false, and a shorter one leaves the remaining
                // bytes zero.
                byte[] buffer = new byte[bufSize + 1];
                if (sBuffer != null && sBuffer.Length > 0)
                {
                    byte[] buf = System.Convert.FromBase64String(sBuffer);
                    buf.CopyTo(buffer, 0);
                }

                // Passes the sizes, the column-major input, the pre-filled output, variance and
                // date arrays, the names, and the buffer and parameter builder; only a return of 1
                // counts as success.
                status = Native.EESolverCalculateForecasts
                    (
                        sSolverName, numCols, numRows, oldData,
                        numOutCols, iForecastLen, newData, newVariance, dates,
                        names, bufSize, buffer, paramSize, paramStr
                    );
                if (status == 1) // OK
                {
                    // The whole 32768-byte buffer is re-encoded, not just the bytes the solver
                    // wrote, and both strings replace the caller's values.
                    sBuffer = System.Convert.ToBase64String(buffer);
                    sParam = paramStr.ToString();

                    // A null table is created. An existing one keeps its columns and only gains
                    // whichever of Date and Output1 it lacks.
                    if (Output == null)
                    {
                        Output = new System.Data.DataTable();
                    }
                    Output.BeginInit();
                    // Column creation starts from the current column count, so a table that
                    // already has two or more columns gets none added.
                    int numOldCols = Output.Columns.Count;
                    for (int col = numOldCols; col < (numOutCols + 1); col++)
                    {
                        if (col == 0)
                        {
                            CynoNo.Util.Data.Table.AddColumn(Output, "Date", typeof(System.DateTime));
                        }
                        else
                        {
                            CynoNo.Util.Data.Table.AddColumn(Output, "Output" + col, typeof(double));
                        }
                    }
                    numOldCols = Output.Columns.Count;
                    Output.EndInit();
                    // BeginLoadData suspends notifications, index maintenance and constraints
                    // while rows are written; EndLoadData restores them.
                    Output.BeginLoadData();
                    int numOldRows = Output.Rows.Count;
                    // Existing rows are overwritten in place with the date and the solver's value
                    // for that index.
                    for (int row = 0; row < numOldRows; row++)
                    {
                        Output.Rows[row][0] = CynoNo.Util.Date.FromOLE(dates[row]);
                        for (int col = 0; col < numOutCols; col++)
                        {
                            // Output is column-major with numAllRows values per column; with a
                            // single column the index is just row.
                            Output.Rows[row][col + 1] = newData[row + (col * numAllRows)];
                        }
                    }
                    // Rows are appended until the table holds newSize rows. Forecast rows take
                    // whatever the date array holds after the call, which is +Infinity unless the
                    // native call wrote it.
                    for (int row = numOldRows; row < newSize; row++)
                    {
                        // Each new row array is sized to the table's column count, so any columns
                        // beyond Date and the output stay empty.
                        object[] values = new object[numOldCols];
                        values[0] = CynoNo.Util.Date.FromOLE(dates[row]);
                        for (int col = 0; col < numOutCols; col++)
                        {
                            values[col + 1] = newData[row + (col * numAllRows)];
                        }
                        Output.Rows.Add(values);
                    }
                    Output.EndLoadData();

                    // Variance is filled the same way as Output, under a Variance1 column.
                    if (Variance == null)
                    {
                        Variance = new System.Data.DataTable();
                    }
                    Variance.BeginInit();
                    numOldCols = Variance.Columns.Count;
                    for (int col = numOldCols; col < (numOutCols + 1); col++)
                    {
                        if (col == 0)
                        {
                            CynoNo.Util.Data.Table.AddColumn(Variance, "Date", typeof(System.DateTime));
                        }
                        else
                        {
                            CynoNo.Util.Data.Table.AddColumn(Variance, "Variance" + col, typeof(double));
                        }
                    }
                    numOldCols = Variance.Columns.Count;
                    Variance.EndInit();
                    Variance.BeginLoadData();
                    numOldRows = Variance.Rows.Count;
                    for (int row = 0; row < numOldRows; row++)
                    {
                        Variance.Rows[row][0] = CynoNo.Util.Date.FromOLE(dates[row]);
                        for (int col = 0; col < numOutCols; col++)
                        {
                            Variance.Rows[row][col + 1] = newVariance[row + (col * numAllRows)];
                        }
                    }
                    for (int row = numOldRows; row < newSize; row++)
                    {
                        object[] varValues = new object[numOldCols];
                        varValues[0] = CynoNo.Util.Date.FromOLE(dates[row]);
                        for (int col = 0; col < numOutCols; col++)
                        {
                            varValues[col + 1] = newVariance[row + (col * numAllRows)];
                        }
                        Variance.Rows.Add(varValues);
                    }
                    Variance.EndLoadData();
                }

                names = null;
                paramStr = null;
            }
            catch (System.Exception ex)
            {
                CynoNo.Util.Debug.Log(ex);
                status = 0;
            }
            oldData = null;
            newData = null;
            newVariance = null;
            dates = null;

            return (status == 1) ? true : false;
        }

        /// <summary>
        /// Array overload: Input is indexed [column][row], and Input[0].Length sets numRows, so
        /// every column must be at least that long. No dates are sent. On success, Output and
        /// Variance are replaced by arrays of numRows + iForecastLen values.
        /// </summary>
        public static bool Calculate(bool bTest, string sSolverName, int iForecastLen, string[] Names, double[][] Input, ref double[] Output, ref double[] Variance, ref string sBuffer, ref string sParam)
        {
            int status = 0;
            int numCols = Input.Length;
            // An empty outer array is rejected before Input[0] is read.
            if (numCols < 1)
            {
                return false;
            }
            int numRows = Input[0].Length;
            int numAllRows = numRows + iForecastLen;
            int numOutCols = 1;
            int oldSize = numRows * numCols;
            int newSize = numAllRows * numOutCols;
            if (oldSize <= 0 || newSize <= 0)
            {
                return false;
            }
            double[] oldData = new double[oldSize];
            double[] newData = new double[newSize];
            double[] newVariance = new double[newSize];
            try
            {
                for (int row = 0; row < numRows; row++)
                {
                    for (int col = 0; col < numCols; col++)
                    {
                        // Same column-major packing as the table overload: oldData[row +
                        // col*numRows].
                        oldData[row + (col * numRows)] = Input[col][row];
                    }
                }
                int iName;
                System.Text.StringBuilder names = new System.Text.StringBuilder();
                if (Names != null)
                {
                    names.EnsureCapacity(256 * Names.Length);
                    // One name is read per input column, so Names needs at least Input.Length
                    // entries; a null Names sends an empty name list.
                    for (iName = 0; iName < Input.Length; iName++)
                    {
                        if (names.Length > 0)
                        {
                            names.Append("\n");
                        }
                        names.Append(Names[iName]);
                    }
                }
                // In test mode the caller's arrays seed the first history rows; otherwise every
                // slot starts as +Infinity.
                if (bTest && Output != null)
                {
                    int numOutRows = Output.Length;
                    int numUsedOutRows = System.Math.Min(numRows, numOutRows);
                    for (int row = 0; row < numUsedOutRows; row++)
                    {
                        newData[row] = Output[row];
                    }
                    for (int row = numRows; row < newSize; row++)
                    {
                        newData[row] = double.PositiveInfinity;
                    }
                }
                else
                {
                    for (int row = 0; row < newSize; row++)
                    {
                        newData[row] = double.PositiveInfinity;
                    }
                }

                if (bTest && Variance != null)
                {
                    int numVarRows = Variance.Length;
                    int numUsedVarRows = System.Math.Min(numRows, numVarRows);
                    for (int row = 0; row < numUsedVarRows; row++)
                    {
                        newVariance[row] = Variance[row];
                    }
                    for (int row = numRows; row < newSize; row++)
                    {
                        newVariance[row] = double.PositiveInfinity;
                    }
                }
                else
                {
                    for (int row = 0; row < newSize; row++)
                    {
                        newVariance[row] = double.PositiveInfinity;
                    }
                }

                int paramSize = 0x7fff;
                System.Text.StringBuilder paramStr = new System.Text.StringBuilder(paramSize + 1);
                if (sParam != null && sParam.Length > 0)
                {
                    paramStr.Insert(0, sParam);
                }

                int bufSize = 0x7fff;
                byte[] buffer = new byte[bufSize + 1];
                if (sBuffer != null && sBuffer.Length > 0)
                {
                    byte[] buf = System.Convert.FromBase64String(sBuffer);
                    buf.CopyTo(buffer, 0);
                }
                // The date argument is null here, unlike in the table overload.
                status = Native.EESolverCalculateForecasts
                    (
                        sSolverName, numCols, numRows, oldData,
                        numOutCols, iForecastLen, newData, newVariance, null,
                        names, bufSize, buffer, paramSize, paramStr
                    );
                if (status == 1)
                {
                    sBuffer = System.Convert.ToBase64String(buffer);
                    sParam = paramStr.ToString();
                    if (Output == null)
                    {
                        Output = new double[newData.Length];
                    }

                    // The ref parameters end up referencing the solver-filled arrays themselves,
                    // of length numRows + iForecastLen.
                    Output = newData;

                    if (Variance == null)
                    {
                        Variance = new double[newVariance.Length];
                    }

                    Variance = newVariance;
                }

                names = null;
                paramStr = null;
            }
            catch (System.Exception ex)
            {
                CynoNo.Util.Debug.Log(ex);
                status = 0;
            }
            oldData = null;
            newData = null;
            newVariance = null;
            return (status == 1) ? true : false;
        }

        /// <summary>
        /// Asks the native solver for a text report. It uses a Base64 buffer and parameter string
        /// such as those a successful Calculate returns, plus a resource path. No argument may be
        /// null, and exceptions are not caught here.
        /// </summary>
        public static string ModelReport(string sSolverName, string sBuffer, string sParam, string sResPath)
        {
            byte[] buffer = System.Convert.FromBase64String(sBuffer);

            // The parameter string is copied one byte per char, with a trailing zero.
            // Convert.ToByte throws OverflowException for any char above 255.
            char[] paramChars = sParam.ToCharArray();
            byte[] paramBuffer = new byte[paramChars.Length + 1]; 
            for (int i = 0; i < paramChars.Length; i++)
            {
                paramBuffer[i] = System.Convert.ToByte(paramChars[i]);
            }
            paramBuffer[paramChars.Length] = 0;

            int exportSize = 32767;
            if (exportSize <= 0)
            {
                return "";
            }
            
            // The report text is whatever the native call writes into this builder, which has
            // capacity exportSize + 1.
            System.Text.StringBuilder sbExport = new System.Text.StringBuilder(exportSize + 1);

            Native.EESolverModelReport
                (
                    sSolverName, exportSize, sbExport, buffer.Length,
                    buffer, sParam.Length + 1, paramBuffer,
                    sResPath.Length, sResPath
                );

            return sbExport.ToString();
        }

        /// <summary>
        /// Forwards a named setting to the native solver and returns its status code unchanged.
        /// </summary>
        public static int SetSetting(string sSolverName, string sSettingName, string sSettingValue)
        {
            return Native.EESetSolverSetting(sSolverName, sSettingName, sSettingValue);
        }
    }
}
