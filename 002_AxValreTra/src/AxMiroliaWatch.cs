/*
 * Hosts an ActiveX control in Windows Forms through AxHost. Each property and method forwards to
 * the COM interface held in ocx, and throws InvalidActiveXStateException while ocx is null. AxHost
 * creates the control from the class id. AttachInterfaces then casts it into ocx, and CreateSink
 * connects a new multicaster to the control's event interface through a ConnectionPointCookie;
 * DetachSink later disconnects it. Six private delegate fields hold subscribers: the public events
 * change them under a lock, and the internal RaiseOnOn methods invoke them. AttachControl sets ocx
 * and the multicaster directly, with no COM activation and no connection point.
 */
namespace AxValreTra
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Same class id as the string given to the base constructor, there without braces; AxHost uses
    /// it to create the control.
    /// </summary>
    [DesignTimeVisible(true), AxHost.Clsid("{53b032af-20b8-47c1-8d13-dade23622590}")]
    public class AxMiroliaWatch : AxHost
    {
        /// <summary>
        /// Each of these six fields holds the combined handlers for one control event; it is null
        /// while nobody is subscribed and changes only through the matching event accessors.
        /// </summary>
        private _DMiroliaWatchEvents_OnWatchlistChangedEventHandler watchlistChanged;
        private _DMiroliaWatchEvents_OnManualSymbolFocusChangedEventHandler manualSymbolFocusChanged;
        private _DMiroliaWatchEvents_OnAccountChangedEventHandler accountChanged;
        private _DMiroliaWatchEvents_OnOETemplateChangedEventHandler oeTemplateChanged;
        private _DMiroliaWatchEvents_OnBrowseToEventHandler browseTo;
        private _DMiroliaWatchEvents_OnSymbolItemChangedEventHandler symbolItemChanged;
        /// <summary>
        /// Set by CreateSink or AttachControl to a multicaster built around this wrapper; each such
        /// call replaces the previous one.
        /// </summary>
        private AxMiroliaWatchEventMulticaster eventMulticaster;
        /// <summary>
        /// Set only by CreateSink when connecting succeeds; it stays null after AttachControl or a
        /// failed connection.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Null until AttachInterfaces casts the created control or AttachControl supplies one;
        /// every forwarding member checks it first.
        /// </summary>
        private ValreTra._DMiroliaWatch ocx;

        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into generated code, so
        /// it lives only in the control; the same holds for every property below.
        /// </summary>
        [DispId(-518), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Caption
        {
            get
            {
                // With no control, the getter throws InvalidActiveXStateException naming the
                // property and PropertyGet instead of a NullReferenceException; every property and
                // method here repeats this check with its own name and kind.
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Caption;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // No check on the value happens here, so null or empty text reaches the control as
                // given and the control decides the result.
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
                    throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CaptionBarVisible;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionBarVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CaptionBarVisible = value;
            }
        }

        [DispId(0x70), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string CaptionFormat
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionFormat", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CaptionFormat;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CaptionFormat", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CaptionFormat = value;
            }
        }

        /// <summary>
        /// The value passes through as object in both directions, uncast, so callers must supply
        /// and expect whatever type the control uses.
        /// </summary>
        [DispId(100), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object Account
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Account", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Account;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Account", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Account = value;
            }
        }

        /// <summary>
        /// The text is forwarded as is; nothing in this wrapper parses or splits it.
        /// </summary>
        [DispId(0x65), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AccountSemiDelimited
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AccountSemiDelimited", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AccountSemiDelimited;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AccountSemiDelimited", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AccountSemiDelimited = value;
            }
        }

        /// <summary>
        /// No range check here; any int, including a negative one, reaches the control unchanged.
        /// </summary>
        [DispId(0x68), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int OETemplate
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OETemplate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OETemplate;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OETemplate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OETemplate = value;
            }
        }

        /// <summary>
        /// Setting this hands the string to the control; whether OnWatchlistChanged follows is up
        /// to the control, not this wrapper.
        /// </summary>
        [DispId(120), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Watchlist
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Watchlist", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Watchlist;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Watchlist", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Watchlist = value;
            }
        }

        [DispId(0x66), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Symbol
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Symbol", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Symbol;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Symbol", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Symbol = value;
            }
        }

        [DispId(0x7b), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object EmbeddedOE
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EmbeddedOE", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EmbeddedOE;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EmbeddedOE", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EmbeddedOE = value;
            }
        }

        [DispId(0x90), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int OEOrderType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OEOrderType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OEOrderType;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OEOrderType", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OEOrderType = value;
            }
        }

        /// <summary>
        /// Passes the class id to AxHost, which creates the control from it later; nothing here
        /// sets ocx or the sink, so members throw until AttachInterfaces runs.
        /// </summary>
        public AxMiroliaWatch() : base("53b032af-20b8-47c1-8d13-dade23622590")
        {
        }

        /// <summary>
        /// Forwards the symbol unchecked; null or empty strings reach the control as given.
        /// </summary>
        public virtual void AddSymbol(string symbol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddSymbol", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddSymbol(symbol);
        }

        /// <summary>
        /// Seam for a stand-in control where no COM activation can be had: the wrapper forwards to
        /// the control given, and the multicaster returned takes the control's events.
        /// </summary>
        public AxMiroliaWatchEventMulticaster AttachControl(ValreTra._DMiroliaWatch control)
        {
            // Replaces any interface set by AttachInterfaces, so later property and method calls
            // go to this control.
            this.ocx = control;
            // Stores the new multicaster but creates no connection point cookie, so events reach
            // the wrapper only when the caller feeds them into the returned multicaster.
            return this.eventMulticaster = new AxMiroliaWatchEventMulticaster(this);
        }

        /// <summary>
        /// AxHost calls this after creating the control; a failed cast is swallowed, leaving ocx
        /// null so later members throw InvalidActiveXStateException rather than failing here.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (ValreTra._DMiroliaWatch) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        protected override void CreateSink()
        {
            try
            {
                // The multicaster is built first because the cookie constructor needs the sink
                // object to register with the control.
                this.eventMulticaster = new AxMiroliaWatchEventMulticaster(this);
                // The connection point is looked up by the event interface type; if connecting
                // fails the exception is swallowed, the multicaster stays assigned, cookie stays
                // null, and no events arrive.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ValreTra._DMiroliaWatchEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // Disconnect ends event delivery; any exception here, including one from a null
                // cookie, is swallowed so teardown goes on.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the control's string unchanged; this wrapper neither parses nor caches it.
        /// </summary>
        public virtual string GetExportData()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetExportData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetExportData();
        }

        /// <summary>
        /// The null check covers the case with no subscribers; otherwise sender and e go unchanged
        /// to each handler in the order added, and an exception in one stops the later ones.
        /// </summary>
        internal void RaiseOnOnAccountChanged(object sender, _DMiroliaWatchEvents_OnAccountChangedEvent e)
        {
            if (this.accountChanged != null)
            {
                this.accountChanged(sender, e);
            }
        }

        /// <summary>
        /// e is a class, so a handler that sets pbHandled changes the same object the caller passed
        /// in, and the caller can read it after this returns.
        /// </summary>
        internal void RaiseOnOnBrowseTo(object sender, _DMiroliaWatchEvents_OnBrowseToEvent e)
        {
            if (this.browseTo != null)
            {
                this.browseTo(sender, e);
            }
        }

        internal void RaiseOnOnManualSymbolFocusChanged(object sender, _DMiroliaWatchEvents_OnManualSymbolFocusChangedEvent e)
        {
            if (this.manualSymbolFocusChanged != null)
            {
                this.manualSymbolFocusChanged(sender, e);
            }
        }

        internal void RaiseOnOnOETemplateChanged(object sender, _DMiroliaWatchEvents_OnOETemplateChangedEvent e)
        {
            if (this.oeTemplateChanged != null)
            {
                this.oeTemplateChanged(sender, e);
            }
        }

        /// <summary>
        /// The bMouse flag travels with the symbol in e; this method inspects neither.
        /// </summary>
        internal void RaiseOnOnSymbolItemChanged(object sender, _DMiroliaWatchEvents_OnSymbolItemChangedEvent e)
        {
            if (this.symbolItemChanged != null)
            {
                this.symbolItemChanged(sender, e);
            }
        }

        internal void RaiseOnOnWatchlistChanged(object sender, _DMiroliaWatchEvents_OnWatchlistChangedEvent e)
        {
            if (this.watchlistChanged != null)
            {
                this.watchlistChanged(sender, e);
            }
        }

        public virtual void RemoveSymbol(string symbol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveSymbol", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveSymbol(symbol);
        }

        /// <summary>
        /// Forwards the new name unchecked; empty or repeated names go to the control as given.
        /// </summary>
        public virtual void RenameWatchlist(string newName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RenameWatchlist", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RenameWatchlist(newName);
        }

        public virtual void SetDefaultWatchlist()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetDefaultWatchlist", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDefaultWatchlist();
        }

        /// <summary>
        /// Synchronized locks this instance around add and remove, so concurrent subscribers do not
        /// lose each other's handlers; the same applies to all six events.
        /// </summary>
        public event _DMiroliaWatchEvents_OnAccountChangedEventHandler OnAccountChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Adding the same handler twice makes it run twice per event.
                this.accountChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal takes out the last matching entry; removing the only handler sets the
                // field back to null, and removing one never added changes nothing.
                this.accountChanged -= value;
            }
        }

        public event _DMiroliaWatchEvents_OnBrowseToEventHandler OnBrowseTo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.browseTo += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.browseTo -= value;
            }
        }

        public event _DMiroliaWatchEvents_OnManualSymbolFocusChangedEventHandler OnManualSymbolFocusChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.manualSymbolFocusChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.manualSymbolFocusChanged -= value;
            }
        }

        public event _DMiroliaWatchEvents_OnOETemplateChangedEventHandler OnOETemplateChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.oeTemplateChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.oeTemplateChanged -= value;
            }
        }

        public event _DMiroliaWatchEvents_OnSymbolItemChangedEventHandler OnSymbolItemChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.symbolItemChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.symbolItemChanged -= value;
            }
        }

        public event _DMiroliaWatchEvents_OnWatchlistChangedEventHandler OnWatchlistChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.watchlistChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.watchlistChanged -= value;
            }
        }
    }
}
