/*
 * COM interface of a list that .NET code can walk with foreach, index by int and count. It also
 * exposes its own Nr and Name, an Updaten call, and two methods that return VARIANTs. The custom
 * marshaler on GetEnumerator wraps the server's IEnumVARIANT as an IEnumerator, and the new
 * modifier makes this COM-backed method replace the one from IEnumerable.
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
    [Guid("56FF22EC-C286-11D3-8110-00105A66FB37")]
    public interface IDepotListe : IEnumerable
    {
        /// <summary>
        /// DISPID -4 is the standard COM id for the new-enumerator member that foreach relies on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Unlike IBoersen, the index here is a plain int and each item comes back as IDispatch,
        /// which the caller casts to the element interface.
        /// </summary>
        [DispId(0)]
        object this[[In] int Index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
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

        [DispId(4)]
        int Nr
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        string Name
        {
            // The BSTR result is converted to a managed string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The result is a VARIANT marshaled to object, so callers must check its runtime type
        /// before they cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object SymbolNr();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(7)]
        object KatalogTPEoD();
    }
}
