/*
 * Implements the component's COM event interface by wrapping each call's arguments in an event
 * object and handing it to the owning AxMiroliaPositionsCtrl through its matching RaiseOn method,
 * always with the control itself as sender. Calls with ref or out parameters read the result back
 * from the event object after that method returns. The only state is the parent reference set in
 * the constructor.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

//------------------------------------------------------
// Multicaster class for _DMiroliaPositionsEvents interface
//------------------------------------------------------
namespace AxValreTra
{
	/// <summary>
	/// ClassInterfaceType.None means no class interface is generated, so COM clients reach this
	/// object only through the event interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxMiroliaPositionsCtrlEventMulticaster : ValreTra._DMiroliaPositionsEvents
	{
		/// <summary>
		/// Set once by the constructor and used as both target and sender for every event; a null
		/// parent makes every event method throw.
		/// </summary>
		private AxMiroliaPositionsCtrl parent;
		public AxMiroliaPositionsCtrlEventMulticaster(AxMiroliaPositionsCtrl parent)
		{
			this.parent = parent;
		}
		
		public virtual void OnAccountChanged(object pNewAcct)
		{
			_DMiroliaPositionsEvents_OnAccountChangedEvent e = new _DMiroliaPositionsEvents_OnAccountChangedEvent(pNewAcct);
			parent.RaiseOnOnAccountChanged(parent, e);
			
		}

		public virtual void OnManualSymbolFocusChanged(string symbol)
		{
			_DMiroliaPositionsEvents_OnManualSymbolFocusChangedEvent e = new _DMiroliaPositionsEvents_OnManualSymbolFocusChangedEvent(symbol);
			parent.RaiseOnOnManualSymbolFocusChanged(parent, e);
			
		}

		public virtual void OnOETemplateChanged(int newTemplate)
		{
			_DMiroliaPositionsEvents_OnOETemplateChangedEvent e = new _DMiroliaPositionsEvents_OnOETemplateChangedEvent(newTemplate);
			parent.RaiseOnOnOETemplateChanged(parent, e);
			
		}

		/// <summary>
		/// pbHandled goes into the event object, and the component gets back whatever e.pbHandled
		/// holds once raising returns.
		/// </summary>
		public virtual void OnBrowseTo(string uRL, ref bool pbHandled)
		{
			_DMiroliaPositionsEvents_OnBrowseToEvent e = new _DMiroliaPositionsEvents_OnBrowseToEvent(uRL, pbHandled);
			parent.RaiseOnOnBrowseTo(parent, e);
			pbHandled = e.pbHandled;
			
		}

		/// <summary>
		/// The out value ppDisp is taken from e.ppDisp after raising, so it must be assigned during
		/// that call to reach the component.
		/// </summary>
		public virtual void OnOpenOptStrat(out object ppDisp)
		{
			_DMiroliaPositionsEvents_OnOpenOptStratEvent e = new _DMiroliaPositionsEvents_OnOpenOptStratEvent();
			parent.RaiseOnOnOpenOptStrat(parent, e);
			ppDisp = e.ppDisp;
			
		}

		/// <summary>
		/// The menu item list returns through e.pbstrMenuItemList, read only after raising
		/// completes.
		/// </summary>
		public virtual void OnInitMenu(string symbol, object pSelPos, out string pbstrMenuItemList)
		{
			_DMiroliaPositionsEvents_OnInitMenuEvent e = new _DMiroliaPositionsEvents_OnInitMenuEvent(symbol, pSelPos);
			parent.RaiseOnOnInitMenu(parent, e);
			pbstrMenuItemList = e.pbstrMenuItemList;
			
		}

		public virtual void OnMenuCommand(string symbol, object pSelPos, string menuItem)
		{
			_DMiroliaPositionsEvents_OnMenuCommandEvent e = new _DMiroliaPositionsEvents_OnMenuCommandEvent(symbol, pSelPos, menuItem);
			parent.RaiseOnOnMenuCommand(parent, e);
			
		}

		public virtual void OnSymbolItemChanged(string symbol, bool bMouse)
		{
			_DMiroliaPositionsEvents_OnSymbolItemChangedEvent e = new _DMiroliaPositionsEvents_OnSymbolItemChangedEvent(symbol, bMouse);
			parent.RaiseOnOnSymbolItemChanged(parent, e);
			
		}

	}
}
