/*
 * Pairs general properties with a set of message tables for event handlers; both are set at
 * construction and are read-only afterwards.
 */
namespace QuickFix
{
	/// <summary>
	/// Summary description for TablesEventArgs.
	/// </summary>
	public class TablesEventArgs
	{
		private readonly GeneralProperties gp;
		private readonly Tables tables;
		public TablesEventArgs(GeneralProperties gp, Tables tables)
		{
			this.gp = gp;
			this.tables = tables;
		}

		public GeneralProperties Properties
		{
			get {return gp;}
		}

		public Tables MessageTables
		{
			get {return tables;}
		}
	}
}
