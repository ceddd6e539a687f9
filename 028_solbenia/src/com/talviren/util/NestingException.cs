/*
 * Wraps an optional cause exception and prints one combined stack trace for this exception and its
 * cause, which NestingThrowable.Helper.joinStackTraces builds. getStackTraceString builds that
 * text once and caches it. All three printStackTrace overloads and writeObject go through it.
 * toString puts the cause's text first, then this exception's own text.
 */
using System.Runtime.CompilerServices;

namespace com.talviren.util
{
	[global::IKVM.Attributes.Implements(new string[]
	{
		"com.talviren.util.NestingThrowable"
	})]
	[global::System.Serializable]
	public class NestingException : global::java.lang.Exception, global::com.talviren.util.NestingThrowable
	{
		// Set only by the two constructors that take an exception. When it is null, toString falls
		// back to the base text.
		[global::System.NonSerialized]
		private global::System.Exception @cause;

		// Filled on the first getStackTraceString call and never reset, so later output reuses
		// that first result.
		private string stack_trace;

		private const global::System.Int64 serialVersionUID = -5489734050740876894L;

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NestingException()
			: base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NestingException(string s)
			: base(s)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NestingException(global::System.Exception throwable)
			: base(global::java.lang.Throwable.instancehelper_getMessage(throwable))
		{
			this.@cause = throwable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NestingException(string s, global::System.Exception throwable)
			: base(s)
		{
			this.@cause = throwable;
		}

		[global::IKVM.Attributes.HideFromJava]
		protected NestingException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void printStackTrace()
		{
			// Goes through the PrintStream overload, so both overloads print the same cached text.
			this.printStackTrace(global::java.lang.System.err);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void printStackTrace(global::java.io.PrintStream printstream)
		{
			printstream.println(this.getStackTraceString());
		}

		// Synchronized so that concurrent first calls cannot both build the string.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual string getStackTraceString()
		{
			if (this.stack_trace == null)
			{
				this.stack_trace = global::com.talviren.util.NestingThrowable.Helper.joinStackTraces(this, this.@cause);
			}
			return this.stack_trace;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			if (this.@cause != null)
			{
				// Example: the cause's text, then LINE_SEP, then this exception's own base
				// toString output.
				return new global::java.lang.StringBuffer().append(global::java.lang.Throwable.instancehelper_toString(this.@cause)).append(global::com.talviren.util.NestingThrowable.Helper.LINE_SEP).append(base.toString()).toString();
			}
			else
			{
				return base.toString();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void printStackTrace(global::java.io.PrintWriter printwriter)
		{
			printwriter.println(this.getStackTraceString());
		}

		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.io.IOException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void writeObject(global::java.io.ObjectOutputStream objectoutputstream)
		{
			// The return value is ignored; the call fills stack_trace before defaultWriteObject
			// writes the fields.
			this.getStackTraceString();
			objectoutputstream.defaultWriteObject();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void printNativeStackTrace(global::java.io.PrintWriter printwriter)
		{
			// Skips the joined text and prints only the base trace for this exception.
			base.printStackTrace(printwriter);
		}

		#endregion
	}
}
