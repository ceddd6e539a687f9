/*
 * COM interface for changing a list: Add takes a symbol number as a VARIANT, while Remove takes an
 * entry number (Eintragnr) rather than a symbol number, so the two values are not interchangeable,
 * and RemoveAll clears every entry.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [Guid("2D513DFE-9BFD-48C1-8665-949BE2A361C7")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDepotListe2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Add([In] [MarshalAs(UnmanagedType.Struct)] object SymbolNr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Remove([In] int Eintragnr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveAll();
    }
}
