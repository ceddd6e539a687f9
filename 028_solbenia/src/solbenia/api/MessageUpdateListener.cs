/*
 * Receives one Message per onNewsUpdate call, the same type that Messaging.listNews returns as an
 * array.
 */
namespace solbenia.api
{
	public interface MessageUpdateListener
	{
		
		public const string CLSID = "$Id: MessageUpdateListener.java 127 2006-09-13 08:45:59Z msmith $";

		void onNewsUpdate(Message m);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: MessageUpdateListener.java 127 2006-09-13 08:45:59Z msmith $";
		}
	}
}
