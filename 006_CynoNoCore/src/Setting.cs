namespace CynoNo.Core
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// solver setting
    /// </summary>
    public struct Setting
    {
        public int ID; /*!< unique ID (internal to solver) */

        public int Type; /*!< setting type - enum*/

        public int Length; /*!< for string and value lists settings only - support only strings at this time*/

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Name; /*!< friendly name - used as a key (label) in setting .ini file, in setting dialog table and anywhere else*/

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Label; /*!< friendly label shown on the setting dialog, legend, etc. - if the setting representation is hard to comprehend, use Hint string to help explain it */

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Minimum; /*!< ignored if contains no value or only whitespaces - if contains a value for any of the strings, the lower limit - depends on the Type*/

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Maximum; /*!< ignored if contains no value or only whitespaces - if contains a value for any of the strings, the upper limit - depends on the Type*/

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Default; /*!< default value if setting has missing setting it's set in the Explorer (setting is either completely missing from .ini file, or contains whitespaces only, or the host application crashed and the .ini file doesn't contain proper settings or the settings file no longer exists) */

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Format;/*!< value string format - e.g., "#0.00, "dd-MM-yyyy, @"%I:%M:%S %p" */ 

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string Hint;/*!< helpful information on how the value will be used for the end user experience*/

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8192)]
        public string ValueList; /*!< for string and value list settings only - comma-delimited list of strings for the value list */

        public int Visible;/*!< visibility - not used yet - forces the host application to hide this setting from its setting UI*/

        public int ReadOnly; /*!< not used yet - forces the host application to keep this UI control disabled for user input */

        public int Group; /*!< not used yet - future versions of the host application will use it to group settings in the setting dialog */

        public int Level; /*!< not used yet - architecture will change and it will completely rely on setting process */
    }
}
