/*
 * Exposes a shared DateTime built from zero ticks, equal to DateTime.MinValue, as ZeroDate.
 */
using System;

namespace Ralvotor.QuotesMgr
{
    public class Constants
    {
        static private readonly DateTime zeroDate = new DateTime(0L);

        static public DateTime ZeroDate
        {
            get { return Constants.zeroDate; }
        }
    }
}
