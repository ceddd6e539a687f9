/*
 * Receives each ValreTra._DMiroliaBasketEvents callback, wraps its arguments in one new event
 * object, and hands that to the matching Raise method of the single AxMiroliaBasket given at
 * construction, which is also passed as sender.
 */
namespace AxValreTra {
    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the implemented event interface, not a generated
    /// class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMiroliaBasketEventMulticaster : ValreTra._DMiroliaBasketEvents {
        
        /// <summary>
        /// Set only by the constructor; every callback dereferences it, so it must be non-null
        /// before any event arrives.
        /// </summary>
        private AxMiroliaBasket parent;
        
        public AxMiroliaBasketEventMulticaster(AxMiroliaBasket parent) {
            this.parent = parent;
        }
        
        public virtual void OnBasketChanged(string newBasket) {
            _DMiroliaBasketEvents_OnBasketChangedEvent e = new _DMiroliaBasketEvents_OnBasketChangedEvent(newBasket);
            parent.RaiseOnOnBasketChanged(parent, e);
        }
        
        public virtual void OnAccountChanged(object pNewAccount) {
            _DMiroliaBasketEvents_OnAccountChangedEvent e = new _DMiroliaBasketEvents_OnAccountChangedEvent(pNewAccount);
            parent.RaiseOnOnAccountChanged(parent, e);
        }
        
        public virtual void OnManualSymbolFocusChanged(string symbol) {
            _DMiroliaBasketEvents_OnManualSymbolFocusChangedEvent e = new _DMiroliaBasketEvents_OnManualSymbolFocusChangedEvent(symbol);
            parent.RaiseOnOnManualSymbolFocusChanged(parent, e);
        }
        
        /// <summary>
        /// bMouse travels unchanged with the symbol in the same argument object.
        /// </summary>
        public virtual void OnSymbolItemChanged(string symbol, bool bMouse) {
            _DMiroliaBasketEvents_OnSymbolItemChangedEvent e = new _DMiroliaBasketEvents_OnSymbolItemChangedEvent(symbol, bMouse);
            parent.RaiseOnOnSymbolItemChanged(parent, e);
        }
    }
}
