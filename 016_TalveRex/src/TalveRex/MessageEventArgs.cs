/*
 * Holds the text passed to Connection's Message and Error events: a server line, or an exception
 * message.
 */
using System;
using System.Net.Sockets;

namespace TalveRex
{
	#region MessageEventArgs
	public class MessageEventArgs : EventArgs
	{
		#region Fields
		public readonly string Message;
		#endregion Fields

		#region Constructors
		public MessageEventArgs(string message)
		{
			Message = message;
		}
		#endregion Constructors
	} // MessageEventArgs
	#endregion MessageEventArgs
}
