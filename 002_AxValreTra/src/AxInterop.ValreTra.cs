/*
 * Receives the watchlist control's COM event callbacks and forwards each one to the owning
 * control. Every callback wraps its arguments in a new event-data object and calls the matching
 * Raise method on the parent, passing the parent as the sender. The parent is fixed at
 * construction and shared by all callbacks. Only the browse callback reads anything back.
 */
namespace AxValreTra {
    
    
    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the implemented event interface and no generated
    /// class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMiroliaWatchEventMulticaster : ValreTra._DMiroliaWatchEvents {
        
        /// <summary>
        /// This is never null-checked, so a null parent fails on the first callback.
        /// </summary>
        private AxMiroliaWatch parent;
        
        public AxMiroliaWatchEventMulticaster(AxMiroliaWatch parent) {
            this.parent = parent;
        }
        
        public virtual void OnWatchlistChanged(string newList) {
            _DMiroliaWatchEvents_OnWatchlistChangedEvent e = 
                new _DMiroliaWatchEvents_OnWatchlistChangedEvent(newList);
            // Passing parent as sender means handlers see the control, not this multicaster.
            parent.RaiseOnOnWatchlistChanged(parent, e);
        }
        
        public virtual void OnManualSymbolFocusChanged(string symbol) {
            _DMiroliaWatchEvents_OnManualSymbolFocusChangedEvent e = 
                new _DMiroliaWatchEvents_OnManualSymbolFocusChangedEvent(symbol);
            parent.RaiseOnOnManualSymbolFocusChanged(parent, e);
        }
        
        public virtual void OnAccountChanged(object pNewAcct) {
            _DMiroliaWatchEvents_OnAccountChangedEvent e = 
                new _DMiroliaWatchEvents_OnAccountChangedEvent(pNewAcct);
            parent.RaiseOnOnAccountChanged(parent, e);
        }
        
        public virtual void OnOETemplateChanged(int newTemplate) {
            _DMiroliaWatchEvents_OnOETemplateChangedEvent e = 
                new _DMiroliaWatchEvents_OnOETemplateChangedEvent(newTemplate);
            parent.RaiseOnOnOETemplateChanged(parent, e);
        }
        
        public virtual void OnBrowseTo(string uRL, ref bool pbHandled) {
            _DMiroliaWatchEvents_OnBrowseToEvent e = 
                new _DMiroliaWatchEvents_OnBrowseToEvent(uRL, pbHandled);
            parent.RaiseOnOnBrowseTo(parent, e);
            // This copies the handler's decision back through the ref parameter. Without it, the
            // control always gets its original value.
            pbHandled = e.pbHandled;
        }
        
        public virtual void OnSymbolItemChanged(string symbol, bool bMouse) {
            _DMiroliaWatchEvents_OnSymbolItemChangedEvent e = 
                new _DMiroliaWatchEvents_OnSymbolItemChangedEvent(symbol, bMouse);
            parent.RaiseOnOnSymbolItemChanged(parent, e);
        }
    }
}
