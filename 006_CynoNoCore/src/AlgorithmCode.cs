namespace CynoNo.Core
{
    /// <summary>
    /// Solver's algorithm code
    /// </summary>
    public enum AlgorithmCode : int
    {
        Unknown = 0, /*!< unknown */
        Native = 1,  /*!< compiled native solver (uses EESolver interface)*/
        Managed = 2,  /*!< compiled .NET solver (uses CynoNo.Solver interface)*/
        Intrinsic = 3, /*!< algorithm is built into the platform and can't be replaced (not used yet) */
        Filter = (int)SolverType.Indicator, /*!< native solver type (Properties.Type) */
        Predictor = (int)SolverType.Predictor, /*!< native solver type (Properties.Type) */
        Strategy = (int)SolverType.Strategy, /*!< native solver type (Properties.Type) */
        Test = (int)SolverType.Test, /*!< native solver type (Properties.Type) */
        LineStudy = Intrinsic /*!< line study drawn over the chart (trend lines, Fibonacci levels, moving average studies): the built-in ones */
    }
}
