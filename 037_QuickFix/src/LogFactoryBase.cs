/*
 * Creates LogBaseEvents loggers, with or without a session ID, that all report to the one
 * LogEvents given to the constructor.
 */
namespace QuickFix
{
  public class LogFactoryBase : LogFactory
  {
    LogEvents m_logEvents;
		
    // Constructors
    public LogFactoryBase(LogEvents logEvents)
    {
      m_logEvents = logEvents;
    }

    // LogFactory methods
    public Log create()
    {
      return new LogBaseEvents(m_logEvents);
    }
		
    public Log create(SessionID sessionID)
    {
      return new LogBaseEvents(sessionID, m_logEvents);
    }

  }
}
