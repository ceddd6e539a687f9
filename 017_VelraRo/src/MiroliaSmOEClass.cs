/*
 * Declares a COM class whose methods and events are all extern, so the runtime supplies every body
 * by reaching the registered COM object named by the Guid. Calls made through the class or through
 * _DMiroliaSmOE are routed by dispatch id. ComSourceInterfaces lets the runtime connect the six
 * events to the object's outgoing _DMiroliaSmOEEvents interface.
 */
namespace VelraRo {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [ComImport, TypeLibType((short) 0x22), ClassInterface((short) 0), ComSourceInterfaces("VelraRo._DMiroliaSmOEEvents"), Guid("E25A9E2A-F353-446E-B308-179E3670FCE9")]
    public class MiroliaSmOEClass : _DMiroliaSmOE, MiroliaSmOE, _DMiroliaSmOEEvents_Event {

        /// <summary>
        /// Each DispId here matches the one on the same member of _DMiroliaSmOE. The answer comes
        /// back through pbRet, not through a return value.
        /// </summary>
        [DispId(0xce), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void IsAllowableOrderType(int lOrdType, ref bool pbRet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xcf)]
        public virtual extern void IsAllowableTif(int lTif, ref bool pbRet);
        [DispId(0x83), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetNextTemplate();
        [DispId(200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetMultipleProperties([MarshalAs(UnmanagedType.BStr)] string Symbol, double Price, [MarshalAs(UnmanagedType.BStr)] string Mmid);
        [DispId(0xc9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void TabIn();
        /// <summary>
        /// These events have no managed backing field. Adding a handler subscribes through the
        /// _DMiroliaSmOEEvents source interface, and the COM object then raises the event.
        /// </summary>
        public virtual extern event _DMiroliaSmOEEvents_OnAccountChangedEventHandler OnAccountChanged;
        public virtual extern event _DMiroliaSmOEEvents_OnTemplateChangedEventHandler OnTemplateChanged;
        public virtual extern event _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEventHandler OnSuggestedClientSizeChanged;
        public virtual extern event _DMiroliaSmOEEvents_OnTabbingOutEventHandler OnTabbingOut;
        public virtual extern event _DMiroliaSmOEEvents_OnOrderTypeChangedEventHandler OnOrderTypeChanged;
        public virtual extern event _DMiroliaSmOEEvents_OnOrderSubmittedEventHandler OnOrderSubmitted;
    }
}
