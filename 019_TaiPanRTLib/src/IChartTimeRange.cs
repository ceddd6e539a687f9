/*
 * COM interface that takes a span given by ZeitVon and ZeitBis, both sent as automation DATE
 * values, and offers a reset call with no arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("B4FE15A0-61F4-4FAF-BF3B-DBC3E138AB5C")]
    public interface IChartTimeRange
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void TimeRange([In] DateTime ZeitVon, [In] DateTime ZeitBis);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void reset();
    }
}
