/*
 * Declares four COM interfaces that the runtime binds to an existing type library, so managed code
 * can call the objects behind them without any managed implementation. Every member is an
 * InternalCall stub whose body the runtime supplies: early-bound calls go through the object's
 * vtable, and late-bound callers use IDispatch with the DispId shown. INewsListe and IOSListe are
 * collections that hand out entries as IDispatch objects through an int indexer and an enumerator,
 * while IOS and IStammInfo expose values mostly as read-only properties. No data is held on the
 * managed side, and each property read is a separate call into the COM object.
 */
namespace TaiPanRTLib {
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    
    /// <summary>
    /// The GUID is the IID the runtime passes to QueryInterface when a COM object is cast to this
    /// type, so it must match the type library exactly; if the object does not answer to it, the
    /// cast throws InvalidCastException. 4160 is TypeLibTypeFlags.FDispatchable plus FDual (0x1000
    /// + 0x40), marking a dual interface.
    /// </summary>
    [GuidAttribute("D2CC2644-FE9C-4E08-B44B-024A7286D55E")]
    [TypeLibTypeAttribute(((short)(4160)))]
    [ComImport()]
    public interface INewsListe : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the native IEnumVARIANT in a
        /// managed IEnumerator, so foreach yields each element as an object. The new keyword
        /// redeclares IEnumerable.GetEnumerator so it takes a slot and DispId in this interface's
        /// own layout.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, so late-bound callers reach this indexer as the default
        /// member. The result is marshaled as an IDispatch pointer wrapped in an object; cast it to
        /// the interface it implements, and a cast to an unsupported one throws
        /// InvalidCastException.
        /// </summary>
        [DispId(0)]
        object this[[In()] int Index] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Count is fetched from the COM object on every access, and nothing is cached on the
        /// managed side, so reading it once before a loop saves one cross-boundary call per
        /// iteration.
        /// </summary>
        [DispId(1)]
        int Count {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Updaten();
        
        /// <summary>
        /// Tag crosses as the integer value of NewsTagFilter, and ComAliasName records the type
        /// library alias for that parameter. AboIDs is a signed 32-bit int. Wertpapiere is
        /// marshaled as a BSTR, so a null string is passed as a null BSTR pointer.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Filter([In()] [ComAliasName("TaiPanRTLib.NewsTagFilter")] NewsTagFilter Tag, [In()] int AboIDs, [In()] [MarshalAs(UnmanagedType.BStr)] string Wertpapiere);
        
        /// <summary>
        /// This has the same parameters as Filter except that AboIDs is an unsigned 64-bit value. A
        /// value above int.MaxValue, for example 4294967296 (2^32), can be passed only through this
        /// member. Keep Filter and Filter64 in this order so their slots stay aligned with the type
        /// library.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Filter64([In()] [ComAliasName("TaiPanRTLib.NewsTagFilter")] NewsTagFilter Tag, [In()] ulong AboIDs, [In()] [MarshalAs(UnmanagedType.BStr)] string Wertpapiere);
    }
    
    /// <summary>
    /// IOS has one method and otherwise only read-only properties, each a separate COM call, so
    /// reading N fields costs N round trips. Most numeric members are float (single precision,
    /// about 7 significant digits). A value near 100000 is held only in steps of 0.0078125, so
    /// 123456.789 reads back as 123456.7890625, and comparisons should use a tolerance rather than
    /// ==.
    /// </summary>
    [GuidAttribute("06B97E60-85FF-48F4-81E0-AF00A4A87219")]
    [TypeLibTypeAttribute(((short)(4160)))]
    [ComImport()]
    public interface IOS {
        
