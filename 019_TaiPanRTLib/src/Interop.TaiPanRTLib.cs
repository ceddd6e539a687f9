/*
 * Declares the managed interop surface of a COM type library so .NET code can create its
 * components and call them. No logic runs here: every extern member is forwarded by the runtime to
 * the native object. The three classes are creatable components whose members implement the
 * interfaces they list. The interfaces fix the vtable slots and dispatch IDs those calls travel
 * through. Several methods return IDispatch objects typed as plain object, and DataStreamClass and
 * DataBaseClass report back to managed code through events.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TaiPanRTLib
{
    /// <summary>
    /// The Guid is the class ID the runtime uses to create the native object when this class is
    /// constructed with new. ClassInterface None means no class interface is generated, so callers
    /// reach the members through the interfaces listed below.
    /// </summary>
    [ComImport, Guid("87903E77-19C3-4A8F-B82F-ACF2D8794649"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class BarChartClass : IBarChart, BarChart, IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 is the standard new-enum ID. The custom marshaler wraps the native
        /// enumerator in an IEnumerator so foreach works. Each item arrives as object and must be
        /// cast before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Each extern member here must keep exactly the signature of the matching IBarChart
        /// member, because that is how the class implements the interface implicitly. A changed
        /// parameter type or order would break the mapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern int loadData([In] int lSymbolnr, [In] int lAnzahl, [In] int lSeconds);
        /// <summary>
        /// The result is a VARIANT surfaced as object, so its runtime type is whatever the native
        /// side puts in it. Check it before casting. lArt is passed as the type library's enum
        /// alias.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Data2([In, ComAliasName("TaiPanRTLib.TPRQuickAccessKursArten")] TPRQuickAccessKursArten lArt);
    }
    /// <summary>
    /// Creatable collection component. Enumeration and indexed access both go to the native object.
    /// </summary>
    [ComImport, Guid("0E9BCB4A-9B80-471B-ABB2-E14ABB38CE38"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class BarChartCollectionClass : IBarChartCollection, BarChartCollection, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Index goes in by value. lCount is written by the native call through the out parameter,
        /// alongside the VARIANT result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Data([In] int Index, out int lCount);
    }
    /// <summary>
    /// The ComSourceInterfaces string names the event source interface. The trailing null
    /// characters end the list as this attribute's string format requires. The Ziel and Stop events
    /// below are delivered through that source.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("B99ACB0A-7DC8-43BD-9F13-A6467968D5AD"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("TaiPanRTLib._ILimitEvents\0\0")]
    public class DataBaseClass : IDataBase, DataBase, _ILimitEvents_Event
    {
        /// <summary>
        /// Boerse and WertpapierArt are optional. Callers that omit them send 0 through
        /// DefaultParameterValue. The IDispatch result comes back as object and needs a cast or
        /// late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Suchen([In, ComAliasName("TaiPanRTLib.TPRSuchKriterien")] TPRSuchKriterien SuchKriterium, [In, MarshalAs(UnmanagedType.BStr)] string SuchBegriff, [In, Optional, DefaultParameterValue((ushort) 0)] ushort Boerse, [In, Optional, DefaultParameterValue((ushort) 0)] ushort WertpapierArt);
        /// <summary>
        /// Same parameter shape as Suchen but a separate dispatch ID. The two IDs must stay
        /// distinct and match the type library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object KursSuche([In, ComAliasName("TaiPanRTLib.TPRSuchKriterien")] TPRSuchKriterien SuchKriterium, [In, MarshalAs(UnmanagedType.BStr)] string SuchBegriff, [In, Optional, DefaultParameterValue((ushort) 0)] ushort Boerse, [In, Optional, DefaultParameterValue((ushort) 0)] ushort WertpapierArt);
        /// <summary>
        /// BidAsk defaults to 0. ChartDatum defaults to the DateTimeConstant value when omitted.
        /// DateTime values cross the boundary as automation dates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object IntradayChart([In] int SymbolNr, [In, DefaultParameterValue(0), Optional] int BidAsk, [In, DateTimeConstant(599264352000000000L), Optional] DateTime ChartDatum);
        /// <summary>
        /// SpecialName get_ methods are parameterized properties from the type library. C# cannot
        /// declare named indexed properties, so they are called as ordinary methods with the key
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(8)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Depot([In] int ListeNr);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(11)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Katalog([In] short KatalogNr);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(13)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Zertifikateliste([In] int ZNr);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(14)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Optionsscheinliste([In] int OSNr);
        /// <summary>
        /// 0x10 is 16. Hex and decimal dispatch IDs mean the same here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x10)][return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Markttiefe([In] int lSymbolnr);
        /// <summary>
        /// Takes no arguments and returns nothing. Any effect shows only in later calls on this
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void enableAsyncLoad();
        /// <summary>
        /// Adding a handler subscribes through the COM event source named in ComSourceInterfaces.
        /// The runtime creates the connection itself, so no call is needed before the first
        /// subscription.
        /// </summary>
        public virtual extern event _ILimitEvents_ZielEventHandler Ziel;
        public virtual extern event _ILimitEvents_StopEventHandler Stop;
    }
    /// <summary>
    /// Streaming component. Symbols are registered with Add, and updates then arrive through the
    /// events declared below.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("DD7CD87D-AE3C-11D3-80FE-00105A66FB37"), ComSourceInterfaces("TaiPanRTLib._IDataStreamEvents\0\0")]
    public class DataStreamClass : IDataStream, DataStream, _IDataStreamEvents_Event
    {
        /// <summary>
        /// BidAsk is passed by value alongside the symbol number. Remove takes only the symbol
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Add([In] int SymbolNr, [In] int BidAsk);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Remove([In] int SymbolNr);
        /// <summary>
        /// Drops every registered symbol in one native call instead of calling Remove for each.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// All these events come from _IDataStreamEvents. Each delegate type fixes the argument
        /// list its handlers receive.
        /// </summary>
        public virtual extern event _IDataStreamEvents_BezahltEventHandler Bezahlt;
        public virtual extern event _IDataStreamEvents_BriefEventHandler Brief;
        public virtual extern event _IDataStreamEvents_GeldEventHandler Geld;
        public virtual extern event _IDataStreamEvents_BriefMTEventHandler BriefMT;
        public virtual extern event _IDataStreamEvents_GeldMTEventHandler GeldMT;
        public virtual extern event _IDataStreamEvents_StatusEventHandler Status;
        public virtual extern event _IDataStreamEvents_AktuellMeldungEventHandler AktuellMeldung;
        public virtual extern event _IDataStreamEvents_OpenInterestEventHandler OpenInterest;
        public virtual extern event _IDataStreamEvents_KorrekturOpenEventHandler KorrekturOpen;
        public virtual extern event _IDataStreamEvents_KorrekturHighEventHandler KorrekturHigh;
        public virtual extern event _IDataStreamEvents_KorrekturLowEventHandler KorrekturLow;
        public virtual extern event _IDataStreamEvents_KorrekturVolumeEventHandler KorrekturVolume;
        public virtual extern event _IDataStreamEvents_IndiKursEventHandler IndiKurs;
        public virtual extern event _IDataStreamEvents_NewsEventHandler News;
        public virtual extern event _IDataStreamEvents_ReloadEventHandler Reload;
    }
    /// <summary>
    /// FDual plus FDispatchable means the interface can be called through its vtable or through
    /// IDispatch. For ComImport interfaces, declaration order defines the vtable slots, so members
    /// must not be reordered or inserted.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("D28EDC50-E599-482C-B7B2-8C1ABB6E7C46")]
    public interface IArrayLoader
    {
        /// <summary>
        /// These parameters are marshaled as VARIANT, so any automation-compatible value can be
        /// passed and the native side decides how to read it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.IDispatch)]
        object Jahrescharts([In, MarshalAs(UnmanagedType.Struct)] object SymbolNr, [In, MarshalAs(UnmanagedType.Struct)] object DatumVon, [In, MarshalAs(UnmanagedType.Struct)] object DatumBis);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.IDispatch)]
        object Stammdaten([In, MarshalAs(UnmanagedType.Struct)] object SymbolNr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.IDispatch)]
        object Periodencharts([In, MarshalAs(UnmanagedType.Struct)] object SymbolNr, [MarshalAs(UnmanagedType.Struct), In] object Minuten, [In, MarshalAs(UnmanagedType.Struct)] object Anzahl);
        /// <summary>
        /// Unlike the methods above, the parameters are typed. ChartDatum comes before BidAsk here,
        /// the reverse of DataBaseClass.IntradayChart, so positional calls are not interchangeable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)]
        object Intradaycharts([In] int SymbolNr, [In] DateTime ChartDatum, [In] int BidAsk);
    }
    /// <summary>
    /// Inherits IEnumerable so managed code can use foreach on the chart. Member order still
    /// defines the vtable layout.
    /// </summary>
    [ComImport, Guid("BBA2DFAC-3115-4A3F-B503-17B3A0C4A21D"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBarChart : IEnumerable
    {
        /// <summary>
        /// The new modifier hides IEnumerable.GetEnumerator, so a call through this interface uses
        /// the COM slot with dispatch ID -4 and its marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        int loadData([In] int lSymbolnr, [In] int lAnzahl, [In] int lSeconds);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        object Data2([In, ComAliasName("TaiPanRTLib.TPRQuickAccessKursArten")] TPRQuickAccessKursArten lArt);
    }
    [ComImport, Guid("0E8C640A-6EB4-4353-92FA-7606F9218E4C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBarChartCollection : IEnumerable
    {
        /// <summary>
        /// Hides the inherited GetEnumerator for the same reason as in IBarChart, keeping
        /// enumeration on the COM slot.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.Struct)]
        object Data([In] int Index, out int lCount);
    }
    /// <summary>
    /// A read-only bar of open, high, low and close prices with volume and time. Prices are float,
    /// while Volume here is int.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("56FD43EF-F15B-490A-A6E3-E465E2484E68")]
    public interface IBarChartEntry
    {
        [DispId(1)]
        float Close { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        float High { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        float Low { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        float Open { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(5)]
        int Volume { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6)]
        DateTime Zeit { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    /// <summary>
    /// DefaultMember names SymbolNr, which carries dispatch ID 0, the default-value ID. Late-bound
    /// callers reading the object itself therefore get SymbolNr.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), DefaultMember("SymbolNr"), Guid("56FF22EA-C286-11D3-8110-00105A66FB37")]
    public interface IBestand
    {
        [DispId(0)]
        int SymbolNr { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1)]
        string Symbol { [return: MarshalAs(UnmanagedType.BStr)][DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)][DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        float Aktuell { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        DateTime AktuellZeit { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        /// <summary>
        /// Volume here is float, unlike the int Volume of IBarChartEntry.
        /// </summary>
        [DispId(5)]
        float Volume { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        [DispId(6)]
        string Waehrung { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
        [DispId(7)]
        string Boerse { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(8)]
        string WPArt { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(9)]
        float BezahltVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
        [DispId(10)]
        float Open { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
        [DispId(11)]
        float Low { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        float High { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(13)]
        float PrevClose { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }
        /// <summary>
        /// Handel is the only int among the quote fields around it.
        /// </summary>
        [DispId(14)]
        int Handel { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(15)]
        float Brief { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x10)]
        float BriefVolume { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x11)]
        DateTime BriefZeit { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x12)]
        float Geld { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x13)]
        float GeldVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; }
        [DispId(20)]
        DateTime GeldZeit { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x15)]
        float Stop { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x16)]
        float Ziel { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x17)]
        float Stueck { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x18)]
        float Einstand { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }
        [DispId(0x19)]
        DateTime KaufDatum { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }
        [DispId(0x1a)]
        float EinstandDevise { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; }
        [DispId(0x1b)]
        float DevisenKurs { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Both arguments are optional and default to 0f when omitted.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        void Limit([In, Optional, DefaultParameterValue(0f)] float Stop, [In, Optional, DefaultParameterValue(0f)] float Ziel);
        /// <summary>
        /// Every argument is optional. Omitted values become the DateTimeConstant date and 0f for
        /// the amounts.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        void Ankauf([Optional, DateTimeConstant(599264352000000000L), In] DateTime Datum, [In, DefaultParameterValue(0f), Optional] float Stueck, [DefaultParameterValue(0f), In, Optional] float Einstand, [Optional, DefaultParameterValue(0f), In] float EinstandDevise);
        [DispId(30)]
        string ISIN { [return: MarshalAs(UnmanagedType.BStr)][DispId(30), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x1f)]
        string EDV { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; }
        [DispId(0x20)]
        int OpenInterest { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] get; }
        /// <summary>
        /// A method with no arguments and no result, declared between properties. Its vtable
        /// position is fixed by where it sits in this list.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        void EnableDateTime();
        [DispId(0x22)]
        DateTime FirstTickDate { [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
    /// <summary>
    /// A small exchange descriptor. DefaultMember Nr, at dispatch ID 0, makes the short number the
    /// value late-bound callers get from the object itself.
    /// </summary>
    [ComImport, Guid("8A454E00-A9A3-11D3-80FA-00105A66FB37"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), DefaultMember("Nr")]
    public interface IBoerse
    {
        [DispId(0)]
        short Nr { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
