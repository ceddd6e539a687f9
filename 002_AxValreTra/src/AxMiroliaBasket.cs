/*
 * Wraps a COM basket control in a Windows Forms AxHost, forwarding its caption, title and account
 * properties and its rename, remove and export calls. AxHost calls AttachInterfaces to cast the
 * hosted object into ocx, and CreateSink connects a multicaster through a ConnectionPointCookie;
 * AttachControl sets both directly instead. Four events are stored in private delegate fields
 * behind synchronized add and remove accessors, and the internal Raise methods invoke those
 * fields. Every property and method throws InvalidActiveXStateException while ocx is null, so
 * nothing here works before creation or attachment.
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

    [DesignTimeVisible(true), AxHost.ClsidAttribute("{524c5044-5474-45c5-9d7d-6ac6e7544bd8}")]
    public class AxMiroliaBasket : AxHost
    {
        /// <summary>
        /// Typed view of the hosted object. It is null until AttachInterfaces or AttachControl sets
        /// it, and every forwarding member checks it first.
        /// </summary>
        private _DMiroliaBasket ocx;
        private AxMiroliaBasketEventMulticaster eventMulticaster;
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegates for the public events. Each one is null while it has no subscribers,
        /// which is the case the Raise methods test for.
        /// </summary>
        private _DMiroliaBasketEvents_OnBasketChangedEventHandler onBasketChangedEvent;
        private _DMiroliaBasketEvents_OnAccountChangedEventHandler onAccountChangedEvent;
        private _DMiroliaBasketEvents_OnManualSymbolFocusChangedEventHandler onManualSymbolFocusChangedEvent;
        private _DMiroliaBasketEvents_OnSymbolItemChangedEventHandler onSymbolItemChangedEvent;

        public AxMiroliaBasket() : base("524c5044-5474-45c5-9d7d-6ac6e7544bd8")
        {
        }

        /// <summary>
        /// Forwards reads and writes to the hosted control. Like every property here, it throws
        /// InvalidActiveXStateException naming itself while ocx is null, and it is hidden from
        /// designer serialization, so generated code never sets it.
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
        public virtual string Title
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Title", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Title;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Title", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Title = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x6f)]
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
        /// Passed through as an untyped object with no conversion in the wrapper, so the hosted
        /// control decides which values it accepts.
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

        /// <summary>
        /// A string-typed property kept separate from Account; the wrapper passes its value through
        /// unchanged in both directions.
        /// </summary>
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
        /// The synchronized add and remove lock on this wrapper, so concurrent subscriptions do not
        /// lose handlers. Adding the same handler twice makes it run twice, and removing one that
        /// was never added changes nothing.
        /// </summary>
        public event _DMiroliaBasketEvents_OnBasketChangedEventHandler OnBasketChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.onBasketChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.onBasketChangedEvent -= value;
            }
        }

        public event _DMiroliaBasketEvents_OnAccountChangedEventHandler OnAccountChanged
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

        public event _DMiroliaBasketEvents_OnManualSymbolFocusChangedEventHandler OnManualSymbolFocusChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.onManualSymbolFocusChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.onManualSymbolFocusChangedEvent -= value;
            }
        }

        public event _DMiroliaBasketEvents_OnSymbolItemChangedEventHandler OnSymbolItemChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.onSymbolItemChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.onSymbolItemChangedEvent -= value;
            }
        }

        /// <summary>
        /// newName reaches the control exactly as given, null included; the wrapper checks only
        /// that ocx exists.
        /// </summary>
        public virtual void Rename(string newName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Rename", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Rename(newName);
        }

        public virtual void Remove()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Remove", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Remove();
        }

        /// <summary>
        /// Returns whatever string the control produces; the wrapper neither caches nor parses it.
        /// </summary>
        public virtual string GetExportData()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetExportData", ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetExportData();
        }

        protected override void CreateSink()
        {
            // Any failure while building the multicaster or connecting to the event source is
            // discarded, so the basket still works but raises none of its four events.
            try
            {
                this.eventMulticaster = new AxMiroliaBasketEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(_DMiroliaBasketEvents));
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
                // swallowed along with any other disconnect error.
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
        public AxMiroliaBasketEventMulticaster AttachControl(ValreTra._DMiroliaBasket control)
        {
            // Replaces any ocx set by AttachInterfaces and any earlier multicaster; no cookie is
            // made here, so cookie keeps whatever CreateSink left.
            this.ocx = control;
            return this.eventMulticaster = new AxMiroliaBasketEventMulticaster(this);
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // When the hosted object does not implement _DMiroliaBasket the cast throws, the
                // exception is swallowed, and ocx keeps its previous value, so later members throw
                // InvalidActiveXStateException if that value is null.
                this.ocx = (_DMiroliaBasket) base.GetOcx();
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
        internal void RaiseOnOnBasketChanged(object sender, _DMiroliaBasketEvents_OnBasketChangedEvent e)
        {
            // With no subscribers the field is null and the event is dropped without error.
            if (this.onBasketChangedEvent != null)
            {
                this.onBasketChangedEvent(sender, e);
            }
        }

        internal void RaiseOnOnAccountChanged(object sender, _DMiroliaBasketEvents_OnAccountChangedEvent e)
        {
            if (this.onAccountChangedEvent != null)
            {
                this.onAccountChangedEvent(sender, e);
            }
        }

        internal void RaiseOnOnManualSymbolFocusChanged(object sender, _DMiroliaBasketEvents_OnManualSymbolFocusChangedEvent e)
        {
            if (this.onManualSymbolFocusChangedEvent != null)
            {
                this.onManualSymbolFocusChangedEvent(sender, e);
            }
        }

        /// <summary>
        /// The symbol and the bMouse flag travel together in one event object, so every handler
        /// sees the same instance.
        /// </summary>
        internal void RaiseOnOnSymbolItemChanged(object sender, _DMiroliaBasketEvents_OnSymbolItemChangedEvent e)
        {
            if (this.onSymbolItemChangedEvent != null)
            {
                this.onSymbolItemChangedEvent(sender, e);
            }
        }
    }
}
