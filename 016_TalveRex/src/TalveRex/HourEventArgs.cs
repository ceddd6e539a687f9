/*
 * Carries the clock time that Connection parses from an "H:" line to Hour subscribers; its date
 * part is the day the line was parsed.
 */
using System;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.ServiceModel;

namespace TalveRex
{
	#region Hour EventArgs 
	public class HourEventArgs : EventArgs
	{
		#region Fields 
		/// <summary>
		/// Horário recebido.
		/// </summary>
		public readonly DateTime DateTime;
		#endregion Fields 
		#region Constructors 
		public HourEventArgs(DateTime dateTime)
		{
			DateTime = dateTime;
		}
		#endregion Constructors 
	} // HourEventArgs
	#endregion Hour EventArgs 
}
