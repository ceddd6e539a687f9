/*
 * Implements Log by wrapping each log string with this logger's session ID into LogEventArgs and
 * handing it to a shared LogEvents, which records it and raises the matching event; clear does
 * nothing.
 */
namespace QuickFix
{
  public delegate void LogBaseEventHandler(object sender, LogEventArgs e);

  public class LogBaseEvents : Log
  {
    // Variables
    SessionID m_sessionID;
    LogEvents m_logEvents;
		
    // Constructors
    public LogBaseEvents(LogEvents logEvents)
    {
      // A logger made without a session passes a null SessionID, which only logEvent checks for.
      m_sessionID = null;
      m_logEvents = logEvents;
    }

    public LogBaseEvents(SessionID sessionID, LogEvents logEvents)
    {
      m_sessionID = sessionID;
      m_logEvents = logEvents;
    }
		
    // Methods
    public void onEvent(string logString)
    {
      LogEventArgs eArgs = new LogEventArgs(m_sessionID, logString);
      m_logEvents.logEvent(eArgs);
    }
		
    public void onOutgoing(string logString)
    {
      LogEventArgs eArgs = new LogEventArgs(m_sessionID, logString);
      m_logEvents.logOutgoing(eArgs);
    }
		
    public void onIncoming(string logString)
    {
      LogEventArgs eArgs = new LogEventArgs(m_sessionID, logString);
      m_logEvents.logIncoming(eArgs);
    }
		
    public void clear()
    {
    }
  }
}
