namespace CynoNo.Core
{
    /// <summary>
    /// Parameter type is explained here.
    /// </summary>
    public enum SettingType : int
    {
        String = 0, /*!< string data (fully supported) */
        Integer = 1, /*!< integer data (fully supported) */
        Double = 2, /*!< double data (fully supported) */
        Boolean = 3, /*!< boolean data (fully supported) */
        TimeStamp = 4, /*!< not used (fully supported) */
        ValueList = 5, /*!< value list (fully supported) - comma-delimited list in the ValueList property */
    }
}
