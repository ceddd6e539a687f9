/*
 * Adapts the Application callbacks into five .NET events: session created, logged in, logged out,
 * message sent and message received. Each callback wraps its session ID and message (null for the
 * three session callbacks) in an AppEventArgs and passes it to a protected raiser, which invokes
 * whatever handlers are subscribed. Admin and application traffic are not told apart: toAdmin and
 * toApp both raise MessageSent, and fromAdmin and fromApp both raise MessageRcvd. Outbound
 * callbacks share one mutex and inbound callbacks share another, so handlers for one direction run
 * one at a time; login and logout each have their own mutex, and onCreate takes none.
 */
namespace QuickFix
{
  using System;
  using System.Threading;
  using System.Runtime.CompilerServices;

  public delegate void AppBaseEventHandler(object sender, AppEventArgs e);
	
  public class AppBaseEvents : Application
  {
    /// <summary>
    /// Held around every MessageSent dispatch from toAdmin and toApp, so handlers for outgoing
    /// messages never run concurrently; the receive side uses fromMutex instead, so an inbound
    /// handler does not wait on an outbound one.
    /// </summary>
    private Mutex toMutex = new Mutex();
    private Mutex fromMutex = new Mutex();
    private Mutex logoutMutex = new Mutex();
    private Mutex loginMutex = new Mutex();
		
    /// <summary>
    /// Runs without a lock, unlike the other six callbacks; the null message marks the args as a
    /// session event.
    /// </summary>
    public void onCreate(SessionID sessionID)
    {
      AppEventArgs eArgs = new AppEventArgs(sessionID, null);
      created(eArgs);		
    }

    public void onLogon(SessionID sessionID)
    {
      // A Mutex is owned by the thread that acquired it, so each release below happens on this
      // same thread. If a handler throws, the catch releases the mutex before rethrowing; without
      // that release the mutex would stay held and later logons would block.
      loginMutex.WaitOne();
      try
      {
				AppEventArgs eArgs = new AppEventArgs(sessionID, null);
				loggedin(eArgs);
      }
      catch (Exception err)
      {
				loginMutex.ReleaseMutex();
				throw err;
      }
      loginMutex.ReleaseMutex();
    }

    public void onLogout(SessionID sessionID)
    {
      logoutMutex.WaitOne();
      try
      {
				AppEventArgs eArgs = new AppEventArgs(sessionID, null);
				loggedout(eArgs);
      }
      catch (Exception err)
      {
				logoutMutex.ReleaseMutex();
				throw err;
      }
      logoutMutex.ReleaseMutex();
    }
		
    public void toAdmin(Message message, SessionID sessionID)
    {
      // Shares toMutex with toApp, so administrative and application sends are serialized with
      // each other.
      toMutex.WaitOne();
      try
      {
				AppEventArgs eArgs = new AppEventArgs(sessionID, message);
				msgSent(eArgs);
      }
      catch (Exception err)
      {
				toMutex.ReleaseMutex();
				throw err;
      }
      toMutex.ReleaseMutex();
    }

    public void toApp(Message message, SessionID sessionID)
    {
      toMutex.WaitOne();      
      try
      {
				AppEventArgs eArgs = new AppEventArgs(sessionID, message);
				msgSent(eArgs);
      }
      catch (Exception err)
      {
				toMutex.ReleaseMutex();						
				throw err;
      }
      toMutex.ReleaseMutex();      
    }

    public void fromAdmin(Message message, SessionID sessionID)
    {
      fromMutex.WaitOne();
      try
      {
				AppEventArgs eArgs = new AppEventArgs(sessionID, message);
				msgRcvd(eArgs);
      }
      catch (Exception err)
      {
				fromMutex.ReleaseMutex();
				throw err;
      }
      fromMutex.ReleaseMutex();
    }

    public void fromApp(Message message, SessionID sessionID)
    {
      fromMutex.WaitOne();
      try
      {
				AppEventArgs eArgs = new AppEventArgs(sessionID, message);
				msgRcvd(eArgs);
      }
      catch (Exception err)
      {
				fromMutex.ReleaseMutex();
				throw err;
      }
      fromMutex.ReleaseMutex();
    }

    //----------------------------------------

    private AppBaseEventHandler m_createdDelegate;

    /// <summary>
    /// Synchronized accessors lock on this instance, so concurrent subscribe and unsubscribe calls
    /// do not lose updates to the combined delegate.
    /// </summary>
    public event AppBaseEventHandler SessionCreated 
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

    private AppBaseEventHandler m_loggedInDelegate;

    public event AppBaseEventHandler SessionLogin 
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

    private AppBaseEventHandler m_loggedOutDelegate;

    public event AppBaseEventHandler SessionLogout 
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

    private AppBaseEventHandler m_rcvdDelegate;

    public event AppBaseEventHandler MessageRcvd 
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
      // Reads the field once into a local, so a concurrent unsubscribe between the null check and
      // the call cannot leave a null delegate to invoke.
      AppBaseEventHandler handler = m_rcvdDelegate;
      if (handler != null)
				handler(this, e);
    }

    //----------------------------------------

    private AppBaseEventHandler m_sentDelegate;

    public event AppBaseEventHandler MessageSent 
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
      AppBaseEventHandler handler = m_sentDelegate;
      if (handler != null)
				handler(this, e);
    }    
  }
}
