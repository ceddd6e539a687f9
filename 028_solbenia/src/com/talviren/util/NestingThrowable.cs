/*
 * A throwable that carries the throwable that caused it; Helper joins the two stack traces, the cause's
 * first, as NestingException and NestingRuntimeException print them.
 */
namespace com.talviren.util
{
	public interface NestingThrowable
	{
		string getStackTraceString();

		public static class Helper
		{
			public static readonly string LINE_SEP = global::System.Environment.NewLine;

			public static string joinStackTraces(global::System.Exception throwable, global::System.Exception cause)
			{
				string own = global::java.lang.Throwable.instancehelper_toString(throwable) + LINE_SEP + throwable.StackTrace;
				if (cause == null)
				{
					return own;
				}
				string nested = cause is NestingThrowable n ? n.getStackTraceString() : global::java.lang.Throwable.instancehelper_toString(cause) + LINE_SEP + cause.StackTrace;
				return nested + LINE_SEP + "rethrown as " + own;
			}
		}
	}
}
