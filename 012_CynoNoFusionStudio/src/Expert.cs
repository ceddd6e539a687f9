/*
 * Finds, for a symbol's price table, the forecasting algorithm and trading strategy that perform
 * best, and stores the result on the symbol. Scan passes each favourite symbol to AnalyseSymbol,
 * which loads bars and lets BestStrategy try each predictor through BestStrategyExpert. That
 * method builds a forecast table aligned by date with Calculate, then runs every strategy through
 * Advises. Advises overwrites the table's Advise column and returns a performance figure, so a
 * signal must be read straight after its own run. Failures come back as empty or zero results, and
 * exceptions are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using CynoNo.Fusion.Studio;
using CynoNo.Fusion.Studio.Storage;

using CynoNo.Util;
using CynoNo.Util.Data;
using CynoNo.Core;

namespace CynoNo.Fusion.Studio
{
	public class Expert
	{
        public Expert()
        { 
        }
        /// <summary>
        /// Builds one row per input bar: the bar's date in column 0, one column of fitted values
        /// per name in sAlg and, when sFore is given, a column for that forecaster plus an Advise
        /// column. It then appends fLen future rows for the forecaster. Returns null for a null
        /// table, fewer than 3 rows, or when neither sAlg nor sFore is given; an algorithm that
        /// fails only leaves its column empty.
        /// </summary>
        public static System.Data.DataTable Calculate(DataTable DataSeries, string sFore, string[] sAlg, int fLen)
        {
            if (DataSeries == null) return null;

            int iNum = DataSeries.Rows.Count;
            if (iNum < 3) return null;
            // Because the ifs are nested, null is returned only when both are missing; algorithm
            // names alone or a forecaster alone is enough.
            if(sAlg == null || sAlg.Length == 0)
                if (sFore == null) return null;

            System.Data.DataTable dataCalc = new DataTable();
            dataCalc.MinimumCapacity = iNum;

            dataCalc.BeginInit();
            CynoNo.Util.Data.Table.AddColumn(dataCalc, "Date", System.Type.GetType("System.DateTime"), false);
            if(sAlg != null)
                for (int i = 0; i < sAlg.Length; i++)
                {
                    string s = sAlg[i];
                    CynoNo.Util.Data.Table.AddColumn(dataCalc, s, System.Type.GetType("System.Double"), false);
                }

            if (sFore != null)
            {
                CynoNo.Util.Data.Table.AddColumn(dataCalc, sFore, System.Type.GetType("System.Double"), false);
                CynoNo.Util.Data.Table.AddColumn(dataCalc, "Advise", System.Type.GetType("System.Double"), false);
            }

            dataCalc.EndInit();
            dataCalc.BeginLoadData();
            for (int i = 0; i < iNum; i++)
            {
                System.Data.DataRow Row = dataCalc.NewRow();
                Row[0] = DataSeries.Rows[i][0];
                dataCalc.Rows.Add(Row);
            }
            dataCalc.EndLoadData();

            string sXmlInput = "";
            string sXmlOutput = "";
            DataTable dataForecast = null, dataSolver = null;

            if (sAlg != null)
            {
                for (int i = 0; i < sAlg.Length; i++)
                {
                    string sA = sAlg[i];
                    sXmlInput = "";
                    sXmlOutput = "";
                    dataForecast = null;
                    dataSolver = null;
                    // Forecast length 0 asks for values over the existing bars only, and the
                    // result's column 1 at row j goes to row j here. If the result is shorter, the
                    // exception is logged, the column stays partly filled and the next algorithm
                    // still runs.
                    bool bSuccess = CynoNo.Core.Forecast.Calculate(false, sA, 0, DataSeries, ref dataForecast, ref dataSolver, ref sXmlOutput, ref sXmlInput);
                    if (bSuccess)
                    {
                        try
                        {
                            for (int j = 0; j < iNum; j++)
                                dataCalc.Rows[j][sA] = dataForecast.Rows[j][1];
                        }
                        catch (Exception e) { CynoNo.Util.Debug.Log(e); }
                    }
                }
            }

            if (sFore != null)
            {
                sXmlInput = "";
                sXmlOutput = "";
                dataForecast = null;
                dataSolver = null;
                // Here fLen future points are requested, so dataForecast needs at least iNum +
                // fLen rows for the loop that appends future rows.
                bool bSuccess = CynoNo.Core.Forecast.Calculate(false, sFore, fLen, DataSeries, ref dataForecast, ref dataSolver, ref sXmlOutput, ref sXmlInput);
                if (bSuccess)
                {
                    try
                    {
                        for (int j = 0; j < iNum; j++)
                            dataCalc.Rows[j][sFore] = dataForecast.Rows[j][1];
                    }
                    catch (Exception e) { CynoNo.Util.Debug.Log(e); }

                    try
                    {
                        System.DateTime dtFirst = (System.DateTime)DataSeries.Rows[0][0];          
                        System.DateTime dtLast  = (System.DateTime)DataSeries.Rows[iNum-1][0];
                        // The step between future dates is the whole history span divided by the
                        // number of intervals between bars: 10 daily bars covering 9 days give one
                        // day per step.
                        TimeSpan span = new TimeSpan((dtLast.Ticks - dtFirst.Ticks)/(iNum - 1));

                        for (int j = iNum; j < iNum + fLen; j++) 
                        {
                            DataRow Row = dataCalc.NewRow();
                            dtLast = dtLast + span;
                            Row[0] = dtLast;
                            // Future rows take the forecaster's rows from iNum onward and get
                            // Advise 0. Advises writes only the first iNum rows, so these rows
                            // never carry a signal.
                            Row[sFore] = dataForecast.Rows[j][1];
                            Row["Advise"] = 0;
                            dataCalc.Rows.Add(Row);
                        }          
                    }
                    catch (Exception e) { CynoNo.Util.Debug.Log(e); }
                }
            }

            return dataCalc;
        }

        /// <summary>
        /// Runs one strategy over the bars, using DataSolver's predictor column as the forecast,
        /// and writes each bar's signal into DataSolver's Advise column. Returns the performance
        /// left in the first capital row: 0 for null input, a missing column or a read that throws,
        /// and -1 when the calculation fails. DataSolver needs at least one more row than
        /// DataSeries, as Calculate produces when fLen is 1.
        /// </summary>
        public static double Advises(DataTable DataSeries, ref DataTable DataSolver, Storage.Symbol ChartSymbol, string predictor, string strategy, bool report)
        {
            if (DataSolver == null || DataSeries == null)
                return 0;

            if (!DataSolver.Columns.Contains("Advise"))
                return 0;

            if (!DataSolver.Columns.Contains(predictor))
                return 0;

            DataTable dataSeries = new DataTable();
            dataSeries.BeginInit();
            CynoNo.Util.Data.Table.AddColumn(dataSeries, "Date", System.Type.GetType("System.DateTime"), false);
            CynoNo.Util.Data.Table.AddColumn(dataSeries, "Series", System.Type.GetType("System.Double"), false);
            CynoNo.Util.Data.Table.AddColumn(dataSeries, "Forecast", System.Type.GetType("System.Double"), false);
            dataSeries.EndInit();

            DataTable dataPredict = new DataTable();
            dataPredict.BeginInit();
            CynoNo.Util.Data.Table.AddColumn(dataPredict, "Date", System.Type.GetType("System.DateTime"), false);
            CynoNo.Util.Data.Table.AddColumn(dataPredict, "Forecast", System.Type.GetType("System.Double"), false);
            dataPredict.EndInit();

            DataTable dataCapital = new DataTable();
            dataPredict.BeginInit();
            CynoNo.Util.Data.Table.AddColumn(dataCapital, "Date", System.Type.GetType("System.DateTime"), false);
            CynoNo.Util.Data.Table.AddColumn(dataCapital, "Variance", System.Type.GetType("System.Double"), false);
            dataPredict.EndInit();

            int iNum = DataSeries.Rows.Count;

            dataSeries.BeginLoadData();
            for (int i = 0; i < iNum; i++)
            {
                System.Data.DataRow Row = dataSeries.NewRow();
                Row[0] = DataSeries.Rows[i][0];              
                Row[1] = DataSeries.Rows[i][1];
                // Each bar is paired with the predictor value one row later, so row i carries the
                // forecast for the next bar; with 100 bars this reads DataSolver rows 1 to 100.
                Row[2] = DataSolver.Rows[i + 1][predictor];
                dataSeries.Rows.Add(Row);
            }
            dataSeries.EndLoadData();

            dataPredict.BeginLoadData();
            for (int i = 0; i < iNum; i++)
            {
                System.Data.DataRow Row = dataPredict.NewRow();
                Row[0] = DataSolver.Rows[i][0];
                Row[1] = DataSolver.Rows[i+1][predictor];
                dataPredict.Rows.Add(Row);
            }
            dataPredict.EndLoadData();

            // Capital starts at 0 on every date; after the calculation, only row 0, column 1 is
            // read back, as the return value.
            dataCapital.BeginLoadData();
            for (int i = 0; i < iNum; i++)
            {
                System.Data.DataRow Row = dataCapital.NewRow();
                Row[0] = DataSolver.Rows[i][0];
                Row[1] = 0;
                dataCapital.Rows.Add(Row);
            }
            dataCapital.EndLoadData();

            string sXmlInput = "";

            int iReport = 0;
            if (report) iReport = 1;
            sXmlInput += CynoNo.Util.Xml.XmlItem("CreateReport", iReport);

            sXmlInput += CynoNo.Util.Xml.XmlItem("EntryPriceThreshold", ChartSymbol.Strategy.EntryPriceThreshold);
            sXmlInput += CynoNo.Util.Xml.XmlItem("ExitPriceThreshold", ChartSymbol.Strategy.ExitPriceThreshold);
            sXmlInput += CynoNo.Util.Xml.XmlItem("EntryToleranceValue", ChartSymbol.Strategy.EntryToleranceValue);
            sXmlInput += CynoNo.Util.Xml.XmlItem("ExitToleranceValue", ChartSymbol.Strategy.ExitToleranceValue);
            sXmlInput += CynoNo.Util.Xml.XmlItem("EntryComissionValue", ChartSymbol.Strategy.EntryComissionValue);
            sXmlInput += CynoNo.Util.Xml.XmlItem("ExitComissionValue", ChartSymbol.Strategy.ExitComissionValue);
            sXmlInput += CynoNo.Util.Xml.XmlItem("EntrySlippageValue", ChartSymbol.Strategy.EntrySlippageValue);
            sXmlInput += CynoNo.Util.Xml.XmlItem("ExitSlippageValue", ChartSymbol.Strategy.ExitSlippageValue);
            sXmlInput += CynoNo.Util.Xml.XmlItem("TradeVolume", ChartSymbol.Strategy.Quantity);

            // Each call wraps the text built so far, which gives AuraExpert, then Strategies, then
            // Strategy around the settings; the order of these calls fixes the nesting.
            sXmlInput = CynoNo.Util.Xml.XmlItem("Strategy", sXmlInput);
            sXmlInput = CynoNo.Util.Xml.XmlItem("Strategies", sXmlInput);
            sXmlInput = CynoNo.Util.Xml.XmlItem("AuraExpert", sXmlInput);

            string sXmlOutput = "";
            {
                // dataPredict and dataCapital are passed by reference, and signals and performance
                // are read from whatever tables they hold after the call.
                bool bSuccess = CynoNo.Core.Forecast.Calculate(true, strategy, 1, dataSeries, ref dataPredict, ref dataCapital, ref sXmlOutput, ref sXmlInput);
                if (bSuccess)
                {
                    try
                    {
                        for (int j = 0; j < iNum; j++)
                            DataSolver.Rows[j]["Advise"] = dataPredict.Rows[j][1];

                        return (double) dataCapital.Rows[0][1];
                    }
                    catch (Exception e) { CynoNo.Util.Debug.Log(e); return 0; }
                }
            }

            return -1;
        }

        /// <summary>
        /// Asks the "Aura Expert" calculation to compare every predictor except "History Prophet",
        /// plus "Trade Signals", and returns the name it reports as best. Returns an empty string
        /// for too little data, a failed calculation or output that cannot be parsed.
        /// </summary>
        public static string BestPredictor(DataTable DataSeries, int fLen)
        {
            if (DataSeries == null) return "";

            int iNum = DataSeries.Rows.Count;
            if (iNum < 3) return "";


            string sXmlInput1 = "";
            string[] Algorithms = Global.SFCore.Algorithms.PredictorNames();
            foreach (string s in Algorithms) { 
                if(s != "History Prophet")
                     sXmlInput1 += CynoNo.Util.Xml.XmlItem("Algorithm", s);
            }
            sXmlInput1 += CynoNo.Util.Xml.XmlItem("Algorithm", "Trade Signals");
            sXmlInput1 = CynoNo.Util.Xml.XmlItem("Algorithms", sXmlInput1);
            sXmlInput1 = CynoNo.Util.Xml.XmlItem("AuraExpert", sXmlInput1);

            string bestAlgorithm = "";

            string sXmlOutput = "";
            DataTable dataForecast = null, dataExp = null;

            bool bSuccess = CynoNo.Core.Forecast.Calculate(false, "Aura Expert", fLen, DataSeries, ref dataForecast, ref dataExp, ref sXmlOutput, ref sXmlInput1);
			if(bSuccess)
				{
				try { 
					System.Xml.XmlDocument xmlOut = new XmlDocument();
					// The output arrives as Base64, and each decoded byte is copied to one char
					// with the same code, so no multi-byte text decoding happens before parsing.
					byte[]  xmlArray =  Convert.FromBase64String(sXmlOutput);
					char[] xmlChars = new char[xmlArray.Length];
					xmlArray.CopyTo(xmlChars, 0);
					xmlOut.LoadXml(new string(xmlChars));
					// The name is the inner text found by following the first child three levels
					// down; any other shape throws and leaves the result empty.
					bestAlgorithm = xmlOut.FirstChild.FirstChild.FirstChild.InnerText;		
				}
				catch(Exception ex) {CynoNo.Util.Debug.Log(ex);}
			}

            return bestAlgorithm;
        }

        /// <summary>
        /// Uses the given predictor, or BestPredictor's choice when none is given, and builds its
        /// forecast table. It then runs every strategy whose name lacks "Simulation" and returns
        /// the best performer with the predictor's last forecast and the winner's signal. An early
        /// failure returns only the fields set so far.
        /// </summary>
        public static BestStrategy BestStrategyExpert(DataTable DataSeries, Storage.Symbol ChartSymbol, int fLen, string predictor, bool bProgress)
        {
            BestStrategy bestStrategy = new BestStrategy();

            if (DataSeries == null) return bestStrategy;

            int iNum = DataSeries.Rows.Count;
            if (iNum < 3) return bestStrategy;

            try
            {
                string sMessage = "Running expert system...";
                if (bProgress) Global.ShowProgress(sMessage, 25);
                
                if(predictor == null) predictor = "";
                if(predictor.Length == 0)
                    predictor = Expert.BestPredictor(DataSeries, fLen);
                if(predictor.Length == 0) return bestStrategy;

                System.Windows.Forms.Application.DoEvents();
                sMessage = "Calculating forecasts...";
                if (bProgress) Global.ShowProgress(sMessage, 40);

                System.Data.DataTable data = Expert.Calculate(DataSeries, predictor, null, fLen);
                if (data == null) return bestStrategy;

                int iDataInt = data.Rows.Count;
                if (iDataInt < DataSeries.Rows.Count) return bestStrategy;

                bestStrategy.Algorithm = predictor;
                if (data.Columns.Contains(predictor))
                    bestStrategy.Forecast = System.Convert.ToDouble(data.Rows[iDataInt - 1][predictor]);

                // Starting at -1, any score above -1 can win, while a failed calculation (-1)
                // never does; on equal scores the earlier strategy is kept.
                double dp = -1;
                string[] strategies =  Global.SFCore.Algorithms.StrategyNames();                
                for (int i = 0; i < strategies.Length; i++ ) 
                { 
                    string sSt = strategies[i];
                    if(sSt.Contains("Simulation")) continue;

					sMessage = "Evaluating strategy: " + sSt;
					// Progress for strategies runs from 50 up to 99 in integer steps: with 5
					// strategies, i = 2 gives 50 + 100 / 5 = 70.
					int iProgress = 50 + 50 * i/strategies.Length;
					if(bProgress) Global.ShowProgress(sMessage, iProgress);

					System.Windows.Forms.Application.DoEvents();

                    double performance = Expert.Advises(DataSeries, ref data, ChartSymbol, predictor, sSt, false);
                    if (performance > dp)
                    {
                        dp = performance;
                        bestStrategy.Performance = performance;
                        bestStrategy.Strategy = sSt;
                        // Each Advises call rewrites data's Advise column, so the winner's signal
                        // must be read here, before the next strategy overwrites it.
                        if (data.Columns.Contains("Advise"))
                            bestStrategy.Advise = System.Convert.ToInt32(data.Rows[iDataInt - 2]["Advise"]);
                    }
				}

            }
            catch (Exception e) { CynoNo.Util.Debug.Log(e); }

            if (bProgress) Global.ShowProgress("", -1);
            return bestStrategy;
        }

        /// <summary>
        /// Runs BestStrategyExpert once for each predictor except "History Prophet" and keeps the
        /// highest performance. The kept result is replaced only by a strictly higher score, so on
        /// a tie the earlier predictor stays.
        /// </summary>
        public static BestStrategy BestStrategy(DataTable DataSeries, Storage.Symbol ChartSymbol, int fLen, string predictor, bool bProgress)
        {
            BestStrategy bestStrategy = new BestStrategy();

            string[] Algorithms = Global.SFCore.Algorithms.PredictorNames();
            for (int i = 0; i < Algorithms.Length; i++)
			{
                if(Algorithms[i] != "History Prophet")
                {
                    string sMessage = "Evaluating algorithm: " + Algorithms[i];
                    int iProgress = 100 * i / Algorithms.Length;
                    if(bProgress) Global.ShowProgress(sMessage, iProgress);

                    System.Windows.Forms.Application.DoEvents();

                    BestStrategy bestStr = Expert.BestStrategyExpert(DataSeries, ChartSymbol, fLen, Algorithms[i], false);
                    if (bestStr.Performance > bestStrategy.Performance) 
                        bestStrategy = bestStr;
                }
            }

            foreach (TradeStrategy tStrategy in Global.SFCore.TradeScripts.Items)
            {
            }

            if (bProgress) Global.ShowProgress("", -1);
            return bestStrategy;
        }
        
        /// <summary>
        /// Analyses each favourite symbol in turn and reports progress as the share of symbols
        /// done, so 3 of 12 gives 25; ids that resolve to null are skipped.
        /// </summary>
        public static bool Scan(bool bExpert)
        {
            int[] Categories = Global.SFCore.Storage.Portfolio.Favorites.Symbols();

            for(int ic = 0; ic < Categories.Length; ic++)
            {
                int iSym = Categories[ic];
                Symbol Sym = Global.SFCore.Storage.Portfolio.Symbol(iSym);
                if (Sym != null)
                {
                    string sMessage = "Calculating: " + Sym.Table;
                    int iProgress = 100 * ic / Categories.Length;
                    Global.ShowProgress(sMessage, iProgress);
                    Expert.AnalyseSymbol(Sym, false);
                }
            }
       

            Global.ShowProgress("", -1);
            return true;
        }

        /// <summary>
        /// Loads the symbol's bars, runs BestStrategy with a one-step forecast and saves the
        /// outcome on the symbol. Returns false only for a null symbol or a null bar table;
        /// exceptions are logged and still yield true.
        /// </summary>
        public static bool AnalyseSymbol(Symbol Sym, bool bExpert)
        {
            if (Sym == null) return false;

            string sServer = Sym.Server;
            string sDatabase = Sym.Database;
            string sTable = Sym.Table;
            int    iPeriod = Sym.Period;
            int    iHistory = Sym.HistoryLength;

            try
            {
                // A period of zero or less is replaced by Global.Period for the same server,
                // database and table.
                if(iPeriod <= 0)
                    iPeriod = Global.Period(sServer, sDatabase, sTable);

                CynoNo.Core.Bars Bars = new CynoNo.Core.Bars(sServer, sDatabase, sTable, iPeriod);
                System.Data.DataTable DataSeries = Bars.Table();
                if (DataSeries == null) return false;

                string sExpert = Sym.Expert;

                BestStrategy best = Expert.BestStrategy(DataSeries, Sym, 1, null, false);
                // Length must be set before the price lookup below, which uses it for the index of
                // the last row.
                Sym.Length = DataSeries.Rows.Count;
                Sym.ForecastLength = 1;
                Sym.Date = Bars.LastBarTime();
                if (DataSeries.Columns.Count > 1)
                    Sym.Column = DataSeries.Columns[1].ColumnName;
                if (DataSeries.Columns.Contains(Sym.Column))
                    Sym.Price = (double)DataSeries.Rows[Sym.Length - 1][Sym.Column];
                Sym.Expert = best.Algorithm;
                Sym.Forecast = System.Math.Round(best.Forecast, 2);
                Sym.Strategy.Name = best.Strategy;
                // Performance is scaled by 100 and rounded to two places, so 0.05372 becomes 5.37.
                Sym.Profit = System.Math.Round(best.Performance * 100, 2);
                Sym.LastSignal = best.Advise;
                // Change is the rounded forecast minus the last price; a forecast of exactly 0
                // gives a change of 0 rather than minus the price.
                if (Sym.Forecast != 0)
                    Sym.Change = System.Math.Round(Sym.Forecast - Sym.Price, 2);
                else
                    Sym.Change = 0;

                Sym.Save();
            }
            catch (Exception e) { CynoNo.Util.Debug.Log(e); }
            

            return true;
        }


    } // class
} // namespace
