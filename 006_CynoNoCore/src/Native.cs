using System;
using System.Text;
using System.Runtime.InteropServices;

namespace CynoNo.Core
{
    class Native
    {
        // The EESolver.dll filename
        public const string dllName = "EESolver.dll";

        // The EESolverInit function initializes basic engine data and needs to be called before any other functions are used.
        [DllImport(dllName, EntryPoint = "EESolverInit", CharSet = CharSet.Ansi)]
        public static extern int EESolverInit(string sSolverDB, string sUser, string sPass);

        // The EESolverFree function frees the resources allocated by the engine and needs to be called before the
        // application closes.
        [DllImport(dllName, EntryPoint = "EESolverFree", CharSet = CharSet.Ansi)]
        public static extern int EESolverFree();

        // The EESolverList function returns the list of required solver DLL module filenames.
        // For example, "Holmes.dll Holmes.dll". The function returns the number of bytes required to save the entire
        // string, the error code or 0 if a specified solver type cannot be found.
        // Possible return values are:
        //  1 - Trader
        //  2 - Expert
        //  4 - Parameter optimizer
        //  8 - Auto-regressive forecast (ARFIMA)
        // 16 - Neural Network forecast
        // 32 - Regression forecast
        // 64 - Stationarity testing (ADF)
        [DllImport(dllName, EntryPoint = "EESolverList", CharSet = CharSet.Ansi)]
        public static extern int EESolverList(int iSolverType, StringBuilder sSolvers, int iMaxLen);

        // The EESolverSummary function retrieves a summary of trades/orders produced by all solvers in the specified
        // database. The summary is a text document containing total profit and open trade information for each series
        // and solver. The function returns the number of bytes written to the sReport buffer. If the buffer is NULL, the
        // function returns the buffer length needed to fit the entire string.
        [DllImport(dllName, EntryPoint = "EESolverSummary", CharSet = CharSet.Ansi)]
        public static extern int EESolverSummary(string sServer, string sDB, string sTables,
            StringBuilder sReport, int iBufferSize);

        // The EESolverBackTest function trades the series table sTables with all solvers in the specified
        // database and produces a profit/loss summary and trade log. The time series table is then discarded and the
        // state of the solvers is restored to the original one. The function returns the profit/loss result.
        // Parameters:
        // sTables - table to back test
        // pBackTest - BackTest structure specifies the back test options and time interval
        //		 dBeginDate - specifies the beginning of the back test interval. If zero or negative, the interval begins
        //				from the first table bar.
        //		 dEndDate - specifies the end of the back test interval. If zero or negative, the interval covers the 
        //				remaining table bars till the end.
        // 		 iBeginJul - back test interval beginning in Julian days. This variable is used only if dBeginDate is zero.
        //		 iEndJul - back test interval ending in Julian days. This variable is used only if dEndDate is zero.
        //		 iReportType specifies the back test trading mode:
        //					iReportType = 1 - Holmes
        //					iReportType = 2 - Expert
        //					iReportType = 4 - Pro
        // sTradeList - buffer to store trade list. Pass NULL if the trade list is not required.
        // iListLen - the length of the trade list buffer in bytes. The recommended size is 260 bytes per each 100 trades.
        // sSummary - buffer to store P/L summary. Pass NULL if the P/L summary is not required.
        // iSummaryLen - the length of the summary buffer in bytes. The recommended size is 26 bytes per each 100 trades.
        // sStats - buffer to store HTML statistics. Pass NULL if the statistics is not required.
        // iStatLen - the length of the statistics buffer in bytes for storing HTML tags. The recommended minimal size
        //            in and 40k for each 100 trades.
        [DllImport(dllName, EntryPoint = "EESolverBackTest", CharSet = CharSet.Ansi)]
        public static extern int EESolverBackTest(string sServer, string sDB, string sTables, int iPeriod,
            ref BackTest pBackTest, StringBuilder sTradeList, int iListLen, StringBuilder sSummary, int iSummaryLen,
            StringBuilder sStats, int iStatLen);

        // The EESolvers function retrieves currently open solvers. The funcion returns the number of available solvers
        // and fills in the vSolvers buffer with the solver IDs.
        // Parameters:
        // 		 iSolverType is the type of solvers to search for:
        //          1 - Trader
        //          2 - Expert
        //          4 - Optimizer
        //          8 - Forecast
        //          16 - Predictor
        //          32 - Regressor
        //         -1 - any type
        // 		 vSolvers - IDs of all found solvers of the specified type. Pass NULL to retrieve the number of
        //			 available solvers of the specified type.
        // 		 iMaxLen - the size of the solver ID array.
        [DllImport(dllName, EntryPoint = "EESolvers", CharSet = CharSet.Ansi)]
        public static extern int EESolvers(string sServer, string sDB, string sTable, int iPeriod, int iSolverType,
            int[] vSolvers, int iMaxLen);

