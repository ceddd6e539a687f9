/*
 * Declares the COM interop types of this library: coclass interfaces that tie a default interface
 * to its creating class, and event interfaces that turn the COM source interfaces into .NET
 * events. A coclass interface that also inherits an _Event interface lets callers create the
 * object and subscribe to its events through a single reference. Calls go to the COM object
 * through the runtime-callable wrapper; the interfaces themselves hold no code or state.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace TaiPanRTLib
{
	/// <summary>
	/// Coclass interfaces: each carries its default interface's IID and names the class that creates it.
	/// </summary>
	[ComImport, Guid("BBA2DFAC-3115-4A3F-B503-17B3A0C4A21D"), CoClass(typeof(BarChartClass))]
	public interface BarChart : IBarChart
	{
	}

	[ComImport, Guid("0E8C640A-6EB4-4353-92FA-7606F9218E4C"), CoClass(typeof(BarChartCollectionClass))]
	public interface BarChartCollection : IBarChartCollection
	{
	}

	/// <summary>
	/// Inherits _ILimitEvents_Event, so Ziel and Stop can be subscribed to directly on a DataBase
	/// reference.
	/// </summary>
	[ComImport, Guid("6FD62F52-B932-11D3-8108-00105A66FB37"), CoClass(typeof(DataBaseClass))]
	public interface DataBase : IDataBase, _ILimitEvents_Event
	{
	}

	/// <summary>
	/// Inherits the data stream's event interface, so all fifteen price and status events are
	/// reachable from a DataStream reference.
	/// </summary>
	[ComImport, Guid("DD7CD87C-AE3C-11D3-80FE-00105A66FB37"), CoClass(typeof(DataStreamClass))]
	public interface DataStream : IDataStream, _IDataStreamEvents_Event
	{
	}

	[ComImport, Guid("A8F393E2-26C0-4CC6-96D6-C4C44F6F3813"), CoClass(typeof(IntradayChartCollectionClass))]
	public interface IntradayChartCollection : IIntradayChartCollection
	{
	}

	/// <summary>
	/// Besides INews, it carries the News event of _INewsEvents_Event.
	/// </summary>
	[ComImport, Guid("901BF76E-4A83-45C6-9A88-225F0A1FB1E5"), CoClass(typeof(NewsClass))]
	public interface News : INews, _INewsEvents_Event
	{
	}

	[ComImport, Guid("D904187E-4CCC-44C6-9CD1-0F9B2309EB54"), CoClass(typeof(JahreschartClass))]
	public interface Jahreschart : IJahreschart
	{
	}

	[ComImport, Guid("F6336DAD-905A-4C3D-A919-0BD100AAB729"), CoClass(typeof(JahreschartCollectionClass))]
	public interface JahreschartCollection : IJahreschartCollection
	{
	}

	/// <summary>
	/// The IID of the master data collection is not in these sources, so it and its coclass
	/// interface are declared without one: only the enumerator, as its coclass declares.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IStammdatenCollection : IEnumerable
	{
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM, the standard dispatch ID of a COM collection's enumerator,
		/// which lets foreach walk the collection; new hides IEnumerable.GetEnumerator with this
		/// dispatched member.
		/// </summary>
		[DispId(-4)]
		new IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Unlike the coclass interfaces above, this one has only the CoClass link, with neither
	/// ComImport nor a Guid.
	/// </summary>
	[CoClass(typeof(StammdatenCollectionClass))]
	public interface StammdatenCollection : IStammdatenCollection
	{
	}

	/// <summary>
	/// ComEventInterface names the COM source interface and the provider class that adding or
	/// removing a handler goes through; FHidden and ComVisible(false) keep this .NET-only interface
	/// out of COM.
	/// </summary>
	[ComEventInterface(typeof(_ILimitEvents), typeof(_ILimitEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _ILimitEvents_Event
	{
		event _ILimitEvents_ZielEventHandler Ziel;
		event _ILimitEvents_StopEventHandler Stop;
	}

	[ComEventInterface(typeof(_INewsEvents), typeof(_INewsEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _INewsEvents_Event
	{
		/// <summary>
		/// Its delegate type differs from that of DataStream's News event, so a handler written for
		/// one does not fit the other.
		/// </summary>
		event _INewsEvents_NewsEventHandler News;
	}

	/// <summary>
	/// The price events of the data stream; its event provider is not in these sources.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IDataStreamEvents_Event
	{
		/// <summary>
		/// Unlike the two event interfaces above, this one has no ComEventInterface attribute; each
		/// event has its own handler delegate type named after the interface and the event.
		/// </summary>
		event _IDataStreamEvents_BezahltEventHandler Bezahlt;
		event _IDataStreamEvents_BriefEventHandler Brief;
		event _IDataStreamEvents_GeldEventHandler Geld;
		event _IDataStreamEvents_BriefMTEventHandler BriefMT;
		event _IDataStreamEvents_GeldMTEventHandler GeldMT;
		event _IDataStreamEvents_StatusEventHandler Status;
		event _IDataStreamEvents_AktuellMeldungEventHandler AktuellMeldung;
		event _IDataStreamEvents_OpenInterestEventHandler OpenInterest;
		event _IDataStreamEvents_KorrekturOpenEventHandler KorrekturOpen;
		event _IDataStreamEvents_KorrekturHighEventHandler KorrekturHigh;
		event _IDataStreamEvents_KorrekturLowEventHandler KorrekturLow;
		event _IDataStreamEvents_KorrekturVolumeEventHandler KorrekturVolume;
		event _IDataStreamEvents_IndiKursEventHandler IndiKurs;
		/// <summary>
		/// It shares its name with the News coclass interface, but as a member of this interface it
		/// does not clash with it.
		/// </summary>
		event _IDataStreamEvents_NewsEventHandler News;
		event _IDataStreamEvents_ReloadEventHandler Reload;
	}
}
