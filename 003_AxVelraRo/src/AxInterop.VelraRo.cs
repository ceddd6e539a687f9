/*
 * Receives the order-entry control's COM event callbacks and relays each one to the owning
 * AxMiroliaSmOE wrapper. Each handler packs its arguments into an event-args object and calls the
 * parent's matching Raise method, with the parent as sender. Only tabbing-out hands a value back
 * to the control, through its ref parameter.
 */
namespace AxVelraRo {
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMiroliaSmOEEventMulticaster : VelraRo._DMiroliaSmOEEvents {
        
        /// <summary>
        /// Set once in the constructor and used by every handler as both raiser and sender; a null
        /// parent makes each callback throw NullReferenceException.
        /// </summary>
        private AxVelraRo.AxMiroliaSmOE parent;
        
        public AxMiroliaSmOEEventMulticaster(AxVelraRo.AxMiroliaSmOE parent) {
            this.parent = parent;
        }
        
        public virtual void OnAccountChanged(object pNewAcct) {
            _DMiroliaSmOEEvents_OnAccountChangedEvent e =
                new _DMiroliaSmOEEvents_OnAccountChangedEvent(pNewAcct);
            // Call the delegate
            this.parent.RaiseOnOnAccountChanged(this.parent, e);
        }
        
        public virtual void OnTemplateChanged(int newTemplate) {
            _DMiroliaSmOEEvents_OnTemplateChangedEvent e =
                new _DMiroliaSmOEEvents_OnTemplateChangedEvent(newTemplate);
            // Call the delegate
            this.parent.RaiseOnOnTemplateChanged(this.parent, e);
        }
        
        public virtual void OnSuggestedClientSizeChanged(int lNewWidth, int lNewHeight) {
            _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEvent e =
                new _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEvent(lNewWidth, lNewHeight);
            // Call the delegate
            this.parent.RaiseOnOnSuggestedClientSizeChanged(this.parent, e);
        }
        
        public virtual void OnTabbingOut(ref bool pbAccept) {
            _DMiroliaSmOEEvents_OnTabbingOutEvent e =
                new _DMiroliaSmOEEvents_OnTabbingOutEvent(pbAccept);
            // Call the delegate
            this.parent.RaiseOnOnTabbingOut(this.parent, e);
            // Copying back after the raise lets handlers change the answer: the control passes
            // true, a handler sets e.pbAccept to false, and the control receives false. Without
            // this line the control always gets its own value back.
            pbAccept = e.pbAccept;
        }
        
        public virtual void OnOrderTypeChanged(int ordType) {
            _DMiroliaSmOEEvents_OnOrderTypeChangedEvent e =
                new _DMiroliaSmOEEvents_OnOrderTypeChangedEvent(ordType);
            // Call the delegate
            this.parent.RaiseOnOnOrderTypeChanged(this.parent, e);
        }
        
        public virtual void OnOrderSubmitted(string token) {
            _DMiroliaSmOEEvents_OnOrderSubmittedEvent e =
                new _DMiroliaSmOEEvents_OnOrderSubmittedEvent(token);
            // Call the delegate
            this.parent.RaiseOnOnOrderSubmitted(this.parent, e);
        }
        
        /// <summary>
        /// The value ID and the new value pass through unchanged in one args object, so handlers
        /// must tell values apart by __MIDL_0010.
        /// </summary>
        public virtual void OnOEValueChanged(VelraRo.enumOeValueID __MIDL_0010, double dVal) {
            _DMiroliaSmOEEvents_OnOEValueChangedEvent e =
                new _DMiroliaSmOEEvents_OnOEValueChangedEvent(__MIDL_0010, dVal);
            // Call the delegate
            this.parent.RaiseOnOnOEValueChanged(this.parent, e);
        }
    }
}
