/*
 * Wraps a COM option chain control in a Windows Forms AxHost. It forwards caption, account,
 * underlier, put/call, template, embedded OE and order type properties, and exposes five events.
 * AxHost calls AttachInterfaces to cast the hosted object into ocx, and CreateSink connects a
 * multicaster through a ConnectionPointCookie; AttachControl sets ocx and the multicaster directly
 * instead. Event handlers are stored in private delegate fields behind synchronized accessors and
 * fired only through the internal Raise methods. Every property throws
 * InvalidActiveXStateException while ocx is null, and setting a property never raises an event
 * from this wrapper.
 */
namespace AxValreTra
{
    using ValreTra;
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [DesignTimeVisible(true), AxHost.ClsidAttribute("{73a93836-7960-4145-8f5c-e8320d6af77d}")]
    public class AxMiroliaOptChain : AxHost
    {
        /// <summary>
        /// Typed view of the hosted object. It is null until AttachInterfaces or AttachControl sets
        /// it, and each property checks it before forwarding.
        /// </summary>
        private _DMiroliaOptChain ocx;
        private AxMiroliaOptChainEventMulticaster eventMulticaster;
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegates for the five public events. Each is null while unsubscribed, and the
        /// Raise methods test for that before invoking.
        /// </summary>
        private _DMiroliaOptChainEvents_OnAccountChangedEventHandler onAccountChangedEvent;
        private _DMiroliaOptChainEvents_OnPutCallChangedEventHandler onPutCallChangedEvent;
        private _DMiroliaOptChainEvents_OnUnderlierChangedEventHandler onUnderlierChangedEvent;
        private _DMiroliaOptChainEvents_OnOETemplateChangedEventHandler onOETemplateChangedEvent;
        private _DMiroliaOptChainEvents_OnOptionSelectedEventHandler onOptionSelectedEvent;

        public AxMiroliaOptChain() : base("73a93836-7960-4145-8f5c-e8320d6af77d")
        {
        }

