/*
 * COM interface with a single int, EntryNr, as its default member: DISPID 0 makes it the default
 * for COM late binding, and DefaultMember does the same for .NET reflection and Visual Basic
 * callers.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [DefaultMember("EntryNr")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("90EE45A2-F951-4DC3-8169-D656A0920A4E")]
    public interface IEntryData
    {
        [DispId(0)]
        int EntryNr
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }
    }
}
