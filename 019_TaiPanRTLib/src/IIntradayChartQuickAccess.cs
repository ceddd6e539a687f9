/*
 * COM interface for reading intraday data in bulk: Size and ChartDatum are read-only values,
 * IntradayData returns the data as a single VARIANT, and IntradayData2 returns data for a chosen
 * TPRQuickAccessKursArten value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("CF3B9B80-7B0F-4EA1-8F4B-3D698D033564")]
    public interface IIntradayChartQuickAccess
    {
        [DispId(1)]
        int Size
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// The VARIANT is marshaled to object, so the caller must check its runtime type before
        /// casting or indexing it.
        /// </summary>
        [DispId(2)]
        object IntradayData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(3)]
        DateTime ChartDatum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IntradayData2([In] [ComAliasName("TaiPanRTLib.TPRQuickAccessKursArten")] TPRQuickAccessKursArten lArt);
    }
}
