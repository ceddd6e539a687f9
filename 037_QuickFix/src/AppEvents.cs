/*
 * Turns the Application callbacks into .NET events and, through the MessageCracker base, into one
 * event per received message type. Session creation, logon and logout raise session events with a
 * null message. Admin traffic gets its own AdminMessageSent and AdminMessageRcvd events, while
 * application traffic raises MessageSent or MessageRcvd. Only fromApp goes on to crack, which
 * dispatches to the matching onMessage override and its typed event, such as NewOrderSingleRcvd or
 * ExecutionReportRcvd. Dispatch itself takes no lock; only subscribe and unsubscribe are
 * synchronized.
 */
using System.Runtime.CompilerServices;

namespace QuickFix
{
  public delegate void AppEventHandler(object sender, AppEventArgs e);

  /// <summary>
  /// Subscribers run synchronously on the thread that delivers each callback, and nothing here
  /// serializes dispatch, so handlers must cope with concurrent calls themselves.
  /// </summary>
  public class AppEvents : MessageCracker, Application
  {
    // Application methods
    public void onCreate(SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, null);
      created(eArgs);		
    }

    /// <summary>
    /// Session events carry a null Message, so handlers should rely only on SessionID here.
    /// </summary>
    public void onLogon(SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, null);
      loggedin(eArgs);
    }

    public void onLogout(SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, null);
      loggedout(eArgs);
    }
		
    /// <summary>
    /// Raises AdminMessageSent rather than MessageSent, so handlers watching MessageSent see only
    /// application messages.
    /// </summary>
    public void toAdmin(Message message, SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      adminMsgSent(eArgs);
    }

    /// <summary>
    /// Application sends raise MessageSent with the outgoing message; there is no typed event for
    /// sent messages.
    /// </summary>
    public void toApp(Message message, SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      msgSent(eArgs);
    }

    /// <summary>
    /// Admin messages raise AdminMessageRcvd only; they are not cracked, so no typed onMessage
    /// event fires for them.
    /// </summary>
    public void fromAdmin(Message message, SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      adminMsgRcvd(eArgs);
    }

    /// <summary>
    /// Order matters: the generic MessageRcvd handlers run first, then crack calls the onMessage
    /// overload for the message's type, which raises the typed event with new args. A subscriber to
    /// both MessageRcvd and ExecutionReportRcvd sees one execution report twice, generic first; if
    /// a MessageRcvd handler throws, crack is never reached.
    /// </summary>
    public void fromApp(Message message, SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      msgRcvd(eArgs);
      base.crack(message, sessionID);
    }

    //----------------------------------------

    private AppEventHandler m_createdDelegate;

    /// <summary>
    /// Synchronized add and remove lock on this instance, so concurrent subscriptions cannot drop
    /// one another from the combined delegate.
    /// </summary>
    public event AppEventHandler SessionCreated 
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_createdDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_createdDelegate -= value;
      }
    }
		
    /// <summary>
    /// Invokes subscribers in subscription order; an exception from one stops the rest and
    /// propagates back to the caller of onCreate.
    /// </summary>
    protected void created(AppEventArgs e)
    {
      if (m_createdDelegate != null)
				m_createdDelegate(this, e);
    }

    //----------------------------------------

    private AppEventHandler m_loggedInDelegate;

    public event AppEventHandler SessionLogin 
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_loggedInDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_loggedInDelegate -= value;
      }
    }
		
    protected void loggedin(AppEventArgs e)
    {
      if (m_loggedInDelegate != null)
				m_loggedInDelegate(this, e);
    }

    //----------------------------------------

    private AppEventHandler m_loggedOutDelegate;

    public event AppEventHandler SessionLogout 
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_loggedOutDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_loggedOutDelegate -= value;
      }
    }

    protected void loggedout(AppEventArgs e)
    {
      if (m_loggedOutDelegate != null)
				m_loggedOutDelegate(this, e);
    }

    //----------------------------------------

    private AppEventHandler m_rcvdDelegate;

    public event AppEventHandler MessageRcvd 
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_rcvdDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_rcvdDelegate -= value;
      }
    }
    
    protected void msgRcvd(AppEventArgs e)
    {
      // Copies the field to a local so an unsubscribe on another thread between the check and the
      // call cannot leave a null to invoke.
      AppEventHandler handler = m_rcvdDelegate;
      if (handler != null)
				handler(this, e);
    }

    //----------------------------------------

    private AppEventHandler m_sentDelegate;

    public event AppEventHandler MessageSent 
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_sentDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_sentDelegate -= value;
      }
    }

    protected void msgSent(AppEventArgs e)
    {
      AppEventHandler handler = m_sentDelegate;
      if (handler != null)
				handler(this, e);
    }    

    //----------------------------------------

    private AppEventHandler m_adminMsgRcvdDelegate;

    /// <summary>
    /// Raised from fromAdmin for every inbound administrative message, with the message attached.
    /// </summary>
    public event AppEventHandler AdminMessageRcvd
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_adminMsgRcvdDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_adminMsgRcvdDelegate -= value;
      }
    }

    protected void adminMsgRcvd(AppEventArgs e)
    {
      if (m_adminMsgRcvdDelegate != null)
				m_adminMsgRcvdDelegate(this, e);
    }

    //----------------------------------------

    private AppEventHandler m_adminMsgSentDelegate;

    /// <summary>
    /// Raised from toAdmin with the outgoing administrative message.
    /// </summary>
    public event AppEventHandler AdminMessageSent
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_adminMsgSentDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_adminMsgSentDelegate -= value;
      }
    }

    protected void adminMsgSent(AppEventArgs e)
    {
      if (m_adminMsgSentDelegate != null)
				m_adminMsgSentDelegate(this, e);
    }

    //----------------------------------------

    private AppEventHandler m_newOrderSingleRcvdDelegate;

    public event AppEventHandler NewOrderSingleRcvd
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_newOrderSingleRcvdDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_newOrderSingleRcvdDelegate -= value;
      }
    }

    /// <summary>
    /// Called by crack from fromApp when the received application message is a FIX 4.2
    /// NewOrderSingle; the typed message goes into fresh args, so handlers can cast Message back to
    /// NewOrderSingle.
    /// </summary>
    public override void onMessage(QuickFix42.NewOrderSingle message, SessionID sessionID)      
    {	
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      if (m_newOrderSingleRcvdDelegate != null)
				m_newOrderSingleRcvdDelegate(this, eArgs);
    }

    //----------------------------------------

    private AppEventHandler m_execReportRcvdDelegate;

    public event AppEventHandler ExecutionReportRcvd
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_execReportRcvdDelegate  += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_execReportRcvdDelegate -= value;
      }
    }

    /// <summary>
    /// Reached through crack for FIX 4.2 execution reports; nothing is raised when no handler is
    /// subscribed.
    /// </summary>
    public override void onMessage(QuickFix42.ExecutionReport message, SessionID sessionID)      
    {	
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      if (m_execReportRcvdDelegate != null)
				m_execReportRcvdDelegate(this, eArgs);
    }		
    
    //----------------------------------------

    private AppEventHandler m_orderCancelRequestRcvdDelegate;

    public event AppEventHandler OrderCancelRequestRcvd
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_orderCancelRequestRcvdDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_orderCancelRequestRcvdDelegate -= value;
      }
    }

    /// <summary>
    /// Like the other onMessage overrides, builds args around the typed message before checking for
    /// subscribers, so the args object is created even when no handler listens.
    /// </summary>
    public override void onMessage(QuickFix42.OrderCancelRequest message, SessionID sessionID)      
    {	
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      if (m_orderCancelRequestRcvdDelegate != null)
				m_orderCancelRequestRcvdDelegate(this, eArgs);
    }		

    //----------------------------------------

    private AppEventHandler m_orderCancelRejectRcvdDelegate;

    public event AppEventHandler OrderCancelRejectRcvd
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_orderCancelRejectRcvdDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_orderCancelRejectRcvdDelegate -= value;
      }
    }

    public override void onMessage(QuickFix42.OrderCancelReject message, SessionID sessionID)      
    {	
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      if (m_orderCancelRejectRcvdDelegate != null)
				m_orderCancelRejectRcvdDelegate(this, eArgs);
    }		

    //----------------------------------------

    private AppEventHandler m_marketDataSnapshotFullRefreshRcvdDelegate;

    public event AppEventHandler MarketDataSnapshotFullRefreshRcvd
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_marketDataSnapshotFullRefreshRcvdDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_marketDataSnapshotFullRefreshRcvdDelegate -= value;
      }
    }

    public override void onMessage(QuickFix42.MarketDataSnapshotFullRefresh message, SessionID sessionID)      
    {	
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      if (m_marketDataSnapshotFullRefreshRcvdDelegate != null)
				m_marketDataSnapshotFullRefreshRcvdDelegate(this, eArgs);
    }		

    //----------------------------------------

    private AppEventHandler m_marketDataRequestRejectRcvdDelegate;

    public event AppEventHandler MarketDataRequestRejectRcvd
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_marketDataRequestRejectRcvdDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_marketDataRequestRejectRcvdDelegate -= value;
      }
    }

    /// <summary>
    /// Only the FIX 4.2 types overridden in this class raise typed events; other application
    /// message types raise nothing from this class beyond MessageRcvd.
    /// </summary>
    public override void onMessage(QuickFix42.MarketDataRequestReject message, SessionID sessionID)      
    {	
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      if (m_marketDataRequestRejectRcvdDelegate != null)
				m_marketDataRequestRejectRcvdDelegate(this, eArgs);
    }
  }
}
