// Stand-in: the java.io streams and writers 028 uses, over System.IO.
using System;
using System.IO;
using System.Runtime.Serialization;

namespace java.io
{
	[Serializable]
	public class IOException : java.lang.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
		public IOException(string message, System.Exception cause) : base(message, cause) { }
		protected IOException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// The message is "end of stream" in this stub, while Java's no-argument EOFException has a
	/// null message.
	/// </summary>
	[Serializable] public class EOFException : IOException { public EOFException() : base("end of stream") { } }

	public abstract class InputStream : java.lang.Object
	{
		public abstract int read();
		public virtual int read(byte[] b, int off, int len)
		{
			int i = 0;
			for (; i < len; i++)
			{
				int c = read();
				if (c < 0) return i == 0 ? -1 : i;
				b[off + i] = (byte)c;
			}
			return i;
		}
		public virtual void close() { }
	}

	public abstract class OutputStream : java.lang.Object
	{
		public abstract void write(int b);
		public virtual void write(byte[] b) { write(b, 0, b.Length); }
		public virtual void write(byte[] b, int off, int len) { for (int i = 0; i < len; i++) write(b[off + i]); }
		public virtual void flush() { }
		public virtual void close() { }
	}

	/// <summary>A java stream over a .NET stream (the HTTP connection's request and response bodies).</summary>
	public class StreamInput : InputStream
	{
		private readonly Stream s;
		public StreamInput(Stream s) { this.s = s; }
		public override int read() { return s.ReadByte(); }
		public override int read(byte[] b, int off, int len) { int n = s.Read(b, off, len); return n == 0 && len > 0 ? -1 : n; }
		public override void close() { s.Close(); }
	}

	public class StreamOutput : OutputStream
	{
		private readonly Stream s;
		public StreamOutput(Stream s) { this.s = s; }
		public override void write(int b) { s.WriteByte((byte)b); }
		public override void write(byte[] b, int off, int len) { s.Write(b, off, len); }
		public override void flush() { s.Flush(); }
		public override void close() { s.Close(); }
	}

	public class ByteArrayInputStream : StreamInput
	{
		public ByteArrayInputStream(byte[] buf) : base(new MemoryStream(buf, false)) { }
	}

	public class ByteArrayOutputStream : OutputStream
	{
		private readonly MemoryStream m = new MemoryStream();
		public ByteArrayOutputStream() { }
		public ByteArrayOutputStream(int size) { }
		public override void write(int b) { m.WriteByte((byte)b); }
		public override void write(byte[] b, int off, int len) { m.Write(b, off, len); }
		public byte[] toByteArray() { return m.ToArray(); }
		public int size() { return (int)m.Length; }
		public void reset() { m.SetLength(0); }
	}

	public abstract class Writer : java.lang.Object
	{
		public abstract void write(string s);
		public virtual void flush() { }
		public virtual void close() { }
	}

	public class StringWriter : Writer
	{
		private readonly System.Text.StringBuilder sb = new System.Text.StringBuilder();
		public override void write(string s) { sb.Append(s); }
		public override string toString() { return sb.ToString(); }
	}

	public class PrintWriter : Writer
	{
		private readonly Writer w;
		public PrintWriter(Writer w) { this.w = w; }
		/// <summary>
		/// The autoFlush argument is ignored in this stub, while Java's PrintWriter flushes on each
		/// println when it is true.
		/// </summary>
		public PrintWriter(Writer w, bool autoFlush) { this.w = w; }
		public override void write(string s) { w.write(s); }
		/// <summary>
		/// A null string writes nothing, and println(null) writes only the newline, where Java
		/// prints "null".
		/// </summary>
		public void print(string s) { w.write(s); }
		public void println(string s) { w.write(s + Environment.NewLine); }
		public void println(object o) { println(java.lang.String.valueOf(o)); }
		public void println() { w.write(Environment.NewLine); }
		public override void flush() { w.flush(); }
	}

	public class PrintStream : OutputStream
	{
		private readonly TextWriter w;
		public PrintStream(TextWriter w) { this.w = w; }
		/// <summary>
		/// Each byte becomes a char and goes through the TextWriter's encoding, so a byte of 0x80
		/// or more may come out as two UTF-8 bytes, while Java's PrintStream writes the byte
		/// itself.
		/// </summary>
		public override void write(int b) { w.Write((char)b); }
		public void print(string s) { w.Write(s); }
		public void println(string s) { w.WriteLine(s); }
		public void println(object o) { w.WriteLine(java.lang.String.valueOf(o)); }
		public void println() { w.WriteLine(); }
		public override void flush() { w.Flush(); }
	}

	public class ObjectOutputStream : OutputStream
	{
		/// <summary>
		/// Everything written is discarded and defaultWriteObject does nothing in this stub, while
		/// Java's ObjectOutputStream writes a serialization stream.
		/// </summary>
		public override void write(int b) { }
		public void defaultWriteObject() { }
	}

	public interface Serializable { }
}
