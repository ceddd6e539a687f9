#pragma warning disable CS1591

namespace TaiPanRTLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    using System.Collections;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    /// <summary>
    /// The short 4160 is TypeLibTypeFlags.FDispatchable (4096) plus FDual (64). A ComImport
    /// interface with no InterfaceType attribute is treated as dual, so its vtable slots follow
    /// declaration order, one slot per accessor or method. Inserting, removing or reordering
    /// members shifts every later slot and breaks early-bound calls; late-bound callers depend only
    /// on the DispIds.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("ECBF9021-A180-4583-A8B9-4A1E9DFD929F")]
    [ComImport()]
    public interface IZertifikat
    {
        
        /// <summary>
        /// DispIds in this interface run from 1 to 57 with no gaps, one per member, repeated on
        /// each getter. Every ID must match the type library exactly, because IDispatch::Invoke
        /// finds the member by this number alone; a duplicated or wrong ID reaches a different
        /// member.
        /// </summary>
        [DispId(1)]
        float Hebel {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        float Aufgeld {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A DateTime on a COM interface marshals as an OLE Automation DATE, which is a double. The
        /// runtime converts it the way DateTime.FromOADate does, so the fractional part of the
        /// double becomes the time of day.
        /// </summary>
        [DispId(3)]
        System.DateTime Faelligkeit {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        float Restlaufzeit {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(5)]
        float KOLevel {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        float AbstandKOLevelProzent {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(7)]
        float AbstandKOLevelEuro {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(8)]
        float DiscountProzent {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(9)]
        float DiscountEuro {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(10)]
        float MaximalerErtragProzent {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(11)]
        float MaximalerErtragEuro {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(12)]
        float Spread {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(13)]
        float SpreadHomogenisiert {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(14)]
        float SpreadInProzentVomBrief {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(15)]
        int BasisVolaTage {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16)]
        float ImpliziteVola {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The marshaler builds a managed string from the returned BSTR and releases the native
        /// buffer. A null BSTR comes back as null, so callers should test for null as well as for
        /// an empty string.
        /// </summary>
        [DispId(17)]
        string Name {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(18)]
        float Bezugspreis {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(19)]
        float Bezahlt {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(20)]
        float Vortag {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(21)]
        float Geld {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(22)]
        float Brief {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(23)]
        float Stop {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(24)]
        float Ziel {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(25)]
        string Boerse {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(26)]
        string WPK {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(27)]
        string Emittent {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(28)]
        string Bezugsverhaeltnis {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(29)]
        int BezahltVolumen {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(30)]
        int BriefVolumen {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(31)]
        int GeldVolumen {
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(32)]
        System.DateTime BezahltZeit {
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(33)]
        System.DateTime BriefZeit {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(34)]
        System.DateTime GeldZeit {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is a 16-bit short, not an int, so its values are limited to -32768 through 32767.
        /// Widening it to match the int members is safe; changing the declared type would break the
        /// vtable signature.
        /// </summary>
        [DispId(35)]
        short BoerseNr {
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(36)]
        float Differenz {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(37)]
        float DifferenzProzent {
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(38)]
        string Basiswert {
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(39)]
        float BasisBezahlt {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(40)]
        float BasisVortag {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(41)]
        short WertpapierArt {
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(42)]
        float BasisDifferenz {
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(43)]
        float BasisDifferenzProzent {
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(44)]
        string Typ {
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(45)]
        string Waehrung {
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(46)]
        int Trades {
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(47)]
        int Volume {
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(48)]
        float Handel {
            [DispId(48)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(49)]
        float Erster {
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(50)]
        float Tief {
            [DispId(50)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(51)]
        float Hoch {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(52)]
        string ISIN {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(53)]
        string EDV {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(54)]
        float Vola {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is the only method in the interface. It sits between the Vola and SymbolNr slots,
        /// so moving it shifts both neighbours. Its two floats are passed by value, and the
        /// parameter names repeat those of the read-only Stop and Ziel properties.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Limit(
                [In()] float Stop, 
                [In()] float Ziel);
        
        [DispId(56)]
        int SymbolNr {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(57)]
        int OpenInterest {
            [DispId(57)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// This enum has no [Flags] attribute. Values 0 through 6 are contiguous, and 7 to 10 and 12 to
    /// 15 are unused. Casting an arbitrary int to it performs no validation.
    /// </summary>
    public enum TPRSuchKriterien
    {
        TPRSucheWertpapier = 0,
        
        TPRSucheWPK = 1,
        
        TPRSucheWertpapiername = 2,
        
        TPRSucheWPKTaiPan = 3,
        
        TPRSucheISIN = 4,
        
        TPRSucheEDV = 5,
        
        TPRSucheSymbolNr = 6,
        
        TPRSucheSymbol = 11,
        
        /// <summary>
        /// 16 shares no bit with any lower member. OR-ing it with another member therefore gives a
        /// value that is not itself declared; for example, TPRSucheISIN | TPRSucheAsynchron is 20,
        /// and its ToString returns "20".
        /// </summary>
        TPRSucheAsynchron = 16,
    }

    
    /// <summary>
    /// Uses the same dual, dispatchable flags as IZertifikat. Deriving from IEnumerable lets a
    /// foreach over this interface bind to the GetEnumerator below.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("FC142C89-C8AC-4B3B-A0BE-19C68FD223E7")]
    [ComImport()]
    public interface IZertifikateListe : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler wraps the IEnumVARIANT
        /// that the server returns in a managed IEnumerator. The new modifier hides
        /// IEnumerable.GetEnumerator so that calls through this interface use the COM slot.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member that late-bound clients call without naming
        /// it. The item comes back as an IDispatch-backed object, so the caller must cast it to a
        /// concrete interface before using typed members.
        /// </summary>
        [DispId(0)]
        object this[[In()] int Index] {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1)]
        int Count {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Updaten();
        
        [DispId(3)]
        int Nr {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        string Name {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The getter and setter share DispId 5 and are told apart by the invoke kind, property get
        /// versus property put. In the vtable they take two consecutive slots in this order.
        /// </summary>
        [DispId(5)]
        int VolaBasis {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In()]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT, so any VARIANT-compatible value
        /// can be passed. The parameter shares its name with the SymbolNr method declared further
        /// down.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add(
                [In()]
                [MarshalAs(UnmanagedType.Struct)] object SymbolNr);
        
        /// <summary>
        /// Removes a single entry, identified by an int. RemoveAll, declared next, has its own
        /// DispId and clears every entry in one call.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In()] int Eintragnr);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
        
        /// <summary>
        /// The VARIANT result is converted into whatever managed type matches its variant type.
        /// Callers must check the runtime type of the object before casting it.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object SymbolNr();
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object KatalogTPEoD();
    }
    
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so callers reach members
    /// through the implemented interfaces. On a ComImport class, new creates the COM object from
    /// the GUID below as its CLSID.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("740E7D77-433D-401E-A195-C30C4E0C74D2")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class IntradayChartCollectionClass : IIntradayChartCollection, IntradayChartCollection, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Declares the same DISPID_NEWENUM member as the interface, as an extern virtual. A
        /// foreach over the class object is then marshaled through
        /// EnumeratorToEnumVariantMarshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Members run from 0 to 8 with no gaps. TPRNewsTagAlle, 0, is also the value of
    /// default(NewsTagFilter).
    /// </summary>
    public enum NewsTagFilter
    {
        TPRNewsTagAlle = 0,
        
        TPRNewsTagMontag = 1,
        
        TPRNewsTagDienstag = 2,
        
        TPRNewsTagMittwoch = 3,
        
        TPRNewsTagDonnerstag = 4,
        
        TPRNewsTagFreitag = 5,
        
        TPRNewsTagSamstag = 6,
        
        TPRNewsTagSonntag = 7,
        
        TPRNewsTagHeute = 8,
    }

    
    /// <summary>
    /// The ComSourceInterfaces string lists source interface names, each ended by a null character,
    /// with an extra null closing the list. The runtime uses it to build an event provider that
    /// connects handlers to the object's connection point.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("69AE8CDE-D427-4240-9483-0114B345932C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TaiPanRTLib._INewsEvents\0\0")]
    [ComImport()]
    public class NewsClass : INews, News, _INewsEvents_Event
    {
        
        /// <summary>
        /// Add, RemoveAll and Add64 take DispIds 4, 5 and 6, so Add64 comes after RemoveAll in the
        /// dispatch numbering. Add accepts a signed 32-bit first argument.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] int AboIDs, [In()] [MarshalAs(UnmanagedType.BStr)] string Wertpapiere);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// Same shape as Add, except that the first argument is an unsigned 64-bit ulong. Values
        /// above int.MaxValue, or above 32 bits, can only go through this method.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add64([In()] ulong AboIDs, [In()] [MarshalAs(UnmanagedType.BStr)] string Wertpapiere);
        /// <summary>
        /// Adding the first handler makes the event provider advise the source interface; removing
        /// handlers unadvises it. Handlers run on the thread on which COM delivers the callback.
        /// </summary>
        public virtual extern event _INewsEvents_NewsEventHandler News;
    }
    
    /// <summary>
    /// The short 2 equals TypeLibTypeFlags.FCanCreate, the same flag that
    /// IntradayChartCollectionClass and NewsClass state by name.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("87B67422-BEB1-4159-A1C1-03AEEDE9A75C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class JahreschartClass : IJahreschart, Jahreschart, System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The SpecialName pair forms an indexed property with DispId 4, which C# cannot consume as
        /// a property, so callers invoke these methods directly. The getter takes bEnable as its
        /// index argument and returns an int.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_EnableOpenInterest([In()] int bEnable);
        /// <summary>
        /// The setter takes the same index argument first and the value to assign, pVal, second.
        /// Both are plain ints, not bool.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_EnableOpenInterest([In()] int bEnable, [In()] int pVal);

        /// <summary>
        /// ComAliasName records the type-library name of the enum parameter. The result is a
        /// VARIANT returned as object, whose runtime type depends on the server.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Data2([In()] [ComAliasName("TaiPanRTLib.TPRQuickAccessKursArten")] TPRQuickAccessKursArten lArt);
    }

    /// <summary>
    /// Numbering starts at 1. default(TPRQuickAccessKursArten), which is 0, is therefore not a
    /// declared member, and an uninitialized field of this type passes an undeclared value to
    /// Data2.
    /// </summary>
    public enum TPRQuickAccessKursArten
    {
        TPRQuickAccessKursArtenZeit = 1,
        
        TPRQuickAccessKursArtenClose = 2,
        
        TPRQuickAccessKursArtenVolume = 3,
        
        TPRQuickAccessKursArtenHigh = 4,
        
        TPRQuickAccessKursArtenLow = 5,
        
        TPRQuickAccessKursArtenOpen = 6,

        TPRQuickAccessKursArtenOI = 7,
    }

    
    [TypeLibType(((short)(2)))]
    [Guid("ECF1BCF0-3C2C-4240-8FE2-5F84A3A01F46")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class JahreschartCollectionClass : IJahreschartCollection, JahreschartCollection, System.Collections.IEnumerable
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Takes an int index and returns a VARIANT as object. As with the other VARIANT results,
        /// callers must inspect the runtime type.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Data([In()] int Index);
    }
    
    /// <summary>
    /// Exposes only the enumerator member, marshaled the same way as in the other collection
    /// classes above.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("AC8A3634-05D6-4C9B-82EE-BC9AEAEA5000")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class StammdatenCollectionClass : IStammdatenCollection, StammdatenCollection, System.Collections.IEnumerable
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Three contiguous values from 0 to 2. TPRKursartBezahlt, 0, is the value of
    /// default(TPRKursart).
    /// </summary>
    public enum TPRKursart
    {

        TPRKursartBezahlt = 0,

        TPRKursartBrief = 1,

        TPRKursartGeld = 2,
    }
}
