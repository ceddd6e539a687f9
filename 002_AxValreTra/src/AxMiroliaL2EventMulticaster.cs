/*
 * Receives callbacks from the level-2 grid control through the _DMiroliaL2Events interface and relays
 * each one to the owning AxMiroliaL2. Every handler wraps its arguments in a matching event object and
 * calls the parent's raise method, passing the parent as sender so listeners see the control
 * rather than this relay.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Design;


namespace AxValreTra 
{
	/// <summary>
	/// With no class interface, COM callers reach this object only through _DMiroliaL2Events.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class AxMiroliaL2EventMulticaster : ValreTra._DMiroliaL2Events
	{
		/// <summary>
		/// Set once by the constructor, and every handler forwards to it, so a null parent makes
		/// the first relayed event throw.
		/// </summary>
		private AxMiroliaL2 parent;
 
		public AxMiroliaL2EventMulticaster(AxMiroliaL2 parent)
		{
			this.parent = parent;
		}
 
		public virtual void OnAccountChanged(object pNewAcct)
		{
			_DMiroliaL2Events_OnAccountChangedEvent e = new _DMiroliaL2Events_OnAccountChangedEvent(
				pNewAcct);
 
			parent.RaiseOnOnAccountChanged(parent, e);
		}
 
		public virtual void OnSymbolChanged(string symbol)
		{
			_DMiroliaL2Events_OnSymbolChangedEvent e = new _DMiroliaL2Events_OnSymbolChangedEvent(
				symbol);
 
			parent.RaiseOnOnSymbolChanged(parent, e);
		}
 
		public virtual void OnOETemplateChanged(int newTemplate)
		{
			_DMiroliaL2Events_OnOETemplateChangedEvent e = new _DMiroliaL2Events_OnOETemplateChangedEvent(
				newTemplate);
 
			parent.RaiseOnOnOETemplateChanged(parent, e);
		}
 
		/// <summary>
		/// The flag value is forwarded unchanged, whatever combination of bits it holds.
		/// </summary>
		public virtual void OnECNViewChanged(ValreTra.enumECNViewFlags newFlags)
		{
			_DMiroliaL2Events_OnECNViewChangedEvent e = new _DMiroliaL2Events_OnECNViewChangedEvent(
				 newFlags);
 
			parent.RaiseOnOnECNViewChanged(parent, e);
		}
 
		public virtual void OnQQHeightChanged(int newHeight)
		{
			_DMiroliaL2Events_OnQQHeightChangedEvent e = new _DMiroliaL2Events_OnQQHeightChangedEvent(
				 newHeight);
 
			parent.RaiseOnOnQQHeightChanged(parent, e);
		}
 
		public virtual void OnOEHeightChanged(int newHeight)
		{
			_DMiroliaL2Events_OnOEHeightChangedEvent e = new _DMiroliaL2Events_OnOEHeightChangedEvent(
				 newHeight);
 
			parent.RaiseOnOnOEHeightChanged(parent, e);
		}
 
		/// <summary>
		/// Like the heights above, the width is passed through without any range check.
		/// </summary>
		public virtual void OnTickerWidthChanged(int newWidth)
		{
			_DMiroliaL2Events_OnTickerWidthChangedEvent e = new _DMiroliaL2Events_OnTickerWidthChangedEvent(
				 newWidth);
 
			parent.RaiseOnOnTickerWidthChanged(parent, e);
		}
	}
}
