/*
 * Declares the coclass interfaces of the historical tick, minute-bar, day-bar and PV-bar objects
 * and of their manager, together with the manager's event interface.
 */
using System;
using System.Runtime.InteropServices;

namespace BelbeLia
{
	/// <summary>
	/// Coclass interfaces: each names its default interface and the class that creates it.
	/// </summary>
	[ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C02"), CoClass(typeof(MiroliaHistTickClass))]
	public interface MiroliaHistTick : IMiroliaHistTick
	{
	}

	[ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C03"), CoClass(typeof(MiroliaHistMinBarClass))]
	public interface MiroliaHistMinBar : IMiroliaHistMinBar
	{
	}

	[ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C04"), CoClass(typeof(MiroliaHistDayBarClass))]
	public interface MiroliaHistDayBar : IMiroliaHistDayBar
	{
	}

	[ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916D01"), CoClass(typeof(MiroliaHistPVBarClass))]
	public interface MiroliaHistPVBar : IMiroliaHistPVBar
	{
	}

	/// <summary>
	/// Also inherits the event interface, so OnDataEvent and OnError can be subscribed to on a
	/// MiroliaHistMgr reference.
	/// </summary>
	[ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C06"), CoClass(typeof(MiroliaHistMgrClass))]
	public interface MiroliaHistMgr : IMiroliaHistMgr, _IMiroliaHistEvents_Event
	{
	}

	/// <summary>
	/// ComEventInterface ties these .NET events to the source interface _IMiroliaHistEvents and to
	/// the provider class that adding or removing a handler goes through.
	/// </summary>
	[ComEventInterface(typeof(_IMiroliaHistEvents), typeof(_IMiroliaHistEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IMiroliaHistEvents_Event
	{
		/// <summary>
		/// Both events come from the same source interface, each with its own handler delegate
		/// type.
		/// </summary>
		event _IMiroliaHistEvents_OnDataEventEventHandler OnDataEvent;

		event _IMiroliaHistEvents_OnErrorEventHandler OnError;
	}
}
