/*
 * Value record of a caught exception's class name, method name, message and stack trace, built
 * field by field or copied from another record.
 */
namespace RUISDK_5_3_0
{
	public struct RUIExceptionEvent
	{
		public string className;
		public string methodName;
		public string exceptionMessage;
		public string stackTrace;

		public RUIExceptionEvent(string className, string methodName, string exceptionMessage, string stackTrace)
		{
			this.className = className;
			this.methodName = methodName;
			this.exceptionMessage = exceptionMessage;
			this.stackTrace = stackTrace;
		}

		/// <summary>
		/// Gives the same result as plain struct assignment; the strings themselves are shared, not
		/// duplicated.
		/// </summary>
		public RUIExceptionEvent(RUIExceptionEvent o)
		{
			className = o.className;
			methodName = o.methodName;
			exceptionMessage = o.exceptionMessage;
			stackTrace = o.stackTrace;
		}
	}
}
