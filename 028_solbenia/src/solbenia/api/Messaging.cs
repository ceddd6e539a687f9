/*
 * Pull side of messaging over RMI, paired with the push registration it inherits from
 * MessageEventsProvider.
 */
namespace solbenia.api
{
	[IKVM.Attributes.Implements(new string[] { "solbenia.api.MessageEventsProvider" })]
	public interface Messaging : MessageEventsProvider
	{
		
		public const string CLSID = "$Id: Messaging.java 127 2006-09-13 08:45:59Z msmith $";

		// Takes no arguments, while listMessages needs an int; both return Message arrays and may
		// throw RemoteException.
		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Message[] listNews();

		[IKVM.Attributes.Throws(new string[] { "java.rmi.RemoteException" })]
        Message[] listMessages(int i);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: Messaging.java 127 2006-09-13 08:45:59Z msmith $";
		}
	}
}
