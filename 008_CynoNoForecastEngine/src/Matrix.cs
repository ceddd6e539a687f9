/*
 * Filter ignores both its arguments and returns a new empty table named "Analysis".
 */
using System.Data;
using System.Data.OleDb;

namespace CynoNo.Forecast.Engine
{
	public class Matrix
	{
		public Matrix()
		{
		}

		public DataTable Filter(string[] Algs, DataTable Series)
		{
			DataTable data = new DataTable("Analysis");
				return data;
		}
	}
}
