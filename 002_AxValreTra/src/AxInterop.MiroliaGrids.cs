/*
 * Three sink classes receive events from native grid controls through COM interfaces and forward
 * them to .NET host controls. Each sink keeps a reference to its owning host control. Every
 * callback wraps its arguments in a matching event object and passes it to the host's RaiseOn
 * method, with the host as sender. Most callbacks are one-way. The two OnInitMenu callbacks are
 * round trips: they read a reply string back from the event object after the raise call returns,
 * so handlers can supply menu items to the native side.
 */
namespace AxValreTra
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    

    /// <summary>
    /// With ClassInterfaceType.None, COM callers reach this object only through the event interface
    /// it implements, never through a class interface built from its public members.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxMiroliaOpenOrdersCtrlEventMulticaster : ValreTra._DMiroliaOpenOrdersCtrlEvents
    {
        /// <summary>
        /// Every callback dereferences this field, so it must be non-null before the native control
        /// fires its first event, or that event throws NullReferenceException.
        /// </summary>
        private AxMiroliaOpenOrdersCtrl parent;
        public AxMiroliaOpenOrdersCtrlEventMulticaster(AxMiroliaOpenOrdersCtrl parent)
        {
            this.parent = parent;
        }
        
        public virtual void OnAccountChanged(object pNewAcct)
        {
            // pNewAcct is passed on as an untyped object; nothing here casts or checks it, so its
            // shape is left to the handlers.
            AxValreTra._DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent e = new AxValreTra._DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent(pNewAcct);
            parent.RaiseOnOnAccountChanged(parent, e);
        }
        
        /// <summary>
        /// Unlike the other callbacks, this one returns data to the native caller through the out
        /// parameter.
        /// </summary>
        public virtual void OnInitMenu(string symbol, object pSelOpenOrder, out string pbstrMenuItemList)
        {
            AxValreTra._DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent e = new AxValreTra._DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent(symbol, pSelOpenOrder);
            parent.RaiseOnOnInitMenu(parent, e);
            // This must come after the raise call, because handlers fill e.pbstrMenuItemList
            // during it. The native caller receives whatever that field holds when the call
            // returns.
            pbstrMenuItemList = e.pbstrMenuItemList;
        }
        
        public virtual void OnMenuCommand(string symbol, object pSelOpenOrder, string menuItem)
        {
            // menuItem is passed to handlers exactly as received. Nothing here checks it against
            // the list returned earlier by OnInitMenu.
            AxValreTra._DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent e = new AxValreTra._DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent(symbol, pSelOpenOrder, menuItem);
            parent.RaiseOnOnMenuCommand(parent, e);
        }
        
        public virtual void OnSymbolItemChanged(string symbol, bool bMouse)
        {
            AxValreTra._DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent e = new AxValreTra._DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent(symbol, bMouse);
            parent.RaiseOnOnSymbolItemChanged(parent, e);
        }
    }
    [ClassInterface(ClassInterfaceType.None)]
    public class AxMiroliaOrderBookEventMulticaster : ValreTra._DMiroliaOrderBookEvents
    {
        private AxMiroliaOrderBook parent;
        public AxMiroliaOrderBookEventMulticaster(AxMiroliaOrderBook parent)
        {
            this.parent = parent;
        }
        
        public virtual void OnAccountChanged(object pNewAcct)
        {
            AxValreTra._DMiroliaOrderBookEvents_OnAccountChangedEvent e = new AxValreTra._DMiroliaOrderBookEvents_OnAccountChangedEvent(pNewAcct);
            parent.RaiseOnOnAccountChanged(parent, e);
        }
        
        public virtual void OnBookViewChanged(int lBookView)
        {
            // The integer is wrapped without range checks or interpretation, so handlers receive
            // the raw value the native control sent.
            AxValreTra._DMiroliaOrderBookEvents_OnBookViewChangedEvent e = new AxValreTra._DMiroliaOrderBookEvents_OnBookViewChangedEvent(lBookView);
            parent.RaiseOnOnBookViewChanged(parent, e);
        }
        
        public virtual void OnBookShowFlagsChanged(int lBookShowFlags)
        {
            // Same as the book-view change: the raw integer passes straight through in the event
            // object.
            AxValreTra._DMiroliaOrderBookEvents_OnBookShowFlagsChangedEvent e = new AxValreTra._DMiroliaOrderBookEvents_OnBookShowFlagsChangedEvent(lBookShowFlags);
            parent.RaiseOnOnBookShowFlagsChanged(parent, e);
        }
        
        public virtual void OnInitMenu(string symbol, object pSelOpenOrder, out string pbstrMenuItemList)
        {
            AxValreTra._DMiroliaOrderBookEvents_OnInitMenuEvent e = new AxValreTra._DMiroliaOrderBookEvents_OnInitMenuEvent(symbol, pSelOpenOrder);
            parent.RaiseOnOnInitMenu(parent, e);
            // Same ordering rule as the open-orders sink: the reply is read only after handlers
            // have run.
            pbstrMenuItemList = e.pbstrMenuItemList;
        }
        
        public virtual void OnMenuCommand(string symbol, object pSelOpenOrder, string menuItem)
        {
            AxValreTra._DMiroliaOrderBookEvents_OnMenuCommandEvent e = new AxValreTra._DMiroliaOrderBookEvents_OnMenuCommandEvent(symbol, pSelOpenOrder, menuItem);
            parent.RaiseOnOnMenuCommand(parent, e);
        }
        
        public virtual void OnSymbolItemChanged(string symbol, bool bMouse)
        {
            AxValreTra._DMiroliaOrderBookEvents_OnSymbolItemChangedEvent e = new AxValreTra._DMiroliaOrderBookEvents_OnSymbolItemChangedEvent(symbol, bMouse);
            parent.RaiseOnOnSymbolItemChanged(parent, e);
        }
    }
    /// <summary>
    /// This sink has no round-trip callbacks. All five events flow one way, from the native control
    /// to the host.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxMiroliaMatCtrlEventMulticaster : ValreTra._DMiroliaMatEvents
    {
        private AxMiroliaMatCtrl parent;
        public AxMiroliaMatCtrlEventMulticaster(AxMiroliaMatCtrl parent)
        {
            this.parent = parent;
        }
        
        public virtual void OnMATGroupChanged(string group)
        {
            AxValreTra._DMiroliaMatEvents_OnMATGroupChangedEvent e = new AxValreTra._DMiroliaMatEvents_OnMATGroupChangedEvent(group);
            parent.RaiseOnOnMATGroupChanged(parent, e);
        }
        
        public virtual void OnAccountDblClk(object pAcct)
        {
            AxValreTra._DMiroliaMatEvents_OnAccountDblClkEvent e = new AxValreTra._DMiroliaMatEvents_OnAccountDblClkEvent(pAcct);
            parent.RaiseOnOnAccountDblClk(parent, e);
        }
        
        public virtual void OnActiveTabChanged(int newIndex)
        {
            // newIndex is forwarded unchanged; nothing here checks it against the number of tabs.
            AxValreTra._DMiroliaMatEvents_OnActiveTabChangedEvent e = new AxValreTra._DMiroliaMatEvents_OnActiveTabChangedEvent(newIndex);
            parent.RaiseOnOnActiveTabChanged(parent, e);
        }
        
        public virtual void OnSymbolChanged(string symbol)
        {
            AxValreTra._DMiroliaMatEvents_OnSymbolChangedEvent e = new AxValreTra._DMiroliaMatEvents_OnSymbolChangedEvent(symbol);
            parent.RaiseOnOnSymbolChanged(parent, e);
        }
        
        public virtual void OnManualAccountFocusChanged(string symbol)
        {
            // The single string parameter is forwarded as received, under the name symbol.
            AxValreTra._DMiroliaMatEvents_OnManualAccountFocusChangedEvent e = new AxValreTra._DMiroliaMatEvents_OnManualAccountFocusChangedEvent(symbol);
            parent.RaiseOnOnManualAccountFocusChanged(parent, e);
        }
    }
}