        // The EESolversClear function deletes all solvers associated with a specified data table.
        [DllImport(dllName, EntryPoint = "EESolversClear", CharSet = CharSet.Ansi)]
        public static extern int EESolversClear(string sServer, string sDB, string sTable, int iPeriod);

        // The EESolverAdd function loads a specified solver into the specified table.
        [DllImport(dllName, EntryPoint = "EESolverAdd", CharSet = CharSet.Ansi)]
        public static extern int EESolverAdd(string sServer, string sDB, string sTable, int iPeriod, string sSolverName);

        // The EESolverRemove function removes the specified solver from the table.
        [DllImport(dllName, EntryPoint = "EESolverRemove", CharSet = CharSet.Ansi)]
        public static extern int EESolverRemove(string sServer, string sDB, string sTable, int iPeriod, int iSolverID);

        // The EESolverGetProps function retrieves the solver properties.
        [DllImport(dllName, EntryPoint = "EESolverGetProps", CharSet = CharSet.Ansi)]
        public static extern int EESolverGetProps(string sServer, string sDB, string sTable, int iPeriod, int iSolverID,
            ref Properties pProperties);

        // The EESolverGetSetting function retrieves an individual solver setting.
        [DllImport(dllName, EntryPoint = "EESolverGetSetting", CharSet = CharSet.Ansi)]
        public static extern int EESolverGetSetting(string sServer, string sDB, string sTable, int iPeriod,
            int iSolverID, string sSettingName, StringBuilder sSettingValue, int iMaxLen);

        // The EESolverSetSetting function sets an individual solver setting.
        [DllImport(dllName, EntryPoint = "EESolverSetSetting", CharSet = CharSet.Ansi)]
        public static extern int EESolverSetSetting(string sServer, string sDB, string sTable, int iPeriod,
            int iSolverID, string sSettingName, string sSettingValue);
        
        // The EESolverNumColumns function returns the number of data columns in the specified table.
        [DllImport(dllName, EntryPoint = "EESolverNumColumns", CharSet = CharSet.Ansi)]
        public static extern int EESolverNumColumns(string sServer, string sDB, string sTable, int iPeriod);

        // The EESolverNumRows function returns the number of data rows in the specified table.
        [DllImport(dllName, EntryPoint = "EESolverNumRows", CharSet = CharSet.Ansi)]
        public static extern int EESolverNumRows(string sServer, string sDB, string sTable, int iPeriod,
            double dBeginTime, double dEndTime);

        // The EESolverColumnList function retrieves IDs of solvers which add a data column to the time series
        // table and returns the number of these solvers. The vColumns array is filled with solver IDs by the function.
        [DllImport(dllName, EntryPoint = "EESolverColumnList", CharSet = CharSet.Ansi)]
        public static extern int EESolverColumnList(string sServer, string sDB, string sTable, int iPeriod,
            int iSolverID, int[] vColumns, int iMaxLen);

        // The EESolverGetColumn function retrieves a data series specified by the column variable from the given table.
        // The series is copied into a dValues array, which should have a capacity of at least iMaxCount elelements.
        // The function returns the number of elements successfully copied.
        [DllImport(dllName, EntryPoint = "EESolverGetColumn", CharSet = CharSet.Ansi)]
        public static extern int EESolverGetColumn(string sServer, string sDB, string sTable, int iPeriod, int vColumn,
            double dBeginTime, double dEndTime, double[] dValues, int iMaxCount);

        // The EESolverGetData function retrieves the time series from the session table into a data matrix.
        [DllImport(dllName, EntryPoint = "EESolverGetData", CharSet = CharSet.Ansi)]
        public static extern int EESolverGetData(string sServer, string sDB, string sTable, int iPeriod,
            double dBeginTime, double dEndTime, double[] dValues, int iMaxCount);

        // The EESolverGetRow function retrieves the specified row of data from the table.
        [DllImport(dllName, EntryPoint = "EESolverGetRow", CharSet = CharSet.Ansi)]
        public static extern int EESolverGetRow(string sServer, string sDB, string sTable, int iPeriod,
            double dTime, double[] dValues, int iMaxCount);

