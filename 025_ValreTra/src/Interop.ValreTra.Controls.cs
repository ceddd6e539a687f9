/*
 * Declares the IDispatch interfaces of the watch, level 2 and option chain controls, the event
 * interfaces of the watch and positions controls, and an enum for the level 2 view. Because calls
 * go through IDispatch, a member is found by its DispId alone; its name and its place in the
 * declaration do not matter. The event interfaces list the methods a control calls on a sink, and
 * the coclass interface MiroliaWatch joins the watch control's dispatch members with its event
 * interface.
 */
using System;
using System.Runtime.InteropServices;

namespace ValreTra
{
    /*
     * The controls' dispinterfaces that the wrappers of AxValreTra call and this file lacked: only
     * the members they use, property DispIds from the wrappers. Their interface IDs are not in
     * these sources, so they are declared without them.
     */
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface _DMiroliaWatch
    {
        /// <summary>
        /// DispId -518 is DISPID_CAPTION, the standard ID of the stock Caption property.
        /// </summary>
        [DispId(-518)] string Caption { get; set; }
        /// <summary>
        /// 0x6f and 0x70 are 111 and 112, the same IDs that _DMiroliaL2 writes in decimal.
        /// </summary>
        [DispId(0x6f)] bool CaptionBarVisible { get; set; }
        [DispId(0x70)] string CaptionFormat { get; set; }
        /// <summary>
        /// Account is a VARIANT here, so any object or value can be passed; AccountSemiDelimited is
        /// a string alternative with its own ID.
        /// </summary>
        [DispId(100)] object Account { get; set; }
        [DispId(0x65)] string AccountSemiDelimited { get; set; }
        /// <summary>
        /// 0x68 is 104, and 0x66 below is 102, both matching the level 2 control's IDs.
        /// </summary>
        [DispId(0x68)] int OETemplate { get; set; }
        [DispId(120)] string Watchlist { get; set; }
        [DispId(0x66)] string Symbol { get; set; }
        /// <summary>
        /// 0x7b is 123 and 0x90 is 144, again the same as _DMiroliaL2.
        /// </summary>
        [DispId(0x7b)] object EmbeddedOE { get; set; }
        [DispId(0x90)] int OEOrderType { get; set; }
        /// <summary>
        /// The method IDs 202 to 205 and 211 are not declared in numeric order, which does not
        /// matter for a dispatch-only interface.
        /// </summary>
        [DispId(202)] void AddSymbol(string symbol);
        [DispId(211)] string GetExportData();
        [DispId(203)] void RemoveSymbol(string symbol);
        [DispId(205)] void RenameWatchlist(string newName);
        [DispId(204)] void SetDefaultWatchlist();
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DMiroliaWatchEvents
    {
        void OnWatchlistChanged(string newList);
        void OnManualSymbolFocusChanged(string symbol);
        void OnAccountChanged(object pNewAcct);
        void OnOETemplateChanged(int newTemplate);
        /// <summary>
        /// pbHandled is passed by reference, so the value the sink leaves in it goes back to the
        /// control.
        /// </summary>
        void OnBrowseTo(string uRL, ref bool pbHandled);
        void OnSymbolItemChanged(string symbol, bool bMouse);
    }

    /// <summary>
    /// The watch control's events as a coclass exposes them; no event provider of them is in these sources.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _DMiroliaWatchEvents_Event
    {
    }

    /// <summary>
    /// Only the CoClass link is declared here, with neither ComImport nor a Guid.
    /// </summary>
    [CoClass(typeof(MiroliaWatchClass))]
    public interface MiroliaWatch : _DMiroliaWatch, _DMiroliaWatchEvents_Event
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface _DMiroliaL2
    {
        [DispId(-518)] string Caption { get; set; }
        [DispId(111)] bool CaptionBarVisible { get; set; }
        [DispId(112)] string CaptionFormat { get; set; }
        [DispId(100)] object Account { get; set; }
        [DispId(101)] string AccountSemiDelimited { get; set; }
        [DispId(102)] string Symbol { get; set; }
        [DispId(104)] int OETemplate { get; set; }
        /// <summary>
        /// enumECNViewFlags has no named members, so values are ints cast to the enum; any int of
        /// its underlying type can be stored and read back.
        /// </summary>
        [DispId(113)] enumECNViewFlags ECNView { get; set; }
        [DispId(114)] int OEHeight { get; set; }
        [DispId(115)] int QQHeight { get; set; }
        [DispId(116)] int TickerWidth { get; set; }
        [DispId(123)] object EmbeddedOE { get; set; }
        [DispId(144)] int OEOrderType { get; set; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface _DMiroliaOptChain
    {
        [DispId(-518)] string Caption { get; set; }
        [DispId(0x6f)] bool CaptionBarVisible { get; set; }
        [DispId(0x70)] string CaptionFormat { get; set; }
        [DispId(100)] object Account { get; set; }
        [DispId(0x65)] string AccountSemiDelimited { get; set; }
        /// <summary>
        /// 0x76 and 0x77 are 118 and 119.
        /// </summary>
        [DispId(0x76)] string Underlier { get; set; }
        [DispId(0x77)] int PutCall { get; set; }
        [DispId(0x68)] int OETemplate { get; set; }
        [DispId(0x7b)] object EmbeddedOE { get; set; }
        [DispId(0x90)] int OEOrderType { get; set; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DMiroliaPositionsEvents
    {
        void OnAccountChanged(object pNewAcct);
        void OnManualSymbolFocusChanged(string symbol);
        void OnOETemplateChanged(int newTemplate);
        void OnBrowseTo(string uRL, ref bool pbHandled);
        /// <summary>
        /// As an out parameter, ppDisp must be assigned by the sink before it returns, and that
        /// object goes back to the control.
        /// </summary>
        void OnOpenOptStrat(out object ppDisp);
        /// <summary>
        /// The sink must assign pbstrMenuItemList; its string goes back to the control.
        /// </summary>
        void OnInitMenu(string symbol, object pSelPos, out string pbstrMenuItemList);
        void OnMenuCommand(string symbol, object pSelPos, string menuItem);
        void OnSymbolItemChanged(string symbol, bool bMouse);
    }

    /// <summary>
    /// The alerts control's events: no sink of them declares a member.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DMiroliaAlertsEvents
    {
    }

    /// <summary>
    /// The level 2 control's ECN view flags; their values are not in these sources.
    /// </summary>
    public enum enumECNViewFlags
    {
    }
}
