/*
 * Declares 45 delegate types, one for each event that a family of _DMirolia…Events sources raises.
 * The counts are 4 for Basket, 7 for L2, 5 for Mat, 4 for OpenOrdersCtrl, 5 for OptChain, 6 for
 * OrderBook, 8 for Positions and 6 for Watch. Each one uses the .NET event shape of an object
 * sender plus a single payload, whose type is the delegate's name without the Handler suffix. They
 * hold no state and need no call order. They only fix the exact parameter list that a subscribing
 * method must match.
 */
namespace AxValreTra {
    
    /// <summary>
    /// Basket handlers, four in all. AccountChanged recurs on seven of the eight sources, but each
    /// gets its own delegate type. C# treats delegate types with identical shapes as unrelated, so
    /// an instance of this type cannot be stored where the L2 or Watch AccountChanged handler type
    /// is expected.
    /// </summary>
    public delegate void _DMiroliaBasketEvents_OnAccountChangedEventHandler(
                object sender, 
                _DMiroliaBasketEvents_OnAccountChangedEvent e);

    public delegate void _DMiroliaBasketEvents_OnBasketChangedEventHandler(
                object sender, 
                _DMiroliaBasketEvents_OnBasketChangedEvent e);

    /// <summary>
    /// ManualSymbolFocusChanged is declared for Basket, Positions and Watch only. Mat has the
    /// account counterpart, ManualAccountFocusChanged, instead.
    /// </summary>
    public delegate void _DMiroliaBasketEvents_OnManualSymbolFocusChangedEventHandler(
                object sender, 
                _DMiroliaBasketEvents_OnManualSymbolFocusChangedEvent e);

    public delegate void _DMiroliaBasketEvents_OnSymbolItemChangedEventHandler(
                object sender, 
                _DMiroliaBasketEvents_OnSymbolItemChangedEvent e);
    
    /// <summary>
    /// L2 handlers, seven in all, the second largest group. Changing any payload type here changes
    /// the signature every subscriber must match, so each attached method has to change with it.
    /// </summary>
    public delegate void _DMiroliaL2Events_OnAccountChangedEventHandler(
                object sender, 
                _DMiroliaL2Events_OnAccountChangedEvent e);

    public delegate void _DMiroliaL2Events_OnECNViewChangedEventHandler(
                object sender, 
                _DMiroliaL2Events_OnECNViewChangedEvent e);

    public delegate void _DMiroliaL2Events_OnOEHeightChangedEventHandler(
                object sender, 
                _DMiroliaL2Events_OnOEHeightChangedEvent e);

    /// <summary>
    /// OETemplateChanged also appears on OptChain, Positions and Watch. Each of the four uses its
    /// own payload type, so one handler method cannot be written against a single shared parameter
    /// type for all of them.
    /// </summary>
    public delegate void _DMiroliaL2Events_OnOETemplateChangedEventHandler(
                object sender, 
                _DMiroliaL2Events_OnOETemplateChangedEvent e);

    public delegate void _DMiroliaL2Events_OnQQHeightChangedEventHandler(
                object sender, 
                _DMiroliaL2Events_OnQQHeightChangedEvent e);

    public delegate void _DMiroliaL2Events_OnSymbolChangedEventHandler(
                object sender, 
                _DMiroliaL2Events_OnSymbolChangedEvent e);

    public delegate void _DMiroliaL2Events_OnTickerWidthChangedEventHandler(
                object sender, 
                _DMiroliaL2Events_OnTickerWidthChangedEvent e);

    /// <summary>
    /// Mat handlers, five in all. AccountDblClk is the only Mat delegate not named as a Changed
    /// notification.
    /// </summary>
    public delegate void _DMiroliaMatEvents_OnAccountDblClkEventHandler(
                object sender, 
                _DMiroliaMatEvents_OnAccountDblClkEvent e);

    public delegate void _DMiroliaMatEvents_OnActiveTabChangedEventHandler(
                object sender, 
                _DMiroliaMatEvents_OnActiveTabChangedEvent e);

    public delegate void _DMiroliaMatEvents_OnMATGroupChangedEventHandler(
                object sender, 
                _DMiroliaMatEvents_OnMATGroupChangedEvent e);

    public delegate void _DMiroliaMatEvents_OnManualAccountFocusChangedEventHandler(
                object sender, 
                _DMiroliaMatEvents_OnManualAccountFocusChangedEvent e);

    public delegate void _DMiroliaMatEvents_OnSymbolChangedEventHandler(
                object sender, 
                _DMiroliaMatEvents_OnSymbolChangedEvent e);

    /// <summary>
    /// OpenOrdersCtrl handlers, four in all. The InitMenu and MenuCommand pair is declared for
    /// exactly three sources: this one, OrderBook and Positions.
    /// </summary>
    public delegate void _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEventHandler(
                object sender, 
                _DMiroliaOpenOrdersCtrlEvents_OnAccountChangedEvent e);

    public delegate void _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEventHandler(
                object sender, 
                _DMiroliaOpenOrdersCtrlEvents_OnInitMenuEvent e);

    public delegate void _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEventHandler(
                object sender, 
                _DMiroliaOpenOrdersCtrlEvents_OnMenuCommandEvent e);

    public delegate void _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEventHandler(
                object sender, 
                _DMiroliaOpenOrdersCtrlEvents_OnSymbolItemChangedEvent e);

    /// <summary>
    /// OptChain handlers, five in all. This is the only source with no SymbolChanged or
    /// SymbolItemChanged delegate. UnderlierChanged and OptionSelected appear nowhere else.
    /// </summary>
    public delegate void _DMiroliaOptChainEvents_OnAccountChangedEventHandler(
                object sender, 
                _DMiroliaOptChainEvents_OnAccountChangedEvent e);

