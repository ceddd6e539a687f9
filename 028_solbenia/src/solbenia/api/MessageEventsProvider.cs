/*
 * Registration point for MessageUpdateListener callbacks; Messaging extends it, so messages can be
 * both pulled and pushed.
 */
namespace solbenia.api
{
	public interface MessageEventsProvider
	{
		
		public const string CLSID = "$Id: MessageEventsProvider.java 127 2006-09-13 08:45:59Z msmith $";

		void addMessageUpdateListener(MessageUpdateListener mul);

		bool removeMessageUpdateListener(MessageUpdateListener mul);

		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string CLSID = "$Id: MessageEventsProvider.java 127 2006-09-13 08:45:59Z msmith $";
		}
	}
}
