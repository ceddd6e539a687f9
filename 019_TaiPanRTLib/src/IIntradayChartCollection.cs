/*
 * COM interface whose only member is an enumerator, so its items can be reached just through
 * foreach. FNonExtensible declares that the server's IDispatch adds no members at run time, so
 * late-bound calls to names not declared here fail.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    [Guid("A8F393E2-26C0-4CC6-96D6-C4C44F6F3813")]
    public interface IIntradayChartCollection : IEnumerable
    {
        /// <summary>
        /// The custom marshaler turns the server's IEnumVARIANT into a .NET IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
