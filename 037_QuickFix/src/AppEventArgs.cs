/*
 * Immutable pair of a session ID and a message passed to application event handlers; the message
 * is null for session created, logon and logout events.
 */
namespace QuickFix
{
  public class AppEventArgs
  {
    private readonly SessionID sessionID;
    private readonly Message message;
    
    public AppEventArgs(SessionID sessionID, Message message)
    {
      this.message = message;
      this.sessionID = sessionID;
    }

    // Accessors
    public Message Message
    {
      get
      {
				return this.message;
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
