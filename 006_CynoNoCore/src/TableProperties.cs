/*
 * Interop counterpart of TableInfo. Its strings are marshaled inline as fixed-size character
 * buffers: 256 for the name, 32 for the symbol and 64 for the rest. Flags are ints instead of
 * bools, and the three timestamps are plain doubles instead of DateTime values.
 */
namespace CynoNo.Core
{
    using System.Runtime.InteropServices;

    public struct TableProperties
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Symbol;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Country;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Exchange;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Sector;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Industry;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Category; //equity etc

        public int Optionable;

        public int MaturityYear;

        public int MaturityMonth;

        public int IsActive;

        public int Intraday; //intraday based on the server settings

        public int RealTime; //in our local time 

        public int NumberOfColumns;

        public double FirstDateTime;

        public double LastDateTime;

        public double LastUpdateTime;
    }
}
