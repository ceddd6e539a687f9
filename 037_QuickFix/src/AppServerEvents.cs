/*
 * Adapts Application callbacks into .NET events for one side of a set of sessions and routes
 * messages between counterparties. Session callbacks raise created, login and logout events with
 * no message; admin and application traffic alike raise MessageSent or MessageRcvd. In fromApp, a
 * message whose header carries DeliverToCompID is rewritten and sent on to the named
 * counterparty's session, or answered with a business reject if that cannot be done. Other
 * application messages are cracked into typed events such as NewOrderSingleRcvd or
 * MarketDataRequestRcvd; forwarded messages raise no typed event.
 */
using System.Runtime.CompilerServices;

namespace QuickFix
{
  using System;

  public delegate void AppServerEventHandler(object sender, AppEventArgs e);

  public class AppServerEvents : MessageCracker, Application
  {
    // Application methods
    public void onCreate(SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, null);
      created(eArgs);		
    }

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
    /// Unlike AppEvents, admin and application sends both raise MessageSent, so handlers cannot
    /// tell them apart by event.
    /// </summary>
    public void toAdmin(Message message, SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      msgSent(eArgs);
    }

    public void toApp(Message message, SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      msgSent(eArgs);
    }

    /// <summary>
    /// Admin messages raise MessageRcvd and are neither cracked nor forwarded.
    /// </summary>
    public void fromAdmin(Message message, SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      msgRcvd(eArgs);
    }

    public void fromApp(Message message, SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);

      // The generic event fires before routing, for forwarded messages too.
      msgRcvd(eArgs);
			
