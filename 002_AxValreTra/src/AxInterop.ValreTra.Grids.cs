/*
 * The aximp classes of AxValreTra that the multicasters use and these sources lacked: the event
 * argument classes of the account (MAT), order book and positions grids, those grids' wrappers
 * (their CLSIDs are not in these sources, so each holds only the events its multicaster raises),
 * and the option chain and alerts multicasters.
 */
namespace AxValreTra
{
    /// <summary>
    /// Relays control events to .NET code through three layers. Each event argument class holds
    /// public fields, most of them set by its constructor. Each of the three wrapper classes
    /// exposes one .NET event per control event, plus an internal RaiseOn method that invokes that
    /// event. A multicaster receives its wrapper once, in its constructor, and implements a control
    /// event interface. The option chain multicaster packs each call's parameters into a new
    /// argument object and passes it to the wrapper's RaiseOn method, with the wrapper as sender.
    /// The only state is the wrappers' handler lists and the multicasters' parent references.
    /// </summary>
    public class _DMiroliaMatEvents_OnMATGroupChangedEvent
    {
        public string group;

        public _DMiroliaMatEvents_OnMATGroupChangedEvent(string group)
        {
            this.group = group;
        }
    }

    public class _DMiroliaMatEvents_OnAccountDblClkEvent
    {
        /// <summary>
        /// pAcct keeps the control's account object untyped. Handlers cast it themselves, and a
        /// null passes through unchanged.
        /// </summary>
        public object pAcct;

        public _DMiroliaMatEvents_OnAccountDblClkEvent(object pAcct)
        {
            this.pAcct = pAcct;
        }
    }

    public class _DMiroliaMatEvents_OnActiveTabChangedEvent
    {
        /// <summary>
        /// newIndex is stored without a range check, so a handler that indexes tabs with it must
        /// bound it first.
        /// </summary>
        public int newIndex;

        public _DMiroliaMatEvents_OnActiveTabChangedEvent(int newIndex)
        {
            this.newIndex = newIndex;
        }
    }

    public class _DMiroliaMatEvents_OnSymbolChangedEvent
    {
        public string symbol;

        public _DMiroliaMatEvents_OnSymbolChangedEvent(string symbol)
        {
            this.symbol = symbol;
        }
    }

    public class _DMiroliaMatEvents_OnManualAccountFocusChangedEvent
    {
        public string symbol;

        public _DMiroliaMatEvents_OnManualAccountFocusChangedEvent(string symbol)
        {
            this.symbol = symbol;
        }
    }

    /// <summary>
    /// Each event pairs with one internal raise method, named RaiseOn plus the event name, which
    /// gives the doubled On. Because the raise methods are internal, only code in this assembly can
    /// fire the events, while any caller may subscribe.
    /// </summary>
    public class AxMiroliaMatCtrl
    {
        public event _DMiroliaMatEvents_OnMATGroupChangedEventHandler OnMATGroupChanged;
        public event _DMiroliaMatEvents_OnAccountDblClkEventHandler OnAccountDblClk;
        public event _DMiroliaMatEvents_OnActiveTabChangedEventHandler OnActiveTabChanged;
        public event _DMiroliaMatEvents_OnSymbolChangedEventHandler OnSymbolChanged;
        public event _DMiroliaMatEvents_OnManualAccountFocusChangedEventHandler OnManualAccountFocusChanged;

        /// <summary>
        /// With no subscribers the event is dropped without error. Otherwise every handler runs
        /// synchronously on the calling thread, in subscription order, and all of them share the
        /// one argument object. An exception from a handler skips the handlers after it and
        /// propagates to the caller.
        /// </summary>
        internal void RaiseOnOnMATGroupChanged(object sender, _DMiroliaMatEvents_OnMATGroupChangedEvent e)
        {
            if (this.OnMATGroupChanged != null)
            {
                this.OnMATGroupChanged(sender, e);
            }
        }

        internal void RaiseOnOnAccountDblClk(object sender, _DMiroliaMatEvents_OnAccountDblClkEvent e)
        {
            if (this.OnAccountDblClk != null)
            {
                this.OnAccountDblClk(sender, e);
            }
        }

