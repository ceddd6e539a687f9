/*
 * Wraps another exception as an unchecked exception and presents both as one. The printStackTrace
 * overloads and toString show the wrapped cause together with this exception. The combined trace
 * text is built by NestingThrowable.Helper.joinStackTraces and cached in stack_trace. It is also
 * forced into that cache before serialization, so the text outlives the cause reference.
 */
namespace com.talviren.util {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

	[Implements(new string[] {
        "com.talviren.util.NestingThrowable"})]
    [Serializable]
    public class NestingRuntimeException : java.lang.RuntimeException, NestingThrowable {
        [NonSerialized]
        private Exception cause;
        // Cached joined trace text, which stays null until getStackTraceString first runs.
        private string stack_trace;
        private const long serialVersionUID = -8122663055624976012L;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 173, 110, 103 })]
        public NestingRuntimeException(Exception throwable) : base(java.lang.Throwable.instancehelper_getMessage(throwable)) {
            cause = throwable;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 191, 108 })]
        public override void printStackTrace(java.io.PrintStream printstream) {
            printstream.println(getStackTraceString());
        }
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[] { 12, 107, 114 })]
        public virtual string getStackTraceString() {
            if (stack_trace == null) {
                stack_trace = NestingThrowable.Helper.joinStackTraces(this, cause);
            }
            return stack_trace;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 165, 102 })]
        public NestingRuntimeException() {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 169, 103 })]
        public NestingRuntimeException(string s) : base(s) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 178, 105, 103 })]
        public NestingRuntimeException(string s, Exception throwable) : base(s) {
            cause = throwable;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(41)]
        public override string toString() {
            string result;
            if (cause != null) {
                // Puts the cause's text first, then a line separator, then this exception's own
                // text, giving two lines such as the cause's class and message followed by this
                // class and message.
                result = new java.lang.StringBuffer().append(java.lang.Throwable.instancehelper_toString(cause)).append(NestingThrowable.Helper.LINE_SEP).append(base.toString()).toString();
            } else {
                result = base.toString();
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 187, 107 })]
        public override void printStackTrace() {
            // Routes to the PrintStream overload, so standard error also receives the joined
            // trace.
            printStackTrace(java.lang.System.err);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 3, 108 })]
        public override void printStackTrace(java.io.PrintWriter printwriter) {
            printwriter.println(getStackTraceString());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {
            "java.io.IOException"})]
        [LineNumberTable(new byte[] { 7, 103, 102 })]
        private void writeObject(java.io.ObjectOutputStream stream) {
            // Fills stack_trace before the default fields are written, so the joined text is
            // stored even though cause is not.
            getStackTraceString();
            stream.defaultWriteObject();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 18, 103 })]
        public virtual void printNativeStackTrace(java.io.PrintWriter printwriter) {
            // Prints only this exception's own trace through the base class, skipping the join
            // with the cause.
            base.printStackTrace(printwriter);
        }
        // Serialization constructor that hands the stored data to the base class.
        [HideFromJava]
        protected NestingRuntimeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }
    }
}
