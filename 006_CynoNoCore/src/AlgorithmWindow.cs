namespace CynoNo.Core
{
    /// <summary>
    /// Designated window in which to display the indicator in the host application's chart
    /// </summary>
    public enum AlgorithmWindow : int
    {
        Any = 0,/*!< any window */
        Overlay = 1, /*!< the input series (price series) window, a.k.a., over baseline (main window of the chart)*/
        Oscillator = 2, /*!< over 0 (between 0 and 100 if possible), a.k.a., under baseline (window under the main window of the chart)*/
        Volume = 3, /*!< the "volume" window under the baseline*/
        Other_Chart = 4 /*!< another window of the chart */
    }
}
