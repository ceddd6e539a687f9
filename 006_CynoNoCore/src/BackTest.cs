namespace CynoNo.Core
{
    /// <summary>
    /// Back-test result is explained here.
    /// </summary>
    public struct BackTest
    {
        public double Profit; /*!< profit percentage or net earnings */
    }
}
