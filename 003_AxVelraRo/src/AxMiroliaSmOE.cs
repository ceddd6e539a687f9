/*
 * The ActiveX wrapper of the order-entry control, as aximp writes it: methods forward to the
 * control's dispinterface, and events come back through AxMiroliaSmOEEventMulticaster.
 */
namespace AxVelraRo {

    /// <summary>
    /// Hosts the order-entry control in Windows Forms and relays calls in both directions. Each
    /// method checks that ocx, the control's dispatch interface, is set, then forwards the call
    /// unchanged. Each control event reaches .NET subscribers through a multicaster that calls the
    /// matching internal RaiseOn method with this wrapper as sender. ocx is filled either by
    /// AttachInterfaces from GetOcx when the host activates the control, or directly by
    /// AttachControl. CreateSink connects a new multicaster to the control's event connection point
    /// and keeps the cookie that DetachSink later disconnects. The argument classes and delegates
    /// after the wrapper give each event its typed payload.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{e25a9e2a-f353-446e-b308-179e3670fce9}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxMiroliaSmOE : System.Windows.Forms.AxHost {

        /// <summary>
        /// Null until AttachInterfaces or AttachControl assigns it. Each forwarding method tests it
        /// first, so a call made before the control is attached raises InvalidActiveXStateException
        /// naming that method, instead of a NullReferenceException.
        /// </summary>
        private VelraRo._DMiroliaSmOE ocx;

        private AxMiroliaSmOEEventMulticaster eventMulticaster;

        /// <summary>
        /// Set only by CreateSink; AttachControl leaves it as it was.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The GUID string matches the ClsidAttribute above. AxHost uses it to create the control
        /// when the host window is created.
        /// </summary>
        public AxMiroliaSmOE() :
                base("e25a9e2a-f353-446e-b308-179e3670fce9") {
        }

        public event _DMiroliaSmOEEvents_OnAccountChangedEventHandler OnAccountChanged;
        public event _DMiroliaSmOEEvents_OnTemplateChangedEventHandler OnTemplateChanged;
        public event _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEventHandler OnSuggestedClientSizeChanged;
        public event _DMiroliaSmOEEvents_OnTabbingOutEventHandler OnTabbingOut;
        public event _DMiroliaSmOEEvents_OnOrderTypeChangedEventHandler OnOrderTypeChanged;
        public event _DMiroliaSmOEEvents_OnOrderSubmittedEventHandler OnOrderSubmitted;
        public event _DMiroliaSmOEEvents_OnOEValueChangedEventHandler OnOEValueChanged;

