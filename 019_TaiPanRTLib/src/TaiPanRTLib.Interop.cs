/*
 * Declares COM interop interfaces that let .NET code call objects of an external COM library
 * through runtime-generated wrappers; no managed class implements them. Six of them are
 * collections with one shared shape: an enumerator at DispId -4, an Int32 indexer at DispId 0 that
 * returns an IDispatch object, and Count at DispId 1. Three of those six also have a parameterless
 * Updaten at DispId 2. The rest describe single records with read-only properties, plus INews,
 * whose methods pass values into the server. A caller takes an element from an indexer or
 * enumerator as a plain object and casts it to one of these interfaces, and that cast queries the
 * COM object for the interface's Guid.
 */
namespace TaiPanRTLib
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the IID that the COM server exposes, or the cast to this interface
    /// fails. The dual and dispatchable flags allow calls both through the vtable and through
    /// IDispatch by DispId. A ComImport interface defaults to dual layout, so the order of declared
    /// members fixes the vtable slots. Inserting or reordering members shifts every later slot, and
    /// calls then reach the wrong native method.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("56FF22EE-C286-11D3-8110-00105A66FB37")]
    public interface IKatalog : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach works over the collection and yields each
        /// element as an object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this the default member for late-bound callers.
        /// Index is sent as a 32-bit integer. The result is marshaled as IDispatch, so the caller
        /// gets an untyped object and must cast it. The COM server, not this declaration, decides
        /// the valid index range and whether indexing starts at 0 or 1.
        /// </summary>
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.I4)] int Index] { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Takes no arguments and returns nothing, so the caller sees any effect only by reading
        /// Count or the items again afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Updaten();
        [DispId(4)]
        int Nr { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        string Art { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        [DispId(6)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT. The managed type of the result
        /// follows the variant type that the server chooses, so callers should check the type
        /// before converting it. KatalogTPEoD below is marshaled the same way.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object SymbolNr();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object KatalogTPEoD();
    }

    /// <summary>
    /// Same collection shape as IKatalog through Count, but it has no Updaten and no descriptive
    /// properties.
    /// </summary>
    [ComImport, Guid("56FF22F0-C286-11D3-8110-00105A66FB37"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IKatalogListe : IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.I4)] int Index] { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }

    /// <summary>
    /// Same collection shape, including Updaten at DispId 2, under its own IID.
    /// </summary>
    [Guid("1FA99217-BDF6-11D3-810D-00105A66FB37"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IKursSuchListe : IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.I4)] int Index] { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Updaten();
    }

    /// <summary>
    /// DefaultMember("SymbolNr") matches the DispId 0 on SymbolNr, so reading the object's default
    /// value through late binding returns SymbolNr.
    /// </summary>
    [ComImport, DefaultMember("SymbolNr"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("1FA99215-BDF6-11D3-810D-00105A66FB37")]
    public interface IKursSymbol
    {
        [DispId(0)]
        int SymbolNr { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        string Symbol { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// The float properties marshal as 4-byte singles. The DateTime properties come across as
        /// COM DATE values, which interop converts to DateTime.
        /// </summary>
        [DispId(3)]
        float Aktuell { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        DateTime AktuellZeit { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(5)]
        float Volume { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        [DispId(6)]
        string Waehrung { [return: MarshalAs(UnmanagedType.BStr)] [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(7)]
        string Boerse { [return: MarshalAs(UnmanagedType.BStr)] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(8)]
        string WPArt { [return: MarshalAs(UnmanagedType.BStr)] [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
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
        [DispId(14)]
        int Handel { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(15)]
        float Brief { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        [DispId(16)]
        float BriefVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; }
        [DispId(17)]
        DateTime BriefZeit { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; }
        [DispId(18)]
        float Geld { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; }
        [DispId(19)]
        float GeldVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; }
        [DispId(20)]
        DateTime GeldZeit { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(21)]
        string EDV { [return: MarshalAs(UnmanagedType.BStr)] [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// 0x16 is 22, the DispId between EDV at 21 and FirstTickDate at 23. The method takes no
        /// arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        void EnableDateTime();
        [DispId(23)]
        DateTime FirstTickDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; }
    }

    /// <summary>
    /// DefaultMember("Nr") lines up with Nr at DispId 0, so Nr is the default value for late-bound
    /// callers.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), DefaultMember("Nr"), Guid("B0ED5600-FB48-11D3-8140-00105A66FB37")]
    public interface IListe
    {
        [DispId(0)]
        int Nr { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }

    /// <summary>
    /// Same collection shape without Updaten. Its elements come back as IDispatch objects to be
    /// cast by the caller.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("632DA76E-FB47-11D3-8140-00105A66FB37")]
    public interface IListen : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.I4)] int Index] { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Unlike the other record interfaces, this one has no DispId 0 and no DefaultMember, so its
    /// numbering starts at 1. Its volumes are 32-bit ints, whereas IKursSymbol returns its volumes
    /// as floats.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("4A897335-4270-49B0-98E1-3BBC07F687A1")]
    public interface IMarkttiefe
    {
        [DispId(1)]
        float Bezahlt { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        float Geld { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        float Brief { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        int BezahltVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        int GeldVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        [DispId(6)]
        int BriefVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
        [DispId(7)]
        int Position { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(8)]
        DateTime BezahltZeit { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(9)]
        DateTime GeldZeit { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
        [DispId(10)]
        DateTime BriefZeit { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
    }

    /// <summary>
    /// Same collection shape as IKursSuchListe, including Updaten at DispId 2.
    /// </summary>
    [ComImport, Guid("762DCE9C-E98B-4A67-8C2B-E1F197334CD5"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IMarkttiefeListe : IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.I4)] int Index] { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Updaten();
    }

    /// <summary>
    /// DispIds here start at 4. Add and Add64 differ only in the width of AboIDs: Add sends a
    /// 32-bit signed integer and Add64 a 64-bit unsigned one. Wertpapiere is passed in as a BSTR on
    /// both.
    /// </summary>
    [Guid("901BF76E-4A83-45C6-9A88-225F0A1FB1E5"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface INews
    {
        /// <summary>
        /// AboIDs is marshaled as I4. Values above Int32.MaxValue cannot pass through this method
        /// and need Add64.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Add([In, MarshalAs(UnmanagedType.I4)] int AboIDs, [MarshalAs(UnmanagedType.BStr), In] string Wertpapiere);
        /// <summary>
        /// Takes no arguments, so it acts on whatever the server holds, not on a subset chosen by
        /// the caller.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void Add64([In, MarshalAs(UnmanagedType.U8)] ulong AboIDs, [In, MarshalAs(UnmanagedType.BStr)] string Wertpapiere);
    }

    /// <summary>
    /// ID is a 32-bit int and ID64 a 64-bit unsigned value, the same two widths that INews.Add and
    /// Add64 accept.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("812BD87B-140E-46DC-860F-1648D6C924DB"), ComImport]
    public interface INewsAbo
    {
        [DispId(1)]
        int AboNr { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        ulong ID64 { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Same collection shape without Updaten. Elements are returned as IDispatch objects.
    /// </summary>
    [Guid("D3F713A5-6B40-405A-A848-2D1DDA13E52A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface INewsAboListe : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.I4)] int Index] { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }

    /// <summary>
    /// DefaultMember("Zeit") lines up with Zeit at DispId 0, so late-bound reads of the item's
    /// default value return Zeit.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("AA06271B-C0BB-497A-B0CF-BB51C8D68B66"), DefaultMember("Zeit")]
    public interface INewsItem
    {
        /// <summary>
        /// Zeit and Datum are both COM DATE values converted to DateTime. What part of each value
        /// is meaningful depends on what the server fills in.
        /// </summary>
        [DispId(0)]
        DateTime Zeit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        DateTime Datum { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        int NewsNr { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Returned as one BSTR string, not as a collection, so any splitting into parts is left to
        /// the caller.
        /// </summary>
        [DispId(3)]
        string Wertpapiere { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        string Headline { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(5)]
        string Body { [return: MarshalAs(UnmanagedType.BStr)] [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
