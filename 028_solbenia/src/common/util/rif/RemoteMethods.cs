/*
 * Declares a remote-call interface whose implementations map an integer method code to a Method
 * and report an id, a version and the oldest compatible version.
 */
using IKVM.Attributes;

namespace common.util.rif
{
	public interface RemoteMethods
	{
		[HideFromJava]
		public static class __Fields
		{
			public const string CLSID = "$Id: RemoteMethods.java,v 1.2 2008-05-16 14:29:21 jdoe Exp $";

			public static readonly object[] EMPTY_ARGUMENTS_LIST;

			static __Fields()
			{
				// Points the nested copy at the same zero-length array as the interface field.
				RemoteMethods.__Fields.EMPTY_ARGUMENTS_LIST = RemoteMethods.EMPTY_ARGUMENTS_LIST;
			}
		}

		public static readonly object[] EMPTY_ARGUMENTS_LIST = new object[0];

		public const string CLSID = "$Id: RemoteMethods.java,v 1.2 2008-05-16 14:29:21 jdoe Exp $";

		Method methodByCode(int method_code);

		string getId();

		int getVersion();

		int getMinimalCompatibleVersion();
	}
}
