/*
 * Event sink for _DMiroliaSpeedTradingEvents that holds only a cookie field, which its constructor
 * sets to zero.
 */
namespace VelraRo {
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DMiroliaSpeedTradingEvents_SinkHelper : _DMiroliaSpeedTradingEvents {
        internal _DMiroliaSpeedTradingEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }


        // Fields
        public int m_dwCookie;
    }
}
