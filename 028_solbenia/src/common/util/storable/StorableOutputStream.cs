/*
 * Writes primitives big-endian, as java.io.DataOutputStream does, and objects as a type code (StorableTypes)
 * followed by the value: strings as UTF-8 with their byte count, arrays as their length and elements,
 * vectors and hashtables as their size and elements, and a Storable as its registered class code, its type
 * version and the fields its storeObject writes; a StorableRuntimeException (a server error that is not
 * storable itself) as its message. An array of a Storable class is coded as the negated class
 * code of its element type, so the reader rebuilds the same typed array.
 */
using System;
using System.Text;

namespace common.util.storable
{
	/// <summary>
	/// Every write goes straight to the wrapped stream; nothing is buffered here, so flush only
	/// passes through.
	/// </summary>
	public class StorableOutputStream : global::java.lang.Object
	{
		private readonly global::java.io.OutputStream @out;

		private readonly StorableTypes types;

		public StorableOutputStream(global::java.io.OutputStream @out)
			: this(@out, new StorableTypes())
		{
		}

		public StorableOutputStream(global::java.io.OutputStream @out, StorableTypes types)
		{
			this.@out = @out;
			this.types = types;
		}

		public virtual void writeInt(int v)
		{
			// The byte casts keep the low 8 bits of each shift: 258 is written 00 00 01 02.
			this.@out.write(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
		}

		public virtual void writeLong(long v)
		{
			// High half first, as readLong expects; the int cast of v keeps the low 32 bits.
			this.writeInt((int)(v >> 32));
			this.writeInt((int)v);
		}

		public virtual void writeDouble(double v)
		{
			// Writes the raw IEEE bits, so NaN, infinities and -0.0 come back unchanged.
			this.writeLong(BitConverter.DoubleToInt64Bits(v));
		}

		public virtual void writeBoolean(bool v)
		{
			this.@out.write(v ? 1 : 0);
		}

		public virtual void flush()
		{
			this.@out.flush();
		}

		private void writeString(string s)
		{
			// The length is the UTF-8 byte count, not the char count: "é" counts 2.
			byte[] bytes = Encoding.UTF8.GetBytes(s);
			this.writeInt(bytes.Length);
			this.@out.write(bytes);
		}

		public virtual void writeObject(object o)
		{
			// Cases are tried top down and the first match wins. Java wrappers and C# primitives
			// share codes, so a C# int comes back as java.lang.Integer. StorableRuntimeException
			// is matched before Storable, so it always travels as its message only.
			switch (o)
			{
			case null:
				this.writeInt(StorableTypes.NULL);
				return;
			case global::java.lang.Boolean b:
				this.writeInt(StorableTypes.BOOLEAN);
				this.writeBoolean(b.booleanValue());
				return;
			case bool b:
				this.writeInt(StorableTypes.BOOLEAN);
				this.writeBoolean(b);
				return;
			case global::java.lang.Integer i:
				this.writeInt(StorableTypes.INT);
				this.writeInt(i.intValue());
				return;
			case int i:
				this.writeInt(StorableTypes.INT);
				this.writeInt(i);
				return;
			case global::java.lang.Long l:
				this.writeInt(StorableTypes.LONG);
				this.writeLong(l.longValue());
				return;
			case long l:
				this.writeInt(StorableTypes.LONG);
				this.writeLong(l);
				return;
			case global::java.lang.Double d:
				this.writeInt(StorableTypes.DOUBLE);
				this.writeDouble(d.doubleValue());
				return;
			case double d:
				this.writeInt(StorableTypes.DOUBLE);
				this.writeDouble(d);
				return;
			case string s:
				this.writeInt(StorableTypes.STRING);
				this.writeString(s);
				return;
			case global::java.util.Vector v:
				this.writeInt(StorableTypes.VECTOR);
				this.writeInt(v.size());
				// The count goes out before the elements, and the reader trusts it for how many
				// objects follow.
				for (int k = 0; k < v.size(); k++)
				{
					this.writeObject(v.elementAt(k));
				}
				return;
			case global::java.util.Hashtable h:
				this.writeInt(StorableTypes.HASHTABLE);
				this.writeInt(h.size());
				for (global::java.util.Enumeration e = h.keys(); e.hasMoreElements();)
				{
					// Each key is followed by its value; the reader puts the pairs into a fresh
					// Hashtable.
					object key = e.nextElement();
					this.writeObject(key);
					this.writeObject(h.get(key));
				}
				return;
			case StorableRuntimeException e:
				this.writeInt(StorableTypes.STORABLEEXCEPTION);
				this.writeObject(e.getMessage());
				return;
			case Array a:
				this.writeArray(a);
				return;
			case Storable st:
				// codeOf may return a registered ancestor's code for an unregistered subclass; the
				// reader then creates the ancestor class.
				this.writeInt(this.codeOf(st.GetType()));
				this.writeInt(st.getTypeVersion());
				st.storeObject(this);
				return;
			}
			// Types with no case, such as float, short or char, end here.
			throw new global::java.io.IOException("not storable: " + o.GetType().FullName);
		}

		private int codeOf(Type type)
		{
			// Walks from the type up through its base classes and returns the first registered
			// code; reaching the top with none throws IOException.
			for (Type t = type; t != null; t = t.BaseType)
			{
				global::java.lang.Integer code = this.types.codeByClass(global::java.lang.Class.of(t));
				if (code != null)
				{
					return code.intValue();
				}
			}
			throw new global::java.io.IOException("no storable type code for " + type.FullName);
		}

		private void writeArray(Array a)
		{
			Type element = a.GetType().GetElementType();
			// Arrays of Storable classes get an array code derived from their element's class
			// code, so the reader rebuilds the same element type; any other class, a Vector[] for
			// example, becomes OBJECT_ARRAY and reads back as object[].
			int code = element == typeof(bool) ? StorableTypes.BOOLEAN_ARRAY
				: element == typeof(byte) || element == typeof(sbyte) ? StorableTypes.BYTE_ARRAY
				: element == typeof(int) ? StorableTypes.INT_ARRAY
				: element == typeof(long) ? StorableTypes.LONG_ARRAY
				: element == typeof(double) ? StorableTypes.DOUBLE_ARRAY
				: element == typeof(string) ? StorableTypes.STRING_ARRAY
				: typeof(Storable).IsAssignableFrom(element) ? StorableTypes.arrayTypeCodeByElementCode(this.codeOf(element))
				: StorableTypes.OBJECT_ARRAY;
			this.writeInt(code);
			this.writeInt(a.Length);
			switch (code)
			{
			case StorableTypes.BYTE_ARRAY:
				// Raw bytes with no per-element code, matching the reader's readFully.
				this.@out.write((byte[])(object)a);
				return;
			case StorableTypes.BOOLEAN_ARRAY:
				foreach (bool b in (bool[])a) this.writeBoolean(b);
				return;
			case StorableTypes.INT_ARRAY:
				foreach (int i in (int[])a) this.writeInt(i);
				return;
			case StorableTypes.LONG_ARRAY:
				foreach (long l in (long[])a) this.writeLong(l);
				return;
			case StorableTypes.DOUBLE_ARRAY:
				foreach (double d in (double[])a) this.writeDouble(d);
				return;
			default:
				// Strings, Storables and plain objects go out as full objects, so null elements
				// survive.
				foreach (object o in a) this.writeObject(o);
				return;
			}
		}
	}
}