        internal void RaiseOnOnActiveTabChanged(object sender, _DMiroliaMatEvents_OnActiveTabChangedEvent e)
        {
            if (this.OnActiveTabChanged != null)
            {
                this.OnActiveTabChanged(sender, e);
            }
        }

        /// <summary>
        /// Same null-check-then-invoke pattern as RaiseOnOnMATGroupChanged, and the same rule
        /// applies: handlers share e, so a handler that reassigns e.symbol changes what later
        /// handlers read.
        /// </summary>
        internal void RaiseOnOnSymbolChanged(object sender, _DMiroliaMatEvents_OnSymbolChangedEvent e)
        {
            if (this.OnSymbolChanged != null)
            {
                this.OnSymbolChanged(sender, e);
            }
        }

        internal void RaiseOnOnManualAccountFocusChanged(object sender, _DMiroliaMatEvents_OnManualAccountFocusChangedEvent e)
        {
            if (this.OnManualAccountFocusChanged != null)
            {
                this.OnManualAccountFocusChanged(sender, e);
            }
        }
    }

    public class _DMiroliaOrderBookEvents_OnAccountChangedEvent
    {
        public object pNewAcct;

        public _DMiroliaOrderBookEvents_OnAccountChangedEvent(object pNewAcct)
        {
            this.pNewAcct = pNewAcct;
        }
    }

    public class _DMiroliaOrderBookEvents_OnBookViewChangedEvent
    {
        /// <summary>
        /// lBookView is the raw int from the control. No mapping to names happens here, so handlers
        /// compare it against the control's own values.
        /// </summary>
        public int lBookView;

        public _DMiroliaOrderBookEvents_OnBookViewChangedEvent(int lBookView)
        {
            this.lBookView = lBookView;
        }
    }

    public class _DMiroliaOrderBookEvents_OnBookShowFlagsChangedEvent
    {
        /// <summary>
        /// Kept as a single int; this class does not split it into separate settings.
        /// </summary>
        public int lBookShowFlags;

        public _DMiroliaOrderBookEvents_OnBookShowFlagsChangedEvent(int lBookShowFlags)
        {
            this.lBookShowFlags = lBookShowFlags;
        }
    }

    /// <summary>
    /// The constructor takes only symbol and pSelOpenOrder. pbstrMenuItemList therefore starts null
    /// and is left for handlers to fill.
    /// </summary>
    public class _DMiroliaOrderBookEvents_OnInitMenuEvent
    {
        public string symbol;
        public object pSelOpenOrder;
        /// <summary>
        /// Every handler gets the same instance, so when several handlers assign this field, the
        /// last one to run wins. The value stays readable on the object after RaiseOnOnInitMenu
        /// returns.
        /// </summary>
        public string pbstrMenuItemList;

        public _DMiroliaOrderBookEvents_OnInitMenuEvent(string symbol, object pSelOpenOrder)
        {
            this.symbol = symbol;
            this.pSelOpenOrder = pSelOpenOrder;
        }
    }

    public class _DMiroliaOrderBookEvents_OnMenuCommandEvent
    {
        public string symbol;
        public object pSelOpenOrder;
        /// <summary>
        /// menuItem is the only field here that OnInitMenu's argument lacks; symbol and
        /// pSelOpenOrder keep the same names and types as there.
        /// </summary>
        public string menuItem;

        public _DMiroliaOrderBookEvents_OnMenuCommandEvent(string symbol, object pSelOpenOrder, string menuItem)
        {
            this.symbol = symbol;
            this.pSelOpenOrder = pSelOpenOrder;
            this.menuItem = menuItem;
        }
    }

    public class _DMiroliaOrderBookEvents_OnSymbolItemChangedEvent
    {
        public string symbol;
        public bool bMouse;

        public _DMiroliaOrderBookEvents_OnSymbolItemChangedEvent(string symbol, bool bMouse)
        {
            this.symbol = symbol;
            this.bMouse = bMouse;
        }
    }

