/*
 * COM interface for one entry with read-only Open, High, Low and Close as float, Volume as int and
 * Zeit as DateTime. The DISPIDs run from Close at 1 to Zeit at 6, not in OHLC order. Late-bound
 * callers use those ids, while .NET calls go through the vtable in declaration order, so
 * reordering these members would read the wrong fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("86865F4A-9C26-4877-A8D3-3D10FD96C449")]
    public interface IIntradayChartPeriodeEintrag
    {
        [DispId(1)]
        float Close
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        float High
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        float Low
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        float Open
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        /// <summary>
        /// A 32-bit int limits the volume to int.MaxValue, unlike the float Volume of
        /// IIntradayChartEintrag.
        /// </summary>
        [DispId(5)]
        int Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        DateTime Zeit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
    }
}
