/*
 * Keeps a registry of market studies keyed by name, plus name lists grouped by kind. Load must run
 * before any other member, because the lists and dictionary are only created there, and before
 * that every accessor would dereference a null field. Load first builds the dictionary with the
 * built-in overlay studies, then asks the native library for solver names and adds each one, with
 * its settings and lines, to the dictionary and lists. Built-in studies go only into the
 * dictionary, so the name lists hold natively loaded entries alone.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CynoNo.Core
{
    /// <summary>
    /// List of all registered market studies.
    /// </summary>
    public class Algorithms
    {
        /// <summary>
        /// Every study, built-in or native, keyed by its Name with the default case-sensitive
        /// comparer; created by LoadIntrinsic.
        /// </summary>
        private Dictionary<string, Algorithm> pAlgorithms;
        /// <summary>
        /// Every native name, including scripts without metadata; built-in studies are not listed
        /// here.
        /// </summary>
        private List<string> pAllAlgs;
        /// <summary>
        /// The four kind lists below are filled from the native type code in LoadNative; a name
        /// appears in at most one of them.
        /// </summary>
        private List<string> pPredictors;
        private List<string> pStrategies;
        private List<string> pFilters;
        private List<string> pTests;

        /// <summary>
        /// Returns a string list of all known algorithm names.
        /// </summary>
        /// <returns>List of all known algorithms.</returns>
        public string[] AlgorithmNames()
        {
            // ToArray hands back a copy, so callers cannot change the registry through the
            // returned array.
            return pAllAlgs.ToArray();
        }

        /// <summary>
        /// Returns a string list of all known predictor study names.
        /// </summary>
        /// <returns>List of all known predictors.</returns>
        public string[] PredictorNames()
        {
            return pPredictors.ToArray();
        }

        /// <summary>
        /// Returns a string list of all known trade strategy study names.
        /// </summary>
        /// <returns>List of all known strategies.</returns>
        public string[] StrategyNames()
        {
            return pStrategies.ToArray();
        }

        /// <summary>
        /// Returns a string list of all known data filter names.
        /// </summary>
        /// <returns>List of all known filters.</returns>
        public string[] FilterNames()
        {
            return pFilters.ToArray();
        }

        /// <summary>
        /// Returns a string list of all known report algorithms.
        /// </summary>
        /// <returns>List of all known tests.</returns>
        public string[] TestNames()
        {
            return pTests.ToArray();
        }

        /// <summary>
        /// A extended data object which defines an analytic plugin.  This object instance is used
        /// to automatically build Study Properties dialogs and GUI chart controls.
        /// </summary>
        /// <param name="name">Case sensitive name of the algorithm or script.  Returns null if the specified item is unrecognized.</param>
        /// <returns>Plugin properties, or null if name is not found.</returns>
        public Algorithm AlgorithmProperties(string name)
        {
            // A null name makes Dictionary.ContainsKey throw rather than return null.
            if (pAlgorithms.ContainsKey(name))
                return pAlgorithms[name];

            return null;
        }
        
        /// <summary>
        /// Loads all built-in, intrinsic algorithms.
        /// Also calls LoadNative().
        /// </summary>
        public bool Load()
        {
            // Load replaces every list, and LoadIntrinsic replaces the dictionary, so a second
            // call rebuilds the registry from scratch.
            pAllAlgs = new List<string>();
            pPredictors = new List<string>();
            pStrategies = new List<string>();
            pFilters = new List<string>();
            pTests = new List<string>();
            LoadIntrinsic();
            // The built-in studies stay loaded even when the native step reports false.
            return LoadNative();
        }

        private bool LoadNative()
        {
            // The native call writes newline-separated names into this buffer of up to 32767
            // characters.
            int BufferSize = 32767;
            System.Text.StringBuilder list = new System.Text.StringBuilder(BufferSize);
            int cc = Native.EESolverList(0, list, BufferSize);
            // A count of zero or less ends native loading with false, leaving only the built-in
            // studies registered.
            if (cc <= 0)
                return false;

            string[] names = list.ToString().Split('\n');
            foreach (string name in names)
            {
                // Splitting on newlines yields empty entries, for example after a trailing
                // newline, so blank names are dropped here.
                if (string.IsNullOrWhiteSpace(name))
                    continue;

                // The first definition wins, including a built-in study with the same name.
                if (pAlgorithms.ContainsKey(name))
                {
                    CynoNo.Util.Debug.Log($"Duplicate algorithm detected: \"{name}\". Second definition skipped.");
                    continue;
                }

                Properties info = new Properties();
                cc = Native.EEGetSolverProperties(name, ref info);
                // Any result other than 1 falls back to a bare entry that is listed in pAllAlgs
                // but in no kind list.
                if (cc != 1)
                {
                    // This is a UDS script with no metadata.
                    Algorithm simple = SimpleAlgorithm(name);
                    pAllAlgs.Add(name);
                    pAlgorithms.Add(simple.Name, simple);
                    continue;
                }

                // Native plugin
                Algorithm alg = new
                    Algorithm(AlgorithmCode.Native,
                              AlgorithmWindow.Any,
                              info.Name,
                              info.Formula,
                              info.Description);

                // A setting whose info call does not return 1 is skipped, so the study can end up
                // with fewer settings than NumSettings.
                for (int ndx = 0; ndx < info.NumSettings; ndx++)
                {
                    Setting s = new Setting();
                    cc = Native.EEGetSolverSettingInfo(name, ndx, ref s);
                    if (cc != 1)
                        continue;

                    // Only the value 1 counts as true; any other number is false.
                    bool visible = s.Visible == 1 ? true : false;
                    bool readonly_ = s.ReadOnly == 1 ? true : false;
                    // An empty list string still splits into one empty element, so such a setting
                    // gets a one-item value list.
                    string[] values = s.ValueList.Split('\n');

                    // The native type code is cast straight to SettingType without range checking.
                    alg.AddSetting(s.Name, (SettingType)s.Type, s.Default, values,
                                   s.Minimum, s.Maximum, s.Hint, readonly_, visible);
                }

                for (int ndx = 0; ndx < info.NumLines; ndx++)
                {
                    Line l = new Line();
                    cc = Native.EEGetSolverLineInfo(name, ndx, ref l);
                    if (cc != 1)
                        continue;

                    // A colour of 0 is treated as unset and becomes Color.Empty, so the chart can
                    // pick a neighbouring colour; any other value is read as a 32-bit ARGB number.
                    Color c = Color.Empty;
                    if (l.Color != 0)
                        c = Color.FromArgb(l.Color);
                    LineStyle style = (LineStyle)l.Style;

                    // Native lines are added without a panel name, so their Panel is null.
                    alg.AddLine(l.Name, c, l.Thickness, style);
                }

                // Record the type of algorithm is a quick-access list type
                pAllAlgs.Add(name);
                // A type code outside these four cases leaves the name only in pAllAlgs.
                switch (info.Type)
                {
                    case (int)AlgorithmCode.Filter: pFilters.Add(name); break;
                    case (int)AlgorithmCode.Predictor: pPredictors.Add(name); break;
                    case (int)AlgorithmCode.Strategy: pStrategies.Add(name); break;
                    case (int)AlgorithmCode.Test: pTests.Add(name); break;
                };

                // Inset the main algorithm definition.
                pAlgorithms.Add(alg.Name, alg);
            }

            // True is returned even when every name was skipped.
            return true;
        }

        private Algorithm SimpleAlgorithm(string name)
        {
            // A script with no metadata gets no settings and one line named after the script
            // itself.
            Algorithm alg = new Algorithm(AlgorithmCode.Native, AlgorithmWindow.Any, name, "", "");
            alg.AddLine(name);
            return alg;
        }

        private void LoadIntrinsic()
        {
            // The dictionary is created here, so this method has to run before LoadNative uses it.
            pAlgorithms = new Dictionary<string, Algorithm>();
            // One array is shared by the four moving average studies; each AlgorithmSetting copies
            // it into its own list, so the studies do not share list state.
            string[] overlays = new string[3] {
                    "Moving Average",
                    "Envelope",
                    "Moving Average and Envelope" };

            // The four moving average studies are defined identically except for their names: a
            // period defaulting to 10, a line type chosen from the overlay names, and two lines.
            Algorithm alg = new Algorithm(AlgorithmCode.Intrinsic, AlgorithmWindow.Overlay,
                                          "Simple Moving Average Study");
            alg.AddSetting("Period", SettingType.Integer, "10");
            alg.AddSetting("Line Type", SettingType.ValueList, "Moving Average", overlays);
            alg.AddLine("Moving Average");
            alg.AddLine("Envelope");
            pAlgorithms.Add(alg.Name, alg);

            alg = new Algorithm(AlgorithmCode.Intrinsic, AlgorithmWindow.Overlay,
                                "Exponential Moving Average Study");
            alg.AddSetting("Period", SettingType.Integer, "10");
            alg.AddSetting("Line Type", SettingType.ValueList, "Moving Average", overlays);
            alg.AddLine("Moving Average");
            alg.AddLine("Envelope");
            pAlgorithms.Add(alg.Name, alg);

            alg = new Algorithm(AlgorithmCode.Intrinsic, AlgorithmWindow.Overlay,
                                "Weighted Moving Average Study");
            alg.AddSetting("Period", SettingType.Integer, "10");
            alg.AddSetting("Line Type", SettingType.ValueList, "Moving Average", overlays);
            alg.AddLine("Moving Average");
            alg.AddLine("Envelope");
            pAlgorithms.Add(alg.Name, alg);

            alg = new Algorithm(AlgorithmCode.Intrinsic, AlgorithmWindow.Overlay,
                                "Triangular Moving Average Study");
            alg.AddSetting("Period", SettingType.Integer, "10");
            alg.AddSetting("Line Type", SettingType.ValueList, "Moving Average", overlays);
            alg.AddLine("Moving Average");
            alg.AddLine("Envelope");
            pAlgorithms.Add(alg.Name, alg);

            // The regression line takes no settings, only its single line.
            alg = new Algorithm(AlgorithmCode.Intrinsic, 
                                AlgorithmWindow.Overlay, "Regression Line");
            alg.AddLine("Regression Line");
            pAlgorithms.Add(alg.Name, alg);

            alg = new Algorithm(AlgorithmCode.Intrinsic, 
                                AlgorithmWindow.Overlay, "Trend Line");
            // Drawing tools share a start point offset defaulting to 10 bars; Boolean defaults are
            // stored as the string "True".
            alg.AddSetting("Start Point Bar Offset", SettingType.Integer, "10");
            alg.AddSetting("Extrapolate to Infinity", SettingType.Boolean, "True");
            alg.AddLine("Trend Line");
            pAlgorithms.Add(alg.Name, alg);

            alg = new Algorithm(AlgorithmCode.Intrinsic, 
                                AlgorithmWindow.Overlay, "Fibonacci Arcs");
            alg.AddSetting("Start Point Bar Offset", SettingType.Integer, "10");
            alg.AddSetting("Level 23.6%", SettingType.Boolean, "True");
            alg.AddSetting("Level 76.4%", SettingType.Boolean, "True");
            alg.AddSetting("Level 100%", SettingType.Boolean, "True");
            alg.AddLine("Fibonacci Arcs");
            pAlgorithms.Add(alg.Name, alg);

            alg = new Algorithm(AlgorithmCode.Intrinsic,
                                AlgorithmWindow.Overlay, "Fibonacci Fans");
            alg.AddSetting("Start Point Bar Offset", SettingType.Integer, "10");
            alg.AddSetting("Level 0%", SettingType.Boolean, "True");
            alg.AddSetting("Level 23.6%", SettingType.Boolean, "True");
            alg.AddSetting("Level 76.4%", SettingType.Boolean, "True");
            alg.AddLine("Fibonacci Fans");
            pAlgorithms.Add(alg.Name, alg);

            alg = new Algorithm(AlgorithmCode.Intrinsic,
                                AlgorithmWindow.Overlay, "Fibonacci Retracement");
            alg.AddSetting("Start Point Bar Offset", SettingType.Integer, "10");
            alg.AddSetting("Level 23.6%", SettingType.Boolean, "True");
            alg.AddSetting("Level 76.4%", SettingType.Boolean, "True");
            alg.AddSetting("Additional Levels", SettingType.Boolean, "True");
            alg.AddLine("Fibonacci Retracement");
            pAlgorithms.Add(alg.Name, alg);
        }
    }
}
