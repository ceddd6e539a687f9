/*
 * Carries a settings file name, set at construction, to event handlers.
 */
namespace QuickFix
{
	public class SettingsEventArgs
	{
		private readonly string filename;
		public SettingsEventArgs(string filename)
		{
			this.filename = filename;
		}

		public string FileName
		{
			get {return filename;}
		}
	}
}
