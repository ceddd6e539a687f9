using System;

namespace CynoNo.Core
{
    /// <summary>
    /// A single entry in an end-of-day quote file.
    /// This object type is available to Report scripts for fine-grained control
    /// of report output.
    /// </summary>
    public class Spread
    {
        /// <summary>
        /// Date and time of the quote.  (Date portion may always use midnight.)
        /// </summary>
        public DateTime Date;

        /// <summary>
        /// Price willing to buy at
        /// </summary>
        public double Bid;
        /// <summary>
        /// Number of contracts offered at the Bid price.
        /// </summary>
        public double BidSize;

        /// <summary>
        /// Price willing to sell at
        /// </summary>
        public double Ask;
        /// <summary>
        /// Number of contracts offered at the Ask price.
        /// Leave zero if size it not known.
        /// </summary>
        public double AskSize;
    }
}
