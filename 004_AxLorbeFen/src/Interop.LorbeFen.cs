/*
 * Declares the handler delegates for the wrapper events. Each takes the sender and a typed object
 * carrying the event's data, in the same two-argument shape as standard .NET event handlers.
 */
namespace AxLorbeFen
{
	#region CSharpEventStructures
	// Delegates 


    public delegate void _DMiroliaChartEvents_OnSymbolChangedEventHandler(object sender, _DMiroliaChartEvents_OnSymbolChangedEvent e);
    public delegate void _DMiroliaChartEvents_OnIntervalChangedEventHandler(object sender, _DMiroliaChartEvents_OnIntervalChangedEvent e);
    public delegate void _DMiroliaChartEvents_OnLayoutChangedEventHandler(object sender, _DMiroliaChartEvents_OnLayoutChangedEvent e);
    /// <summary>
    /// The delegates from here on refer to event classes for other controls. Of this list, only the
    /// three chart handlers above back AxMiroliaChart's events.
    /// </summary>
    public delegate void _DMiroliaQQEvents_OnSymbolChangedEventHandler(object sender, _DMiroliaQQEvents_OnSymbolChangedEvent e);
    public delegate void _DMiroliaQQEvents_OnSuggestedClientHeightChangedEventHandler(object sender, _DMiroliaQQEvents_OnSuggestedClientHeightChangedEvent e);
    public delegate void _DMiroliaQQEvents_OnTabbingOutEventHandler(object sender, _DMiroliaQQEvents_OnTabbingOutEvent e);
    public delegate void _DMiroliaFXEvents_OnFXBoardChangedEventHandler(object sender, _DMiroliaFXEvents_OnFXBoardChangedEvent e);
    public delegate void _DMiroliaFXEvents_OnManualSymbolFocusChangedEventHandler(object sender, _DMiroliaFXEvents_OnManualSymbolFocusChangedEvent e);
    public delegate void _DMiroliaFXEvents_OnOETemplateChangedEventHandler(object sender, _DMiroliaFXEvents_OnOETemplateChangedEvent e);
    public delegate void _DMiroliaFXEvents_OnAccountChangedEventHandler(object sender, _DMiroliaFXEvents_OnAccountChangedEvent e);
    /// <summary>
    /// Shares its event name with the FX account delegate above but is a separate delegate type
    /// over a different event class, so a handler for one cannot be assigned to the other.
    /// </summary>
    public delegate void _DMiroliaBalancesEvents_OnAccountChangedEventHandler(object sender, _DMiroliaBalancesEvents_OnAccountChangedEvent e);

	#endregion
}
