/*
 * COM interface for one entry with read-only Open, High, Low and Close as float, Volume and
 * OpenInterest as int, and Zeit as DateTime. Its first six DISPIDs match
 * IIntradayChartPeriodeEintrag, so late-bound code can read either with the same ids, and
 * OpenInterest adds DISPID 7. Keep the declaration order, because vtable calls depend on it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("AD9575C1-51A2-4A40-B4BF-F904B1CCE83B")]
    public interface IJahreschartEintrag
    {
        [DispId(1)]
        float Close
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        float High
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        float Low
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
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
        /// Volume and OpenInterest are 32-bit ints, so values above int.MaxValue cannot be
        /// represented.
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

        [DispId(7)]
        int OpenInterest
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
