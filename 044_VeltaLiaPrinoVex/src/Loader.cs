#region Using declarations
using System;
using VeltaLia.Adapter;
using VeltaLia.Cbi;
using VeltaLia.Data;
#endregion

namespace VeltaLia.PrinoVex
{
	/// <summary>
	/// Factory loader class that can be used to load adapters at runtime.
	/// </summary>
	[Serializable]
	public class Loader : ILoader
	{
		#region ILoader methods

		/// <summary>
		/// Called by the application to create adapter instances.
		/// </summary>
		/// <param name="connection">VeltaLia.Cbi.Connection instance to base this adapter off</param>
		/// <returns></returns>
		public IAdapter Create(Connection connection)
		{
			return new Adapter(connection);
		}

		#endregion
	}
}
