/*
 * Base of the Java-1.4-style enumerations: each instance has a code and a name and is registered under
 * its concrete class when created, so findByCode/findByName/values answer from the instances a class's
 * static constructor made. ek() is the static-initialisation trigger the decompiled classes call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace com.velvator.enum11
{
	[Serializable]
	public abstract class Enumerable : global::java.lang.Object, global::java.io.Serializable
	{
		/// <summary>
		/// Holds the instances of every enumeration class, keyed by concrete runtime type and
		/// shared by all subclasses; every read or write locks on the dictionary itself.
		/// </summary>
		private static readonly Dictionary<Type, List<Enumerable>> registry = new Dictionary<Type, List<Enumerable>>();

		private readonly int m_code;

		private readonly string m_name;

		/// <summary>
		/// This base constructor runs before the derived constructor's body, so the instance is
		/// registered before the subclass has finished setting its own fields.
		/// </summary>
		protected Enumerable(int code, string name)
		{
			this.m_code = code;
			this.m_name = name;
			lock (registry)
			{
				// GetType gives the concrete class, so an instance of a subclass is listed under
				// that subclass only, not under its base.
				if (!registry.TryGetValue(this.GetType(), out List<Enumerable> list))
				{
					registry[this.GetType()] = list = new List<Enumerable>();
				}
				// Duplicate codes or names are not rejected; findByCode and findByName then return
				// whichever was created first.
				list.Add(this);
			}
		}

		/// <summary>
		/// Reads back "code" and "name" but does not register the object, so a deserialized copy is
		/// a separate object outside the registry.
		/// </summary>
		protected Enumerable(SerializationInfo info, StreamingContext context)
		{
			this.m_code = info.GetInt32("code");
			this.m_name = info.GetString("name");
		}

		public static void ek()
		{
		}

		public int code()
		{
			return this.m_code;
		}

		public string name()
		{
			return this.m_name;
		}

		public override string toString()
		{
			return this.m_name;
		}

		private static List<Enumerable> instances(global::java.lang.Class clazz)
		{
			// Forces the class's static constructor to run, so its instances exist before the
			// registry is read.
			RuntimeHelpers.RunClassConstructor(clazz.type.TypeHandle);
			lock (registry)
			{
				// A copy is returned, so callers cannot change the registry; a class with no
				// instances gives an empty list.
				return registry.TryGetValue(clazz.type, out List<Enumerable> list) ? new List<Enumerable>(list) : new List<Enumerable>();
			}
		}

		public static Enumerable findByCode(global::java.lang.Class clazz, int code)
		{
			// List.Find scans in creation order and returns null when no code matches.
			return instances(clazz).Find(e => e.m_code == code);
		}

		public static Enumerable findByName(global::java.lang.Class clazz, string name)
		{
			// Compared with ==, an ordinal string comparison; a null name matches an instance
			// whose name is null.
			return instances(clazz).Find(e => e.m_name == name);
		}

		public static Set values(global::java.lang.Class clazz)
		{
			return new ValueSet(instances(clazz));
		}

		/// <summary>The values of one enumeration class, in the order they were created.</summary>
		private sealed class ValueSet : global::java.lang.Object, Set
		{
			private readonly List<object> items;

			internal ValueSet(List<Enumerable> values)
			{
				// Copies the list, so the set does not change when more instances are created
				// later.
				this.items = new List<object>(values);
			}

			public int size() { return this.items.Count; }
			public bool isEmpty() { return this.items.Count == 0; }
			public bool contains(object obj) { return this.items.Contains(obj); }
			public Iterator iterator() { return new ListIterator(this.items); }
			public object[] toArray() { return this.items.ToArray(); }
			/// <summary>
			/// List.CopyTo fills the given array from index 0 and throws ArgumentException when the
			/// array is shorter than the set.
			/// </summary>
			public object[] toArray(object[] array)
			{
				this.items.CopyTo(array);
				return array;
			}
			/// <summary>
			/// The set is read-only: this and the other mutators throw NotSupportedException.
			/// </summary>
			public bool add(object obj) { throw new NotSupportedException(); }
			public bool remove(object obj) { throw new NotSupportedException(); }
			/// <summary>
			/// Each element of the other collection must be present; an empty collection gives
			/// true.
			/// </summary>
			public bool containsAll(Collection collection) { return Array.TrueForAll(collection.toArray(), this.items.Contains); }
			public bool addAll(Collection collection) { throw new NotSupportedException(); }
			public bool retainAll(Collection collection) { throw new NotSupportedException(); }
			public bool removeAll(Collection collection) { throw new NotSupportedException(); }
			public void clear() { throw new NotSupportedException(); }
		}

		private sealed class ListIterator : global::java.lang.Object, Iterator
		{
			private readonly List<object> items;
			private int next_index;

			internal ListIterator(List<object> items) { this.items = items; }
			public bool hasNext() { return this.next_index < this.items.Count; }
			/// <summary>
			/// Calling next past the end throws ArgumentOutOfRangeException from the list's
			/// indexer.
			/// </summary>
			public object next() { return this.items[this.next_index++]; }
			public void remove() { throw new NotSupportedException(); }
		}
	}
}
