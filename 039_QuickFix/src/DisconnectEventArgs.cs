/*
 * Carries the session properties and session ID for a disconnect notification; both are set once
 * at construction and are read-only afterwards.
 */
namespace QuickFix
{
	/// <summary>
	/// Summary description for DisconnectEventArgs.
	/// </summary>
	public class DisconnectEventArgs
	{
		private readonly SessionProperties sp;
		private readonly SessionID sessionID;
		public DisconnectEventArgs(SessionProperties sp, SessionID sessionID)
		{
			this.sp = sp;
			this.sessionID = sessionID;
		}

		public SessionProperties Properties
		{
			get {return sp;}
		}

		public SessionID SessionID
		{
			get {return sessionID;}
		}
	}
}