    /// <summary>
    /// Same shape as AxMiroliaMatCtrl: six events, each with an internal RaiseOn method that does
    /// nothing when the event has no subscribers.
    /// </summary>
    public class AxMiroliaOrderBook
    {
        public event _DMiroliaOrderBookEvents_OnAccountChangedEventHandler OnAccountChanged;
        public event _DMiroliaOrderBookEvents_OnBookViewChangedEventHandler OnBookViewChanged;
        public event _DMiroliaOrderBookEvents_OnBookShowFlagsChangedEventHandler OnBookShowFlagsChanged;
        public event _DMiroliaOrderBookEvents_OnInitMenuEventHandler OnInitMenu;
        public event _DMiroliaOrderBookEvents_OnMenuCommandEventHandler OnMenuCommand;
        public event _DMiroliaOrderBookEvents_OnSymbolItemChangedEventHandler OnSymbolItemChanged;

        internal void RaiseOnOnAccountChanged(object sender, _DMiroliaOrderBookEvents_OnAccountChangedEvent e)
        {
            if (this.OnAccountChanged != null)
            {
                this.OnAccountChanged(sender, e);
            }
        }

        internal void RaiseOnOnBookViewChanged(object sender, _DMiroliaOrderBookEvents_OnBookViewChangedEvent e)
        {
            if (this.OnBookViewChanged != null)
            {
                this.OnBookViewChanged(sender, e);
            }
        }

        internal void RaiseOnOnBookShowFlagsChanged(object sender, _DMiroliaOrderBookEvents_OnBookShowFlagsChangedEvent e)
        {
            if (this.OnBookShowFlagsChanged != null)
            {
                this.OnBookShowFlagsChanged(sender, e);
            }
        }

        /// <summary>
        /// Handlers run in order on the same e, so a handler that reads pbstrMenuItemList sees
        /// whatever earlier handlers wrote there.
        /// </summary>
        internal void RaiseOnOnInitMenu(object sender, _DMiroliaOrderBookEvents_OnInitMenuEvent e)
        {
            if (this.OnInitMenu != null)
            {
                this.OnInitMenu(sender, e);
            }
        }

        internal void RaiseOnOnMenuCommand(object sender, _DMiroliaOrderBookEvents_OnMenuCommandEvent e)
        {
            if (this.OnMenuCommand != null)
            {
                this.OnMenuCommand(sender, e);
            }
        }

        internal void RaiseOnOnSymbolItemChanged(object sender, _DMiroliaOrderBookEvents_OnSymbolItemChangedEvent e)
        {
            if (this.OnSymbolItemChanged != null)
            {
                this.OnSymbolItemChanged(sender, e);
            }
        }
    }

    public class _DMiroliaPositionsEvents_OnAccountChangedEvent
    {
        public object pNewAcct;

        public _DMiroliaPositionsEvents_OnAccountChangedEvent(object pNewAcct)
        {
            this.pNewAcct = pNewAcct;
        }
    }

    public class _DMiroliaPositionsEvents_OnManualSymbolFocusChangedEvent
    {
        public string symbol;

        public _DMiroliaPositionsEvents_OnManualSymbolFocusChangedEvent(string symbol)
        {
            this.symbol = symbol;
        }
    }

    public class _DMiroliaPositionsEvents_OnOETemplateChangedEvent
    {
        public int newTemplate;

        public _DMiroliaPositionsEvents_OnOETemplateChangedEvent(int newTemplate)
        {
            this.newTemplate = newTemplate;
        }
    }

    public class _DMiroliaPositionsEvents_OnBrowseToEvent
    {
        public string uRL;
        /// <summary>
        /// pbHandled starts with the value given to the constructor. A handler may set it, but that
        /// changes only this object, so whoever raised the event must read it back from e to see
        /// the result.
        /// </summary>
        public bool pbHandled;

        public _DMiroliaPositionsEvents_OnBrowseToEvent(string uRL, bool pbHandled)
        {
            this.uRL = uRL;
            this.pbHandled = pbHandled;
        }
    }

