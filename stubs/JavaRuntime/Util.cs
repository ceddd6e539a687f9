// Stand-in: java.util's Hashtable, Vector, Enumeration, Date, StringTokenizer, over System.Collections.
using System;
using System.Collections;

namespace java.util
{
	public interface Enumeration
	{
		bool hasMoreElements();
		object nextElement();
	}

	internal sealed class ListEnumeration : java.lang.Object, Enumeration
	{
		private readonly object[] items;
		private int i;
		public ListEnumeration(ICollection c) { items = new object[c.Count]; c.CopyTo(items, 0); }
		public bool hasMoreElements() { return i < items.Length; }
		public object nextElement()
		{
			if (i >= items.Length) throw new NoSuchElementException();
			return items[i++];
		}
	}

	[Serializable] public class NoSuchElementException : java.lang.RuntimeException { }

	public class Hashtable : java.lang.Object
	{
		private readonly System.Collections.Hashtable h;
		public Hashtable() { h = new System.Collections.Hashtable(); }
		public Hashtable(int capacity) { h = new System.Collections.Hashtable(capacity); }
		private Hashtable(System.Collections.Hashtable h) { this.h = h; }
		/// <summary>
		/// A null key makes System.Collections.Hashtable throw ArgumentNullException here and in
		/// remove and containsKey, where java.util.Hashtable throws NullPointerException;
		/// contains(null) returns false here instead of throwing.
		/// </summary>
		public object get(object key) { lock (h) return h[key]; }
		public object put(object key, object value)
		{
			if (key == null || value == null) throw new java.lang.NullPointerException();
			lock (h) { object old = h[key]; h[key] = value; return old; }
		}
		public object remove(object key) { lock (h) { object old = h[key]; h.Remove(key); return old; } }
		public bool containsKey(object key) { lock (h) return h.ContainsKey(key); }
		public bool contains(object value) { lock (h) return h.ContainsValue(value); }
		public bool isEmpty() { return size() == 0; }
		public int size() { lock (h) return h.Count; }
		public void clear() { lock (h) h.Clear(); }
		public Enumeration keys() { lock (h) return new ListEnumeration(h.Keys); }
		public Enumeration elements() { lock (h) return new ListEnumeration(h.Values); }
		public virtual object clone() { lock (h) return new Hashtable((System.Collections.Hashtable)h.Clone()); }
	}

	public class Vector : java.lang.Object
	{
		private readonly ArrayList l;
		public Vector() { l = new ArrayList(); }
		public Vector(int capacity) { l = new ArrayList(capacity); }
		public void addElement(object o) { lock (l) l.Add(o); }
		public bool add(object o) { addElement(o); return true; }
		public bool removeElement(object o) { lock (l) { int i = l.IndexOf(o); if (i < 0) return false; l.RemoveAt(i); return true; } }
		public void removeAllElements() { lock (l) l.Clear(); }
		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException here, not Java's
		/// ArrayIndexOutOfBoundsException.
		/// </summary>
		public object elementAt(int i) { lock (l) return l[i]; }
		public object get(int i) { return elementAt(i); }
		public bool contains(object o) { lock (l) return l.Contains(o); }
		public int size() { lock (l) return l.Count; }
		public bool isEmpty() { return size() == 0; }
		public void copyInto(object[] a) { lock (l) l.CopyTo(a); }
		public Enumeration elements() { lock (l) return new ListEnumeration(l); }
		public object[] toArray() { lock (l) return l.ToArray(); }
		public virtual object clone() { Vector v = new Vector(); lock (l) v.l.AddRange(l); return v; }
	}

	public class Date : java.lang.Object
	{
		private long time;
		public Date() { time = java.lang.System.currentTimeMillis(); }
		public Date(long time) { this.time = time; }
		public long getTime() { return time; }
		public void setTime(long time) { this.time = time; }
		public bool before(Date d) { return time < d.time; }
		public bool after(Date d) { return time > d.time; }
		public override bool equals(object o) { return o is Date d && d.time == time; }
		public override int hashCode() { return (int)(time ^ (long)((ulong)time >> 32)); }
		/// <summary>
		/// This always formats in UTC and writes the literal zone name UTC, where
		/// java.util.Date.toString uses the default time zone and its name.
		/// </summary>
		public override string toString() { return new DateTime(621355968000000000L + time * 10000, DateTimeKind.Utc).ToString("ddd MMM dd HH:mm:ss 'UTC' yyyy", System.Globalization.CultureInfo.InvariantCulture); }
	}

	public class StringTokenizer : java.lang.Object
	{
		private readonly string[] tokens;
		private int i;
		public StringTokenizer(string s) : this(s, " \t\n\r\f") { }
		public StringTokenizer(string s, string delims) { tokens = s.Split(delims.ToCharArray(), StringSplitOptions.RemoveEmptyEntries); }
		public bool hasMoreTokens() { return i < tokens.Length; }
		public string nextToken()
		{
			if (i >= tokens.Length) throw new NoSuchElementException();
			return tokens[i++];
		}
		public int countTokens() { return tokens.Length - i; }
	}
}
