/*
 * COM interface for one intraday chart entry with read-only Kurs and Volume as float and Zeit as
 * DateTime converted from a COM DATE. Volume is float here, while the two OHLC entry interfaces
 * declare it as int, so code that mixes their values must convert.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("1FA9921F-BDF6-11D3-810D-00105A66FB37")]
    public interface IIntradayChartEintrag
    {
        [DispId(1)]
        float Kurs
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        float Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        DateTime Zeit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
    }
}
