/*
 * COM interface for a Jahreschart that supports foreach and returns data for a
 * TPRQuickAccessKursArten value through Data2. EnableOpenInterest is a COM property that takes an
 * argument, so it appears as a get_ and set_ pair marked SpecialName, both with DISPID 4, as the
 * get and put halves of one COM property do.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [Guid("D904187E-4CCC-44C6-9CD1-0F9B2309EB54")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IJahreschart : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        int get_EnableOpenInterest([In] int bEnable);

        /// <summary>
        /// The setter takes the same bEnable argument as the getter, followed by the new value
        /// pVal; both are ints rather than bools, so callers pass integers.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_EnableOpenInterest([In] int bEnable, [In] int pVal);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Data2([In] [ComAliasName("TaiPanRTLib.TPRQuickAccessKursArten")] TPRQuickAccessKursArten lArt);
    }
}
