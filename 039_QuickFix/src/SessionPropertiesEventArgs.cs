/*
 * Carries a SessionProperties object and a ParameterElement.ParameterName to a
 * SessionPropertiesEventHandler. Both values are set once by the constructor and exposed
 * read-only.
 */
namespace QuickFix
{
	/// <summary>
	/// Summary description for SessionPropertiesEventArgs.
	/// </summary>
	public class SessionPropertiesEventArgs
	{
		private readonly SessionProperties sp;
		private readonly ParameterElement.ParameterName name;

		public SessionPropertiesEventArgs(SessionProperties sp, ParameterElement.ParameterName name)
		{
			this.sp = sp;
			this.name = name;
		}

		public SessionProperties Properties { get { return sp; } }
		public ParameterElement.ParameterName Name { get { return name; } }
	}
}
