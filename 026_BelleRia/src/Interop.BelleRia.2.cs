namespace BelleRia
{
    /// <summary>
    /// BelleRia.enumTradingSession
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916C23")]
    public enum enumTradingSession
    {
        
        /// <summary>
        /// sessionPremarket -> 0
        /// </summary>
        sessionPremarket = 0,
        
        /// <summary>
        /// sessionPrimary -> 1
        /// </summary>
        sessionPrimary = 1,
        
        /// <summary>
        /// sessionPostmarket -> 2
        /// </summary>
        sessionPostmarket = 2,
    }
}
