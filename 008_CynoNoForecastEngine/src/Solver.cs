/*
 * Wraps a native forecasting-solver library behind static methods; most members pass a solver name
 * straight to a Native entry point and return its int, string or struct result. Text results come
 * back through a StringBuilder whose size comes from a native maximum-length query or a fixed
 * 4096. They are returned only when the native call reports 1. The Calculate overloads flatten
 * caller data (a DataTable, jagged arrays or price series) into column-major double arrays, seed
 * the result and variance arrays with positive infinity, call the native calculate or update
 * routine, then unpack the flat results. Solver state travels between calls as a Base64 string
 * plus a parameter string, both passed by ref and replaced only on success, while the sequential
 * ANSI structs at the end mirror the records filled by the native info queries.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;
using System.Text;

namespace CynoNo.Forecast.Engine
{

/// <summary>
/// Stateless facade: every member is static and keyed by solver name, so the instance constructor
/// creates nothing useful.
/// </summary>
public class Solver
{
    /// <summary>
    /// Native entry points report success as 1, so results are compared with TRUE rather than
    /// treated as bool.
    /// </summary>
    private const int TRUE = 1;
    private const int FALSE = 0;
    /// <summary>
    /// Column 0 of an input DataTable must hold DateTime values; data columns start at DATE_INDEX +
    /// 1, and the Output/Variance seed values are read from that same column.
    /// </summary>
    private const int DATE_INDEX = 0;
    /// <summary>
    /// Fixed input count for the price-series overload: all five column slots are always declared
    /// to the solver, and unused ones stay zero.
    /// </summary>
    private const int MAX_INPUT_NUM = 5;
    /// <summary>
    /// Upper bound on output columns for the DataTable overload, which uses the smaller of this and
    /// the solver's MinNumOutputs.
    /// </summary>
    private const int MAX_OUTPUT_NUM = 5;

    public Solver()
    {}

    /// <summary>
    /// Open/Close and OpenPath/ClosePath forward to the native library and return its int code
    /// unchanged; the price-series Calculate returns null when Properties reports an empty name for
    /// the solver.
    /// </summary>
    public static int Open(string name)
    {
      return Native.EEOpenSolver(name);
    }

    public static int Close(string name)
    {
      return Native.EECloseSolver(name);
    }

    public static int OpenPath(string path)
    {
      return Native.EEOpenSolverPath(path);
    }

    public static int ClosePath(string path)
    {
      return Native.EECloseSolverPath(path);
    }

    public static int NumSolvers()
    {
      return Native.EENumSolvers();
    }

    public static int MaxName()
    {
      return Native.EEMaxSolverName();
    }

    /// <summary>
    /// Sizes the buffer from EEMaxSolverName and returns null unless the native call reports TRUE.
    /// </summary>
    public static string Name(int index)
    {
      int maxname = Native.EEMaxSolverName();
      StringBuilder buffer = new StringBuilder(maxname);
      if (Native.EEGetSolverName(index, buffer, maxname) == TRUE)
         return buffer.ToString();
      return null;
    }

    /// <summary>
    /// The four public forecast entry points differ only in the bUpdate flag they pass: false
    /// selects EESolverCalculateForecasts, true selects EESolverUpdateForecasts, with the same
    /// state strings in and out.
    /// </summary>
    public static bool CalculateForecasts(string sSolverName, int iForecastLen,
             DataTable Input, ref DataTable Output, ref DataTable Variance,
             ref string sBuffer, ref string sParam)
    {
        return Calculate(false, sSolverName, iForecastLen, Input, ref Output, ref Variance,
             ref sBuffer, ref sParam);
    }

    public static bool UpdateForecasts(string sSolverName, int iForecastLen,
             DataTable Input, ref DataTable Output, ref DataTable Variance,
             ref string sBuffer, ref string sParam)
    {
        return Calculate(true, sSolverName, iForecastLen, Input, ref Output, ref Variance,
              ref sBuffer, ref sParam);
    }

    /// <summary>
    /// Array form: Input holds one double[] per input series, each read up to the length of
    /// Input[0]; Output and Variance come back as single series of length Input[0].Length +
    /// iForecastLen.
    /// </summary>
    public static bool CalculateForecasts(string sSolverName, int iForecastLen,
             string[] Names, double[][] Input, ref double[] Output, ref double[] Variance,
             ref string sBuffer, ref string sParam)
    {
        return Calculate(false, sSolverName, iForecastLen, Names, Input, ref Output, ref Variance,
             ref sBuffer, ref sParam);
    }

    public static bool UpdateForecasts(string sSolverName, int iForecastLen,
             string[] Names, double[][] Input, ref double[] Output, ref double[] Variance,
             ref string sBuffer, ref string sParam)
    {
        return Calculate(true, sSolverName, iForecastLen, Names, Input, ref Output, ref Variance,
              ref sBuffer, ref sParam);
    }

    /// <summary>
    /// Builds a model report from saved state: sBuffer is the Base64 state from a successful
    /// Calculate, sParam is copied into a zero-terminated byte array, and the report buffer is
    /// sized from MaxReportLen using the solver's own maximum dimensions, not the data's.
    /// </summary>
    public static string ModelReport(string sSolverName, string sBuffer, string sParam, string sResPath)
    {
        byte[] Buffer = Convert.FromBase64String(sBuffer);
        char[] Param = sParam.ToCharArray();
        Byte[] ParamBuffer = new Byte[Param.Length + 1];
        // Convert.ToByte throws OverflowException for characters above 255, and nothing here
        // catches it, so sParam must be single-byte text.
        for (int i = 0; i < Param.Length; i++)
            ParamBuffer[i] = Convert.ToByte(Param[i]);
        ParamBuffer[Param.Length] = 0;
        // Math.Abs keeps the forecast-length argument positive for solvers whose MaxForecastLen is
        // negative, the case Calculate treats as variance feedback.
        int MaxLen = MaxReportLen(sSolverName, MaxNumInputs(sSolverName),
                              MaxInputLen(sSolverName), MaxNumOutputs(sSolverName),
                              Math.Abs(MaxForecastLen(sSolverName)));
        // A non-positive size returns an empty string without calling the native report.
        if (MaxLen <= 0)
           return "";
        StringBuilder buffer = new StringBuilder(MaxLen + 1);
        Native.EESolverModelReport(sSolverName, MaxLen, buffer, Buffer.Length, Buffer,
                             sParam.Length + 1, ParamBuffer, sResPath.Length, sResPath);
        return buffer.ToString();
    }

    /// <summary>
    /// Decodes the same way as ModelReport, except each char is cast to a byte, which keeps only
    /// its low eight bits instead of throwing, and the parameter bytes carry no trailing zero.
    /// </summary>
    public static string SettingsForm(string sSolverName, string sForm, string sBuffer, 
                    string sParam, string sResPath, string sServer)
    {
        byte[] Buffer = Convert.FromBase64String(sBuffer);
        char[] Param = sParam.ToCharArray();
        Byte[] ParamBuffer = new Byte[Param.Length];
        for (int i = 0; i < Param.Length; i++)
            ParamBuffer[i] = (byte)Param[i];
        int MaxLen = MaxReportLen(sSolverName, MaxNumInputs(sSolverName),
                              MaxInputLen(sSolverName), MaxNumOutputs(sSolverName),
                              MaxForecastLen(sSolverName));
        StringBuilder buffer = new StringBuilder(MaxLen + 1);
        StringBuilder form = new StringBuilder(sForm);
        Native.EESolverSettingsForm(sSolverName, sForm.Length,
                            form, Buffer.Length, Buffer,
                            sParam.Length, ParamBuffer,
                            sResPath.Length, sResPath, sServer);
        return buffer.ToString();
    }

    /// <summary>
    /// Each Max*Len query passes the planned dimensions to the native library; Calculate uses
    /// MaxParamLen and MaxBufferLen to size the parameter and state buffers before every run.
    /// </summary>
    public static int MaxBufferLen(string strSolverName, int iNumInputs, int iInputLen, int iNumOutputs, int iForecastLen)
    {
        return Native.EESolverMaxBufferLen(strSolverName, iNumInputs, iInputLen, iNumOutputs, iForecastLen);
    }

    public static int MaxParamLen(string strSolverName, int iNumInputs, int iInputLen, int iNumOutputs, int iForecastLen)
    {
        return Native.EESolverMaxParamLen(strSolverName, iNumInputs, iInputLen, iNumOutputs, iForecastLen);
    }

    public static int MaxReportLen(string strSolverName, int iNumInputs, int iInputLen, int iNumOutputs, int iForecastLen)
    {
        return Native.EESolverMaxReportLen(strSolverName, iNumInputs, iInputLen, iNumOutputs, iForecastLen);
    }

    public static int MaxSettingsLen(string strSolverName, int iNumInputs, int iInputLen, int iNumOutputs, int iForecastLen)
    {
        return Native.EESolverMaxSettingsLen(strSolverName, iNumInputs, iInputLen, iNumOutputs, iForecastLen);
    }

    /// <summary>
    /// Cancel, status and progress calls only forward the name; CalculationStatus returns a raw
    /// int, so callers cast it to CalcStatus themselves.
    /// </summary>
    public static int CalculationCancel(string strSolverName)
    {
        return Native.EESolverCalculationCancel(strSolverName);
    }

    public static int CalculationStatus(string strSolverName)
    {
        return Native.EESolverCalculationStatus(strSolverName);
    }

    public static double CalculationProgress(string strSolverName)
    {
        return Native.EESolverCalculationProgress(strSolverName);
    }

    /// <summary>
    /// Messages and model names are read through a fixed 4096-character buffer, and null is
    /// returned unless the native call returns 1.
    /// </summary>
    public static string CalculationMessage(string strSolverName)
    {
        int sz = 4096;
        StringBuilder buf = new StringBuilder(sz);
        int rc = Native.EESolverCalculationMessage(strSolverName, buf, sz);
        if (rc == 1)
           return buf.ToString();
        return null;
    }

    public static int NumModels(string strSolverName)
    {
        return Native.EESolverNumModels(strSolverName);
    }

    public static string ModelName(string strSolverName, int index)
    {
      int sz = 4096;
      StringBuilder buf = new StringBuilder(sz);
      int rc = Native.EESolverModelName(strSolverName, index, buf, sz);
      if (rc == 1)
         return buf.ToString();
      return null;
    }

    public static int ModelSave(string strSolverName, string strModelName)
    {
        return Native.EESolverModelSave(strSolverName, strModelName);
    }

    public static int ModelLoad(string strSolverName, string strModelName)
    {
        return Native.EESolverModelLoad(strSolverName, strModelName);
    }

    /// <summary>
    /// The struct is returned whatever the native call reports, so callers check fields such as
    /// Name before relying on it, as the price-series Calculate does.
    /// </summary>
    public static Properties Properties(string strSolverName)
    {
      Properties properties = new Properties();
      Native.EEGetSolverProperties(strSolverName, ref properties);
      return properties;
    }

    public static Setting SettingInfo(string strSolverName, int index)
    {
      Setting setting = new Setting();
      Native.EEGetSolverSettingInfo(strSolverName, index, ref setting);
      return setting;
    }

    /// <summary>
    /// Settings, Inputs and Lines each take their count from a fresh Properties query and then
    /// fetch every entry by index; a count of zero yields an empty array, and a negative count
    /// makes the array allocation throw.
    /// </summary>
    public static Setting[] Settings(string strSolverName)
    {
      Properties properties = Properties(strSolverName);
      int count = properties.NumSettings;
      Setting[] setting = new Setting[count];
      for (int index=0; index < count; index++)
        setting[index] = SettingInfo(strSolverName, index);
      return setting;
    }
  
    public static Input InputInfo(string strSolverName, int index)
    {
      Input input = new Input();
      Native.EEGetSolverInputInfo(strSolverName, index, ref input);
      return input;
    }

    public static Input[] Inputs(string strSolverName)
    {
      Properties properties = Properties(strSolverName);
      int count = properties.NumInputs;
      Input[] input = new Input[count];
      for (int index=0; index < count; index++)
        input[index] = InputInfo(strSolverName, index);
      return input;
    }

    public static Line LineInfo(string strSolverName, int index)
    {
      Line line = new Line();
      Native.EEGetSolverLineInfo(strSolverName, index, ref line);
      return line;
    }

    public static Line[] Lines(string strSolverName)
    {
      Properties properties = Properties(strSolverName);
      int count = properties.NumLines;
      Line[] line = new Line[count];
      for (int index=0; index < count; index++)
        line[index] = LineInfo(strSolverName, index);
      return line;
    }

    /// <summary>
    /// Buffer capacity comes from EEMaxSolverName, the same limit used for solver names; null is
    /// returned unless the native call reports 1.
    /// </summary>
    public static string GetSetting(string strSolverName, string strSettingName)
    {
      int sz = Native.EEMaxSolverName();
      StringBuilder buf = new StringBuilder(sz);
      int rc = Native.EEGetSolverSetting(strSolverName, strSettingName, buf, sz);
      if (rc == 1)
         return buf.ToString();
      return null;
    }

    public static int SetSetting(string strSolverName, string strSettingName, string strSettingValue)
    {
      return Native.EESetSolverSetting(strSolverName, strSettingName, strSettingValue);
    }

    /// <summary>
    /// Min/Max limit queries forward the name and return the native int; a negative MaxForecastLen
    /// is read by Calculate as the switch to feed existing Output and Variance values back to the
    /// solver.
    /// </summary>
    public static int MinInputLen(string strSolverName)
    {
      return Native.EESolverMinInputLen(strSolverName);
    }

    public static int MaxInputLen(string strSolverName)
    {
      return Native.EESolverMaxInputLen(strSolverName);
    }

    public static int MinForecastLen(string strSolverName)
    {
      return Native.EESolverMinForecastLen(strSolverName);
    }

    public static int MaxForecastLen(string strSolverName)
    {
      return Native.EESolverMaxForecastLen(strSolverName);
    }

    public static int MinNumInputs(string strSolverName)
    {
      return Native.EESolverMinNumInputs(strSolverName);
    }

    public static int MaxNumInputs(string strSolverName)
    {
      return Native.EESolverMaxNumInputs(strSolverName);
    }
    public static int MinNumOutputs(string strSolverName)
    {
      return Native.EESolverMinNumOutputs(strSolverName);
    }

    public static int MaxNumOutputs(string strSolverName)
    {
      return Native.EESolverMaxNumOutputs(strSolverName);
    }

    /// <summary>
    /// DataTable form: column 0 holds dates and each later column one input series. Example: 10
    /// rows, a date and two data columns, iForecastLen 5 and MinNumOutputs 1 give iDataLen 15,
    /// iInputDim 2, iOutputDim 1, 20 input values and 15 result slots. A table with no rows or no
    /// data columns returns false before any native call.
    /// </summary>
    protected static bool Calculate(bool bUpdate, string sSolverName, int iForecastLen,
             DataTable Input, ref DataTable Output, ref DataTable Variance,
             ref string sBuffer, ref string sParam)
    {
        bool bCalcVar;
        int Ret = FALSE;
        // When the solver's maximum forecast length is negative, existing Output and Variance
        // values are passed in as starting values instead of all-infinity arrays.
        if (MaxForecastLen(sSolverName) < 0)
           bCalcVar = true;
        else
           bCalcVar = false;
        int iLength = Input.Rows.Count;
        int iDataLen = iLength + iForecastLen;
        int iInputDim = Input.Columns.Count - 1;
        int iOutputDim = Math.Min(MAX_OUTPUT_NUM, MinNumOutputs(sSolverName));
        int iDataLength = iLength * iInputDim;
        int iOutputLength = iDataLen * iOutputDim;
        if (iDataLength <= 0 || iOutputLength <= 0)
           return false;

        // Dates has the length of the whole result array; entries past the input rows start at
        // infinity.
        double[] Dates = new double[iOutputLength];
        double[] Data = new double[iDataLength];
        double[] Result = new double[iOutputLength];
        double[] ResVar = new double[iOutputLength];

        try
        {
            // Input is packed column-major: the value in row i of data column j lands at Data[i +
            // j*iLength], so with 10 rows, row 3 of the second series goes to index 13. The cast
            // requires a DateTime in column 0; anything else throws and the method returns false.
            for (int i = 0; i < iLength; i++)
            {
                DateTime dt = (DateTime)Input.Rows[i][DATE_INDEX];
                Dates[i] = dt.ToOADate();
                for (int j = 0; j < iInputDim; j++)
                   Data[i + j * iLength] = Convert.ToDouble(Input.Rows[i][j + 1]);
            }
            for (int i = iLength; i < iOutputLength; i++)
                Dates[i] = Double.PositiveInfinity;

            // Column names except the date column are joined with newlines in table order,
            // matching the order of the data blocks.
            StringBuilder Names = new StringBuilder();
            Names.EnsureCapacity(256 * Input.Columns.Count);
            for (int i = 1; i < Input.Columns.Count; i++)
            {
                if (Names.Length > 0)
                   Names.Append("\n");
                Names.Append(Input.Columns[i].ColumnName);
            }
            // Only the first iLength slots can be seeded, from Output column 1; if Output has
            // fewer rows, the slots between its row count and iLength stay 0, and every slot from
            // iLength on is infinity.
            if (bCalcVar &&
                Output != null && Output.Columns.Count > DATE_INDEX + 1)
            {
                int resLen = Output.Rows.Count;
                int iMin = Math.Min(iLength, resLen);
                for (int i = 0; i < iMin; i++)
                    Result[i] = Convert.ToDouble(Output.Rows[i][DATE_INDEX+1]);
                for (int i = iLength; i < iOutputLength; i++)
                    Result[i] = Double.PositiveInfinity;
            }
            else
                for (int i = 0; i < iOutputLength; i++)
                    Result[i] = Double.PositiveInfinity;

            // Variance seeding follows the same rule, reading column 1 of the Variance table into
            // ResVar.
            if (bCalcVar &&
                Variance != null && Variance.Columns.Count > DATE_INDEX + 1)
            {
                int resLen = Variance.Rows.Count;
                int iMin = Math.Min(iLength, resLen);
                for (int i = 0; i < iMin; i++)
                    ResVar[i] = Convert.ToDouble(Variance.Rows[i][DATE_INDEX+1]);
                for (int i = iLength; i < iOutputLength; i++)
                    ResVar[i] = Double.PositiveInfinity;
            }
            else
                for (int i = 0; i < iOutputLength; i++)
                    ResVar[i] = Double.PositiveInfinity;

            // The parameter buffer gets 1000 characters beyond MaxParamLen and starts with the
            // caller's sParam.
            int maxlen = 1000 + MaxParamLen(sSolverName, iInputDim, iLength, iOutputDim, iForecastLen);
            StringBuilder param = new StringBuilder(maxlen + 1);
            if (sParam != null && sParam.Length > 0)
               param.Insert(0, sParam);

            // The state buffer has one spare byte; an sBuffer that decodes to more than buflen + 1
            // bytes makes CopyTo throw, which ends in a false return.
            int buflen = MaxBufferLen(sSolverName, iInputDim, iLength, iOutputDim, iForecastLen);
            byte[] buffer = new byte[buflen + 1];
            if (sBuffer != null && sBuffer.Length > 0)
            {
                byte[] buf = Convert.FromBase64String(sBuffer);
                buf.CopyTo(buffer, 0);
            }
                
            if (bUpdate == false)
            {
                // Both native routines take the same arguments; afterwards this method reads
                // Result, ResVar, Dates, buffer and param back as the outcome.
                Ret = Native.EESolverCalculateForecasts(sSolverName, iInputDim, iLength, Data, iOutputDim, iForecastLen, 
                    Result, ResVar, Dates, Names, buflen, buffer, maxlen, param);
            }
            else
            {
                Ret = Native.EESolverUpdateForecasts(sSolverName, iInputDim, iLength, Data, iOutputDim, iForecastLen, 
                    Result, ResVar, Dates, Names, buflen, buffer, maxlen, param);
            }
            // Only on success are sBuffer and sParam replaced; sBuffer becomes the whole buflen +
            // 1 byte array, not just the part the solver used.
            if (Ret == TRUE)
            {
                sBuffer = Convert.ToBase64String(buffer);
                sParam = param.ToString();
                // Output is created if null and only gains columns while it has fewer than
                // iOutputDim + 1, a Date column first then OutputN; existing columns are reused by
                // position whatever their names.
                if (Output == null)
                   Output = new DataTable();
                Output.BeginInit();
                int resLen = Output.Columns.Count;
                for (int i = resLen; i < iOutputDim+1; i++)
                {
                    if (i == 0)
                        AddColumn(Output, "Date", typeof(System.DateTime));
                    else
                        AddColumn(Output, "Output" + i, typeof(double));
                }
                resLen = Output.Columns.Count;
                Output.EndInit();
                Output.BeginLoadData();
                // Existing rows are overwritten from row 0 and new rows are appended until the
                // table holds iDataLen rows; rows beyond iDataLen are left as they were. Result is
                // read as Result[j + i*iDataLen], so output series i is a block of iDataLen
                // values.
                int iSzJ = Output.Rows.Count;
                for (int j = 0; j < iSzJ; j++)
                {
                    // FromOLE turns a date still at infinity into DateTime's default value instead
                    // of throwing.
                    Output.Rows[j][0] = FromOLE(Dates[j]);
                    for (int i = 0; i < iOutputDim; i++)
                       Output.Rows[j][i+1] = Result[j+i*iDataLen];
                }
                for (int j = iSzJ; j < iDataLen; j++)
                {
                    DataRow row = Output.NewRow();
                    row[0] = FromOLE(Dates[j]);
                    for (int i = 0; i < iOutputDim; i++)
                        row[i + 1] = Result[j+i*iDataLen];
                    Output.Rows.Add(row);
                }
                Output.EndLoadData();

                // Variance is rebuilt exactly like Output, from ResVar, with VarianceN column
                // names.
                if (Variance == null)
                   Variance = new DataTable();
                Variance.BeginInit();
                resLen = Variance.Columns.Count;
                for (int i = resLen; i < iOutputDim+1; i++)
                {
                    if (i == 0)
                        AddColumn(Variance, "Date", typeof(System.DateTime));
                    else
                        AddColumn(Variance, "Variance" + i, typeof(double));
                }
                resLen = Variance.Columns.Count;
                Variance.EndInit();
                Variance.BeginLoadData();
                iSzJ = Variance.Rows.Count;
                for (int j = 0; j < iSzJ; j++)
                {
                    Variance.Rows[j][0] = FromOLE(Dates[j]);
                    for (int i = 0; i < iOutputDim; i++)
                       Variance.Rows[j][i+1] = ResVar[j+i*iDataLen];
                }
                for (int j = iSzJ; j < iDataLen; j++)
                {
                    DataRow row = Variance.NewRow();
                    row[0] = FromOLE(Dates[j]);
                    for (int i = 0; i < iOutputDim; i++)
                        row[i + 1] = ResVar[j+i*iDataLen];
                    Variance.Rows.Add(row);
                }
                Variance.EndLoadData();
            }
            Names = null;
            param = null;
        }
        catch (Exception e)
        {
            // Any exception, including a bad cast or a Base64 format error, is swallowed and shows
            // only as a false return; a failure after the tables were touched can leave them
            // partly updated.
            String s = e.Message;
            Ret = FALSE;
        }

        Data = null;
        Result = null;
        ResVar = null;
        Dates = null;

        if (Ret == TRUE)
           return true;
        return false;
    }

    /// <summary>
    /// Array form: always one output series and no dates (null is passed). Names, when given, must
    /// have at least Input.Length entries, and every series at least Input[0].Length values, or the
    /// method throws internally and returns false.
    /// </summary>
    protected static bool Calculate(bool bUpdate, string sSolverName, int iForecastLen,
             string[] Names, double[][] Input, ref double[] Output, ref double[] Variance,
             ref string sBuffer, ref string sParam)
    {
        bool bCalcVar;
        int Ret = FALSE;
        if (MaxForecastLen(sSolverName) < 0)
           bCalcVar = true;
        else
           bCalcVar = false;
        int iInputDim = Input.Length;
        if (iInputDim < 1)
           return false;
        int iLength = Input[0].Length;
        int iDataLen = iLength + iForecastLen;
        int iOutputDim = 1;
        int iDataLength = iLength * iInputDim;
        int iOutputLength = iDataLen * iOutputDim;
        if (iDataLength <= 0 || iOutputLength <= 0)
           return false;

        double[] Data = new double[iDataLength];
        double[] Result = new double[iOutputLength];
        double[] ResVar = new double[iOutputLength];

        try
        {
            // Same column-major packing as the DataTable form: Input[j][i] goes to Data[i +
            // j*iLength].
            for (int i = 0; i < iLength; i++)
            {
                for (int j = 0; j < iInputDim; j++)
                   Data[i + j * iLength] = Input[j][i];
            }

            StringBuilder names = new StringBuilder();
            if (Names != null)
            {
                names.EnsureCapacity(256 * Names.Length);
                for (int i = 0; i < Input.Length; i++)
                {
                    if (names.Length > 0)
                       names.Append("\n");
                    names.Append(Names[i]);
                }
            }
            // With variance feedback the first min(iLength, Output.Length) values of Output seed
            // Result; everything from iLength on is infinity.
            if (bCalcVar &&
                Output != null)
            {
                int resLen = Output.Length;
                int iMin = Math.Min(iLength, resLen);
                for (int i = 0; i < iMin; i++)
                    Result[i] = Output[i];
                for (int i = iLength; i < iOutputLength; i++)
                    Result[i] = Double.PositiveInfinity;
            }
            else
                for (int i = 0; i < iOutputLength; i++)
                    Result[i] = Double.PositiveInfinity;

            if (bCalcVar &&
                Variance != null)
            {
                int resLen = Variance.Length;
                int iMin = Math.Min(iLength, resLen);
                for (int i = 0; i < iMin; i++)
                    ResVar[i] = Variance[i];
                for (int i = iLength; i < iOutputLength; i++)
                    ResVar[i] = Double.PositiveInfinity;
            }
            else
                for (int i = 0; i < iOutputLength; i++)
                    ResVar[i] = Double.PositiveInfinity;

            // Parameter and state buffers are sized and seeded as in the DataTable form, with
            // iOutputDim fixed at 1.
            int maxlen = 1000 + MaxParamLen(sSolverName, iInputDim, iLength, iOutputDim, iForecastLen);
            StringBuilder param = new StringBuilder(maxlen + 1);
            if (sParam != null && sParam.Length > 0)
               param.Insert(0, sParam);

            int buflen = MaxBufferLen(sSolverName, iInputDim, iLength, iOutputDim, iForecastLen);
            byte[] buffer = new byte[buflen + 1];
            if (sBuffer != null && sBuffer.Length > 0)
            {
                byte[] buf = Convert.FromBase64String(sBuffer);
                buf.CopyTo(buffer, 0);
            }

            if (bUpdate == false)
            {
                Ret = Native.EESolverCalculateForecasts(sSolverName, iInputDim, iLength, Data, iOutputDim, iForecastLen, 
                    Result, ResVar, null, names, buflen, buffer, maxlen, param);
            }
            else
            {
                Ret = Native.EESolverUpdateForecasts(sSolverName, iInputDim, iLength, Data, iOutputDim, iForecastLen, 
                    Result, ResVar, null, names, buflen, buffer, maxlen, param);
            }
            // On success Output and Variance become the full Result and ResVar arrays of length
            // iDataLen, input span first and then the forecast.
            if (Ret == TRUE)
            {
                sBuffer = Convert.ToBase64String(buffer);
                sParam = param.ToString();
                if (Output == null)
                    Output = new double[Result.Length];
                Output = Result;

                if (Variance == null)
                    Variance = new double[ResVar.Length];
                Variance = ResVar;
            }
            names = null;
            param = null;
        }
        catch (Exception e)
        {
            String s = e.Message;
            Ret = FALSE;
        }

        Data = null;
        Result = null;
        ResVar = null;

        if (Ret == TRUE)
            return true;
        return false;
    }

    /// <summary>
    /// Price-series form without a settings string; delegates with sSettings null.
    /// </summary>
    public static double[][] Calculate(bool bUpdate, string sSolverName, int iForecastLen,
             double[] Open, double[] High, double[] Low, double[] Close, double[] Volume)
    {
        return Calculate(bUpdate,sSolverName,null,iForecastLen,Open,High,Low,Close,Volume);
    }

    /// <summary>
    /// Returns one array per solver line, each iLength + iForecastLen long, or null on any failure.
    /// Close is required and sets iLength; High, Low, Open and Volume are optional and, when
    /// present, must be at least as long as Close.
    /// </summary>
    public static double[][] Calculate(bool bUpdate, string sSolverName, string sSettings, int iForecastLen,
             double[] Open, double[] High, double[] Low, double[] Close, double[] Volume)
    {
        Properties properties = Properties(sSolverName);
        // An empty Name is taken as a solver that is not open and a negative MaxForecastLength as
        // one that gives no forecast; both return null.
        if ((properties.Name).Length <= 0) // not opened
           return null;
        if (properties.MaxForecastLength < 0) // no forecast
           return null;

        int Ret = FALSE;
        int i,j;
        int iInputDim = MAX_INPUT_NUM;
        int iOutputDim = MAX_OUTPUT_NUM;
        if(Close == null)
           return null;
        int iLength = Close.Length;
        int iDataLen = iLength + iForecastLen;
        // Results are sized by the solver's NumLines rather than an output cap; with 100 closes,
        // forecast 10 and 2 lines, Data2 holds 220 values.
        int iLines = properties.NumLines;
        int iDataLength = iLength * iInputDim;
        int iOutputLength = iDataLen * iLines;
        if (iDataLength <= 0 || iOutputLength <= 0)
           return null;

        double[] Data = new double[iDataLength];
        double[] Data2 = new double[iOutputLength];
        double[] ResVar = new double[iOutputLength];
        double[][] Result = null;

        try
        {
            // Series are packed in the fixed order Close, High, Low, Open, Volume, skipping
            // missing ones, so the names list and the data blocks stay aligned; since five inputs
            // are always declared, blocks after the last supplied series remain zero.
            StringBuilder Names = new StringBuilder("Close");
            for (i = 0; i < iLength; i++)
                Data[i] = Close[i];
            int curInput = 1;
            if(High!=null && curInput < iInputDim)
            {
                Names.Append("\nHigh");
                for (i = 0; i < iLength; i++)
                    Data[i + curInput * iLength] = High[i];
                curInput++;
            }
            if(Low!=null && curInput < iInputDim)
            {
                Names.Append("\nLow");
                for (i = 0; i < iLength; i++)
                    Data[i + curInput * iLength] = Low[i];
                curInput++;
            }
            if(Open!=null && curInput < iInputDim)
            {
                Names.Append("\nOpen");
                for (i = 0; i < iLength; i++)
                    Data[i + curInput * iLength] = Open[i];
                curInput++;
            }
            if(Volume!=null && curInput < iInputDim)
            {
                Names.Append("\nVolume");
                for (i = 0; i < iLength; i++)
                    Data[i + curInput * iLength] = Volume[i];
                curInput++;
            }

            for (i = 0; i < iOutputLength; i++)
                Data2[i] = Double.PositiveInfinity;

            // The settings string goes in as the parameter buffer with 100 characters of extra
            // capacity; with no settings its length and buffer are 0 and null, and no state buffer
            // is sent in either case.
            int settlen = 0;
            StringBuilder rettings = null;
            if (!string.IsNullOrEmpty(sSettings))
            {
                settlen = sSettings.Length;
                rettings = new StringBuilder(sSettings);
                rettings.Capacity = settlen + 100;
            }

            if (bUpdate == false)
            {
                Ret = Native.EESolverCalculateForecasts(sSolverName, iInputDim, iLength, Data, iLines, iForecastLen, 
                                                  Data2, ResVar, null, Names, 0, null, settlen, rettings);
            }
            else
            {
                Ret = Native.EESolverUpdateForecasts(sSolverName, iInputDim, iLength, Data, iLines, iForecastLen, 
                                                  Data2, ResVar, null, Names, 0, null, settlen, rettings);
            }
            if (Ret == TRUE)
            {
                Result = new double[iLines][];
                for(j=0;j<iLines;j++)
                {
                    Result[j] = new double[iDataLen];
                    for (i = 0; i < iDataLen; i++)
                        Result[j][i] = Data2[i+iDataLen*j];
                }
            }
            Names = null;
        }
        catch (Exception e)
        {
            // A failure leaves Result null, so callers see an exception and a native failure the
            // same way.
            String s = e.Message;
            Ret = FALSE;
        }

        Data = null;
        Data2 = null;
        ResVar = null;

        return Result;

    }

    /// <summary>
    /// Returns false instead of throwing when the column can't be added, for example on a duplicate
    /// name; Calculate ignores this result.
    /// </summary>
    public static bool AddColumn(DataTable data, string name, System.Type type)
    {
        try 
        {
            DataColumn column = new DataColumn(name , type);
            column.Caption = name;
            data.Columns.Add(column);
            return true;
        }
        catch
        {
          return false;
        }
    }
 
    /// <summary>
    /// DateTime.FromOADate throws for values outside its range, such as the infinity markers in
    /// Dates; those become new DateTime(), which equals DateTime.MinValue.
    /// </summary>
    public static DateTime FromOLE(double DateOLE)
    {
      try
      {
        return DateTime.FromOADate(DateOLE);
      }
      catch
      {
        return new DateTime();
      }
    }
}

/// <summary>
/// Int-backed status names; CalculationStatus returns a plain int, so callers cast it to compare.
/// </summary>
public enum CalcStatus : int
{
    ecsFree   = 0,
    ecsToDo   = 1,
    ecsBusy   = 2,
    ecsDone   = 3,
    ecsFail   = 4
};

/// <summary>
/// Int-backed codes; nothing in Solver converts to or from them.
/// </summary>
public enum InputType : int
{
    eitAny    = 0,
    eitData   = 1,
    eitSolver = 2
};

/// <summary>
/// Field order and the fixed string sizes define the native record layout, so reordering or
/// resizing fields changes what the native side reads and writes. With ANSI ByValTStr, SizeConst
/// counts the terminating zero, so each string holds at most SizeConst - 1 characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct Input
{
    public int Type;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
    public string Source;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
    public string Channel;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
    public string Settings;
}

[StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct Line
{
    [MarshalAs(UnmanagedType.ByValTStr ,SizeConst=256)]
    public string Name;
    [MarshalAs(UnmanagedType.ByValTStr ,SizeConst=256)]
    public string Panel;
    public int Color;
    public int Style;
    public int Thickness;
}

/// <summary>
/// Filled by Properties; the Settings, Inputs and Lines helpers read its counts, and the
/// price-series Calculate reads Name, MaxForecastLength and NumLines.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct Properties
{
  public int ID;
  public int Type;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
  public string Name;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
  public string Label;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=1024)]
  public string Formula;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=4096)]
  public string Description;
  public int NumLines;
  public int NumSettings;
  public int NumInputs;
  public int MinNumInputs;
  public int MaxNumInputs;
  public int MinInputLength;
  public int MinForecastLength;
  public int MaxForecastLength;
  public int CalculationDepth;
}

/// <summary>
/// Pack=4 caps field alignment at four bytes; it must agree with the native packing for the fields
/// after the strings to line up.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Ansi, Pack=4)]
public struct Setting
{
  public int ID;
  public int Type;
  public int Length;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
  public string Name;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
  public string Label;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
  public string Minimum;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
  public string Maximum;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
  public string Default;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
  public string Format;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=4096)]
  public string Hint;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst=8192)]
  public string ValueList;
  public int Visible;
  public int ReadOnly;
  public int Group; 
  public int Level;
}

}