        // The EESolverGetLastRow function retrieves the last row of data from the table.
        [DllImport(dllName, EntryPoint = "EESolverGetLastRow", CharSet = CharSet.Ansi)]
        public static extern int EESolverGetLastRow(string sServer, string sDB, string sTable, int iPeriod,
            double[] dValues, int iMaxCount);

        // The EESolverExpert function retrieves the last decision of an expert solver.
        [DllImport(dllName, EntryPoint = "EESolverExpert", CharSet = CharSet.Ansi)]
        public static extern int EESolverExpert(string sServer, string sDB, string sTable, int iPeriod,
            StringBuilder sExpert, StringBuilder sStrategy, int iMaxLen);
        
        // The EESolverCalculate function instructs all solvers to recalc their output signals or parameters (regressors)
        // after the specified table has been updated.
        [DllImport(dllName, EntryPoint = "EESolverCalculate", CharSet = CharSet.Ansi)]
        public static extern int EESolverCalculate(string sServer, string sDB, string sTable, int iPeriod);

        // The EESolverStatus function returns the status of the back test or optimization process.
        // Possible return values are:
        //		0 - no back test process is running
        //		1 - a back test is in progress
        //		-1 - an error has occurred during the last performed back test
        [DllImport(dllName, EntryPoint = "EESolverStatus", CharSet = CharSet.Ansi)]
        public static extern int EESolverStatus(string sServer, string sDB, string sTable, int iPeriod);

        // The EESolverProgress function returns the back test progress for each solver as a fraction (0-1).
        [DllImport(dllName, EntryPoint = "EESolverProgress", CharSet = CharSet.Ansi)]
        public static extern double EESolverProgress(string sServer, string sDB, string sTable, int iPeriod);

        // The EESolverMessage function obtains the status message of the last performed operation of the specified
        // table. This function returns the length of the message.
        [DllImport(dllName, EntryPoint = "EESolverMessage", CharSet = CharSet.Ansi)]
        public static extern int EESolverMessage(string sServer, string sDB, string sTable, int iPeriod,
            StringBuilder strMessage, int iMaxLen);

        // The EESolverStop function tells the engine to stop a back test and is useful running back tests on multiple
        // threads.
        [DllImport(dllName, EntryPoint = "EESolverStop", CharSet = CharSet.Ansi)]
        public static extern int EESolverStop(string sServer, string sDB, string sTable, int iPeriod);

        // The EEGetSolverProperties function retrieves the solver properties.
        [DllImport(dllName, EntryPoint = "EEGetSolverProperties", CharSet = CharSet.Ansi)]
        public static extern int EEGetSolverProperties(string sSolver, ref Properties pProperties);

        // The EEGetSolverSettingInfo retrieves the description of a specified solver setting.
        [DllImport(dllName, EntryPoint = "EEGetSolverSettingInfo", CharSet = CharSet.Ansi)]
        public static extern int EEGetSolverSettingInfo(string sSolver, int index, ref Setting pSetting);

        // The EEGetSolverInputInfo retrieves the description of a specified solver input.
        [DllImport(dllName, EntryPoint = "EEGetSolverInputInfo", CharSet = CharSet.Ansi)]
        public static extern int EEGetSolverInputInfo(string sSolver, int index, ref Input pInput);

        // The EEGetSolverLineInfo retrieves the description of a specified solver indicator line.
        [DllImport(dllName, EntryPoint = "EEGetSolverLineInfo", CharSet = CharSet.Ansi)]
        public static extern int EEGetSolverLineInfo(string sSolver, int index, ref Line pLine);

        // The EEBarPeriods function obtains the list of bar periods that are available for the specified
        // server/database/table. The function returns the number of different bar periods
        // available for historical data analysis (up to 8).
        // Possible return values:
        //    0 - Tick
        //    1 - Second
        //    2 - Minute
        //    3 - Hour
        //    4 - Daily
        //    5 - Weekly
        //    7 - Monthly
        [DllImport(dllName, EntryPoint = "EEBarPeriods", CharSet = CharSet.Ansi)]
        public static extern int EEBarPeriods(string server, string db, string table, [Out] int[] periods, int max);

        // The EEBarTime function returns the date and time of a bar in the specified data table. This function is useful
        // to find out the time of the first or last bar in the table.
        [DllImport(dllName, EntryPoint = "EEBarTime", CharSet = CharSet.Ansi)]
        public static extern double EEBarTime(string server, string db, string table, int period, int index);

        // The EEFirstBarTime function returns the date and time of the first bar in the specified data table.
        [DllImport(dllName, EntryPoint = "EEFirstBarTime", CharSet = CharSet.Ansi)]
        public static extern double EEFirstBarTime(string server, string db, string table, int period);

