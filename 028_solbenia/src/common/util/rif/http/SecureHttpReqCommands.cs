/*
 * Names the commands of a secure HTTP request channel as string constants, and adds them to the
 * base HttpReqCommands set.
 */
namespace common.util.rif.http
{
	[IKVM.Attributes.Implements(new string[] { "common.util.rif.http.HttpReqCommands" })]
	public interface SecureHttpReqCommands : HttpReqCommands
	{
		
		public const string HELLO_COMMAND = "HELLO";
		
		
		public const string PUBLIC_KEY_EXCHANGE_COMMAND = "PUBLIC_KEY_EXCHANGE";
		
		
		// The string sent is "SECRET_KEY_EXCHANGE", which is not the field name, so compare
		// against the constant.
		public const string SECRET_EXCHANGE = "SECRET_KEY_EXCHANGE";

		// Holds the same constants for .NET callers; every value here must stay identical to the
		// one above.
		[IKVM.Attributes.HideFromJava]
        public static new class __Fields
		{
			public const string HELLO_COMMAND = "HELLO";
			
			
			public const string PUBLIC_KEY_EXCHANGE_COMMAND = "PUBLIC_KEY_EXCHANGE";
			
			
			public const string SECRET_EXCHANGE = "SECRET_KEY_EXCHANGE";
		}
	}
}
