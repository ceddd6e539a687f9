/*
 * Registration point for SessionStateListener callbacks; Session inherits it, so a client can
 * learn when its session state is invalidated.
 */
namespace solbenia.api
{
	public interface SessionEventsProvider
	{
        public const string CLSID = "$Id: SessionEventsProvider.java 7 2004-10-11 11:14:19Z jdoe $";

		void addSessionStateListener(SessionStateListener ssl);

		bool removeSessionStateListener(SessionStateListener ssl);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: SessionEventsProvider.java 7 2004-10-11 11:14:19Z jdoe $";
		}
	}
}