        // The EELastBarTime function returns the date and time of the last bar in the specified data table.
        [DllImport(dllName, EntryPoint = "EELastBarTime", CharSet = CharSet.Ansi)]
        public static extern double EELastBarTime(string server, string db, string table, int period);
        
        // The EENumBars function returns the number of bars in the specified data table.
        [DllImport(dllName, EntryPoint = "EENumBars", CharSet = CharSet.Ansi)]
        public static extern int EENumBars(string server, string db, string table, int period, double begin,
                                           double end);

        // The EEGetBar function gets the specified bar from the specified table.
        [DllImport(dllName, EntryPoint = "EEGetBar", CharSet = CharSet.Ansi)]
        public static extern int EEGetBar(string server, string db, string table, int period, double date,
                                          ref double close, ref double high, ref double low, ref double open,
                                          ref double volume);

        // The EEGetLastBar function gets the last bar from the table.
        [DllImport(dllName, EntryPoint = "EEGetLastBar", CharSet = CharSet.Ansi)]
        public static extern int EEGetLastBar(string server, string db, string table, int period, ref double date,
                                              ref double close, ref double high, ref double low, ref double open,
                                              ref double volume);

        // The EEUpdateBars function instructs the engine to update the specified data table with new bars if this
        // table is live and the market is open at the moment. The close time of the last bar in the table is not
        // changed by this function (unless the specified table belongs to the tick period, but not bar period). Only
        // if a solver is attached to the table, recalculation of bars and indicators is performed.
        // The exact timing of the update is not specified and preliminary bars are also skipped.
        // The function is useful to install a single-shot timer in neural networks with greater periods - the updates
        // are stopped for normal online trading on weekends, so the retraining function would have otherwise stopped
        // working.
        [DllImport(dllName, EntryPoint = "EEUpdateBars", CharSet = CharSet.Ansi)]
        public static extern int EEUpdateBars(string server, string db, string table, int period);

        // The EEGetBars function retrieves a group of bars from the table into the specified arrays starting at the date
        // of 'begin' and ending at 'end', including the bar at 'end'. If 'end' is 0 or less than 'begin',
        // EEGetBars function obtains the maximum bars up to 'max'. If 'begin' is not less than 'end',
        // EEGetBars obtains the maximum bars presented in the table whose date is greater than or equal to 'end'.
        // EEGetBars will return the number of successfully retrieved bars.
        [DllImport(dllName, EntryPoint = "EEGetBars", CharSet = CharSet.Ansi)]
        public static extern int EEGetBars(string server, string db, string table, int period, double begin, double end,
                                           [Out] double[] dates, [Out] double[] close, [Out] double[] high,
                                           [Out] double[] low, [Out] double[] open, [Out] double[] volume, int max);

        // The EEServerList function obtains a list of available server names.
        [DllImport(dllName, EntryPoint = "EEServerList", CharSet = CharSet.Ansi)]
        public static extern int EEServerList([Out] StringBuilder names, int max);

        // The EEDatabaseList function obtains the list of databases of the specified server.
        [DllImport(dllName, EntryPoint = "EEDatabaseList", CharSet = CharSet.Ansi)]
        public static extern int EEDatabaseList(string server, [Out] StringBuilder names, int max);

        // The EETableList function obtains the list of table names in the specified database.
        [DllImport(dllName, EntryPoint = "EETableList", CharSet = CharSet.Ansi)]
        public static extern int EETableList(string server, string database, [Out] StringBuilder names, int max);

        [DllImport(dllName, EntryPoint = "EEFindTable", CharSet = CharSet.Ansi)]
        public static extern int EEFindTable(string server, string database, TableProperties Props,
                                            [Out] StringBuilder table, int max);

        // The EETableInfo function obtains the properties of the specified data table.
        [DllImport(dllName, EntryPoint = "EETableInfo", CharSet = CharSet.Ansi)]
        public static extern int EETableInfo(string server, string database, string table,
                                            ref TableProperties pProps);

        // The SelectServerDlg opens a dialog to select a server. The number of bytes copied into
        // the string is returned or 0 if a user has pressed ESC on the dialog
        [DllImport(dllName, EntryPoint = "SelectServerDlg", CharSet = CharSet.Ansi)]
        public static extern int SelectServerDlg(IntPtr HWnd, [In, Out] StringBuilder server, int max);

