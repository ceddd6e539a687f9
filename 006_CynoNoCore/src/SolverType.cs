namespace CynoNo.Core
{
    /// <summary>
    /// Solver types.
    /// </summary>
    public enum SolverType : int
    {
        Any = 0, /*!< any solver type (not used anywhere at the moment) */
        /// <summary>
        /// maps to AlgorithmWindow::Overlay or AlgorithmWindow::Oscillator, depends on the output types
        /// </summary>
        Indicator = 1, /*!< indicator or data preprocessor - uses SimpleCalculator data interface and is part of the chart system  and trading algorithms*/
        /// <summary>
        /// natural forecast output
        /// </summary>
        Predictor = 2, /*!< predictor - uses NFCalculator data interface and is part of the forecasting system and trading algorithms*/
        Prediction = Predictor, /*!< same as Predictor */
        Strategy = 3, /*!< unsupported at the moment */
        Test = 4, /*!< test solver */
        /// <summary>
        /// maps to AlgorithmWindow::Overlay or AlgorithmWindow::Volume, which is hard-coded as a volume window
        /// </summary>
        Data = 5, /*!< reserved by Solver Studio dll */
    }
}
