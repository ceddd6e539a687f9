/*
 * Two sink classes take callbacks through the event interfaces they implement. Each one wraps the
 * callback's arguments in an event object and passes it to the parent control's matching Raise
 * method, with the parent as sender. Every callback uses the parent set at construction.
 */
namespace AxLorbeFen {
    
    /// <summary>
    /// ClassInterfaceType.None makes COM see only the implemented event interface, with no
    /// generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMiroliaQQEventMulticaster : LorbeFen._DMiroliaQQEvents {
        
        private AxMiroliaQQ parent;
        
        public AxMiroliaQQEventMulticaster(AxMiroliaQQ parent) {
            this.parent = parent;
        }
        
        public virtual void OnSymbolChanged(string symbol) {
            _DMiroliaQQEvents_OnSymbolChangedEvent e = new _DMiroliaQQEvents_OnSymbolChangedEvent(symbol);
            this.parent.RaiseOnOnSymbolChanged(this.parent, e);
        }
        
        public virtual void OnSuggestedClientHeightChanged(int lHeight) {
            _DMiroliaQQEvents_OnSuggestedClientHeightChangedEvent e = new _DMiroliaQQEvents_OnSuggestedClientHeightChangedEvent(lHeight);
            this.parent.RaiseOnOnSuggestedClientHeightChanged(this.parent, e);
        }
        
        public virtual void OnTabbingOut(ref bool pbAllow) {
            _DMiroliaQQEvents_OnTabbingOutEvent e = new _DMiroliaQQEvents_OnTabbingOutEvent(pbAllow);
            this.parent.RaiseOnOnTabbingOut(this.parent, e);
            // Handlers may change e.pbAllow, and copying it back into the ref parameter returns
            // their choice to the caller. For example, a handler that sets false makes pbAllow
            // false.
            pbAllow = e.pbAllow;
        }
    }
}


namespace AxLorbeFen {
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMiroliaBalancesEventMulticaster : LorbeFen._DMiroliaBalancesEvents {
        
        private AxMiroliaBalances parent;
        
        public AxMiroliaBalancesEventMulticaster(AxMiroliaBalances parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// The new account goes on as an untyped object, unchanged.
        /// </summary>
        public virtual void OnAccountChanged(object pNewAcct) {
            _DMiroliaBalancesEvents_OnAccountChangedEvent e = new _DMiroliaBalancesEvents_OnAccountChangedEvent(pNewAcct);
            parent.RaiseOnOnAccountChanged(parent, e);
        }
    }
}
