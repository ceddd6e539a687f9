/*
 * Receives log lines from LogBaseEvents loggers, prefixes each with its session ID in brackets,
 * and writes it through Logger.LogMessage under the event, incoming or outgoing type. It then
 * raises the matching .NET event with the original, unprefixed args. Subscription is synchronized
 * on the instance.
 */
namespace QuickFix
{
  using System.Runtime.CompilerServices;

  public class LogEvents
  {
    // Delegates
    private LogBaseEventHandler m_event;
    private LogBaseEventHandler m_incoming;
    private LogBaseEventHandler m_outgoing;
    
    // Events
    public event LogBaseEventHandler LogEvent
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_event += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_event -= value;
      }
    }

    public void logEvent(LogEventArgs e)
    {
      // The bracketed prefix is added only when a session is set, so a session-less line is
      // written exactly as given.
      string str = ((e.SessionID != null)
					? "[" + e.SessionID.ToString() + "]"
					: "")
				+ e.LogString;
      Logger.LogMessage(str, Logger.LogType.Event);
      if (m_event != null)
				m_event(this, e);
    }
		
    public event LogBaseEventHandler LogIncoming
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_incoming += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_incoming -= value;
      }
    }

    public void logIncoming(LogEventArgs e)
    {
      // Unlike logEvent, calls ToString on SessionID without a null check, so a session is
      // required here.
      string str = "[" + e.SessionID.ToString() + "]" + e.LogString;
      Logger.LogMessage(str, Logger.LogType.Incoming);
      if (m_incoming != null)
				m_incoming(this, e);
    }
		
    public event LogBaseEventHandler LogOutgoing
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
				m_outgoing += value;
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
				m_outgoing -= value;
      }
    }

    public void logOutgoing(LogEventArgs e)
    {
      string str = "[" + e.SessionID.ToString() + "]" + e.LogString;
      Logger.LogMessage(str, Logger.LogType.Outgoing);
      if (m_outgoing != null)
				m_outgoing(this, e);
    }
  }
}
