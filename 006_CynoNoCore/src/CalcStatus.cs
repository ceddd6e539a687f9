namespace CynoNo.Core
{
    /// <summary>
    /// Calculator thread's status.
    /// </summary>
    public enum CalcStatus : int
    {
        ecsFree = 0, /*!< the thread is free and not occupied by data */
        ecsToDo = 1, /*!< the thread is loaded with data and ready to run */
        ecsBusy = 2, /*!< the thread is running */
        ecsDone = 3, /*!< the thread is done, but the data hasn't been merged into host application's data structure */
        ecsFail = 4, /*!< the thread is done, but the calculation has failed */
        Calculating = 1, /*!< EESolverStatus: a back test or expert run is in progress */
        Completed = 0, /*!< EESolverStatus: no run is in progress (the last one has ended) */
    }
}
