/*
 * Receives callbacks through the methods of the __PFGAPI interface and forwards each one to the
 * delegate field that matches it, passing every argument by reference. Each method checks its own
 * field for null first, so a callback that has no handler assigned is simply ignored. All fields
 * are public and start out as null, with the cookie at 0, so code outside this class decides which
 * handlers are attached. Because the arguments travel by ref, a handler can overwrite a value, and
 * the caller sees that change once the call returns.
 */
using System;

namespace DALVERIX {
  /// <summary>
  /// The __PFGAPI_SinkHelper is a helper class used by the class
  /// PFGAPI to implement type-safe, multi-cast event delegates and to map
  /// COM connection points to these delegates.
  /// </summary>
  [System.Runtime.InteropServices.TypeLibType((System.Int16) (System.Runtime.InteropServices.TypeLibTypeFlags.FHidden))]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public sealed class __PFGAPI_SinkHelper : __PFGAPI {

    /// <summary>
    /// Holds an int that the constructor sets to 0 and that no method in this class reads or
    /// changes afterwards, so any other value has to be written by outside code.
    /// </summary>
    public int 
      m_dwCookie;
    
    /// <summary>
    /// Each delegate field below pairs with the callback method of the same base name. A null field
    /// makes that method a no-op. Because the fields are public, owning code can assign handlers
    /// directly or combine several of them with +=.
    /// </summary>
    public __PFGAPI_FillMessageEventHandler 
      m_FillMessageDelegate;
    public __PFGAPI_ReadyEventHandler 
      m_ReadyDelegate;
    public __PFGAPI_RefreshSocketReadyEventHandler 
      m_RefreshSocketReadyDelegate;
    public __PFGAPI_RefreshAddressRecievedEventHandler 
      m_RefreshAddressRecievedDelegate;
    public __PFGAPI_HistoricQuotesEventHandler 
      m_HistoricQuotesDelegate;
    public __PFGAPI_HistoricQuotesCompleteEventHandler 
      m_HistoricQuotesCompleteDelegate;
    public __PFGAPI_QuotesRecievedQuoteEventHandler 
      m_QuotesRecievedQuoteDelegate;
    public __PFGAPI_QuotesRecievedDataEventHandler 
      m_QuotesRecievedDataDelegate;
    public __PFGAPI_QuotesConnectionStatusChangedEventHandler 
      m_QuotesConnectionStatusChangedDelegate;
    public __PFGAPI_RefreshConnectionStatusChangedEventHandler 
      m_RefreshConnectionStatusChangedDelegate;
    public __PFGAPI_ReceivedQuoteEventHandler 
      m_ReceivedQuoteDelegate;
    public __PFGAPI_RefreshDataEventHandler 
      m_RefreshDataDelegate;
    public __PFGAPI_LastErrorEventHandler 
      m_LastErrorDelegate;
    public __PFGAPI_ReceivedDataEventHandler 
      m_ReceivedDataDelegate;
    public __PFGAPI_StatusMessageEventHandler 
      m_StatusMessageDelegate;
    public __PFGAPI_ConnectionStatusChangedEventHandler 
      m_ConnectionStatusChangedDelegate;
    public __PFGAPI_CancelStatusEventHandler 
      m_CancelStatusDelegate;
    public __PFGAPI_OrderStatusEventHandler 
      m_OrderStatusDelegate;
    public __PFGAPI_QuoteServerConnectedEventHandler 
      m_QuoteServerConnectedDelegate;
    public __PFGAPI_ResetRequestReceivedEventHandler 
      m_ResetRequestReceivedDelegate;
    
    /// <summary>
    /// Forwards five strings by reference. When the delegate holds several handlers, each handler
    /// receives the values as the previous one left them, and the caller gets the last handler's
    /// values.
    /// </summary>
    public void FillMessage ( ref  System.String  a, ref  System.String  b, ref  System.String  c, ref  System.String  d, ref  System.String  e ) {
      if ( m_FillMessageDelegate != null ) {
        m_FillMessageDelegate(ref  a, ref  b, ref  c, ref  d, ref  e );
      }
    }
    /// <summary>
    /// A callback without arguments is only a notification: the handler learns that the callback
    /// fired and nothing more.
    /// </summary>
    public void Ready () {
      if ( m_ReadyDelegate != null ) {
        m_ReadyDelegate();
      }
    }
    public void RefreshSocketReady () {
      if ( m_RefreshSocketReadyDelegate != null ) {
        m_RefreshSocketReadyDelegate();
      }
    }
    /// <summary>
    /// The single-string callbacks that follow all work the same way: the one string goes to the
    /// handler by ref, so the handler can replace it.
    /// </summary>
    public void RefreshAddressRecieved ( ref  System.String  a ) {
      if ( m_RefreshAddressRecievedDelegate != null ) {
        m_RefreshAddressRecievedDelegate(ref  a );
      }
    }
    public void HistoricQuotes ( ref  System.String  a ) {
      if ( m_HistoricQuotesDelegate != null ) {
        m_HistoricQuotesDelegate(ref  a );
      }
    }
    public void HistoricQuotesComplete ( ref  System.String  a ) {
      if ( m_HistoricQuotesCompleteDelegate != null ) {
        m_HistoricQuotesCompleteDelegate(ref  a );
      }
    }
    public void QuotesRecievedQuote ( ref  System.String  a ) {
      if ( m_QuotesRecievedQuoteDelegate != null ) {
        m_QuotesRecievedQuoteDelegate(ref  a );
      }
    }
    public void QuotesRecievedData ( ref  System.String  a ) {
      if ( m_QuotesRecievedDataDelegate != null ) {
        m_QuotesRecievedDataDelegate(ref  a );
      }
    }
    /// <summary>
    /// The quotes, refresh and general connection-status callbacks each carry a
    /// teltabexConnectionState and each have a separate field, so a handler attached to one of them
    /// never receives the other two.
    /// </summary>
    public void QuotesConnectionStatusChanged ( ref teltabexConnectionState a ) {
      if ( m_QuotesConnectionStatusChangedDelegate != null ) {
        m_QuotesConnectionStatusChangedDelegate( ref  a );
      }
    }
    public void RefreshConnectionStatusChanged ( ref teltabexConnectionState a ) {
      if ( m_RefreshConnectionStatusChangedDelegate != null ) {
        m_RefreshConnectionStatusChangedDelegate( ref  a );
      }
    }
    /// <summary>
    /// Forwards eight strings in the order they arrive. The delegate's signature has to match this
    /// count and order exactly, because nothing is repacked on the way.
    /// </summary>
    public void ReceivedQuote ( ref  System.String  a, ref  System.String  b, ref  System.String  c, ref  System.String  d, ref  System.String  e, ref  System.String  f, ref  System.String  g, ref  System.String  h ) {
      if ( m_ReceivedQuoteDelegate != null ) {
        m_ReceivedQuoteDelegate(ref  a, ref  b, ref  c, ref  d, ref  e, ref  f, ref  g, ref  h );
      }
    }
    public void RefreshData ( ref  System.String  a ) {
      if ( m_RefreshDataDelegate != null ) {
        m_RefreshDataDelegate(ref  a );
      }
    }
    /// <summary>
    /// Forwards a 16-bit code together with a string. Both are by ref, so a handler could change
    /// either one before control returns to the caller.
    /// </summary>
    public void LastError ( ref System.Int16 a, ref  System.String  b ) {
      if ( m_LastErrorDelegate != null ) {
        m_LastErrorDelegate(ref  a, ref  b );
      }
    }
    public void ReceivedData ( ref  System.String  a ) {
      if ( m_ReceivedDataDelegate != null ) {
        m_ReceivedDataDelegate(ref  a );
      }
    }
    public void StatusMessage ( ref  System.String  a ) {
      if ( m_StatusMessageDelegate != null ) {
        m_StatusMessageDelegate(ref  a );
      }
    }
    public void ConnectionStatusChanged ( ref teltabexConnectionState a ) {
      if ( m_ConnectionStatusChangedDelegate != null ) {
        m_ConnectionStatusChangedDelegate( ref  a );
      }
    }
    /// <summary>
    /// Twelve arguments: teltabexAckBackType first and teltabexTradeSide eighth, with strings
    /// everywhere else. They reach the delegate in exactly this positional order.
    /// </summary>
    public void CancelStatus ( ref teltabexAckBackType a, ref  System.String  b, ref  System.String  c, ref  System.String  d, ref  System.String  e, ref  System.String  f, ref  System.String  g, ref teltabexTradeSide h, ref  System.String  i, ref  System.String  j, ref  System.String  k, ref  System.String  l ) {
      if ( m_CancelStatusDelegate != null ) {
        m_CancelStatusDelegate( ref  a, ref  b, ref  c, ref  d, ref  e, ref  f, ref  g, ref  h, ref  i, ref  j, ref  k, ref  l );
      }
    }
    /// <summary>
    /// Thirteen arguments, with teltabexTradeSide in fourth place instead of eighth as in
    /// CancelStatus, so a handler shared between the two would read the wrong positions.
    /// </summary>
    public void OrderStatus ( ref teltabexAckBackType a, ref  System.String  b, ref  System.String  c, ref teltabexTradeSide d, ref  System.String  e, ref  System.String  f, ref  System.String  g, ref  System.String  h, ref  System.String  i, ref  System.String  j, ref  System.String  k, ref  System.String  l, ref  System.String  m ) {
      if ( m_OrderStatusDelegate != null ) {
        m_OrderStatusDelegate( ref  a, ref  b, ref  c, ref  d, ref  e, ref  f, ref  g, ref  h, ref  i, ref  j, ref  k, ref  l, ref  m );
      }
    }
    public void QuoteServerConnected () {
      if ( m_QuoteServerConnectedDelegate != null ) {
        m_QuoteServerConnectedDelegate();
      }
    }
    /// <summary>
    /// Like the other parameterless callbacks, this one only invokes its handler and does nothing
    /// else.
    /// </summary>
    public void ResetRequestReceived () {
      if ( m_ResetRequestReceivedDelegate != null ) {
        m_ResetRequestReceivedDelegate();
      }
    }

    /// <summary>
    /// The constructor is internal, so only code in this assembly can create a helper. It sets
    /// every field explicitly to the runtime defaults of 0 and null, so a new helper forwards
    /// nothing until delegates are assigned.
    /// </summary>
    internal __PFGAPI_SinkHelper () {
      m_dwCookie = 0;
      m_FillMessageDelegate = null;
      m_ReadyDelegate = null;
      m_RefreshSocketReadyDelegate = null;
      m_RefreshAddressRecievedDelegate = null;
      m_HistoricQuotesDelegate = null;
      m_HistoricQuotesCompleteDelegate = null;
      m_QuotesRecievedQuoteDelegate = null;
      m_QuotesRecievedDataDelegate = null;
      m_QuotesConnectionStatusChangedDelegate = null;
      m_RefreshConnectionStatusChangedDelegate = null;
      m_ReceivedQuoteDelegate = null;
      m_RefreshDataDelegate = null;
      m_LastErrorDelegate = null;
      m_ReceivedDataDelegate = null;
      m_StatusMessageDelegate = null;
      m_ConnectionStatusChangedDelegate = null;
      m_CancelStatusDelegate = null;
      m_OrderStatusDelegate = null;
      m_QuoteServerConnectedDelegate = null;
      m_ResetRequestReceivedDelegate = null;
    }
  }
}
