/*
 * Reads what StorableOutputStream writes: big-endian primitives, and objects by their type code. Numbers
 * and booleans inside objects come back as java.lang.Integer/Long/Double/Boolean; a Storable is created by
 * its registered class (no-argument constructor) and fills itself in restoreObject.
 */
using System;
using System.Text;

namespace common.util.storable
{
	/// <summary>
	/// types resolves the codes of registered classes and is consulted only after the fixed codes
	/// and the array codes are ruled out.
	/// </summary>
	public class StorableInputStream : global::java.lang.Object
	{
		private readonly global::java.io.InputStream @in;

		private readonly StorableTypes types;

		public StorableInputStream(global::java.io.InputStream @in)
			: this(@in, new StorableTypes())
		{
		}

		public StorableInputStream(global::java.io.InputStream @in, StorableTypes types)
		{
			this.@in = @in;
			this.types = types;
		}

		/// <summary>
		/// Loops because one read may deliver fewer than n bytes; a read returning 0 or less before
		/// all n bytes are in throws EOFException. An n of 0 returns an empty array without
		/// reading.
		/// </summary>
		private byte[] readFully(int n)
		{
			byte[] buf = new byte[n];
			for (int off = 0; off < n;)
			{
				int r = this.@in.read(buf, off, n - off);
				if (r <= 0)
				{
					throw new global::java.io.EOFException();
				}
				off += r;
			}
			return buf;
		}

		public virtual int readInt()
		{
			byte[] b = this.readFully(4);
			// C# bytes are unsigned, so no masking is needed and the top byte supplies the sign:
			// FF FF FF FE gives -2.
			return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
		}

		public virtual long readLong()
		{
			long high = this.readInt();
			// The low half is cast to uint so it is zero-extended; otherwise a negative low int
			// would set every high bit. High 1 and low -1 give 8589934591.
			return (high << 32) | (uint)this.readInt();
		}

		public virtual double readDouble()
		{
			return BitConverter.Int64BitsToDouble(this.readLong());
		}

		public virtual bool readBoolean()
		{
			// Any nonzero byte reads as true.
			return this.readFully(1)[0] != 0;
		}

		private string readString()
		{
			// A bare string is its byte count followed by UTF-8 bytes, with no type code;
			// readObject reads the STRING code before calling this.
			return Encoding.UTF8.GetString(this.readFully(this.readInt()));
		}

		public virtual object readObject()
		{
			int code = this.readInt();
			switch (code)
			{
			case StorableTypes.NULL:
				return null;
			case StorableTypes.BOOLEAN:
				return global::java.lang.Boolean.valueOf(this.readBoolean());
			case StorableTypes.INT:
				return new global::java.lang.Integer(this.readInt());
			case StorableTypes.LONG:
				return new global::java.lang.Long(this.readLong());
			case StorableTypes.DOUBLE:
				return new global::java.lang.Double(this.readDouble());
			case StorableTypes.STRING:
				return this.readString();
			case StorableTypes.STORABLEEXCEPTION:
				return new StorableRuntimeException((string)this.readObject());
			case StorableTypes.VECTOR:
			{
				global::java.util.Vector v = new global::java.util.Vector();
				// A count of 0 or below yields an empty vector.
				for (int n = this.readInt(); n > 0; n--)
				{
					v.addElement(this.readObject());
				}
				return v;
			}
			case StorableTypes.HASHTABLE:
			{
				global::java.util.Hashtable h = new global::java.util.Hashtable();
				for (int n = this.readInt(); n > 0; n--)
				{
					object key = this.readObject();
					h.put(key, this.readObject());
				}
				return h;
			}
			}
			if (StorableTypes.isArray(code))
			{
				return this.readArray(code);
			}
			global::java.lang.Class clazz = this.types.classByCode(code);
			if (clazz == null)
			{
				throw new global::java.io.IOException("unknown storable type code " + code);
			}
			// The type version the writer puts after the class code is read and dropped, so
			// restoreObject always starts at the first field.
			this.readInt();
			// Needs the no-argument constructor each Storable class here declares.
			Storable st = (Storable)clazz.newInstance();
			st.restoreObject(this);
			return st;
		}

		private object readArray(int code)
		{
			// Primitive arrays hold bare values after the length; every other array holds one full
			// object, type code included, per element.
			int n = this.readInt();
			switch (code)
			{
			case StorableTypes.BYTE_ARRAY:
				return this.readFully(n);
			case StorableTypes.BOOLEAN_ARRAY:
			{
				bool[] a = new bool[n];
				for (int i = 0; i < n; i++) a[i] = this.readBoolean();
				return a;
			}
			case StorableTypes.INT_ARRAY:
			{
				int[] a = new int[n];
				for (int i = 0; i < n; i++) a[i] = this.readInt();
				return a;
			}
			case StorableTypes.LONG_ARRAY:
			{
				long[] a = new long[n];
				for (int i = 0; i < n; i++) a[i] = this.readLong();
				return a;
			}
			case StorableTypes.DOUBLE_ARRAY:
			{
				double[] a = new double[n];
				for (int i = 0; i < n; i++) a[i] = this.readDouble();
				return a;
			}
			}
			// Array.CreateInstance makes a typed array, so an element of another type makes
			// SetValue throw InvalidCastException.
			Type element = code == StorableTypes.STRING_ARRAY ? typeof(string)
				: code == StorableTypes.OBJECT_ARRAY ? typeof(object)
				: this.types.classByCode(StorableTypes.elementTypeCodeByArrayTypeCode(code))?.type;
			if (element == null)
			{
				throw new global::java.io.IOException("unknown storable array type code " + code);
			}
			Array result = Array.CreateInstance(element, n);
			for (int i = 0; i < n; i++)
			{
				result.SetValue(this.readObject(), i);
			}
			return result;
		}
	}
}
