/*
 * Declares the managed side of a COM realtime data server so .NET code can create it, call it and
 * receive its callbacks. The enums carry fixed integer values that cross the COM boundary as ints.
 * The TaiPanRealtime interface, through its CoClass attribute, lets new TaiPanRealtime() construct
 * TaiPanRealtimeClass, whose extern methods the runtime forwards to the COM object. Three
 * IDispatch event interfaces describe calls the server makes back, matched by DispId, and each
 * ComVisible(false) delegate copies one event method's parameter list so managed handlers can be
 * typed per event.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TaiPanRTLib
{

	#region Enumerations

	#region tagNewsTagFilter
	/// <summary>
	/// The server sees the numbers, not the member names; 0 and 8 sit outside the consecutive run 1
	/// to 7.
	/// </summary>
	public enum tagNewsTagFilter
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
	#endregion

	#region tagTPRKursart
	/// <summary>
	/// A default-initialized field of this type holds TPRKursartBezahlt, the 0 value.
	/// </summary>
	public enum tagTPRKursart
		{
		TPRKursartBezahlt = 0,
		TPRKursartBrief = 1,
		TPRKursartGeld = 2,
		}
	#endregion
	
	#region tagTPRSuchKriterien
	/// <summary>
	/// The numbering has gaps (7 to 10 and 12 to 15), so members must keep their explicit values;
	/// reordering or inserting members would change what the server receives.
	/// </summary>
	public enum tagTPRSuchKriterien
		{
		TPRSucheWertpapier = 0,
		TPRSucheWPK = 1,
		TPRSucheWertpapiername = 2,
		TPRSucheWPKTaiPan = 3,
		TPRSucheISIN = 4,
		TPRSucheEDV = 5,
		TPRSucheSymbolNr = 6,
		TPRSucheSymbol = 11,
		TPRSucheAsynchron = 16,
		}
	#endregion

	#region tagTPRQuickAccessKursArten
	/// <summary>
	/// No member has the value 0, so default(tagTPRQuickAccessKursArten) is not a named value and
	/// must be handled wherever an unset field could reach the server.
	/// </summary>
	public enum tagTPRQuickAccessKursArten
		{
		TPRQuickAccessKursArtenZeit = 1,
		TPRQuickAccessKursArtenClose = 2,
		TPRQuickAccessKursArtenVolume = 3,
		TPRQuickAccessKursArtenHigh = 4,
		TPRQuickAccessKursArtenLow = 5,
		TPRQuickAccessKursArtenOpen = 6,
		TPRQuickAccessKursArtenOI = 7,
		}
	#endregion

	#endregion


	#region ITaiPanRealtime

	/// <summary>
	/// ComImport with CoClass lets C# compile new TaiPanRealtime() into creating a
	/// TaiPanRealtimeClass and casting it to this interface.
	/// </summary>
	[ComImport, Guid("6940CFB4-A98A-11D3-80FA-00105A66FB37")]
	[CoClass(typeof(TaiPanRealtimeClass))]
	public interface TaiPanRealtime: ITaiPanRealtime
	{}

	/// <summary>
	/// Each DispId must equal the server's type library entry; 3 is unused here, so a new member
	/// takes its id from the server, not the next free number.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("6940CFB3-A98A-11D3-80FA-00105A66FB37"), DefaultMember("Datastream")]
	public interface ITaiPanRealtime
		{
		[DispId(1)] void About();
		/// <summary>
		/// Both strings are marshalled as BSTRs; FHidden only hides the method from type browsers
		/// and does not restrict callers.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(2)] int Login([In, MarshalAs(UnmanagedType.BStr)] string User, [In, MarshalAs(UnmanagedType.BStr)] string Passwort);
		[DispId(4)] void Quit();
		}
	#endregion

	#region TaiPanRealtimeClass

	/// <summary>
	/// ClassInterfaceType.None generates no class interface, so callers reach the object through
	/// ITaiPanRealtime; the Guid is the class id used to create the COM object.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("6940CFBB-A98A-11D3-80FA-00105A66FB37"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class TaiPanRealtimeClass : ITaiPanRealtime, TaiPanRealtime
		{
		/// <summary>
		/// InternalCall extern members have no managed body; the runtime routes each call to the
		/// COM object, using the same DispIds as ITaiPanRealtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)] public virtual extern void About();
		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(2)] public virtual extern int Login([In, MarshalAs(UnmanagedType.BStr)] string User, [In, MarshalAs(UnmanagedType.BStr)] string Passwort);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)] public virtual extern void Quit();
		}
	#endregion

	#region _IDataStreamEvents
	/// <summary>
	/// The server invokes these methods through IDispatch by DispId, so a sink must keep each
	/// DispId and parameter list exactly as declared.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("DD7CD87E-AE3C-11D3-80FE-00105A66FB37")]
	public interface _IDataStreamEvents
		{
		[DispId(1)] void Bezahlt([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
		[DispId(2)] void Brief([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
		[DispId(3)] void Geld([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
		/// <summary>
		/// BriefMT and GeldMT add a leading Position argument before the SymbolNr, Kurs, Volume,
		/// Zeit layout that the other price callbacks share.
		/// </summary>
		[DispId(4)] void BriefMT([In] int Position, [In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
		[DispId(5)] void GeldMT([In] int Position, [In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
		[DispId(6)] void Status([In] int NewStatus);
		[DispId(7)] void AktuellMeldung([Out, MarshalAs(UnmanagedType.BStr)] string sURL);
		/// <summary>
		/// Unlike the price callbacks, OI arrives as an int, and there is no Volume argument.
		/// </summary>
		[DispId(8)] void OpenInterest([In] int SymbolNr, [In] int OI, [In] DateTime Zeit);
		[DispId(9)] void KorrekturOpen([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
		[DispId(10)] void KorrekturHigh([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
		[DispId(11)] void KorrekturLow([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
		[DispId(12)] void KorrekturVolume([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
		[DispId(13)] void IndiKurs([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
		[DispId(14)] void News([In] DateTime Zeit, [In, MarshalAs(UnmanagedType.BStr)] string sWPKs);
		[DispId(15)] void Reload([In] int SymbolNr, [In] DateTime Datum);
		}

	/// <summary>
	/// ComVisible(false) keeps each delegate out of COM type export; each signature copies its
	/// matching _IDataStreamEvents method, so a change must be made in both places.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_BezahltEventHandler([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_BriefEventHandler([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_GeldEventHandler([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_BriefMTEventHandler([In] int Position, [In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_GeldMTEventHandler([In] int Position, [In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_StatusEventHandler([In] int NewStatus);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_AktuellMeldungEventHandler([Out, MarshalAs(UnmanagedType.BStr)] string sURL);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_OpenInterestEventHandler([In] int SymbolNr, [In] int OI, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_KorrekturOpenEventHandler([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_KorrekturHighEventHandler([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_KorrekturLowEventHandler([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_KorrekturVolumeEventHandler([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_IndiKursEventHandler([In] int SymbolNr, [In] float Kurs, [In] float Volume, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_NewsEventHandler([In] DateTime Zeit, [In, MarshalAs(UnmanagedType.BStr)]string sWPKs);
	[ComVisible(false)]
	public delegate void _IDataStreamEvents_ReloadEventHandler([In] int SymbolNr, [In] DateTime Datum);
	#endregion

	#region _ILimitEvents

	/// <summary>
	/// This interface follows the same DispId rules as _IDataStreamEvents; Ziel and Stop share one
	/// signature, carrying SymbolNr, Symbol and Name plus the Limit and current Kurs.
	/// </summary>
	[ComImport, Guid("64D874A8-A565-4D12-BAD9-269FC165A62A"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _ILimitEvents
		{
		[DispId(1)] void Ziel([In] int SymbolNr, [In, MarshalAs(UnmanagedType.BStr)] string Symbol, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] float Limit, [In] float Kurs, [In] DateTime Zeit);
		[DispId(2)] void Stop([In] int SymbolNr, [In, MarshalAs(UnmanagedType.BStr)] string Symbol, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] float Limit, [In] float Kurs, [In] DateTime Zeit);
		}


	[ComVisible(false)]
	public delegate void _ILimitEvents_ZielEventHandler([In] int SymbolNr, [In, MarshalAs(UnmanagedType.BStr)] string Symbol, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] float Limit, [In] float Kurs, [In] DateTime Zeit);
	[ComVisible(false)]
	public delegate void _ILimitEvents_StopEventHandler([In] int SymbolNr, [In, MarshalAs(UnmanagedType.BStr)] string Symbol, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] float Limit, [In] float Kurs, [In] DateTime Zeit);
	#endregion

	#region _INewsEvents
	/// <summary>
	/// The single callback passes only an int NewsNr, unlike the News callback on
	/// _IDataStreamEvents, which passes a time and a BSTR.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("46A92D0F-C88D-4FDB-A565-58EC5D28C60B"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _INewsEvents
		{
		[DispId(1)] void News([In] int NewsNr);
		}

	[ComVisible(false)]
	public delegate void _INewsEvents_NewsEventHandler([In] int NewsNr);
	#endregion

}
