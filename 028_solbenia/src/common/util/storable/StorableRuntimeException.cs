/*
 * A runtime exception that can carry its stack trace as a fixed string instead of live frames.
 * Constructors given a Throwable build that string with createStackTraceString, which merges the
 * cause's trace with this exception's own. The printStackTrace overloads and toString use the
 * stored string when it is set, and fall back to the base behavior while it is null.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Runtime;
using IKVM.Attributes;

namespace common.util.storable
{
    [Serializable]
    public class StorableRuntimeException : java.lang.RuntimeException
    {
        /// <summary>
        /// Null unless a constructor sets it; this decides whether printing and toString use the
        /// stored text or the base implementation.
        /// </summary>
        private System.String stackTraceString;

        /// <summary>
        /// Set once by the static constructor from the line.separator property; used to trim and
        /// join trace text.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static System.String LINE_SEP;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static int LINE_SEP_LEN;

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        public static void tt()
        {
        }
		
        [LineNumberTable(new byte[]{159, 180, 109, 109}), MethodImpl(MethodImplOptions.NoInlining)]
        public StorableRuntimeException(System.Exception throwable) : base("")
        {
            // The field is assigned only after createStackTraceString returns, so inside that call
            // it is still null and toString gives the base form.
            this.stackTraceString = createStackTraceString(throwable);
        }

        /// <summary>
        /// Takes an already built trace string as is, without calling createStackTraceString.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 190, 105, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
        internal StorableRuntimeException(System.String message, System.String stackTraceString) : this(message)
        {
            this.stackTraceString = stackTraceString;
        }
        
        internal virtual System.String getStackTraceString()
        {
            return this.stackTraceString;
        }

        [LineNumberTable(new byte[] { 159, 171, 119 }), MethodImpl(MethodImplOptions.NoInlining)]
        public StorableRuntimeException(System.String s) : base(s != null?s:"")
        {
        }
		
        [LineNumberTable(new byte[]{10, 102, 108, 135, 112, 116, 102, 194, 102, 108, 135, 112, 180, 103, 104, 100, 165, 179, 100, 100, 100, 127, (byte) 11, 104, 168, 103, 104, 162, 113, 108, 110}), MethodImpl(MethodImplOptions.NoInlining)]
        private System.String createStackTraceString(System.Exception throwable)
        {
			
            global::java.io.StringWriter fullWriter = new global::java.io.StringWriter();
            global::java.io.PrintWriter fullPrinter = new global::java.io.PrintWriter((java.io.Writer) fullWriter);

            // Prints this exception's own trace, which is its toString header line followed by its
            // frames.
            base.printStackTrace(fullPrinter);
				
            System.String fullStackTrace = fullWriter.toString();
            // Drops one trailing separator so the two traces can be compared character by
            // character from their ends.
            if (java.lang.String.instancehelper_endsWith(fullStackTrace, LINE_SEP))
                fullStackTrace = java.lang.String.instancehelper_substring(fullStackTrace, 0, java.lang.String.instancehelper_length(fullStackTrace) - LINE_SEP_LEN);
            // With no cause, the result is just this exception's own trace.
            if (throwable != null)
            {
				
				
                global::java.io.StringWriter throwableWriter = new global::java.io.StringWriter();
                global::java.io.PrintWriter throwablePrinter = new global::java.io.PrintWriter((java.io.Writer) throwableWriter);

                java.lang.Throwable.instancehelper_printStackTrace(throwable, throwablePrinter);
                System.String throwableStackTrace = throwableWriter.toString();
				
                if (java.lang.String.instancehelper_endsWith(throwableStackTrace, LINE_SEP))
                    throwableStackTrace = java.lang.String.instancehelper_substring(throwableStackTrace, 0, java.lang.String.instancehelper_length(throwableStackTrace) - LINE_SEP_LEN);
                {
                    char[] cs = java.lang.String.instancehelper_toCharArray(throwableStackTrace);
                    char[] tcs = java.lang.String.instancehelper_toCharArray(fullStackTrace);
                    int clen = cs.Length;
                    int tclen = tcs.Length;
					
                    // Length of the own trace's header line plus its separator; used to skip that
                    // line.
                    int tlen = java.lang.String.instancehelper_length(this.toString()) + LINE_SEP_LEN;
                    int lasteol = clen;
                    // Walks both traces backward while the characters match. lasteol ends just
                    // past the earliest newline in the shared tail, so only whole shared lines are
                    // cut. It stays clen if no newline matched.
                    for (int i = clen, j = tclen; --i >= 0 && --j >= 0 && cs[i] == tcs[j];)
                    {
                        if (cs[i] == '\n')
                            lasteol = i + 1;
                    }
                    int l = tclen - tlen;
                    // If the own trace is shorter than its header, there is nothing to append, so
                    // the cause trace is returned unchanged.
                    if (l < 0)
                        return throwableStackTrace;
					
                    // Example: a cause trace with lines E: x, at a, at b and an own trace with
                    // lines S, at c, at b share the line at b. The result is E: x and at a from
                    // the cause, then at c and at b from the own trace.
                    global::java.lang.StringBuffer sb = new global::java.lang.StringBuffer(lasteol + l);
                    sb.append(cs, 0, lasteol);
                    sb.append(tcs, tlen, l);
                    return sb.toString();
                }
            }
            return fullStackTrace;
        }

        [LineNumberTable(new byte[] { 74, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
        public override void printStackTrace(java.io.PrintStream s)
        {
            // A stored string is printed as one println instead of frames; the PrintWriter
            // overload follows the same rule.
            if (this.stackTraceString == null)
                base.printStackTrace(s);
            else
                s.println(this.stackTraceString);
        }

        [LineNumberTable(new byte[] { 159, 167, 107 }), MethodImpl(MethodImplOptions.NoInlining)]
        public StorableRuntimeException() : base("")
        {
        }

        [LineNumberTable(new byte[] { 159, 175, 105, 109 }), MethodImpl(MethodImplOptions.NoInlining)]
        public StorableRuntimeException(System.String s, System.Exception throwable) : this(s)
        {
            // this(s) sets the message first, so the own header that createStackTraceString
            // measures and skips includes s.
            this.stackTraceString = createStackTraceString(throwable);
        }

        [LineNumberTable(116), MethodImpl(MethodImplOptions.NoInlining)]
        public override System.String toString()
        {
            // With a stored trace, the text is the localized message, then a separator, then the
            // whole stored trace, in place of the usual class-name form.
            if (this.stackTraceString == null)
                return base.toString();
            return new global::java.lang.StringBuffer().append(java.lang.Throwable.instancehelper_getLocalizedMessage(this)).append(LINE_SEP).append(this.stackTraceString).toString();
        }

        [LineNumberTable(new byte[] { 70, 107 }), MethodImpl(MethodImplOptions.NoInlining)]
        public override void printStackTrace()
        {
            // Routes to the PrintStream overload so the stored string is also used for standard
            // error.
            this.printStackTrace(java.lang.System.err);
        }

        [LineNumberTable(new byte[] { 78, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
        public override void printStackTrace(java.io.PrintWriter s)
        {
            if (this.stackTraceString == null)
                base.printStackTrace(s);
            else
                s.println(this.stackTraceString);
        }

        [HideFromJava]
        protected StorableRuntimeException(System.Runtime.Serialization.SerializationInfo a, System.Runtime.Serialization.StreamingContext b) : base(a, b)
        {
        }

        [LineNumberTable(new byte[] { 159, 161, 111 })]
        static StorableRuntimeException()
        {
            LINE_SEP = java.lang.System.getProperty("line.separator");
            LINE_SEP_LEN = java.lang.String.instancehelper_length(LINE_SEP);
        }
    }
}
