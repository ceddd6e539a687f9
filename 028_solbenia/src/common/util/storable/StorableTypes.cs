/*
 * Keeps a two-way registry between integer type codes and classes for a storable serialization
 * scheme, next to fixed codes for built-in types. Codes 0 to 13 name scalar and container types,
 * their negatives name the matching arrays, and codes of 100 and up are left for classes added
 * through addStorableType. That method checks the range, then registerType rejects a code already
 * taken and fills both hashtables, so classByCode and codeByClass answer lookups in either
 * direction.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace common.util.storable
{
	[JavaFlags(32)]
	public class StorableTypes : global::java.lang.Object
	{
		/// <summary>
		/// Maps boxed type codes to classes; registerType keeps it in step with class_to_code.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private global::java.util.Hashtable code_to_class;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private global::java.util.Hashtable class_to_code;

		public const int NULL = 0;

		public const int BOOLEAN = 1;

		public const int BYTE = 2;

		public const int CHAR = 3;

		public const int SHORT = 4;

		public const int INT = 5;

		public const int LONG = 6;

		public const int FLOAT = 7;

		public const int DOUBLE = 8;

		public const int STRING = 9;

		public const int OBJECT = 10;

		public const int VECTOR = 11;

		public const int HASHTABLE = 12;

		public const int STORABLEEXCEPTION = 13;

		public const int BOOLEAN_ARRAY = -1;

		public const int BYTE_ARRAY = -2;

		public const int CHAR_ARRAY = -3;

		public const int SHORT_ARRAY = -4;

		public const int INT_ARRAY = -5;

		public const int LONG_ARRAY = -6;

		public const int FLOAT_ARRAY = -7;

		public const int DOUBLE_ARRAY = -8;

		public const int STRING_ARRAY = -9;

		public const int OBJECT_ARRAY = -10;

		public const int STORABLE_CLASS_BOUND = 100;

		/// <summary>
		/// Negative codes denote arrays, e.g. INT_ARRAY -5; NULL 0 and every positive code do not.
		/// </summary>
		public static bool isArray(int type_code)
		{
			return type_code < 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			126,
			108,
			113,
			159,
			54,
			110,
			110
		})]
		private void registerType(global::java.lang.Class clazz, int type_code)
		{
			global::java.lang.Integer integer = new global::java.lang.Integer(type_code);
			// Only the code is checked for duplicates; registering a known class under a second
			// code overwrites its entry in class_to_code, so codeByClass then returns the later
			// code.
			if (this.code_to_class.containsKey(integer))
			{
				string s = new global::java.lang.StringBuffer().append("type_code ").append(type_code).append(" already in the map: we got ").append(this.code_to_class.get(integer)).append(" and tried to add ").append(clazz).toString();
				throw new global::java.lang.IllegalArgumentException(s);
			}
			this.code_to_class.put(integer, clazz);
			this.class_to_code.put(clazz, integer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			96,
			232,
			160,
			102,
			107,
			235,
			159,
			153
		})]
		public StorableTypes()
		{
			this.code_to_class = new global::java.util.Hashtable();
			this.class_to_code = new global::java.util.Hashtable();
		}

		/// <summary>
		/// Returns null when nothing is registered under the code, as Java's Hashtable.get does for
		/// a missing key.
		/// </summary>
		[LineNumberTable(155)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::java.lang.Class classByCode(int code)
		{
			global::java.util.Hashtable hashtable = this.code_to_class;
			return (global::java.lang.Class)hashtable.get(new global::java.lang.Integer(code));
		}

		/// <summary>
		/// Returns the boxed code, or null for a class never registered.
		/// </summary>
		[LineNumberTable(165)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::java.lang.Integer codeByClass(global::java.lang.Class clazz)
		{
			return (global::java.lang.Integer)this.class_to_code.get(clazz);
		}

		/// <summary>
		/// True outside the open range -100..100, e.g. 100 and -100 give true, while 99, 0 and -99
		/// give false.
		/// </summary>
		public static bool isUserDefinedType(int type_code)
		{
			return !(type_code < STORABLE_CLASS_BOUND && type_code > -100);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			88,
			107,
			98
		})]
		public static int arrayTypeCodeByElementCode(int type_code)
		{
			// Negates a non-array code, e.g. INT 5 becomes -5; an already negative code comes back
			// unchanged, and NULL 0 stays 0.
			if (!isArray(type_code))
			{
				return -type_code;
			}
			return type_code;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			102,
			107,
			98
		})]
		public static int elementTypeCodeByArrayTypeCode(int type_code)
		{
			// Inverse of arrayTypeCodeByElementCode: -5 becomes 5, while a code of zero or above
			// is returned as is.
			if (!isArray(type_code))
			{
				return type_code;
			}
			return -type_code;
		}

		[LineNumberTable(new byte[]
		{
			160,
			114,
			104,
			191,
			21,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void addStorableType(global::java.lang.Class clazz, int type_code)
		{
			// Codes below 100 belong to the built-in constants, so 99 throws here and 100 goes on
			// to the duplicate check in registerType.
			if (type_code < STORABLE_CLASS_BOUND)
			{
				string s = new global::java.lang.StringBuffer().append("invalid type_code [").append(type_code).append("]").toString();
				throw new global::java.lang.IllegalArgumentException(s);
			}
			this.registerType(clazz, type_code);
		}

		[Serializable]
		[SourceFile("StorableTypes.java")]
		[InnerClass((string)null, Modifiers.Public | Modifiers.Static)]
		public class IncompatibleVersions : global::java.lang.RuntimeException
		{
			[HideFromJava]
			protected IncompatibleVersions(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
			{
			}
		}

		[Serializable]
		[SourceFile("StorableTypes.java")]
		[InnerClass((string)null, Modifiers.Public | Modifiers.Static)]
		public class UnsupportedException : global::java.lang.RuntimeException
		{
			[HideFromJava]
			protected UnsupportedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
			{
			}
		}
	}
}
