/*
 * Declares the dispatch-only interface that the COM class exposes. With InterfaceType 2, every
 * call goes through IDispatch and is matched by its DispId rather than by member order, so each id
 * must match the object's. The two IsAllowable methods return their result in the ref bool, while
 * the other three return nothing.
 */
namespace VelraRo {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(0x1010), Guid("9D9DF77B-17FE-4E81-8A63-074C89AA73DF"), InterfaceType((short) 2)]
    public interface _DMiroliaSmOE {
        [DispId(0xce), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void IsAllowableOrderType(int lOrdType, ref bool pbRet);
        [DispId(0xcf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void IsAllowableTif(int lTif, ref bool pbRet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x83)]
        void SetNextTemplate();
        [DispId(200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetMultipleProperties([MarshalAs(UnmanagedType.BStr)] string Symbol, double Price, [MarshalAs(UnmanagedType.BStr)] string Mmid);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xc9)]
        void TabIn();
    }
}
