#region Using declarations
using System;
using VeltaLia.Cbi;
#endregion

namespace VeltaLia.PrinoVex
{
	/// <summary>
	/// Connection settings of the PrinoVex FIX 4.4 adapter: the counterparty's address, the comp ids of the
	/// order and price sessions, the logon (user is also the account) and whether it is the demo server
	/// </summary>
	[Serializable]
	public class PrinoVexOptions : OptionsBase
	{
		public string Host = "127.0.0.1";
		public int Port;
		public string SenderCompId = "";
		public string TargetCompId = "";
		public string PriceTargetCompId = "";
		public bool IsDemo;
	}
}
