// Stand-in: the java.lang members 028 calls, on .NET (Java strings are System.String, Throwable is an Exception).
using System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.Serialization;
using System.Text;

namespace java.lang
{
	public class Object
	{
		public virtual string toString() { return getClass().getName() + "@" + Convert.ToString(hashCode(), 16); }
		public virtual int hashCode() { return RuntimeHelpers.GetHashCode(this); }
		public virtual bool equals(object o) { return ReferenceEquals(this, o); }
		public Class getClass() { return Class.of(GetType()); }
		public void wait() { global::System.Threading.Monitor.Wait(this); }
		/// <summary>
		/// A timeout of 0 makes Monitor.Wait return at once, while Java's wait(0) waits until
		/// notified.
		/// </summary>
		public void wait(long ms) { global::System.Threading.Monitor.Wait(this, ms > int.MaxValue ? -1 : (int)ms); }
		public void notify() { global::System.Threading.Monitor.Pulse(this); }
		public void notifyAll() { global::System.Threading.Monitor.PulseAll(this); }
		public override string ToString() { return toString(); }
		public override bool Equals(object o) { return equals(o); }
		public override int GetHashCode() { return hashCode(); }

		public static string instancehelper_toString(object o) { return o is Object j ? j.toString() : o.ToString(); }
		public static bool instancehelper_equals(object o, object other) { return o.Equals(other); }
		public static int instancehelper_hashCode(object o) { return o.GetHashCode(); }
		public static Class instancehelper_getClass(object o) { return Class.of(o.GetType()); }
		public static void instancehelper_wait(object o) { global::System.Threading.Monitor.Wait(o); }
		public static void instancehelper_wait(object o, long ms) { global::System.Threading.Monitor.Wait(o, (int)ms); }
		public static void instancehelper_notifyAll(object o) { global::System.Threading.Monitor.PulseAll(o); }
		public static void instancehelper_notify(object o) { global::System.Threading.Monitor.Pulse(o); }
	}

	public static class String
	{
		public static int instancehelper_length(string s) { return s.Length; }
		public static string instancehelper_substring(string s, int from) { return s.Substring(from); }
		public static string instancehelper_substring(string s, int from, int to) { return s.Substring(from, to - from); }
		public static bool instancehelper_endsWith(string s, string end) { return s.EndsWith(end, StringComparison.Ordinal); }
		public static bool instancehelper_equals(string s, object o) { return s.Equals(o); }
		public static char[] instancehelper_toCharArray(string s) { return s.ToCharArray(); }
		public static int instancehelper_hashCode(string s) { int h = 0; foreach (char c in s) h = 31 * h + c; return h; }
		public static string valueOf(object o) { return o == null ? "null" : Object.instancehelper_toString(o); }
		public static string valueOf(int i) { return i.ToString(); }
		public static string valueOf(long l) { return l.ToString(); }
		public static string valueOf(double d) { return Double.toString(d); }
		public static string valueOf(bool b) { return b ? "true" : "false"; }
		public static string valueOf(char c) { return c.ToString(); }
		public static string valueOf(char[] c) { return new string(c); }
	}

	public sealed class StringBuffer : Object
	{
		private readonly StringBuilder sb;
		public StringBuffer() { sb = new StringBuilder(); }
		public StringBuffer(int capacity) { sb = new StringBuilder(capacity); }
		public StringBuffer(string s) { sb = new StringBuilder(s); }
		public StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
		public StringBuffer append(object o) { sb.Append(String.valueOf(o)); return this; }
		public StringBuffer append(int i) { sb.Append(i); return this; }
		public StringBuffer append(long l) { sb.Append(l); return this; }
		public StringBuffer append(double d) { sb.Append(Double.toString(d)); return this; }
		/// <summary>
		/// The float is widened before formatting, so 0.1f appends "0.10000000149011612" here,
		/// where Java's append(float) gives "0.1".
		/// </summary>
		public StringBuffer append(float f) { sb.Append(Double.toString(f)); return this; }
		public StringBuffer append(bool b) { sb.Append(b ? "true" : "false"); return this; }
		public StringBuffer append(char c) { sb.Append(c); return this; }
		public StringBuffer append(char[] c) { sb.Append(c); return this; }
		public StringBuffer append(char[] c, int offset, int len) { sb.Append(c, offset, len); return this; }
		public int length() { return sb.Length; }
		public override string toString() { return sb.ToString(); }
	}

