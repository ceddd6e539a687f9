/*
 * COM interface that holds a set of symbol numbers: Add registers a symbol together with an int
 * BidAsk value, Remove drops one by symbol number, and RemoveAll clears them all.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("DD7CD87C-AE3C-11D3-80FE-00105A66FB37")]
    public interface IDataStream
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Add([In] int SymbolNr, [In] int BidAsk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Remove([In] int SymbolNr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveAll();
    }
}
