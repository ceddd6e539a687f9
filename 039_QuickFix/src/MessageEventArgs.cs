/*
 * Bundles a message with the session properties and session ID it belongs to, for message event
 * handlers; all three are set once at construction and can only be read afterwards.
 */
namespace QuickFix
{
	/// <summary>
	/// Summary description for MessageEventArgs.
	/// </summary>
	public class MessageEventArgs
	{
		private readonly SessionProperties sp;
		private readonly Message message;
		private readonly SessionID sessionID;
		public MessageEventArgs(SessionProperties sp, Message message, SessionID sessionID)
		{
			this.sp = sp;
			this.message = message;
			this.sessionID = sessionID;
		}

		public SessionProperties Properties
		{
			get {return sp;}
		}

		public Message Message
		{
			get {return message;}
		}

		public SessionID SessionID
		{
			get {return sessionID;}
		}
	}
}