	public interface Runnable { void run(); }
	public interface Comparable { int compareTo(object o); }

	public abstract class Number : Object
	{
		public abstract int intValue();
		public abstract long longValue();
		public abstract double doubleValue();
		public virtual float floatValue() { return (float)doubleValue(); }
	}

	public sealed class Integer : Number, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(int));
		public const int MAX_VALUE = int.MaxValue, MIN_VALUE = int.MinValue;
		private readonly int value;
		public Integer(int value) { this.value = value; }
		public Integer(string s) { value = parseInt(s); }
		public override int intValue() { return value; }
		public override long longValue() { return value; }
		public override double doubleValue() { return value; }
		public override int hashCode() { return value; }
		public override bool equals(object o) { return o is Integer i && i.value == value; }
		public override string toString() { return value.ToString(); }
		public int compareTo(object o) { return value.CompareTo(((Integer)o).value); }
		/// <summary>
		/// int.Parse accepts surrounding spaces, so " 42 " gives 42 here where Java throws, and bad
		/// input throws FormatException or OverflowException rather than NumberFormatException.
		/// </summary>
		public static int parseInt(string s) { return int.Parse(s, global::System.Globalization.CultureInfo.InvariantCulture); }
		/// <summary>
		/// A new object is made every time in this stub, while Java caches -128 to 127, so
		/// reference comparison of two such values differs.
		/// </summary>
		public static Integer valueOf(int i) { return new Integer(i); }
		public static Integer valueOf(string s) { return new Integer(parseInt(s)); }
		public static string toString(int i) { return i.ToString(); }
	}

	public sealed class Long : Number, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(long));
		private readonly long value;
		public Long(long value) { this.value = value; }
		public override int intValue() { return (int)value; }
		public override long longValue() { return value; }
		public override double doubleValue() { return value; }
		public override int hashCode() { return (int)(value ^ (long)((ulong)value >> 32)); }
		public override bool equals(object o) { return o is Long l && l.value == value; }
		public override string toString() { return value.ToString(); }
		public int compareTo(object o) { return value.CompareTo(((Long)o).value); }
		public static long parseLong(string s) { return long.Parse(s, global::System.Globalization.CultureInfo.InvariantCulture); }
		public static Long valueOf(long l) { return new Long(l); }
	}

	public sealed class Double : Number, Comparable
	{
		public static readonly Class TYPE = Class.of(typeof(double));
		private readonly double value;
		public Double(double value) { this.value = value; }
		public override int intValue() { return (int)value; }
		public override long longValue() { return (long)value; }
		public override double doubleValue() { return value; }
		public override int hashCode() { long b = BitConverter.DoubleToInt64Bits(value); return (int)(b ^ (long)((ulong)b >> 32)); }
		/// <summary>
		/// double.Equals treats 0.0 and -0.0 as equal, while Java's Double.equals does not;
		/// likewise CompareTo ranks NaN lowest and makes 0.0 and -0.0 equal, where Java ranks NaN
		/// highest and -0.0 below 0.0.
		/// </summary>
		public override bool equals(object o) { return o is Double d && d.value.Equals(value); }
		public override string toString() { return toString(value); }
		public int compareTo(object o) { return value.CompareTo(((Double)o).value); }
		public static double parseDouble(string s) { return double.Parse(s, global::System.Globalization.CultureInfo.InvariantCulture); }
		public static Double valueOf(double d) { return new Double(d); }
		public static Double valueOf(string s) { return new Double(parseDouble(s)); }
		/// <summary>
		/// Java switches to E notation at 1e7 and above or below 1e-3, which "R" does not: 1e7
		/// gives "10000000.0" here against Java's "1.0E7", and 1e20 gives "1E+20" against "1.0E20".
		/// </summary>
		public static string toString(double d)
		{
			string s = d.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture);
			return s.IndexOf('.') < 0 && s.IndexOf('E') < 0 && !double.IsNaN(d) && !double.IsInfinity(d) ? s + ".0" : s;
		}
	}

	public sealed class Float : Number
	{
		public static readonly Class TYPE = Class.of(typeof(float));
		private readonly float value;
		public Float(float value) { this.value = value; }
		public override int intValue() { return (int)value; }
		public override long longValue() { return (long)value; }
		public override double doubleValue() { return value; }
		public static int floatToIntBits(float f) { return BitConverter.ToInt32(BitConverter.GetBytes(f), 0); }
		public static float intBitsToFloat(int i) { return BitConverter.ToSingle(BitConverter.GetBytes(i), 0); }
	}

	public sealed class Boolean : Object
	{
		public static readonly Class TYPE = Class.of(typeof(bool));
		public static readonly Boolean TRUE = new Boolean(true), FALSE = new Boolean(false);
		private readonly bool value;
		public Boolean(bool value) { this.value = value; }
		public bool booleanValue() { return value; }
		public override int hashCode() { return value ? 1231 : 1237; }
		public override bool equals(object o) { return o is Boolean b && b.value == value; }
		public override string toString() { return value ? "true" : "false"; }
		public static Boolean valueOf(bool b) { return b ? TRUE : FALSE; }
		public static bool parseBoolean(string s) { return "true".Equals(s, StringComparison.OrdinalIgnoreCase); }
	}

	public static class Math
	{
		public static int abs(int i) { return global::System.Math.Abs(i); }
		public static long abs(long l) { return global::System.Math.Abs(l); }
		public static double abs(double d) { return global::System.Math.Abs(d); }
		public static long round(double d) { return (long)global::System.Math.Floor(d + 0.5); }
		public static int round(float f) { return (int)global::System.Math.Floor(f + 0.5f); }
		public static double pow(double a, double b) { return global::System.Math.Pow(a, b); }
	}

	public static class System
	{
		public static readonly java.io.PrintStream err = new java.io.PrintStream(global::System.Console.Error);
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.Out);
		/// <summary>
		/// Keys are looked up as environment variables in this stub, so Java property names such as
		/// "user.home" usually give null.
		/// </summary>
		public static string getProperty(string key) { return global::System.Environment.GetEnvironmentVariable(key); }
		public static string getProperty(string key, string def) { return getProperty(key) ?? def; }
		public static long currentTimeMillis() { return (global::System.DateTime.UtcNow.Ticks - 621355968000000000L) / 10000; }
	}

	public class Thread : Object, Runnable
	{
		[ThreadStatic] private static Thread current;
		private readonly Runnable target;
		private global::System.Threading.Thread thread;
		private bool daemon;
		private volatile bool interrupted;
		public Thread() { }
		public Thread(Runnable target) { this.target = target; }
		public Thread(Runnable target, string name) { this.target = target; }
		public virtual void run() { target?.run(); }
		/// <summary>
		/// The flag is only read when start builds the thread, so a call after start is silently
		/// ignored, while Java throws IllegalThreadStateException.
		/// </summary>
		public void setDaemon(bool on) { daemon = on; }
		public void start()
		{
			thread = new global::System.Threading.Thread(() =>
			{
				current = this;
				try { run(); } catch (global::System.Threading.ThreadInterruptedException) { }
			}) { IsBackground = daemon };
			thread.Start();
		}
		/// <summary>Sets the flag and wakes the thread from a sleep or wait, as Java's interrupt does.</summary>
		public void interrupt()
		{
			interrupted = true;
			thread?.Interrupt();
		}
		public bool isInterrupted() { return interrupted; }
		public bool isAlive() { return thread != null && thread.IsAlive; }
		public void join() { thread?.Join(); }
		/// <summary>
		/// A timeout of 0 makes Join return at once, while Java's join(0) waits until the thread
		/// dies.
		/// </summary>
		public void join(long ms) { thread?.Join((int)ms); }
		public static Thread currentThread() { return current ?? (current = new Thread { thread = global::System.Threading.Thread.CurrentThread }); }
		public static void sleep(long ms)
		{
			Thread me = currentThread();
			try
			{
				if (me.interrupted) global::System.Threading.Thread.Sleep(0);
				global::System.Threading.Thread.Sleep((int)ms);
			}
			catch (global::System.Threading.ThreadInterruptedException) { }
			finally { }
			if (me.interrupted)
			{
				me.interrupted = false;
				throw new InterruptedException();
			}
		}
	}
}