      // Only the presence of the header field is tested here; its value is read in forwardMessage.
      DeliverToCompID deliverToCompID = new DeliverToCompID();
      if (message.getHeader().isSetField(deliverToCompID))
      {
	// Any exception thrown while forwarding, from reading header fields through sending, is caught
	// and answered with a reject on the originating session instead of propagating out of fromApp.
	try
	{
	  forwardMessage(message, sessionID);
	}
	catch (Exception)
	{
	  rejectDeliverToMessage(message, sessionID);
	}
      }
      else
      {
	// Messages without a DeliverTo target are cracked and raise the typed event for their type.
	base.crack(message, sessionID);
      }
    }

    //----------------------------------------

    private AppServerEventHandler m_createdDelegate;

    /// <summary>
    /// Synchronized accessors lock on this instance, so concurrent subscriptions do not lose each
    /// other's handlers.
    /// </summary>
    public event AppServerEventHandler SessionCreated 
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
		
    protected void created(AppEventArgs e)
    {
      if (m_createdDelegate != null)
				m_createdDelegate(this, e);
    }

    //----------------------------------------

    private AppServerEventHandler m_loggedInDelegate;

    public event AppServerEventHandler SessionLogin 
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

    private AppServerEventHandler m_loggedOutDelegate;

    public event AppServerEventHandler SessionLogout 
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

    private AppServerEventHandler m_rcvdDelegate;

    public event AppServerEventHandler MessageRcvd 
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
    
    /// <summary>
    /// Reads the delegate once, so an unsubscribe on another thread between the null check and the
    /// call cannot leave a null to invoke.
    /// </summary>
    protected void msgRcvd(AppEventArgs e)
    {
      AppServerEventHandler handler = m_rcvdDelegate;
      if (handler != null)
				handler(this, e);
    }

    //----------------------------------------

    private AppServerEventHandler m_sentDelegate;

    public event AppServerEventHandler MessageSent 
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
      AppServerEventHandler handler = m_sentDelegate;
      if (handler != null)
				handler(this, e);
    }    

    //----------------------------------------

    private AppServerEventHandler m_newOrderSingleRcvdDelegate;

    public event AppServerEventHandler NewOrderSingleRcvd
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
    /// Reached only through crack for non-forwarded FIX 4.2 orders; the typed message is stored as
    /// the args' Message.
    /// </summary>
    public override void onMessage(QuickFix42.NewOrderSingle message, SessionID sessionID)      
    {	
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      if (m_newOrderSingleRcvdDelegate != null)
				m_newOrderSingleRcvdDelegate(this, eArgs);
    }

    //----------------------------------------

    private AppServerEventHandler m_orderCancelRequestRcvdDelegate;

    public event AppServerEventHandler OrderCancelRequestRcvd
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

    public override void onMessage(QuickFix42.OrderCancelRequest message, SessionID sessionID)      
    {	
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      if (m_orderCancelRequestRcvdDelegate != null)
				m_orderCancelRequestRcvdDelegate(this, eArgs);
    }		

    //----------------------------------------

    private AppServerEventHandler m_marketDataRequestRcvdDelegate;

    public event AppServerEventHandler MarketDataRequestRcvd
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_marketDataRequestRcvdDelegate += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_marketDataRequestRcvdDelegate -= value;
      }
    }

    public override void onMessage(QuickFix42.MarketDataRequest message, SessionID sessionID)      
    {	
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      if (m_marketDataRequestRcvdDelegate != null)
				m_marketDataRequestRcvdDelegate(this, eArgs);
    }		

    //----------------------------------------

    private AppServerEventHandler m_OrderStatusRequest;

    public event AppServerEventHandler OrderStatusRequestRcvd
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_OrderStatusRequest += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_OrderStatusRequest -= value;
      }
    }

    public override void onMessage(QuickFix42.OrderStatusRequest message, SessionID sessionID)      
    {	
      AppEventArgs eArgs = new AppEventArgs(sessionID, message);
      if (m_OrderStatusRequest != null)
				m_OrderStatusRequest(this, eArgs);
    }		

    /// <summary>
    /// Routes msg to the session between this side and the DeliverTo party and rewrites its header
    /// for that hop. Example: a message from A to HUB with DeliverToCompID B goes to session
    /// (BeginString, HUB, B) and leaves with sender HUB, target B, OnBehalfOfCompID A,
    /// OnBehalfOfSendingTime set to the original SendingTime, and DeliverToCompID removed. If that
    /// session is disabled or not logged on, the originator gets a reject instead.
    /// </summary>
    private void forwardMessage(Message msg, SessionID origSessionID)
    { 
      DeliverToCompID deliverToCompID = new DeliverToCompID();
      msg.getHeader().getField(deliverToCompID);
      SenderCompID senderCompID = new SenderCompID();
      msg.getHeader().getField(senderCompID);
      TargetCompID targetCompID = new TargetCompID();
      msg.getHeader().getField(targetCompID);
      BeginString beginString = new BeginString();
      msg.getHeader().getField(beginString);

      // The incoming TargetCompID is this side's own CompID, so it becomes the sender of the
      // outbound session.
      SessionID deliverToSessionID = new SessionID( 
				beginString.getValue(), 
				targetCompID.getValue(),
				deliverToCompID.getValue());
      
      // Both checks must pass before forwarding; a disabled session and one not logged on get the
      // same reject.
      if (Session.lookupSession(deliverToSessionID).isEnabled())
      {
	if (Session.lookupSession(deliverToSessionID).isLoggedOn())
	{
	  SendingTime sendingTime = new SendingTime();
	  msg.getHeader().getField(sendingTime);
	  OnBehalfOfSendingTime onBehalfOfSendingTime = new OnBehalfOfSendingTime(sendingTime.getValue());
	  
	  // Tags 49, 56 and 115 are SenderCompID, TargetCompID and OnBehalfOfCompID; the original
	  // sender moves to 115 so the recipient still sees who originated the message.
	  msg.getHeader().setField(49, targetCompID.getValue());
	  msg.getHeader().setField(56, deliverToCompID.getValue());
	  msg.getHeader().setField(115, senderCompID.getValue());
	  msg.getHeader().setField(onBehalfOfSendingTime);
	  // Dropping tag 128 keeps the forwarded message from carrying a DeliverTo instruction to its
	  // recipient.
	  msg.getHeader().removeField(128); /* DeliverToCompID */
	  // With no session argument, the target session is chosen from the rewritten sender and
	  // target in the header.
	  Session.sendToTarget(msg);
	}
	else
	{
	  rejectDeliverToMessage(msg, origSessionID);
	}
      }
      else
      {
	rejectDeliverToMessage(msg, origSessionID);
      }
    }

    /// <summary>
    /// Answers the originator with a FIX Business Message Reject (MsgType j) that points back at
    /// the failed message. Example: an order with MsgType D and MsgSeqNum 42 yields RefMsgType D,
    /// RefSeqNum 42, reason OTHER and the fixed text.
    /// </summary>
    private void rejectDeliverToMessage(Message msg, SessionID origSessionID)
    { 
      SenderCompID senderCompID = new SenderCompID();
      msg.getHeader().getField(senderCompID);
      TargetCompID targetCompID = new TargetCompID();
      msg.getHeader().getField(targetCompID);
      BeginString beginString = new BeginString();
      msg.getHeader().getField(beginString);
      MsgSeqNum msgSeqNum = new MsgSeqNum();
      msg.getHeader().getField(msgSeqNum);
      // RefSeqNum and RefMsgType copy the original sequence number and type so the counterparty
      // can match the reject to its message.
      RefSeqNum refSeqNum = new RefSeqNum(msgSeqNum.getValue());
      MsgType msgType = new MsgType();
      msg.getHeader().getField(msgType);
      RefMsgType refMsgType = new RefMsgType(msgType.getValue());
		
      MsgType    rejectMsgType    = new MsgType("j");
      BusinessRejectReason businessRejectReason = new BusinessRejectReason(BusinessRejectReason.OTHER);
      Text text = new Text("DeliverTo counterparty is not available");
		
      // Only BeginString and MsgType are set on the new header; sender and target come from
      // origSessionID when sending.
      Message rejectMsg = new Message(beginString, rejectMsgType);
      rejectMsg.setField(refMsgType);
      rejectMsg.setField(businessRejectReason);
      rejectMsg.setField(refSeqNum);
      rejectMsg.setField(text);
			
      // Sent on the session the message arrived on, not the DeliverTo session.
      Session.sendToTarget(rejectMsg, origSessionID);
    }
  }
}
