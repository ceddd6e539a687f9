using System;

namespace CynoNo.Core
{
    /// <summary>
    /// A quote bar for one time step.  Passed to add-on algorithms
    /// and EOD data exporters.
    /// </summary>
    public class Bar
    {
        /// <summary>
        /// Date
        /// </summary>
        public DateTime Date;

        /// <summary>
        /// Opening price
        /// </summary>
        public double Open;

        /// <summary>
        /// High price
        /// </summary>
        public double High;

        /// <summary>
        /// Low price
        /// </summary>
        public double Low;

        /// <summary>
        /// Ending or closing price.
        /// </summary>
        public double Close;

        /// <summary>
        /// Trade volume (may be left 0 if no volume information is
        /// available to your algorithm).
        /// </summary>
        public double Volume;

        /// <summary>
        /// Check integrity of bar.
        /// </summary>
        /// <returns>False if the bar is unusable.</returns>
        public bool IsValid()
        {
            return Date != DateTime.MinValue && Date != DateTime.MaxValue;
        }
    }
}
