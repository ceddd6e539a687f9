/*
 * Argument checks: a null or a false condition throws IllegalArgumentException with the given message.
 */
namespace com.talviren.util
{
	public sealed class Validate : global::java.lang.Object
	{
		private Validate()
		{
		}

		public static void notNull(object o, string message)
		{
			if (o == null)
			{
				throw new global::java.lang.IllegalArgumentException(message);
			}
		}

		public static void isTrue(bool condition, string message)
		{
			if (!condition)
			{
				throw new global::java.lang.IllegalArgumentException(message);
			}
		}
	}
}
