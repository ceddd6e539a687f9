// Stand-in: java.lang's Throwable and the exceptions 028 throws or catches (Throwable is a global::System.Exception).
using System;
using global::System.Runtime.Serialization;

namespace java.lang
{
	[Serializable]
	public class Throwable : global::System.Exception
	{
		public Throwable() { }
		public Throwable(string message) : base(message) { }
		public Throwable(string message, global::System.Exception cause) : base(message, cause) { }
		public Throwable(global::System.Exception cause) : base(cause?.ToString(), cause) { }
		protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>
		/// When no message was passed, base.Message gives .NET's default text, so getMessage is not
		/// null as it would be in Java, and toString then always adds ": " and that text after the
		/// class name.
		/// </summary>
		public virtual string getMessage() { return base.Message; }
		public virtual string getLocalizedMessage() { return getMessage(); }
		public virtual global::System.Exception getCause() { return InnerException; }
		public virtual string toString()
		{
			string m = getLocalizedMessage();
			return Class.of(GetType()).getName() + (m != null ? ": " + m : "");
		}
		public override string Message { get { return getMessage(); } }
		public override string ToString() { return toString(); }
		public virtual void printStackTrace() { printStackTrace(System.err); }
		/// <summary>
		/// Java prints the frames recorded when the throwable was made and then each cause; this
		/// prints .NET's StackTrace instead, which stays empty until the exception has been thrown,
		/// and no cause chain.
		/// </summary>
		public virtual void printStackTrace(java.io.PrintStream s) { s.println(toString() + Environment.NewLine + StackTrace); }
		public virtual void printStackTrace(java.io.PrintWriter s) { s.println(toString() + Environment.NewLine + StackTrace); }

		public static string instancehelper_getMessage(global::System.Exception e) { return e is Throwable t ? t.getMessage() : e.Message; }
		public static string instancehelper_getLocalizedMessage(global::System.Exception e) { return e is Throwable t ? t.getLocalizedMessage() : e.Message; }
		public static string instancehelper_toString(global::System.Exception e) { return e is Throwable t ? t.toString() : e.GetType().FullName + ": " + e.Message; }
		public static void instancehelper_printStackTrace(global::System.Exception e) { if (e is Throwable t) t.printStackTrace(); else Console.Error.WriteLine(e); }
		public static void instancehelper_printStackTrace(global::System.Exception e, java.io.PrintWriter w) { if (e is Throwable t) t.printStackTrace(w); else w.println(e.ToString()); }
		public static void instancehelper_printStackTrace(global::System.Exception e, java.io.PrintStream s) { if (e is Throwable t) t.printStackTrace(s); else s.println(e.ToString()); }
	}

	[Serializable]
	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(string message, global::System.Exception cause) : base(message, cause) { }
		public Exception(global::System.Exception cause) : base(cause) { }
		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
		public RuntimeException(string message, global::System.Exception cause) : base(message, cause) { }
		public RuntimeException(global::System.Exception cause) : base(cause) { }
		protected RuntimeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class Error : Throwable
	{
		public Error() { }
		public Error(string message) : base(message) { }
		protected Error(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable] public class InterruptedException : Exception { public InterruptedException() { } public InterruptedException(string m) : base(m) { } }
	[Serializable] public class ClassNotFoundException : Exception { public ClassNotFoundException() { } public ClassNotFoundException(string m) : base(m) { } }
	[Serializable] public class InstantiationException : Exception { public InstantiationException(string m) : base(m) { } }
	[Serializable] public class IllegalAccessException : Exception { public IllegalAccessException(string m) : base(m) { } }
	[Serializable] public class NoSuchMethodException : Exception { public NoSuchMethodException(string m) : base(m) { } }
	[Serializable] public class IllegalArgumentException : RuntimeException { public IllegalArgumentException() { } public IllegalArgumentException(string m) : base(m) { } }
	[Serializable] public class IllegalStateException : RuntimeException { public IllegalStateException() { } public IllegalStateException(string m) : base(m) { } public IllegalStateException(global::System.Exception e) : base(e) { } }
	[Serializable] public class NullPointerException : RuntimeException { public NullPointerException() { } public NullPointerException(string m) : base(m) { } }
	[Serializable] public class ClassCastException : RuntimeException { public ClassCastException(string m) : base(m) { } }
	[Serializable] public class NoClassDefFoundError : Error { public NoClassDefFoundError() { } public NoClassDefFoundError(string m) : base(m) { } }
	[Serializable] public class InternalError : Error { public InternalError() { } public InternalError(string m) : base(m) { } }
}