    public class _DMiroliaPositionsEvents_OnOpenOptStratEvent
    {
        /// <summary>
        /// ppDisp has no constructor parameter and starts null. A handler can store an object here,
        /// and the raiser can read it from e after the raise.
        /// </summary>
        public object ppDisp;

        public _DMiroliaPositionsEvents_OnOpenOptStratEvent()
        {
        }
    }

    public class _DMiroliaPositionsEvents_OnInitMenuEvent
    {
        public string symbol;
        public object pSelPos;
        public string pbstrMenuItemList;

        /// <summary>
        /// As with the order book's OnInitMenu argument, pbstrMenuItemList is not a constructor
        /// parameter and starts null.
        /// </summary>
        public _DMiroliaPositionsEvents_OnInitMenuEvent(string symbol, object pSelPos)
        {
            this.symbol = symbol;
            this.pSelPos = pSelPos;
        }
    }

    public class _DMiroliaPositionsEvents_OnMenuCommandEvent
    {
        public string symbol;
        public object pSelPos;
        public string menuItem;

        public _DMiroliaPositionsEvents_OnMenuCommandEvent(string symbol, object pSelPos, string menuItem)
        {
            this.symbol = symbol;
            this.pSelPos = pSelPos;
            this.menuItem = menuItem;
        }
    }

    public class _DMiroliaPositionsEvents_OnSymbolItemChangedEvent
    {
        public string symbol;
        public bool bMouse;

        public _DMiroliaPositionsEvents_OnSymbolItemChangedEvent(string symbol, bool bMouse)
        {
            this.symbol = symbol;
            this.bMouse = bMouse;
        }
    }

    /// <summary>
    /// Eight events, each raised only through its matching internal RaiseOn method and following
    /// the same null-check-then-invoke pattern as the other two wrappers.
    /// </summary>
    public class AxMiroliaPositionsCtrl
    {
        public event _DMiroliaPositionsEvents_OnAccountChangedEventHandler OnAccountChanged;
        public event _DMiroliaPositionsEvents_OnManualSymbolFocusChangedEventHandler OnManualSymbolFocusChanged;
        public event _DMiroliaPositionsEvents_OnOETemplateChangedEventHandler OnOETemplateChanged;
        public event _DMiroliaPositionsEvents_OnBrowseToEventHandler OnBrowseTo;
        public event _DMiroliaPositionsEvents_OnOpenOptStratEventHandler OnOpenOptStrat;
        public event _DMiroliaPositionsEvents_OnInitMenuEventHandler OnInitMenu;
        public event _DMiroliaPositionsEvents_OnMenuCommandEventHandler OnMenuCommand;
        public event _DMiroliaPositionsEvents_OnSymbolItemChangedEventHandler OnSymbolItemChanged;

        internal void RaiseOnOnAccountChanged(object sender, _DMiroliaPositionsEvents_OnAccountChangedEvent e)
        {
            if (this.OnAccountChanged != null)
            {
                this.OnAccountChanged(sender, e);
            }
        }

        internal void RaiseOnOnManualSymbolFocusChanged(object sender, _DMiroliaPositionsEvents_OnManualSymbolFocusChangedEvent e)
        {
            if (this.OnManualSymbolFocusChanged != null)
            {
                this.OnManualSymbolFocusChanged(sender, e);
            }
        }

        internal void RaiseOnOnOETemplateChanged(object sender, _DMiroliaPositionsEvents_OnOETemplateChangedEvent e)
        {
            if (this.OnOETemplateChanged != null)
            {
                this.OnOETemplateChanged(sender, e);
            }
        }

        /// <summary>
        /// Handlers run one after another on the same e, so a handler that sets pbHandled to true
        /// is seen by every handler after it.
        /// </summary>
        internal void RaiseOnOnBrowseTo(object sender, _DMiroliaPositionsEvents_OnBrowseToEvent e)
        {
            if (this.OnBrowseTo != null)
            {
                this.OnBrowseTo(sender, e);
            }
        }

