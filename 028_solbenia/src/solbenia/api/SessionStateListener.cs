/*
 * A single callback with no arguments: the listener learns only that session state was
 * invalidated, with no data about the cause.
 */
namespace solbenia.api
{
	public interface SessionStateListener
	{
		
		public const string CLSID = "$Id: SessionStateListener.java 7 2004-10-11 11:14:19Z jdoe $";

		void onSessionStateInvalidation();

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: SessionStateListener.java 7 2004-10-11 11:14:19Z jdoe $";
		}
	}
}