        // The SelectDatabaseDlg opens a dialog to select a database from the specified server. The number of bytes copied into
        // the string is returned or 0 if a user has pressed ESC on the dialog
        [DllImport(dllName, EntryPoint = "SelectDatabaseDlg", CharSet = CharSet.Ansi)]
        public static extern int SelectDatabaseDlg(IntPtr HWnd, string server, [In, Out]StringBuilder db, int max);

        // The OpenDatabaseDlg opens a dialog to create a new database from the specified server. The number of bytes copied into
        // the string is returned or 0 if a user has pressed ESC on the dialog
        [DllImport(dllName, EntryPoint = "OpenDatabaseDlg", CharSet = CharSet.Ansi)]
        public static extern int OpenDatabaseDlg(IntPtr HWnd, string server, [In, Out]StringBuilder db, int max);

        // The EECopyTable function copies the specified source table to the target table. The function returns non-zero
        // if OK.
        [DllImport(dllName, EntryPoint = "EECopyTable", CharSet = CharSet.Ansi)]
        public static extern int EECopyTable(string serverSource, string dbSource, string tableSource,
                                              string serverTarget, string dbTarget, string tableTarget);

        // The next group of functions return information about databases, tables and comments inside them.
        // OpenServer creates a session that activates a software lock. Only one session is available in the free version
        // of DDE Server
        [DllImport(dllName, EntryPoint = "OpenServer", CharSet = CharSet.Ansi)]
        public static extern int OpenServer(string server);

        // The OpenDatabase function activates a database and creates the main table if it doesn't exist
        [DllImport(dllName, EntryPoint = "OpenDatabase", CharSet = CharSet.Ansi)]
        public static extern int OpenDatabase(string server, string db);

        // The NumTables returns the number of tables in the specified database
        [DllImport(dllName, EntryPoint = "NumTables", CharSet = CharSet.Ansi)]
        public static extern int NumTables(string server, string db);

        // The GetTableName copies the table name at the specified index into the buffer/
        // The number of bytes copied into the buffer is returned or 0 if the specified index is invalid
        [DllImport(dllName, EntryPoint = "GetTableName", CharSet = CharSet.Ansi)]
        public static extern int GetTableName(string server, string db, int index, [Out] StringBuilder table, int max);

        // The CreateTable function creates a new table if it doesn't exist or overwrites an existing one
        [DllImport(dllName, EntryPoint = "CreateTable", CharSet = CharSet.Ansi)]
        public static extern int CreateTable(string server, string db, string table);

        // GetCommentText returns the comment for a table or database. The text length is returned or 0 if the comment is empty.
        // The comment can be assigned with the CommentText class.
        [DllImport(dllName, EntryPoint = "GetCommentText", CharSet = CharSet.Ansi)]
        public static extern int GetCommentText(string server, string db, string table, string comment,
                                                [Out] StringBuilder text, int max);

        // Better forecast EESolverCalculateForecasts function using Dynasolver class
        [DllImport(dllName, EntryPoint = "EESolverCalculateForecasts", CharSet = CharSet.Ansi)]
        public static extern int EESolverCalculateForecasts(string strSolverName,
                                                   int iNumInputs, int iInputLen, [In, Out] double[] pInputMatrix,
                                                   int iNumOutputs, int iForecastLen, [In, Out] double[] pOutputMatrix, [In, Out] double[] pVarianceMatrix,
                                                   [In, Out] double[] pDateTime, [In, Out]StringBuilder pSeriesNames, int iBufLen,
                                                   [In, Out] byte[] pModelBuffer, int iParamLen, [In, Out]StringBuilder pModelParam);
        // Files are returned obtained from the EESolverModelReport function
        // pReportBuffer buffer returns the file containing HTML report
        // pModelBuffer buffer returns the models in the binary form
        // pModelParameters buffer return the file containing the models in the HTML text format
        // new function that retrieves the binary model and the HTML report
        [DllImport(dllName, EntryPoint = "EESolverModelReport", CharSet = CharSet.Ansi)]
        public static extern int EESolverModelReport(string strSolverName,
                        int iReportLen, [In, Out]StringBuilder pReportBuffer, int iBufLen,
                        [In, Out]byte[] pModelBuffer, int iParamLen, [In, Out]byte[] pModelParameters, int iPathLen,
                        string pResPath);

        // The EESetSolverSetting function sets an individual solver setting. The data is saved
        // to the server database specifed in the solver constructor.
        [DllImport(dllName, EntryPoint = "EESetSolverSetting", CharSet = CharSet.Ansi)]
        public static extern int EESetSolverSetting(string strSolverName, string strSettingName,
                                 string strSettingValue);
    }
}
