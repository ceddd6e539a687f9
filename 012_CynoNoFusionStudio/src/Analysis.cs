/*
 * Static helpers that drive CynoNo.Core.Solver and Core.Forecast for a stored Symbol, where each
 * solver is first initialised from the symbol's server, database, table and period. SyncAlgoList
 * and UpdateSettings push the symbol's stored algorithms, expert, strategy and settings into a
 * solver the caller supplies. SyncAlgoList adds and removes solver entries, while UpdateSettings
 * only rewrites settings. AddAlgorithmForSymbol and SetIndicatorsForSymbol work the other way,
 * editing the symbol's own algorithm list from the algorithm catalogue and saving it. Test and
 * Correlation align two series on their trailing values before computing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DevExpress.Utils;

using CynoNo.Core;

using CynoNo.Util;

using CynoNo.Fusion.Studio.Storage;
using Algorithm = CynoNo.Fusion.Studio.Storage.Algorithm;


namespace CynoNo.Fusion.Studio
{
    public class Analysis
    {

        /// <summary>
        /// Starts the solver's expert search and polls its status every 500 ms, pumping Windows
        /// messages between polls. When bProgress is set, it also shows the solver's message with
        /// its progress scaled to 0–100. Algorithm and Strategy are filled only when polling ends
        /// in Completed; any other final status returns the BestStrategy exactly as it was created.
        /// </summary>
        public static BestStrategy BestStrategy(Symbol Symbol, bool bProgress)
        {
            BestStrategy allres = new BestStrategy();

            CynoNo.Core.Solver s = new CynoNo.Core.Solver();

            s.Init(Symbol.Server, Symbol.Database, Symbol.Table, Symbol.Period);
            s.StartExpert();
            // The status is read once before the loop, so a run that is no longer Calculating
            // skips polling entirely.
            CalcStatus sta = s.Status();

            while (sta == CalcStatus.Calculating)
            {
                string sMsg = s.Message();
                // Progress is treated as a fraction and truncated, e.g. 0.427 scales to 42.7 and
                // becomes 42.
                int nProgress = (int)(100 * s.Progress());

                if (bProgress)
                    Global.ShowProgress(sMsg, nProgress);

                // The loop runs on the caller's thread, so DoEvents lets the form process pending
                // messages while waiting.
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(500);

                sta = s.Status();
            }

            if (sta == CalcStatus.Completed)
                s.ExpertResults(ref allres.Algorithm, ref allres.Strategy);

            // An empty message with -1 is the same closing call Scan makes after its loop.
            if (bProgress)
                Global.ShowProgress("", -1);

            s = null;

            return allres;
        }

        /// <summary>
        /// Runs a full Calculate on a fresh solver for each favourite symbol id in turn, skipping
        /// ids with no stored Symbol, and returns true.
        /// </summary>
        public static bool Scan(bool bExpert)
        {
            int[] symbols = Global.SFCore.Storage.Portfolio.Favorites.Symbols();

            for (int i = 0; i < symbols.Length; i++)
            {
                int sym_id = symbols[i];

                Symbol symbolObj = Global.SFCore.Storage.Portfolio.Symbol(sym_id);
                if (symbolObj == null) continue;

                string sMsg = "Calculating: " + symbolObj.Table;
                // Multiplying before dividing keeps small ratios from truncating to zero. With 4
                // favourites the steps show 0, 25, 50 and 75; with 7, i = 2 gives 200 / 7 = 28.
                int pos = 100 * i / symbols.Length;
                Global.ShowProgress(sMsg, pos);

                CynoNo.Core.Solver s = new CynoNo.Core.Solver();
                s.Init(symbolObj.Server, symbolObj.Database, symbolObj.Table, symbolObj.Period);
                s.Calculate();
            }

            Global.ShowProgress("", -1);

            return true;
        }

        /// <summary>
        /// Builds a solver for the symbol and returns its back-test report. A null symbol returns
        /// null without creating a solver.
        /// </summary>
        public static TradeReport BackTest(Symbol Sym)
        {
            if (Sym == null) return null;

            CynoNo.Core.Solver solver = new CynoNo.Core.Solver();
            solver.Init(Sym.Server, Sym.Database, Sym.Table, Sym.Period);

            return solver.BackTest();
        }

        /// <summary>
        /// Runs Core.Forecast.Calculate on the series with algorithm sAlg and length fLen and
        /// returns only the table output, discarding the forecast table, error and message. A null
        /// series, a null name or fewer than three rows gives null. The boolean result of Calculate
        /// is not read, so table stays null unless Calculate assigns it.
        /// </summary>
        public static System.Data.DataTable Indicator(System.Data.DataTable DataSeries, string sAlg, int fLen)
        {
            if (DataSeries == null) return null;
            if (DataSeries.Rows.Count < 3) return null;

            if (sAlg == null) return null;
            
            string sError = "", sMsg = "";
            DataTable table = null;
            DataTable forecast = null;

            Core.Forecast.Calculate(false, sAlg, fLen, DataSeries, ref table, ref forecast, ref sError, ref sMsg);

            return table;
        }


        /// <summary>
        /// Runs sAlg through the array form of Core.Forecast.Calculate, with xt wrapped as a
        /// one-element jagged array and yt passed by reference. Both series are first trimmed to
        /// their shared trailing length. The result is value[0], or 0.0 when an array is null, the
        /// name is empty, the calculation reports failure or returns no array. An exception while
        /// reading value[0] is logged and 0.0 is returned.
        /// </summary>
        public static double Test(string sAlg, double[] x, double[] y)
        {
            if (x == null || y == null) return 0.0;

            if (sAlg == null || sAlg.Length == 0) return 0.0;

            int lenx = x.Length;
            int leny = y.Length;
            // Series are aligned at their ends. With x of length 10 and y of length 7, n = 7, offx
            // = 3 and offy = 0, so x[3..9] pairs with y[0..6].
            int n = System.Math.Min(lenx, leny);
            int offx = lenx - n;
            int offy = leny - n;

            double[] xt = new double[n];
            double[] yt = new double[n];

            for (int i = 0; i < n; i++)
                xt[i] = x[i + offx];
            for (int i = 0; i < n; i++)
                yt[i] = y[i + offy];

            double res = 0.0;

            string sError = "", sMsg = "";
            double[] value = null;

            // Here the first flag is true and no DataTable is passed, unlike the call in
            // Indicator; the window length is 0.
            bool bOk = Core.Forecast.Calculate(true, sAlg, 0, null, new double[][] { xt }, ref yt, ref value, ref sError, ref sMsg);

            if (bOk && value != null)
                try { res = value[0]; }
                catch (Exception e) { Debug.Log(e); }

            return res;
        }

        /// <summary>
        /// Returns the absolute correlation of the two series after the same end-alignment as Test,
        /// so only its magnitude is kept. Either array being null gives 0.0; two empty arrays still
        /// reach CynoNo.Util.Math.Correlation with n = 0.
        /// </summary>
        public static double Correlation(double[] x, double[] y)
        {
            double cx = 0.0;
            if (x != null && y != null)
            {
                int lenx = x.Length;
                int leny = y.Length;
                int n = System.Math.Min(lenx, leny);
                int offx = lenx - n;
                int offy = leny - n;

                double[] xt = new double[n];
                double[] yt = new double[n];

                for (int i = 0; i < n; i++)
                    xt[i] = x[i + offx];
                for (int i = 0; i < n; i++)
                    yt[i] = y[i + offy];

                cx = CynoNo.Util.Math.Correlation(xt, yt);
                cx = System.Math.Abs(cx);
            }
            return cx;
        }

        /// <summary>
        /// Re-initialises the solver for the symbol, then reconciles the two. Indicators the symbol
        /// lists but the solver lacks are added with their stored settings, solver indicators
        /// absent from the symbol are removed, and the predictor and strategy are replaced when
        /// their names differ. Returns true if any of these set the flag, and in that case
        /// initialises the solver once more from the same source.
        /// </summary>
        public static bool SyncAlgoList(Symbol Sym, CynoNo.Core.Solver Indicators)
        {

            string server = Sym.Server;
            string dbase = Sym.Database;
            string table = Sym.Table;
            int period = Sym.Period;

            Indicators.Init(server, dbase, table, period);

            // Synchronize the imaginary Object list with the list of Indicators for the symbol.
            bool result = false;

            // Snapshot of the solver's names taken before any additions; the add test below checks
            // against this copy.
            List<string> allIndNames = new List<string>(Indicators.IndicatorNames);

            foreach (Algorithm o in Sym.Algorithms)
            {
                if (!allIndNames.Contains(o.Name))
                {
                    // Add the new Indicator to the list.
                    int newInd = Indicators.Add(o.Name);
                    foreach (KeyValuePair<string, string> kp in o.SettingValues)
                    {
                        // Settings are applied only when Add returns a positive id.
                        if (newInd > 0)
                            Indicators.SetSetting(newInd, kp.Key, kp.Value);
                    }
                    result = true;
                }
            }

            // Figure out which Indicators need to be gone.
            int[] allInd = Indicators.Indicators;
            string[] indNames = Indicators.IndicatorNames;
            // Ids and names are read as parallel arrays. If their lengths differ, the removal,
            // predictor and strategy steps are all skipped and only the result of the additions is
            // returned.
            if (allInd.Length != indNames.Length) return result;

            // Ids are collected first and removed afterwards, so nothing is removed while the
            // arrays are still being scanned.
            List<int> indRem = new List<int>();

            for (int i = 0; i < allIndNames.Count; i++)
            {
                // See if the Indicator object exists...
                bool bExists = false;
                foreach (Algorithm o in Sym.Algorithms)
                {
                    if (o.Name == indNames[i])
                    {
                        bExists = true;
                        break;
                    }
                }

                if (!bExists)
                    // Indicator exists in IndicatorList but not in the Object list, add to remove.
                    indRem.Add(allInd[i]);
            }

            // Conduct removal.
            foreach (int k in indRem)
            {
                Indicators.Remove(k);
                result = true;
            }

            // Match predictor.

            int[] predIn;

            // When the symbol's expert differs from the solver's predictor, every current
            // predictor is removed. A new one is added only for a non-blank name other than
            // "[None]", and the flag is set only if that add returns a positive id.
            if (Sym.Expert != Indicators.PredictorName)
            {
                predIn = Indicators.Predictors;
                foreach (int k in predIn)
                {
                    Indicators.Remove(k);
                }
                if (!String.IsNullOrWhiteSpace(Sym.Expert) && Sym.Expert != "[None]")
                {
                    int pi = Indicators.Add(Sym.Expert);
                    foreach (KeyValuePair<string, string> kp in Sym.ExpertAdviser.SettingValues)
                    {
                        if (pi > 0)
                            Indicators.SetSetting(pi, kp.Key, kp.Value);
                    }
                    if (pi > 0)
                        result = true;
                }
            }

            // Match strategy.

            string sStrategyAlgorithm = Sym.Strategy != null ? Sym.Strategy.Name : null;

            // A strategy whose name matches a stored trade script is loaded under the algorithm
            // name "Trade Script". The comparison with StrategyName therefore uses that name, not
            // the script's own name.
            if (Sym.Strategy != null && StrategyIsTradeScript(Sym.Strategy.Name))
                sStrategyAlgorithm = "Trade Script";

            // A null strategy leaves the solver's strategies untouched. Otherwise any name
            // mismatch removes all existing strategies before a replacement is added.
            if (Sym.Strategy != null && sStrategyAlgorithm != Indicators.StrategyName)
            {
                int[] strats = Indicators.Strategies;
                foreach (int k in strats)
                {
                    Indicators.Remove(k);
                }
                if (!String.IsNullOrWhiteSpace(Sym.Strategy.Name) && Sym.Strategy.Name != "[None]")
                {
                    int si = Indicators.Add(sStrategyAlgorithm);

                    if (StrategyIsTradeScript(Sym.Strategy.Name))
                    {
                        // The four script texts of the named trade strategy are copied into the
                        // new solver strategy; UpdateSettings rewrites the same four settings.
                        TradeStrategy s = Global.SFCore.TradeScripts.Item(Sym.Strategy.Name);
                        if (s != null)
                        {
                            Indicators.SetSetting(si, "BuyScript", s.BuyScript.Script);
                            Indicators.SetSetting(si, "SellScript", s.SellScript.Script);
                            Indicators.SetSetting(si, "ExitLongScript", s.ExitLongScript.Script);
                            Indicators.SetSetting(si, "ExitShortScript", s.ExitShortScript.Script);
                        }
                    }

                    result = true;
                }

            }

            if (result)
                Indicators.Init(server, dbase, table, period);

            return result;
        }

        /// <summary>
        /// Copies stored setting values from the symbol onto the solver's existing algorithms by
        /// matching names. It then pushes the strategy's thresholds, tolerances, commissions,
        /// slippage and quantity to every solver strategy, without adding or removing anything.
        /// Returns false only when the id and name arrays differ in length; unmatched names and
        /// non-positive ids are skipped.
        /// </summary>
        public static bool UpdateSettings(Symbol Sym, CynoNo.Core.Solver Indicators)
        {
            int[] ind = Indicators.Algorithms;
            string[] indNames = Indicators.AlgorithmNames;
            if (ind.Length != indNames.Length) return false;

            for (int i = 0; i < ind.Length; i++)
            {
                int id = ind[i];
                Algorithm l = Sym.Algorithm(indNames[i]);

                if (id > 0 && l != null)
                {
                    // Apply from Symbol to Setting
                    foreach (KeyValuePair<string, string> kp in l.SettingValues)
                    {
                        Indicators.SetSetting(id, kp.Key, kp.Value);
                    }
                }
            }

            // Match strategy. Do not actually change the strategy, only apply the parameters.

            if (Sym.Strategy != null && Sym.Strategy.Name != "[None]")
            {
                int[] strats = Indicators.Strategies;
                foreach (int k in strats)
                {
                    // Numbers reach the solver as strings produced by ToString() under the current
                    // culture.
                    Indicators.SetSetting(k, "EntryPriceThreshold", Sym.Strategy.EntryPriceThreshold.ToString());
                    Indicators.SetSetting(k, "ExitPriceThreshold", Sym.Strategy.ExitPriceThreshold.ToString());
                    Indicators.SetSetting(k, "EntryToleranceValue", Sym.Strategy.EntryToleranceValue.ToString());
                    Indicators.SetSetting(k, "ExitToleranceValue", Sym.Strategy.ExitToleranceValue.ToString());
                    Indicators.SetSetting(k, "EntryComissionValue", Sym.Strategy.EntryComissionValue.ToString());
                    Indicators.SetSetting(k, "ExitComissionValue", Sym.Strategy.ExitComissionValue.ToString());
                    Indicators.SetSetting(k, "EntrySlippageValue", Sym.Strategy.EntrySlippageValue.ToString());
                    Indicators.SetSetting(k, "ExitSlippageValue", Sym.Strategy.ExitSlippageValue.ToString());
                    // The solver setting is named TradeVolume, while the symbol stores the value
                    // as Quantity.
                    Indicators.SetSetting(k, "TradeVolume", Sym.Strategy.Quantity.ToString());
                }

                string sStrategyAlgorithm = Sym.Strategy.Name;

                // Script texts go only to the first solver strategy, and only when the solver has
                // at least one.
                if (StrategyIsTradeScript(sStrategyAlgorithm) && strats.Length > 0)
                {
                    int si = strats[0];
                    TradeStrategy s = Global.SFCore.TradeScripts.Item(Sym.Strategy.Name);
                    if (s != null)
                    {
                        Indicators.SetSetting(si, "BuyScript", s.BuyScript.Script);
                        Indicators.SetSetting(si, "SellScript", s.SellScript.Script);
                        Indicators.SetSetting(si, "ExitLongScript", s.ExitLongScript.Script);
                        Indicators.SetSetting(si, "ExitShortScript", s.ExitShortScript.Script);
                    }
                }


            }

            return true;
        }

        /// <summary>
        /// Fetches all trade-script names on every call and checks for an exact, case-sensitive
        /// match using List.Contains.
        /// </summary>
        public static bool StrategyIsTradeScript(string sStrategyName)
        {
            List<string> allScriptNames = new List<string>(Global.SFCore.TradeScripts.Names());
            if (allScriptNames.Contains(sStrategyName))
                return true;

            return false;
        }

        /// <summary>
        /// Adds a catalogue algorithm to the symbol, seeded with the catalogue's default settings
        /// and line styles, assigns the given window and saves the symbol. Returns null for a null
        /// symbol, a blank name, a name the symbol already holds in any window, or when the
        /// symbol's add method returns null.
        /// </summary>
        public static Algorithm AddAlgorithmForSymbol(Symbol Sym, string sAlgName, int window)
        {
            if (Sym == null || String.IsNullOrWhiteSpace(sAlgName)) return null;

            for (int i = 0; i < Sym.Algorithms.Count; i++)
            {
                if (sAlgName == Sym.Algorithms[i].Name) return null;
            }

            CynoNo.Core.Algorithm p = Global.SFCore.Algorithms.AlgorithmProperties(sAlgName);

            Algorithm a = null;

            // Line studies and other algorithm types are stored through different Symbol methods.
            if (p.Type == AlgorithmCode.LineStudy)
            {
                a = Sym.AddLineStudy(p.Name);
            }
            else
            {
                a = Sym.AddAlgorithm(p.Name);
            }

            if (a == null)
                return null;

            foreach (AlgorithmSetting s in p.Settings)
            {
                a.AddSetting(s.Name, s.DefaultValue);
            }

            foreach (LineProperties l in p.Lines)
            {
                // The colour is stored as a packed ARGB int and the style enum as its integer
                // value.
                int nCol = l.Color.ToArgb();
                int nStyle = (int)l.Style;
                a.AddLine(l.Name, nCol, l.Thickness, nStyle);
            }

            a.Window = window;
            Sym.Save();

            return a;
        }

        /// <summary>
        /// Makes the symbol's algorithms in one window match Names. Names that FilterNames reports
        /// and that are not yet in that window are added, and names in that window but missing from
        /// Names are removed, before a final save. Only algorithms in the given window are listed
        /// for removal. A name already held in another window is not added, because
        /// AddAlgorithmForSymbol rejects it. Returns true.
        /// </summary>
        public static bool SetIndicatorsForSymbol(Symbol Sym, int window, List<string> Names)
        {
            // Synchronize the symbol object list with the given list.
            List<string> allNames = new List<string>();
            string[] availableAlgos = Global.SFCore.Algorithms.FilterNames();
            foreach (string s in availableAlgos)
                allNames.Add(s);

            List<string> allSymNames = new List<string>();

            foreach (Algorithm a in Sym.Algorithms)
            {
                if (a.Window == window)
                    allSymNames.Add(a.Name);
            }

            // Add the missing Algorithm objects.
            foreach (string n in Names)
            {
                // Names that FilterNames does not report are ignored.
                if (allNames.Contains(n) && !allSymNames.Contains(n))
                    AddAlgorithmForSymbol(Sym, n, window);
            }

            // Remove unnecessary Algorithm objects.
            foreach (string n in allSymNames)
            {
                if (!Names.Contains(n))
                    Sym.RemoveAlgorithm(n);
            }

            // Each add has already saved the symbol; this save also covers the removals.
            Sym.Save();

            return true;
        }
    }
}
