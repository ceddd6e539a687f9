namespace CynoNo.Core
{
    /// <summary>
    /// Solver input types.
    /// </summary>
    public enum InputType : int
    {
        eitAny = 0, /*!< any type */
        eitData = 1, /*!< indicator input - can be used as input for any parameter of type eitAny and eitData*/
        eitSolver = 2, /*!< predictor input  - can be used as input for any parameter of type eitAny and eitSolver*/
    }
}
