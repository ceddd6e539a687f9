/*
 * Declares the callback delegate types and the enumerations used when talking to a COM component.
 * The delegates give the signatures for its event handlers, and the enums supply the integer codes
 * passed into and out of its calls and events. Each enum has a fixed GUID and explicit member
 * values so the managed numbers match the component's own. Three delegates take the
 * connection-state enum by reference.
 */
namespace DALVERIX
{
#pragma warning disable 108, 114, 618
    /// <summary>
    /// Hidden from COM, so these delegate types stay on the managed side only.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __PFGAPI_ConnectionStatusChangedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref global::DALVERIX.teltabexConnectionState Status);
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __PFGAPI_QuoteServerConnectedEventHandler();
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __PFGAPI_QuotesConnectionStatusChangedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref global::DALVERIX.teltabexConnectionState Status);
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __PFGAPI_ReadyEventHandler();
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __PFGAPI_RefreshConnectionStatusChangedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref global::DALVERIX.teltabexConnectionState Status);
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __PFGAPI_RefreshSocketReadyEventHandler();
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __PFGAPI_ResetRequestReceivedEventHandler();
    /// <summary>
    /// The codes run from 0 to 13 with no gaps; renumbering or inserting a member would change the
    /// meaning of every code passed across the interface.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9782E9C0-B802-4742-83B1-D5F63384EEAA")]
    public enum teltabexAckBackType
    {
        teltabexLogOn = 0,
        
        teltabexLogOut = 1,
        
        teltabexNewOrder = 2,
        
        teltabexOrderCancelRequest = 3,
        
        teltabexOrderStatusRequest = 4,
        
        teltabexOrderCancelReplaceRequest = 5,
        
        teltabexPending = 6,
        
        teltabexOrderAccept = 7,
        
        teltabexBrokerAccept = 8,
        
        teltabexFillReport = 9,
        
        teltabexCancelConfirmed = 10,
        
        teltabexCancelReject = 11,
        
        teltabexStatusResponse = 12,
        
        teltabexBrokerReject = 13,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("227D363A-36DB-4AED-9426-F4C5C700BAB3")]
    public enum teltabexConnectionState
    {
        /// <summary>
        /// Connected is -1, the COM Boolean true, not 1, so a test such as (int)state == 1 never
        /// matches; compare against the member instead.
        /// </summary>
        teltabexIsConnected = -1,
        
        teltabexIsNotConnected = 0,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("C6C8C046-705E-4E72-B1AB-C720E817E486")]
    public enum teltabexEncryptionType
    {
        teltabexNone = 0,
        
        teltabexEncrypted = 1,
        
        teltabexEncryptedWithFooters = 2,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("9C09E099-3766-4E4A-854C-8C46519215B4")]
    public enum teltabexMessageType
    {
        teltabexOrder = 0,
        
        teltabexCancel = 1,
        
        teltabexCancelReplace = 2,
        
        teltabexOCO = 3,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("5139C1FF-1D32-416C-8758-9666CC393932")]
    public enum teltabexOrderType
    {
        /// <summary>
        /// Market is 0, so an unassigned teltabexOrderType field reads as a market order.
        /// </summary>
        teltabexMarket = 0,
        
        teltabexLimit = 1,
        
        teltabexStop = 2,
        
        teltabexStopLimit = 3,
        
        teltabexMarketIfTouched = 4,
        
        teltabexMarketOnClose = 5,
        
        teltabexLimitOnClose = 6,
        
        teltabexMarketOnOpen = 7,
    }
    
    /// <summary>
    /// Casting any other integer, such as 5, to this type is not checked and yields an unnamed
    /// value.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F817A70F-30CE-4D8B-A999-5F1F0609F7A2")]
    public enum teltabexTimeInForce
    {
        teltabexDay = 0,
        
        teltabexGTC = 1,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("C2C5CD7D-DEA6-4855-BB5A-5120B875C30E")]
    public enum teltabexTradeSide
    {
        /// <summary>
        /// Buy is 0, so a default-initialized side reads as Buy.
        /// </summary>
        teltabexBuy = 0,
        
        teltabexSell = 1,
    }
}
#pragma warning restore 108, 114, 618
