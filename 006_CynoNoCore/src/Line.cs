namespace CynoNo.Core
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Solver's output series.
    /// structures
    /// </summary>
    public struct Line
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Name; /*!< line name - should be a small string representing the line, e.g., "Open", "+1SD", "Trade Point"*/

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Panel;/*!< panel name in the host application's main window into which it should be added. Default is empty and it will create forecast graph*/

        /// <summary>
        /// Color Red Green Blue 1 byte each (high byte ignored).
        /// </summary>
        public int Color; /*!< line color - represented in a 32-bit integer as 0xFFRRGGBB where R, G and B are byte values representing the red, green and blue color channels respectively, and FF byte value puts the color as a solid overlay over the baseline*/

        public int Style; /*!< line style - enum*/

        public int Thickness; /*!< line thickness*/
    };
}
