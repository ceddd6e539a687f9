using System.Collections.Generic;

namespace CynoNo.Core
{
    /// <summary>
    /// A parameter, input, or setting used by an <see cref="Algorithm"/>.
    /// </summary>
    public class AlgorithmSetting
    {
        /// <summary>
        /// Create an algorithm setting.
        /// </summary>
        /// <param name="name">The name of this setting.  Displayed on the Study Properties dialog.</param>
        /// <param name="type">The data type of this setting.</param>
        /// <param name="defaultValue">The default value (or setting data) in string form.</param>
        /// <param name="valueList">Only for <see cref="SettingType.ValueList"/>, gives the list of allowed values.</param>
        /// <param name="minimum">minimum allowed value (other than "").</param>
        /// <param name="maximum">maximum allowed value (other than "").</param>
        /// <param name="hint">A brief description of this setting for GUI tooltips.</param>
        /// <param name="readOnly">If true, the setting is displayed only and cannot be changed by the user.</param>
        /// <param name="Visible">If false, the setting is not displayed to the user.</param>
        public AlgorithmSetting(string          name,
                                SettingType     type         = SettingType.String,
                                string          defaultValue = "",
                                IEnumerable<string> valueList = null,
                                string          minimum      = "",
                                string          maximum      = "",
                                string          hint         = "",
                                bool            readOnly     = false,
                                bool            Visible      = true)
        {
            sName = name;
            eType = type;
            sValue = defaultValue;
            sDefaultValue = defaultValue;
            sMinimum = minimum;
            sMaximum = maximum;
            sHint = hint;
            bReadOnly = readOnly;
            bVisible = Visible;

            if (valueList != null)
                pValueList = new List<string>(valueList);
            else
                pValueList = new List<string>();
        }

        private string      sName;
        private string      sValue;
        private SettingType eType;
        private string      sDefaultValue;
        private string      sMinimum;
        private string      sMaximum;
        private string      sHint;
        private bool        bReadOnly;
        private bool        bVisible;
        private List<string> pValueList;

        /// <summary>
        /// The name of this setting.  Displayed on the Study Properties dialog.
        /// </summary>
        public string Name
        {
            get { return sName; }
        }

        /// <summary>
        /// The data type of this setting.  Use <see cref="Value"/> to get the
        /// converted data.
        /// </summary>
        public SettingType Type
        {
            get { return eType; }
        }

        /// <summary>
        /// The default Value of this setting in string form.
        /// </summary>
        public string DefaultValue
        {
            get { return sDefaultValue; }
        }

        /// <summary>
        /// Optional minimum value for this setting.
        /// </summary>
        public string Minimum
        {
            get { return sMinimum; }
        }

        /// <summary>
        /// Optional maximum value for this setting.
        /// </summary>
        public string Maximum
        {
            get { return sMaximum; }
        }

        /// <summary>
        /// A brief description of this setting for GUI tooltips.
        /// </summary>
        public string Hint
        {
            get { return sHint; }
        }

        /// <summary>
        /// If true, the user's Value for this setting has no effect on the algorithm.
        /// Configure a readonly setting for debugging or demonstration.
        /// </summary>
        public bool ReadOnly
        {
            get { return bReadOnly; }
        }

        /// <summary>
        /// If false, the setting is not displayed to the user.  For algorithms like UDS scripts,
        /// this only affects GUIs that interpret the results of <see cref="Algorithms.AlgorithmProperties"/>.
        /// </summary>
        public bool Visible
        {
            get { return bVisible; }
        }

        /// <summary>
        /// Only for type <see cref="SettingType.ValueList"/>, this is the
        /// list of allowed values for this parameter.
        /// </summary>
        public IList<string> ValueList
        {
            get { return pValueList.AsReadOnly(); }
        }
    }
}
