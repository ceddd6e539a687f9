using System;

namespace Ralvotor.PriceHistoryMgr
{
    //
    // Class, which provides constants
    //
    public class Constants
    {
        //
        // Zero-date of dotNET
        //
        public static DateTime ZERODATE { get { return DateTime.FromOADate(0); } }
    }
}