        /// <summary>
        /// Forwards reads and writes to the hosted control. Like every property in this class, it
        /// throws InvalidActiveXStateException naming itself while ocx is null, and it is hidden
        /// from designer serialization, so generated code never sets it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-518)]
        public virtual string Caption
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Caption;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Caption = value;
            }
        }

        [DispId(0x6f), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CaptionBarVisible
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CaptionBarVisible;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CaptionBarVisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x70)]
        public virtual string CaptionFormat
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionFormat", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CaptionFormat;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionFormat", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CaptionFormat = value;
            }
        }

        /// <summary>
        /// An untyped object passed through with no conversion, so the hosted control alone decides
        /// which values it accepts.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(100)]
        public virtual object Account
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Account", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Account;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Account", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Account = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x65)]
        public virtual string AccountSemiDelimited
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AccountSemiDelimited", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AccountSemiDelimited;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AccountSemiDelimited", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AccountSemiDelimited = value;
            }
        }

        /// <summary>
        /// The string is passed through unchanged. The setter does not call
        /// RaiseOnOnUnderlierChanged, so subscribers hear of a change only if the Raise method is
        /// called.
        /// </summary>
        [DispId(0x76), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Underlier
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Underlier", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Underlier;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Underlier", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Underlier = value;
            }
        }

        /// <summary>
        /// A plain int with no range check in the wrapper; any value, negative included, goes
        /// straight to the control.
        /// </summary>
        [DispId(0x77), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int PutCall
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PutCall", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PutCall;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PutCall", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PutCall = value;
            }
        }

        /// <summary>
        /// An int passed through unchecked in both directions; the setter does not raise
        /// OnOETemplateChanged itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68)]
        public virtual int OETemplate
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OETemplate", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OETemplate;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OETemplate", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OETemplate = value;
            }
        }

        /// <summary>
        /// An untyped object handed to and from the control as is, with no copy or conversion in
        /// the wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x7b)]
        public virtual object EmbeddedOE
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EmbeddedOE", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EmbeddedOE;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EmbeddedOE", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EmbeddedOE = value;
            }
        }

        /// <summary>
        /// An int forwarded without validation, so the control alone decides which order types are
        /// valid.
        /// </summary>
        [DispId(0x90), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int OEOrderType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OEOrderType", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OEOrderType;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OEOrderType", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OEOrderType = value;
            }
        }

        /// <summary>
        /// The synchronized add and remove lock on this wrapper, so concurrent subscriptions do not
        /// lose handlers. A handler added twice runs twice, and removing one never added changes
        /// nothing.
        /// </summary>
        public event _DMiroliaOptChainEvents_OnAccountChangedEventHandler OnAccountChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.onAccountChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.onAccountChangedEvent -= value;
            }
        }

        public event _DMiroliaOptChainEvents_OnPutCallChangedEventHandler OnPutCallChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.onPutCallChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.onPutCallChangedEvent -= value;
            }
        }

        public event _DMiroliaOptChainEvents_OnUnderlierChangedEventHandler OnUnderlierChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.onUnderlierChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.onUnderlierChangedEvent -= value;
            }
        }

        public event _DMiroliaOptChainEvents_OnOETemplateChangedEventHandler OnOETemplateChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.onOETemplateChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.onOETemplateChangedEvent -= value;
            }
        }

        public event _DMiroliaOptChainEvents_OnOptionSelectedEventHandler OnOptionSelected
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.onOptionSelectedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.onOptionSelectedEvent -= value;
            }
        }

        protected override void CreateSink()
        {
            // Any failure while building the multicaster or connecting to the event source is
            // discarded, so the option chain still works but none of its five events fire through
            // this path.
            try
            {
                this.eventMulticaster = new AxMiroliaOptChainEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(_DMiroliaOptChainEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // If CreateSink never set the cookie, this call fails and the exception is
                // swallowed like any other disconnect error.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Seam for a stand-in control where no COM activation can be had: the wrapper forwards to
        /// the control given, and the multicaster returned takes the control's events.
        /// </summary>
        public AxMiroliaOptChainEventMulticaster AttachControl(ValreTra._DMiroliaOptChain control)
        {
            // Replaces any ocx set by AttachInterfaces and any earlier multicaster; no cookie is
            // made, so cookie keeps whatever CreateSink left.
            this.ocx = control;
            return this.eventMulticaster = new AxMiroliaOptChainEventMulticaster(this);
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // When the hosted object does not implement _DMiroliaOptChain the cast throws, the
                // exception is swallowed, and ocx keeps its previous value, so the properties
                // throw InvalidActiveXStateException if that value is null.
                this.ocx = (_DMiroliaOptChain) base.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can fire the event. Handlers run in subscription
        /// order with the original sender and event object, and a handler that throws stops the
        /// rest and passes the exception to the caller.
        /// </summary>
        internal void RaiseOnOnAccountChanged(object sender, _DMiroliaOptChainEvents_OnAccountChangedEvent e)
        {
            // With no subscribers the field is null and the event is dropped without error.
            if (this.onAccountChangedEvent != null)
            {
                this.onAccountChangedEvent(sender, e);
            }
        }

        internal void RaiseOnOnPutCallChanged(object sender, _DMiroliaOptChainEvents_OnPutCallChangedEvent e)
        {
            if (this.onPutCallChangedEvent != null)
            {
                this.onPutCallChangedEvent(sender, e);
            }
        }

        internal void RaiseOnOnUnderlierChanged(object sender, _DMiroliaOptChainEvents_OnUnderlierChangedEvent e)
        {
            if (this.onUnderlierChangedEvent != null)
            {
                this.onUnderlierChangedEvent(sender, e);
            }
        }

        internal void RaiseOnOnOETemplateChanged(object sender, _DMiroliaOptChainEvents_OnOETemplateChangedEvent e)
        {
            if (this.onOETemplateChangedEvent != null)
            {
                this.onOETemplateChangedEvent(sender, e);
            }
        }

        /// <summary>
        /// A single event object with six public fields goes to every handler, so a change one
        /// handler makes to a field is visible to the handlers after it.
        /// </summary>
        internal void RaiseOnOnOptionSelected(object sender, _DMiroliaOptChainEvents_OnOptionSelectedEvent e)
        {
            if (this.onOptionSelectedEvent != null)
            {
                this.onOptionSelectedEvent(sender, e);
            }
        }
    }
}