        /// <summary>
        /// String properties come back as BSTRs that the marshaler copies into a managed string and
        /// then frees; a null BSTR arrives as null, so check before dereferencing.
        /// </summary>
        [DispId(1)]
        string Basiswert {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// This int can be handed to IOSListe.Add, whose VARIANT parameter receives a boxed int as
        /// VT_I4.
        /// </summary>
        [DispId(2)]
        int SymbolNr {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(3)]
        string Name {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(4)]
        float Hebel {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(5)]
        float Aufgeld {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(6)]
        float InnererWert {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(7)]
        float BreakEven {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(8)]
        float BS {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(9)]
        float Delta {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(10)]
        float Gamma {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(11)]
        float Omega {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(12)]
        float Theta {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(13)]
        float Vega {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(14)]
        float Rho {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(15)]
        float HebelEffektiv {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(16)]
        float AbstandBS {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(17)]
        float InnererWertProzent {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(18)]
        float JaehrlichesAufgeld {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(19)]
        float Restlaufzeit {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(20)]
        string Bezugsverhaeltnis {
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(21)]
        float ThetaProzentual {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(22)]
        int BasisVolaTage {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(23)]
        float ImpliziteVola {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(24)]
        float Spread {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(25)]
        float SpreadHomogenisiert {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(26)]
        float SpreadInProzentVomBrief {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(27)]
        float Bezug {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(28)]
        float Stop {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(29)]
        float Ziel {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(30)]
        float Brief {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(31)]
        float Geld {
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(32)]
        float Vortag {
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(33)]
        string ISIN {
            [DispId(33)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(34)]
        string EDV {
            [DispId(34)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(35)]
        int BriefVolume {
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// short is a 16-bit signed value with range -32768 to 32767, so widen it before arithmetic
        /// that could leave that range.
        /// </summary>
        [DispId(36)]
        short BoerseNr {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(37)]
        short WertpapierArt {
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// DateTime members are marshaled from an OLE Automation DATE, a double counting days from
        /// the OLE base date. The value arrives with DateTime.Kind Unspecified, so no time zone is
        /// attached, and a zero DATE arrives as the OLE base date rather than as DateTime.MinValue.
        /// </summary>
        [DispId(38)]
        System.DateTime Faelligkeit {
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(39)]
        System.DateTime BriefZeit {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(40)]
        float Bezahlt {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(41)]
        string Emittent {
            [DispId(41)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(42)]
        System.DateTime BezahltZeit {
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(43)]
        float BasisDifferenz {
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(44)]
        float BasisDifferenzProzent {
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(45)]
        string Boerse {
            [DispId(45)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(46)]
        string WPK {
            [DispId(46)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(47)]
        string Waehrung {
            [DispId(47)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(48)]
        int GeldVolume {
            [DispId(48)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(49)]
        System.DateTime GeldZeit {
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Volume here is a 32-bit int, capped at 2147483647, while IStammInfo.Volume is a float.
        /// </summary>
        [DispId(50)]
        int Volume {
            [DispId(50)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(51)]
        float Handel {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(52)]
        float Erster {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(53)]
        float Tief {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(54)]
        float Hoch {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(55)]
        float BasisVortag {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(56)]
        float BasisBezahlt {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(57)]
        string Typ {
            [DispId(57)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(58)]
        float Vola {
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(59)]
        int Trades {
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(60)]
        float Differenz {
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(61)]
        float DifferenzProzent {
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// This is the only method in IOS. It takes two floats whose names match the Stop and Ziel
        /// properties at DispIds 28 and 29, which have no setters in this interface. Its position
        /// between DispIds 61 and 63 fixes its vtable slot.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Limit([In()] float Stop, [In()] float Ziel);
        
        /// <summary>
        /// This is the last slot in IOS, so a member declared after it takes the next slot, while
        /// any insertion earlier shifts this one.
        /// </summary>
        [DispId(63)]
        int OpenInterest {
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
    
    /// <summary>
    /// IOSListe has the same collection layout as INewsListe (enumerator at -4, IDispatch indexer
    /// at 0, Count at 1, Updaten at 2), followed by members that edit the list. Each interface is
    /// bound by its own IID, so matching members are still separate declarations, and a cast
    /// succeeds only if the object answers to that IID.
    /// </summary>
    [GuidAttribute("648C085D-5451-4E64-AD49-D63F07342466")]
    [TypeLibTypeAttribute(((short)(4160)))]
    [ComImport()]
    public interface IOSListe : System.Collections.IEnumerable {
        
        /// <summary>
        /// Same marshaling as INewsListe.GetEnumerator: IEnumVARIANT is wrapped so foreach yields
        /// each entry as an object.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Entries arrive as IDispatch objects in an object reference, so they must be cast to a
        /// concrete interface before early-bound calls can be made.
        /// </summary>
        [DispId(0)]
        object this[[In()] int Index] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1)]
        int Count {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Updaten();
        
        [DispId(3)]
        int Nr {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(4)]
        string Name {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The getter and setter share DispId 5, as a COM propget/propput pair does, and each is a
        /// separate call into the object.
        /// </summary>
        [DispId(5)]
        int VolaBasis {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // [param: In()] marks the int value as passed in only, so nothing comes back through
            // it.
            [DispId(5)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// UnmanagedType.Struct passes the object as a VARIANT whose type follows the boxed value:
        /// an int becomes VT_I4, a string VT_BSTR and null VT_EMPTY. Which types the object accepts
        /// is up to it, and a rejected value surfaces as an exception.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In()] [MarshalAs(UnmanagedType.Struct)] object SymbolNr);
        
        /// <summary>
        /// Remove takes a plain int, unlike Add, which takes a VARIANT, so only integer values can
        /// be passed here.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In()] int Eintragnr);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        
        /// <summary>
        /// SymbolNr is a method here, not a property, and returns a VARIANT unpacked into an
        /// object. A VT_I4 arrives as a boxed int and a SAFEARRAY as a managed array, so test the
        /// runtime type before casting.
        /// </summary>
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object SymbolNr();
        
        /// <summary>
        /// This returns a VARIANT like SymbolNr() and is unpacked by the same rules, so check the
        /// runtime type of the result before use.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object KatalogTPEoD();
    }

    /// <summary>
    /// DefaultMemberAttribute names SymbolNr, which also sits at DispId 0 (DISPID_VALUE), so
    /// reflection-based callers and late-bound COM clients both resolve the default member to the
    /// same property.
    /// </summary>
    [GuidAttribute("4EF5A096-BC67-11D3-810B-00105A66FB37")]
    [TypeLibTypeAttribute(((short)(4160)))]
    [DefaultMemberAttribute("SymbolNr")]
    [ComImport()]
    public interface IStammInfo {
        
        /// <summary>
        /// DispIds are per interface, which is why SymbolNr is 0 here but 2 in IOS.
        /// </summary>
        [DispId(0)]
        int SymbolNr {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1)]
        string Symbol {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(2)]
        string Name {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(3)]
        float Aktuell {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// AktuellZeit is marshaled from an OLE DATE like the DateTime members of IOS, with Kind
        /// Unspecified.
        /// </summary>
        [DispId(4)]
        System.DateTime AktuellZeit {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Volume here is a float, unlike IOS.Volume. A count such as 16777217 (2^24 + 1) cannot be
        /// held exactly in float and reads as 16777216, so compare the two with care.
        /// </summary>
        [DispId(5)]
        float Volume {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(6)]
        string Waehrung {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(7)]
        string Boerse {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(8)]
        string WPArt {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(9)]
        string FullSymbol {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(10)]
        string EDV {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(11)]
        string ISIN {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// EnableDateTime takes and returns nothing, so a failure shows only as an exception from
        /// the runtime's HRESULT check.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableDateTime();
        
        /// <summary>
        /// FirstTickDate follows the same DATE marshaling rules, so a zero value appears as the OLE
        /// base date, not DateTime.MinValue.
        /// </summary>
        [DispId(13)]
        System.DateTime FirstTickDate {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
