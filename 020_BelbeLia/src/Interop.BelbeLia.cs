/*
 * COM interop declarations for a history-data component. There are wrappers for a bar-history
 * object and a tick-history object, a dispatch event interface for data and error callbacks,
 * matching delegates, and enums for event kinds, error codes and tick filters. Callers register a
 * notify interface, then call SendRequest with a request id. Callbacks carry an lRequestId, so
 * replies can be matched to requests. The First, Last, Next and Previous calls step through
 * returned records.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BelbeLia
{
	/// <summary>
	/// Summary description for MiroliaHistPVBarClass.
	/// </summary>
	[ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C0B"), ClassInterface(ClassInterfaceType.None)]
	public class MiroliaHistPVBarClass : IMiroliaHistPVBar, MiroliaHistPVBar
	{
		/// <summary>
		/// These extern InternalCall members have no managed body; the runtime forwards each call
		/// to the COM object. The DispId values must stay as they are for dispatch-based callers to
		/// bind.
		/// </summary>
		[DispId(1), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Next();

		[DispId(2), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Previous();

		[DispId(3), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void First();

		[DispId(4), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Last();

		/// <summary>
		/// Results and errors go through the IMiroliaHistNotify interface passed here.
		/// </summary>
		[DispId(12), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] IMiroliaHistNotify pVal);

		[DispId(13), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void StopUpdates();

		[DispId(14), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		[DispId(208), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void LockObject();

		[DispId(209), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void UnlockObject();

		/// <summary>
		/// The string is marshaled as a BSTR and each DateTime as an OLE Automation DATE. lPeriod
		/// and lMaxRecs pass through unchecked, so zero or negative values reach the component as
		/// given.
		/// </summary>
		[DispId(20), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SendRequest([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, DateTime timeStart, DateTime timeStop, int lMaxRecs);
	}

	/// <summary>
	/// Summary description for MiroliaHistTickClass.
	/// </summary>
	[ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C08"), ClassInterface(ClassInterfaceType.None)]
	public class MiroliaHistTickClass : IMiroliaHistTick, MiroliaHistTick
	{
		/// <summary>
		/// The tick object shares DispIds 1–4, 12–14, 208 and 209 with the bar object, so
		/// dispatch-based code can drive either one the same way.
		/// </summary>
		[DispId(1), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Next();

		[DispId(2), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Previous();

		[DispId(3), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void First();

		[DispId(4), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Last();

		[DispId(12), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] IMiroliaHistNotify pVal);

		[DispId(13), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void StopUpdates();

		[DispId(14), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		[DispId(208), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void LockObject();

		[DispId(209), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void UnlockObject();

		/// <summary>
		/// Unlike the bar request, this takes a tick filter and a bUpdate flag instead of a period.
		/// The bool is marshaled as a COM VARIANT_BOOL.
		/// </summary>
		[DispId(20), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SendRequest([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol, int lRequestId, enumTickRequestFilter reqFilter, DateTime timeStart, DateTime timeStop, int lMaxRecs, bool bUpdate);
	}

	/// <summary>
	/// An event sink must implement this as IDispatch. PreserveSig means no HRESULT is turned into
	/// an exception. pHist is the history object that raised the callback, passed as an IDispatch.
	/// </summary>
	[ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C05"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IMiroliaHistEvents
	{
		[DispId(1), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnDataEvent([In] int lRequestId, [MarshalAs(UnmanagedType.IDispatch)] object pHist, enumHistEventType evt);

		[DispId(2), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnError([In] int lRequestId, [MarshalAs(UnmanagedType.IDispatch)] object pHist, enumHistErrorType err);
	}

	/// <summary>
	/// The numbers must match the component's codes exactly. Values 8–10 are unused, and zero means
	/// no error.
	/// </summary>
	[Guid("5C5674C1-29F0-42DE-9147-58B63A916C27")]
	public enum enumHistErrorType
	{
		errNoError = 0,
		errClientSideConnect = 1,
		errClientSideTimeout = 2,
		errClientSideSend = 3,
		errClientSideRecv = 4,
		errClientSideMemoryAlloc = 5,
		errClientSideDecompress = 6,
		errClientSideParsing = 7,
		errServerSideMaintInProgress = 11,
		errServerSideInvalidRequest = 12,
		errServerSideDataLoad = 13,
		errServerSideMemoryAlloc = 14,
		errServerSideNoRequestData = 15,
		errServerSideGeneralRemote = 16,
		errServerSideInvalidParameter = 17,
		errServerSideInvalidSessionToken = 18,
		errServerSideLockedOut = 19,
		errServerSideInternalDatabaseError = 20,
		errServerSideNotEntitled = 21,
		errServerSideGeneralException = 22,
		errServerSideDisconnected = 23,
		errServerSideUnavailable = 24,
		errServerSideInvalidSymbol = 25,
		errServerSideInvalidTime = 26,
		errServerSideRemoteTimeout = 27,
	}

	[Guid("5C5674C1-29F0-42DE-9147-58B63A916C25")]
	public enum enumHistEventType
	{
		/// <summary>
		/// The implicit values are hetInitial = 0, hetNew = 1 and hetUpdate = 2.
		/// </summary>
		hetInitial,
		hetNew,
		hetUpdate,
	}

	/// <summary>
	/// ComVisible(false) hides these delegates from COM. Their parameters mirror OnDataEvent and
	/// OnError one for one.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IMiroliaHistEvents_OnDataEventEventHandler([In] int lRequestId, [MarshalAs(UnmanagedType.IDispatch)] object pHist, enumHistEventType evt);

	[ComVisible(false)]
	public delegate void _IMiroliaHistEvents_OnErrorEventHandler([In] int lRequestId, [MarshalAs(UnmanagedType.IDispatch)] object pHist, enumHistErrorType err);

	/// <summary>
	/// Numbering starts at 1, so trfBidAskTicks = 2 through trfAllTicks = 5. The default value 0
	/// names no member.
	/// </summary>
	public enum enumTickRequestFilter
	{
		trfTradesTicks = 1,
		trfBidAskTicks,
		trfBidTicks,
		trfAskTicks,
		trfAllTicks,
	}

	/// <summary>
	/// The members and values are the same as enumTickRequestFilter, so a cast between the two maps
	/// by number: trfAllTicks is 5 in both.
	/// </summary>
	[Guid("5C5674C1-29F0-42DE-9147-58B63A916C23")]
	public enum enumTickTypeFilter
	{
		trfTradesTicks = 1,
		trfBidAskTicks,
		trfBidTicks,
		trfAskTicks,
		trfAllTicks,
	}
}