        /// <summary>
        /// ppDisp reaches the first handler as null unless the raiser set it on e before the call.
        /// </summary>
        internal void RaiseOnOnOpenOptStrat(object sender, _DMiroliaPositionsEvents_OnOpenOptStratEvent e)
        {
            if (this.OnOpenOptStrat != null)
            {
                this.OnOpenOptStrat(sender, e);
            }
        }

        internal void RaiseOnOnInitMenu(object sender, _DMiroliaPositionsEvents_OnInitMenuEvent e)
        {
            if (this.OnInitMenu != null)
            {
                this.OnInitMenu(sender, e);
            }
        }

        internal void RaiseOnOnMenuCommand(object sender, _DMiroliaPositionsEvents_OnMenuCommandEvent e)
        {
            if (this.OnMenuCommand != null)
            {
                this.OnMenuCommand(sender, e);
            }
        }

        internal void RaiseOnOnSymbolItemChanged(object sender, _DMiroliaPositionsEvents_OnSymbolItemChangedEvent e)
        {
            if (this.OnSymbolItemChanged != null)
            {
                this.OnSymbolItemChanged(sender, e);
            }
        }
    }

    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM callers
    /// reach this object only through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMiroliaOptChainEventMulticaster : ValreTra._DMiroliaOptChainEvents
    {
        /// <summary>
        /// Set once by the constructor and never reassigned; every event method forwards to it.
        /// </summary>
        private AxMiroliaOptChain parent;

        public AxMiroliaOptChainEventMulticaster(AxMiroliaOptChain parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Virtual, so a subclass can intercept an event before forwarding it to the wrapper, or
        /// instead of forwarding it.
        /// </summary>
        public virtual void OnAccountChanged(object pNewAccount)
        {
            _DMiroliaOptChainEvents_OnAccountChangedEvent e = new _DMiroliaOptChainEvents_OnAccountChangedEvent(pNewAccount);
            // The wrapper, not the multicaster, is passed as sender, so subscribers see the object
            // they attached their handler to.
            this.parent.RaiseOnOnAccountChanged(this.parent, e);
        }

        public virtual void OnPutCallChanged(int putCall)
        {
            _DMiroliaOptChainEvents_OnPutCallChangedEvent e = new _DMiroliaOptChainEvents_OnPutCallChangedEvent(putCall);
            this.parent.RaiseOnOnPutCallChanged(this.parent, e);
        }

        public virtual void OnUnderlierChanged(string underlier)
        {
            _DMiroliaOptChainEvents_OnUnderlierChangedEvent e = new _DMiroliaOptChainEvents_OnUnderlierChangedEvent(underlier);
            this.parent.RaiseOnOnUnderlierChanged(this.parent, e);
        }

        public virtual void OnOETemplateChanged(int newTemplate)
        {
            _DMiroliaOptChainEvents_OnOETemplateChangedEvent e = new _DMiroliaOptChainEvents_OnOETemplateChangedEvent(newTemplate);
            this.parent.RaiseOnOnOETemplateChanged(this.parent, e);
        }

        /// <summary>
        /// The six parameters go into the argument object in the order given, with no conversion or
        /// validation. For example, an expiry month of 13 or a negative strike reaches handlers
        /// unchanged.
        /// </summary>
        public virtual void OnOptionSelected(string symbol, double dStrike, int putCall, int lExpMonth, int lExpYear, int lParam)
        {
            _DMiroliaOptChainEvents_OnOptionSelectedEvent e = new _DMiroliaOptChainEvents_OnOptionSelectedEvent(symbol, dStrike, putCall, lExpMonth, lExpYear, lParam);
            this.parent.RaiseOnOnOptionSelected(this.parent, e);
        }
    }

    /// <summary>
    /// Same ClassInterfaceType.None setup as the option chain multicaster, so COM sees only the
    /// alerts event interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMiroliaAlertsCtrlEventMulticaster : ValreTra._DMiroliaAlertsEvents
    {
        private AxMiroliaAlertsCtrl parent;

        public AxMiroliaAlertsCtrlEventMulticaster(AxMiroliaAlertsCtrl parent)
        {
            this.parent = parent;
        }
    }
}
