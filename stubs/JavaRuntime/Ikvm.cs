// Stand-in: the IKVM runtime helpers 028's decompiled code calls (class literals, exception mapping, array copy).
using System;

namespace ikvm.@internal
{
	/// <summary>Marks the class that asks Class.forName; names are resolved the same from every caller.</summary>
	public abstract class CallerID { }

	public static class ClassLiteral<T>
	{
		public static java.lang.Class Value { get { return java.lang.Class.of(typeof(T)); } }
	}
}

namespace ikvm.runtime
{
	public static class Util
	{
		public static java.lang.Class getClassFromTypeHandle(RuntimeTypeHandle handle) { return java.lang.Class.of(Type.GetTypeFromHandle(handle)); }
		public static java.lang.Class getClassFromObject(object o) { return java.lang.Class.of(o.GetType()); }
		/// <summary>.NET exceptions as the Java ones they stand for; Java exceptions as they are.</summary>
		public static Exception mapException(Exception e)
		{
			if (e is java.lang.Throwable) return e;
			if (e is System.Threading.ThreadInterruptedException) return new java.lang.InterruptedException();
			if (e is NullReferenceException) return new java.lang.NullPointerException(e.Message);
			if (e is InvalidCastException) return new java.lang.ClassCastException(e.Message);
			if (e is ArgumentException) return new java.lang.IllegalArgumentException(e.Message);
			if (e is System.IO.IOException) return new java.io.IOException(e.Message, e);
			return e;
		}
	}
}

namespace ikvm.lang { }

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		public static void arraycopy_primitive_1(Array src, int srcPos, Array dest, int destPos, int length) { Buffer.BlockCopy(src, srcPos, dest, destPos, length); }
	}
}
