/*
 * Declares the platform-invoke entry points of EESlvMgr.dll, the native library that lists
 * forecasting solvers, runs them and reports on them. The calls fall into groups: opening and
 * closing solvers, listing them by index, running or updating forecasts, asking for buffer sizes,
 * polling a running calculation, saving and loading models, reading and writing settings, and
 * reading each solver's size limits. Every call names its solver by a string. Text results come
 * back through a caller-allocated StringBuilder, and numeric data through flat arrays that the
 * native side reads and writes in place.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace CynoNo.Forecast.Engine
{
	public class Native
	{
		/// <summary>
		/// Both calls take the solver name and return an int status code from the native side.
		/// </summary>
		[DllImport("EESlvMgr.dll")] public static extern int EEOpenSolver(string name);
		[DllImport("EESlvMgr.dll")] public static extern int EECloseSolver(string name);

		/// <summary>
		/// These are the path-based counterparts of the open and close calls above.
		/// </summary>
		[DllImport("EESlvMgr.dll")] public static extern int EEOpenSolverPath(string path);
		[DllImport("EESlvMgr.dll")] public static extern int EECloseSolverPath(string path);

		/// <summary>
		/// EENumSolvers gives the count of solvers that EEGetSolverName can be indexed over, from 0
		/// to count - 1.
		/// </summary>
		[DllImport("EESlvMgr.dll")] public static extern int EENumSolvers();
		[DllImport("EESlvMgr.dll")] public static extern int EEMaxSolverName();

		/// <summary>
		/// The native side writes the name into the StringBuilder, so the builder must be created
		/// with a capacity of at least max. EEMaxSolverName gives a value suited to that max.
		/// </summary>
		[DllImport("EESlvMgr.dll")] public static extern int EEGetSolverName(int index,
															[Out]	    StringBuilder name, 
																		int max);
		// ##### [Execution API] #####

		[DllImport("EESlvMgr.dll")] public static extern int EESolverCalculateForecasts(
							                        string strSolverName, 
							                        int iNumInputs, int  iInputLen, 
							    [In][Out]double[] pInputMatrix, 
							                        int iNumOutputs, int iForecastLen, 
							    [In][Out]double[] pOutputMatrix, 
													[In][Out]double[] pVarianceMatrix,
													[In][Out]double[] pDateTime,
								[In] [Out] StringBuilder pSeriesNames, int iBufLen,
							    [In][Out]byte[] pModelBuffer, int iParamLen, 
								[In] [Out] StringBuilder pModelParam);

		/// <summary>
		/// This has the same signature as EESolverCalculateForecasts. Inputs, outputs, variances
		/// and date-times travel as flat double arrays whose shape is given by the count and length
		/// pairs. [In][Out] means the native side's writes are visible in the caller's arrays after
		/// the call. Series names and model parameters are text buffers. The model itself is an
		/// opaque byte buffer of iParamLen bytes.
		/// </summary>
		[DllImport("EESlvMgr.dll")] public static extern int EESolverUpdateForecasts(
							                        string strSolverName, 
							                        int iNumInputs, int  iInputLen, 
							    [In][Out]double[] pInputMatrix, 
							                        int iNumOutputs, int iForecastLen, 
							    [In][Out]double[] pOutputMatrix, 
													[In][Out]double[] pVarianceMatrix,
													[In][Out]double[] pDateTime,
								[In] [Out] StringBuilder pSeriesNames, int iBufLen,
							                        [In][Out]byte[] pModelBuffer, int iParamLen, 
								[In] [Out] StringBuilder pModelParam);

		/// <summary>
		/// The report text is written into pReportBuffer, whose capacity is given by iBufLen. The
		/// model and its parameters are passed as opaque byte arrays, and pResPath is passed with
		/// its length in iPathLen.
		/// </summary>
		[DllImport("EESlvMgr.dll")] public static extern int EESolverModelReport(
							                        string   strSolverName, int iReportLen,
                                                    [In] [Out] StringBuilder pReportBuffer, int iBufLen,
							                        [In][Out]byte[] pModelBuffer, int iParamLen,
							                        [In][Out]byte[] pModelParameters, int iPathLen, string pResPath);

		/// <summary>
		/// This is laid out like the model report call, with an extra server name argument. The
		/// form text is written into pFormBuffer, up to iBufLen characters.
		/// </summary>
		[DllImport("EESlvMgr.dll")] public static extern int EESolverSettingsForm(
							                        string   strSolverName, int iFormLen,
                                                    [In] [Out] StringBuilder pFormBuffer, int iBufLen,
							                        [In][Out]byte[] pModelBuffer, int iParamLen,
							                        [In][Out]byte[] pModelParameters, int iPathLen, string pResPath, string pServerName);

		/// <summary>
		/// The four Max*Len queries take the same dimension arguments as the execution calls. The
		/// sizes they return can therefore depend on the shape of the problem, not only on the
		/// solver.
		/// </summary>
		[DllImport("EESlvMgr.dll")] public static extern int EESolverMaxBufferLen(
							                        string   strSolverName, // #### Max Buffer
							                        int iNumInputs, int iInputLen, 
							                        int iNumOutputs, int iForecastLen);

		[DllImport("EESlvMgr.dll")] public static extern int EESolverMaxParamLen(
							                        string   strSolverName, // #### Max Param
							                        int iNumInputs, int iInputLen, 
							                        int iNumOutputs, int iForecastLen);

		[DllImport("EESlvMgr.dll")] public static extern int EESolverMaxReportLen(
							                        string   strSolverName, // #### Max Report
							                        int iNumInputs, int iInputLen, 
							                        int iNumOutputs, int iForecastLen);

		[DllImport("EESlvMgr.dll")] public static extern int EESolverMaxSettingsLen(
							                        string   strSolverName, // #### Max Settings
							                        int iNumInputs, int iInputLen, 
							                        int iNumOutputs, int iForecastLen);

		/// <summary>
		/// CharSet.Ansi is the same as the default used by the declarations above, so strings are
		/// marshalled as ANSI throughout.
		/// </summary>
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EESolverCalculationStatus(string strSolverName);
		/// <summary>
		/// Unlike the other calls, this returns a double rather than an int status.
		/// </summary>
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern double EESolverCalculationProgress(string strSolverName);
		/// <summary>
		/// The message is written into strMessage, so the builder needs a capacity of at least
		/// iMaxLen.
		/// </summary>
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EESolverCalculationMessage(string strSolverName, 
								                StringBuilder strMessage, int  iMaxLen);
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]	
		public static extern int EESolverCalculationCancel(string strSolverName);

		/// <summary>
		/// The count bounds the index passed to EESolverModelName, from 0 to count - 1.
		/// </summary>
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EESolverNumModels(string strSolverName);

		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EESolverModelName(string strSolverName, 
								                   int index,
                                                   StringBuilder strModelName, int iMaxName);
		/// <summary>
		/// Save and load both refer to a model by name, within the named solver.
		/// </summary>
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EESolverModelSave(string strSolverName, 
								                   string strModelName);
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EESolverModelLoad(string strSolverName, 
								                   string strModelName);

		/// <summary>
		/// The struct is passed by ref so the native side fills the caller's instance. Its field
		/// layout must match the native one, or the fields come back corrupted.
		/// </summary>
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EEGetSolverProperties(string strSolverName, ref Properties pProperties);
		/// <summary>
		/// Setting, input and line information are each read one index at a time into a
		/// caller-owned struct.
		/// </summary>
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EEGetSolverSettingInfo(string strSolverName, int index, ref Setting pSetting);
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EEGetSolverInputInfo(string strSolverName, int index, ref Input  pInput);
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EEGetSolverLineInfo(string strSolverName, int index, ref Line   pLine);
		/// <summary>
		/// Setting values are exchanged as text. The read writes at most iMaxLen characters into
		/// the builder.
		/// </summary>
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EEGetSolverSetting(string strSolverName, string strSettingName, 
													StringBuilder strSettingValue, int iMaxLen);
		[DllImport("EESlvMgr.dll", CharSet = CharSet.Ansi)]
		public static extern int EESetSolverSetting(string strSolverName, string strSettingName, string strSettingValue);

		/// <summary>
		/// Each solver reports Min/Max pairs for input length, forecast length, input count and
		/// output count. Solvers reads the same limits under the same names.
		/// </summary>
		[DllImport("EESlvMgr.dll")] public static extern int EESolverMinInputLen(
							                        string strSolverName);
		[DllImport("EESlvMgr.dll")] public static extern int EESolverMaxInputLen(
							                        string strSolverName);
		
		[DllImport("EESlvMgr.dll")] public static extern int EESolverMinForecastLen(
							                        string strSolverName);
		[DllImport("EESlvMgr.dll")] public static extern int EESolverMaxForecastLen(
							                        string strSolverName);
		
		[DllImport("EESlvMgr.dll")] public static extern int EESolverMinNumInputs(
							                        string strSolverName);
		[DllImport("EESlvMgr.dll")] public static extern int EESolverMaxNumInputs(
							                        string strSolverName);
		
		[DllImport("EESlvMgr.dll")] public static extern int EESolverMinNumOutputs(
							                        string strSolverName);
		[DllImport("EESlvMgr.dll")] public static extern int EESolverMaxNumOutputs(
							                        string strSolverName);
	}
}
