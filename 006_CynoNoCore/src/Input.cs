/*
 * Fixed-layout record of one solver input: an integer type plus source, channel and settings
 * strings marshaled inline as fixed-size buffers.
 */
namespace CynoNo.Core
{
    using System.Runtime.InteropServices;

    public struct Input
    {
        public int Type;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Source;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Channel;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string Settings;
    }
}
