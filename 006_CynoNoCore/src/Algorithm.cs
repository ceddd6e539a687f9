using System.Collections.Generic;
using System.Drawing;

namespace CynoNo.Core
{
    /// <summary>
    /// Describes a standard market study algorithm.
    /// The properties in this object instance are used to automatically generate
    /// GUIs in the properties dialog for every study.
    /// </summary>
    public class Algorithm
    {
        private string      sName;
        private string      sFormula;
        private string      sDescription;
        private AlgorithmCode eType;
        private AlgorithmWindow eWindow;
        private List<AlgorithmSetting> pSettings;
        private List<LineProperties> pLines;

        /// <summary>
        /// Name of this algorithm.
        /// </summary>
        public string Name
        {
            get { return sName; }
        }

        /// <summary>
        /// Calculation formula in english.
        /// </summary>
        public string Formula
        {
            get { return sFormula; }
        }

        /// <summary>
        /// One or more descriptive sentences to help new users use this plugin.
        /// </summary>
        public string Description
        {
            get { return sDescription; }
        }

        /// <summary>
        /// Type of the plugin.  See <see cref="AlgorithmCode"/>.
        /// </summary>
        public AlgorithmCode Type
        {
            get { return eType; }
        }

        /// <summary>
        /// Whether or not the study displays its own sub-chart window.
        /// </summary>
        public AlgorithmWindow Window
        {
            get { return eWindow; }
        }

        /// <summary>
        /// List of all the inputs and parameters used by this algorithm.
        /// </summary>
        public IEnumerable<AlgorithmSetting> Settings
        {
            get
            {
                foreach (AlgorithmSetting s in pSettings)
                    yield return s;
            }
        }

        /// <summary>
        /// A list of line definitions (plots) produced by this plugin.
        /// </summary>
        public IEnumerable<LineProperties> Lines
        {
            get
            {
                foreach (LineProperties l in pLines)
                    yield return l;
            }
        }

        /// <summary>
        /// Create a new algorithm description object.
        /// </summary>
        /// <param name="type">Type of the algorithm.</param>
        /// <param name="window">Placement of charts produced by this algorithm.</param>
        /// <param name="name">Name of the algorithm.  This name is displayed in the user interface and a name cannot be reused by multiple plugins.</param>
        /// <param name="formula">Optional formula of the algorithm in natural language.</param>
        /// <param name="description">Optional description of algorithm to aid new users.</param>
        public Algorithm(AlgorithmCode type, AlgorithmWindow window,
                         string name, string formula = "", string description = "")
        {
            eType = type;
            eWindow = window;
            sName = name;
            sFormula = formula;
            sDescription = description;

            pSettings = new List<AlgorithmSetting>();
            pLines = new List<LineProperties>();
        }

        protected Algorithm()
        {
        }

        /// <summary>
        /// Returns a setting-info object for a specified setting
        /// </summary>
        /// <param name="name">Name of the setting to be retrieved</param>
        /// <returns>AlgorithmSetting instance, or null if name is not found</returns>
        public AlgorithmSetting Setting(string name)
        {
            foreach (AlgorithmSetting s in pSettings)
                if (s.Name == name)
                    return s;

            return null;
        }

        /// <summary>
        /// Returns a line-properties object for a specified line
        /// </summary>
        /// <param name="name">Name of the line to be retrieved</param>
        /// <returns>LineProperties instance, or null if name is not found</returns>
        public LineProperties Line(string name)
        {
            foreach (LineProperties l in pLines)
                if (l.Name == name)
                    return l;

            return null;
        }

        /// <summary>
        /// Add a setting to this algorithm.
        /// </summary>
        /// <param name="name">The name of the parameter or user input, displayed in GUIs.</param>
        /// <param name="type">The data type of the setting, see <see cref="SettingType"/> for allowed types.</param>
        /// <param name="defaultValue">The default value or data of the setting in string form.  This is interpreted based on the setting's type.</param>
        /// <param name="valueList">For ValueList type settings only, specify the list of allowed values.</param>
        /// <param name="minimum">Optional minimum value.  For numeric settings, the GUI will validate user inputs against the minimum setting.  This property should be left blank for non-numeric inputs.</param>
        /// <param name="maximum">Optional maximum value.  For numeric settings, the GUI will validate user inputs against the maximum setting.  This property should be left blank for non-numeric inputs.</param>
        /// <param name="hint">Optional short description of the setting.  Displayed in tooltips by GUIs.</param>
        /// <param name="readOnly">If true, GUIs will show the setting, but will not allow the user to change it.</param>
        /// <param name="Visible">If false, GUIs will not show the setting.  For the Study Properties dialog, this adds a column visibility checkbox.</param>
        public void AddSetting(string          name,
                               SettingType     type = SettingType.String,
                               string          defaultValue = "",
                               IEnumerable<string> valueList = null,
                               string          minimum      = "",
                               string          maximum      = "",
                               string          hint         = "",
                               bool            readOnly     = false,
                               bool            Visible      = true)
        {
            pSettings.Add(new AlgorithmSetting(name, type, defaultValue, valueList, minimum, maximum, hint, readOnly, Visible));
        }

        /// <summary>
        /// Adds a line to the list of lines to be plotted by default.
        /// </summary>
        /// <param name="name">The name of the data series produced by the algorithm.  For algorithms that produce or require multiple series, specify the <i>panel</i> argument.</param>
        /// <param name="color">The color of the plot line.  If not specified, the color of a neighboring plot will be used.</param>
        /// <param name="thickness">The thickness in pixels.  Defaults to 1.</param>
        /// <param name="style">Line or fill style.  Defaults to solid line.</param>
        public void AddLine(string                      name,
                            Color?                      color     = null,
                            int                         thickness = 1,
                            LineStyle                   style     = LineStyle.Solid)
        {
            pLines.Add(new LineProperties(name, null, color, thickness, style));
        }

        /// <summary>
        /// Adds a line to the list of lines to be plotted by default.
        /// </summary>
        /// <param name="name">The name of the data series produced by the algorithm.  For algorithms that produce or require multiple series, specify the <i>panel</i> argument.</param>
        /// <param name="panel">An optional name the algorithm will use to draw this line.</param>
        /// <param name="color">The color of the plot line.  If not specified, the color of a neighboring plot will be used.</param>
        /// <param name="thickness">The thickness in pixels.  Defaults to 1.</param>
        /// <param name="style">Line or fill style.  Defaults to solid line.</param>
        public void AddLine(string                      name,
                            string                      panel,
                            Color?                      color     = null,
                            int                         thickness = 1,
                            LineStyle                   style     = LineStyle.Solid)
        {
            pLines.Add(new LineProperties(name, panel, color, thickness, style));
        }
    }
}
