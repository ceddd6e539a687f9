/*
 * COM interface of an intraday chart that can be enumerated, indexed by int to IDispatch entries,
 * and counted. It has an Updaten call and a KursArt that can only be set, never read back.
 * IntradayKurs returns one point's values directly, without going through an entry object.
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
    [Guid("1FA99219-BDF6-11D3-810D-00105A66FB37")]
    public interface IIntradayChart : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(0)]
        object this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Updaten();

        /// <summary>
        /// The property has only a setter, so code cannot read the current TPRKursart back and must
        /// track the value it set itself.
        /// </summary>
        [DispId(4)]
        [ComAliasName("TaiPanRTLib.TPRKursart")]
        TPRKursart KursArt
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            [param: ComAliasName("TaiPanRTLib.TPRKursart")]
            set;
        }

        /// <summary>
        /// Returns Zeit, Kurs and Volume for one Index through out parameters in a single call,
        /// instead of fetching an entry through the indexer and then reading three properties; Zeit
        /// arrives as an automation DATE and the other two as single-precision values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void IntradayKurs([In] int Index, out DateTime Zeit, out float Kurs, out float Volume);
    }
}
