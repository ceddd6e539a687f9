/*
 * COM interface for intraday data grouped into periods: it supports foreach, reports Anzahl and
 * Datum, returns single entries through an indexer, and returns whole data sets as VARIANTs
 * through Data and Data2. Komprimierung is the only member that can be both read and written.
 * buildBidAskData takes no arguments and returns an int.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("12EABABB-D755-4581-AFDA-4C7024B9B426")]
    public interface IIntradayChartQuickAccessPeriode : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(1)]
        int Anzahl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        DateTime Datum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// IndexerName makes the indexer appear as a property named Periode rather than Item, and
        /// because its DISPID is 3 rather than 0, it is not the IDispatch default member, so
        /// late-bound callers must name Periode explicitly.
        /// </summary>
        [DispId(3)]
        [IndexerName("Periode")]
        object this[[In] int Index]
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(4)]
        object Data
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Both accessors share DISPID 5, as the get and put halves of one COM property do.
        /// </summary>
        [DispId(5)]
        int Komprimierung
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        int buildBidAskData();

        /// <summary>
        /// Like IIntradayChartQuickAccess.IntradayData2, it takes a TPRQuickAccessKursArten value
        /// and returns a VARIANT whose runtime type the caller must check.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Data2([In] [ComAliasName("TaiPanRTLib.TPRQuickAccessKursArten")] TPRQuickAccessKursArten lArt);
    }
}
