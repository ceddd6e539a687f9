/*
 * COM interface whose search methods take a TPRSuchKriterien value and a search string, plus two
 * numeric filters that default to 0. Every method here that returns data hands back an IDispatch
 * pointer, which callers must cast to the matching interface. COM properties that take an
 * argument, such as Depot or Katalog, cannot be declared as C# properties, so they appear as get_
 * methods marked SpecialName. Keep the members in their declared order, because .NET calls a dual
 * interface through vtable slots in that order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace TaiPanRTLib
{
    [ComImport]
    [Guid("6FD62F52-B932-11D3-8108-00105A66FB37")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDataBase
    {
        /// <summary>
        /// Boerse and WertpapierArt are optional, and callers that omit them send 0; SuchBegriff
        /// crosses to COM as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Suchen([In] [ComAliasName("TaiPanRTLib.TPRSuchKriterien")] TPRSuchKriterien SuchKriterium, [In] [MarshalAs(UnmanagedType.BStr)] string SuchBegriff, [In] ushort Boerse = 0, [In] ushort WertpapierArt = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object KursSuche([In] [ComAliasName("TaiPanRTLib.TPRSuchKriterien")] TPRSuchKriterien SuchKriterium, [In] [MarshalAs(UnmanagedType.BStr)] string SuchBegriff, [In] ushort Boerse = 0, [In] ushort WertpapierArt = 0);

        /// <summary>
        /// If omitted, BidAsk is sent as 0 and ChartDatum as the DateTime fixed in ticks by
        /// DateTimeConstant; ChartDatum crosses as an automation DATE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object IntradayChart([In] int SymbolNr, [In] [Optional] [DefaultParameterValue(0)] int BidAsk, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime ChartDatum);

        /// <summary>
        /// SpecialName together with DISPID 8 lets COM-aware languages see Depot as an indexed
        /// property that takes ListeNr, while C# calls it as a method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Depot([In] int ListeNr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Katalog([In] short KatalogNr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Zertifikateliste([In] int ZNr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Optionsscheinliste([In] int OSNr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Markttiefe([In] int lSymbolnr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void enableAsyncLoad();
    }
}
