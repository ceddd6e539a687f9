/*
 * The controls' dispinterfaces, as the wrappers and event sinks of AxLorbeFen call them: only the
 * members they use. Property DispIds are the wrappers'; the interface IDs are not in these sources.
 */
using System.Runtime.InteropServices;

namespace LorbeFen
{
	/// <summary>
	/// Declares, for four controls, the dispatch interfaces the wrappers call and the event
	/// interfaces the controls call back on. InterfaceIsIDispatch routes calls through IDispatch by
	/// dispatch ID rather than through a vtable. So a member's DispId, not its position in the
	/// interface, decides which control member runs, and changing a DispId redirects the call.
	/// FDispatchable and FControl flag the control interfaces as dispatchable control interfaces in
	/// the type library.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FControl)]
	public interface _DMiroliaQQ
	{
		[DispId(102)] string Symbol { get; set; }
		[DispId(109)] int SuggestedClientHeight { get; set; }
		/// <summary>
		/// -518 is the standard stock Caption DispId, and all four control interfaces here use it.
		/// </summary>
		[DispId(-518)] string Caption { get; set; }
		[DispId(111)] bool CaptionBarVisible { get; set; }
		[DispId(112)] string CaptionFormat { get; set; }
		/// <summary>
		/// Account sits at DispId 100 on every control interface here and is typed object, so no
		/// type check happens on the managed side.
		/// </summary>
		[DispId(100)] object Account { get; set; }
		void TabIn();
	}

	/// <summary>
	/// FHidden hides the event interface in type library browsers. The control calls these methods,
	/// and the wrappers' event sinks implement them.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DMiroliaQQEvents
	{
		void OnSymbolChanged(string symbol);
		void OnSuggestedClientHeightChanged(int lHeight);
		/// <summary>
		/// ref bool lets a handler's answer flow back to the control through the same argument.
		/// </summary>
		void OnTabbingOut(ref bool pbAllow);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FControl)]
	public interface _DMiroliaBalances
	{
		[DispId(100)] object Account { get; set; }
		[DispId(101)] string AccountSemiDelimited { get; set; }
		[DispId(-518)] string Caption { get; set; }
		[DispId(111)] bool CaptionBarVisible { get; set; }
		[DispId(112)] string CaptionFormat { get; set; }
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DMiroliaBalancesEvents
	{
		void OnAccountChanged(object pNewAcct);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FControl)]
	public interface _DMiroliaFX
	{
		[DispId(100)] object Account { get; set; }
		[DispId(101)] string AccountSemiDelimited { get; set; }
		[DispId(-518)] string Caption { get; set; }
		[DispId(111)] bool CaptionBarVisible { get; set; }
		[DispId(112)] string CaptionFormat { get; set; }
		[DispId(120)] string FXBoard { get; set; }
		[DispId(102)] string Symbol { get; set; }
		[DispId(104)] int OETemplate { get; set; }
		/// <summary>
		/// EmbeddedOE is typed object, so callers must cast whatever it returns.
		/// </summary>
		[DispId(123)] object EmbeddedOE { get; set; }
		[DispId(144)] int OEOrderType { get; set; }
		void AddSymbol(string symbol);
		void RemoveSymbol(string symbol);
		void SetDefaultFXBoard();
		void RenameFXBoard(string newName);
		string GetLoadedSymbols();
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DMiroliaFXEvents
	{
		void OnFXBoardChanged(string newList);
		void OnManualSymbolFocusChanged(string symbol);
		void OnAccountChanged(object pNewAcct);
		void OnOETemplateChanged(int newTemplate);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FControl)]
	public interface _DMiroliaChart
	{
		[DispId(100)] object Account { get; set; }
		[DispId(101)] string AccountSemiDelimited { get; set; }
		[DispId(102)] string Symbol { get; set; }
		[DispId(-518)] string Caption { get; set; }
		[DispId(111)] bool CaptionBarVisible { get; set; }
		[DispId(112)] string CaptionFormat { get; set; }
		[DispId(134)] string ChartTemplate { get; set; }
		[DispId(135)] string ChartLayout { get; set; }
		/// <summary>
		/// OEOrderType uses DispId 144 here, the same as on the FX interface.
		/// </summary>
		[DispId(144)] int OEOrderType { get; set; }
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DMiroliaChartEvents
	{
		void OnSymbolChanged(string symbol);
		void OnIntervalChanged(string interval);
		void OnLayoutChanged(string layout);
	}
}
