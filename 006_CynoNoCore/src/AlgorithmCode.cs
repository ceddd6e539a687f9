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
        Intrinsic = 3 /*!< algorithm is built into the platform and can't be replaced (not used yet) */
    }
}