    public delegate void _DMiroliaOptChainEvents_OnOETemplateChangedEventHandler(
                object sender, 
                _DMiroliaOptChainEvents_OnOETemplateChangedEvent e);
    
    public delegate void _DMiroliaOptChainEvents_OnOptionSelectedEventHandler(
                object sender, 
                _DMiroliaOptChainEvents_OnOptionSelectedEvent e);

    public delegate void _DMiroliaOptChainEvents_OnPutCallChangedEventHandler(
                object sender, 
                _DMiroliaOptChainEvents_OnPutCallChangedEvent e);

    public delegate void _DMiroliaOptChainEvents_OnUnderlierChangedEventHandler(
                object sender, 
                _DMiroliaOptChainEvents_OnUnderlierChangedEvent e); 
    
    /// <summary>
    /// OrderBook handlers, six in all. BookShowFlagsChanged and BookViewChanged are unique to this
    /// source.
    /// </summary>
    public delegate void _DMiroliaOrderBookEvents_OnAccountChangedEventHandler(
                object sender, 
                _DMiroliaOrderBookEvents_OnAccountChangedEvent e); 
    
    public delegate void _DMiroliaOrderBookEvents_OnBookShowFlagsChangedEventHandler(
                object sender, 
                _DMiroliaOrderBookEvents_OnBookShowFlagsChangedEvent e); 
    
    public delegate void _DMiroliaOrderBookEvents_OnBookViewChangedEventHandler(
                object sender, 
                _DMiroliaOrderBookEvents_OnBookViewChangedEvent e); 
    
    /// <summary>
    /// This pairs with MenuCommand below, as it does on OpenOrdersCtrl and Positions. A consumer of
    /// these menu events subscribes through two separate delegate types per source.
    /// </summary>
    public delegate void _DMiroliaOrderBookEvents_OnInitMenuEventHandler(
                object sender, 
                _DMiroliaOrderBookEvents_OnInitMenuEvent e); 
    
    public delegate void _DMiroliaOrderBookEvents_OnMenuCommandEventHandler(
                object sender, 
                _DMiroliaOrderBookEvents_OnMenuCommandEvent e); 
    
    public delegate void _DMiroliaOrderBookEvents_OnSymbolItemChangedEventHandler(
                object sender, 
                _DMiroliaOrderBookEvents_OnSymbolItemChangedEvent e);

    /// <summary>
    /// Positions handlers, eight in all, the largest group.
    /// </summary>
    public delegate void _DMiroliaPositionsEvents_OnAccountChangedEventHandler(
                object sender, 
                _DMiroliaPositionsEvents_OnAccountChangedEvent e);

    /// <summary>
    /// BrowseTo is declared for Positions and Watch only, and each has its own payload type.
    /// </summary>
    public delegate void _DMiroliaPositionsEvents_OnBrowseToEventHandler(
                object sender, 
                _DMiroliaPositionsEvents_OnBrowseToEvent e);

    public delegate void _DMiroliaPositionsEvents_OnInitMenuEventHandler(
                object sender, 
                _DMiroliaPositionsEvents_OnInitMenuEvent e);

    public delegate void _DMiroliaPositionsEvents_OnManualSymbolFocusChangedEventHandler(
                object sender, 
                _DMiroliaPositionsEvents_OnManualSymbolFocusChangedEvent e);

    public delegate void _DMiroliaPositionsEvents_OnMenuCommandEventHandler(
                object sender, 
                _DMiroliaPositionsEvents_OnMenuCommandEvent e);

    public delegate void _DMiroliaPositionsEvents_OnOETemplateChangedEventHandler(
                object sender, 
                _DMiroliaPositionsEvents_OnOETemplateChangedEvent e);

    /// <summary>
    /// OpenOptStrat exists only on Positions.
    /// </summary>
    public delegate void _DMiroliaPositionsEvents_OnOpenOptStratEventHandler(
                object sender, 
                _DMiroliaPositionsEvents_OnOpenOptStratEvent e);

    public delegate void _DMiroliaPositionsEvents_OnSymbolItemChangedEventHandler(
                object sender, 
                _DMiroliaPositionsEvents_OnSymbolItemChangedEvent e);
    
    /// <summary>
    /// Watch handlers, six in all, and the last group in the namespace.
    /// </summary>
    public delegate void _DMiroliaWatchEvents_OnAccountChangedEventHandler(
                object sender, 
                _DMiroliaWatchEvents_OnAccountChangedEvent e);

    public delegate void _DMiroliaWatchEvents_OnBrowseToEventHandler(
                object sender, 
                _DMiroliaWatchEvents_OnBrowseToEvent e);

    public delegate void _DMiroliaWatchEvents_OnManualSymbolFocusChangedEventHandler(
                object sender, 
                _DMiroliaWatchEvents_OnManualSymbolFocusChangedEvent e);

    public delegate void _DMiroliaWatchEvents_OnOETemplateChangedEventHandler(
                object sender, 
                _DMiroliaWatchEvents_OnOETemplateChangedEvent e);

    public delegate void _DMiroliaWatchEvents_OnSymbolItemChangedEventHandler(
                object sender, 
                _DMiroliaWatchEvents_OnSymbolItemChangedEvent e);

    /// <summary>
    /// WatchlistChanged is unique to Watch. It closes the namespace, so a new event for any source
    /// needs its own delegate added here, following the same sender-plus-payload shape.
    /// </summary>
    public delegate void _DMiroliaWatchEvents_OnWatchlistChangedEventHandler(
                object sender, 
                _DMiroliaWatchEvents_OnWatchlistChangedEvent e);
}
