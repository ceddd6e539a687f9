/*
 * Declares the outgoing dispatch interface the COM object calls to raise its six events, each
 * bound by its DispId. A sink such as _DMiroliaSmOEEvents_SinkHelper implements it to receive
 * those calls.
 */
namespace VelraRo {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType((short) 2), Guid("2621C394-69C5-479D-9099-711642C29A5A"), TypeLibType(0x1000)]
    public interface _DMiroliaSmOEEvents {
        [DispId(300), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnAccountChanged([MarshalAs(UnmanagedType.IDispatch)] object pNewAcct);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x12e)]
        void OnTemplateChanged(int NewTemplate);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x130)]
        void OnSuggestedClientSizeChanged(int lNewWidth, int lNewHeight);
        /// <summary>
        /// pbAccept is passed by reference, so the receiver can change it and the caller sees the
        /// new value after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x131)]
        void OnTabbingOut(ref bool pbAccept);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x145)]
        void OnOrderTypeChanged(int OrdType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x146)]
        void OnOrderSubmitted([MarshalAs(UnmanagedType.BStr)] string Token);
    }
}
