/*
 * Immutable pair of a session ID and log text passed to log event handlers; the session ID is null
 * for logs not tied to a session.
 */
namespace QuickFix
{
  public class LogEventArgs
  {
    // Variables
    private readonly SessionID sessionID;
    private readonly string logString;
		
    // Constructors
    public LogEventArgs(SessionID sessionID,
			string logString)
    {
      this.logString = logString;
      this.sessionID = sessionID;
    }
		
    // Accessors
    public string LogString
    {
      get
      {
				return this.logString;
      }
    }
		
    public SessionID SessionID
    {
      get
      {
				return this.sessionID;
      }
    }
  }
}