        /// <summary>
        /// pbRet is ref, so the control's answer lands in the caller's variable. Pass a local bool,
        /// make the call, then read the local, since the method itself returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        public virtual void IsAllowableOrderType(int lOrdType, ref bool pbRet) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsAllowableOrderType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.IsAllowableOrderType(lOrdType, ref pbRet);
        }

        /// <summary>
        /// Same ref-result pattern as IsAllowableOrderType, here for lTif.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        public virtual void IsAllowableTif(int lTif, ref bool pbRet) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsAllowableTif", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.IsAllowableTif(lTif, ref pbRet);
        }

        [System.Runtime.InteropServices.DispIdAttribute(131)]
        public virtual void SetNextTemplate() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetNextTemplate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetNextTemplate();
        }

        /// <summary>
        /// The three values go to the control unchanged in one call, with no checks on symbol,
        /// price or mmid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        public virtual void SetMultipleProperties(string symbol, double price, string mmid) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetMultipleProperties", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetMultipleProperties(symbol, price, mmid);
        }

        [System.Runtime.InteropServices.DispIdAttribute(201)]
        public virtual void TabIn() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabIn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.TabIn();
        }

        /// <summary>
        /// Seam for a stand-in control where no COM activation can be had: the wrapper forwards to
        /// the control given, and the multicaster returned takes the control's events.
        /// </summary>
        public AxMiroliaSmOEEventMulticaster AttachControl(VelraRo._DMiroliaSmOE control) {
            // With ocx set directly, the forwarding methods work without AttachInterfaces running.
            // No connection point is advised and cookie is not touched, so events reach
            // subscribers only through calls made on the multicaster this method returns.
            this.ocx = control;
            return this.eventMulticaster = new AxMiroliaSmOEEventMulticaster(this);
        }

        /// <summary>
        /// AxHost calls this once ocx should be available. Any failure, including a null ocx or a
        /// control without the event connection point, is swallowed: cookie stays null and no
        /// events arrive, with no error shown.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxMiroliaSmOEEventMulticaster(this);
                // The cookie advises the multicaster on the control's connection point for the
                // event interface given by the typeof argument. It is kept so DetachSink can
                // disconnect it.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(VelraRo._DMiroliaSmOEEvents));
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// Errors from Disconnect are swallowed, including the one from a null cookie when
        /// CreateSink never connected, so teardown does not throw from here.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// A failed cast is swallowed and leaves ocx as it was; a null from GetOcx sets it to null.
        /// Either way, later method calls throw InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((VelraRo._DMiroliaSmOE)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// Called by the multicaster with this wrapper as sender. With no subscribers the event is
        /// dropped; otherwise handlers run synchronously in subscription order, and a handler that
        /// throws stops the rest.
        /// </summary>
        internal void RaiseOnOnAccountChanged(object sender, _DMiroliaSmOEEvents_OnAccountChangedEvent e) {
            if ((this.OnAccountChanged != null)) {
                this.OnAccountChanged(sender, e);
            }
        }

        internal void RaiseOnOnTemplateChanged(object sender, _DMiroliaSmOEEvents_OnTemplateChangedEvent e) {
            if ((this.OnTemplateChanged != null)) {
                this.OnTemplateChanged(sender, e);
            }
        }

        internal void RaiseOnOnSuggestedClientSizeChanged(object sender, _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEvent e) {
            if ((this.OnSuggestedClientSizeChanged != null)) {
                this.OnSuggestedClientSizeChanged(sender, e);
            }
        }

        internal void RaiseOnOnTabbingOut(object sender, _DMiroliaSmOEEvents_OnTabbingOutEvent e) {
            if ((this.OnTabbingOut != null)) {
                this.OnTabbingOut(sender, e);
            }
        }

        internal void RaiseOnOnOrderTypeChanged(object sender, _DMiroliaSmOEEvents_OnOrderTypeChangedEvent e) {
            if ((this.OnOrderTypeChanged != null)) {
                this.OnOrderTypeChanged(sender, e);
            }
        }

        internal void RaiseOnOnOrderSubmitted(object sender, _DMiroliaSmOEEvents_OnOrderSubmittedEvent e) {
            if ((this.OnOrderSubmitted != null)) {
                this.OnOrderSubmitted(sender, e);
            }
        }

        internal void RaiseOnOnOEValueChanged(object sender, _DMiroliaSmOEEvents_OnOEValueChangedEvent e) {
            if ((this.OnOEValueChanged != null)) {
                this.OnOEValueChanged(sender, e);
            }
        }
    }

    /// <summary>
    /// Each argument class below is followed by its handler delegate. The fields are public and
    /// mutable, and every handler of one raise shares the same instance.
    /// </summary>
    public class _DMiroliaSmOEEvents_OnAccountChangedEvent {
        public object pNewAcct;

        public _DMiroliaSmOEEvents_OnAccountChangedEvent(object pNewAcct) {
            this.pNewAcct = pNewAcct;
        }
    }

    /// <summary>
    /// Each handler delegate takes the raising wrapper as sender and the argument object as e,
    /// matching the parameters of the RaiseOn methods.
    /// </summary>
    public delegate void _DMiroliaSmOEEvents_OnAccountChangedEventHandler(object sender, _DMiroliaSmOEEvents_OnAccountChangedEvent e);

    public class _DMiroliaSmOEEvents_OnTemplateChangedEvent {
        public int newTemplate;

        public _DMiroliaSmOEEvents_OnTemplateChangedEvent(int newTemplate) {
            this.newTemplate = newTemplate;
        }
    }

    public delegate void _DMiroliaSmOEEvents_OnTemplateChangedEventHandler(object sender, _DMiroliaSmOEEvents_OnTemplateChangedEvent e);

    public class _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEvent {
        public int lNewWidth;
        public int lNewHeight;

        public _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEvent(int lNewWidth, int lNewHeight) {
            this.lNewWidth = lNewWidth;
            this.lNewHeight = lNewHeight;
        }
    }

    public delegate void _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEventHandler(object sender, _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEvent e);

    public class _DMiroliaSmOEEvents_OnTabbingOutEvent {
        /// <summary>
        /// pbAccept starts with the constructor's value. A handler's assignment stays on this
        /// object and is visible to the handlers that run after it.
        /// </summary>
        public bool pbAccept;

        public _DMiroliaSmOEEvents_OnTabbingOutEvent(bool pbAccept) {
            this.pbAccept = pbAccept;
        }
    }

    public delegate void _DMiroliaSmOEEvents_OnTabbingOutEventHandler(object sender, _DMiroliaSmOEEvents_OnTabbingOutEvent e);

    public class _DMiroliaSmOEEvents_OnOrderTypeChangedEvent {
        public int ordType;

        public _DMiroliaSmOEEvents_OnOrderTypeChangedEvent(int ordType) {
            this.ordType = ordType;
        }
    }

    public delegate void _DMiroliaSmOEEvents_OnOrderTypeChangedEventHandler(object sender, _DMiroliaSmOEEvents_OnOrderTypeChangedEvent e);

    public class _DMiroliaSmOEEvents_OnOrderSubmittedEvent {
        public string token;

        public _DMiroliaSmOEEvents_OnOrderSubmittedEvent(string token) {
            this.token = token;
        }
    }

    public delegate void _DMiroliaSmOEEvents_OnOrderSubmittedEventHandler(object sender, _DMiroliaSmOEEvents_OnOrderSubmittedEvent e);

    public class _DMiroliaSmOEEvents_OnOEValueChangedEvent {
        /// <summary>
        /// The field keeps the event parameter's name as it stands and is set together with dVal
        /// from the same constructor call.
        /// </summary>
        public VelraRo.enumOeValueID __MIDL_0010;
        public double dVal;

        public _DMiroliaSmOEEvents_OnOEValueChangedEvent(VelraRo.enumOeValueID __MIDL_0010, double dVal) {
            this.__MIDL_0010 = __MIDL_0010;
            this.dVal = dVal;
        }
    }

    public delegate void _DMiroliaSmOEEvents_OnOEValueChangedEventHandler(object sender, _DMiroliaSmOEEvents_OnOEValueChangedEvent e);
}
