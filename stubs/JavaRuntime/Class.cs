// Stand-in: java.lang.Class over System.Type; forName maps the Java names 028 passes ("$" nests, "[I" arrays).
using System;
using System.Collections.Generic;
using System.Linq;
using global::System.Reflection;

namespace java.lang
{
	public sealed class Class : Object
	{
		private static readonly Dictionary<Type, Class> classes = new Dictionary<Type, Class>();
		private static readonly Dictionary<string, Type> primitives = new Dictionary<string, Type>
		{
			{ "java.lang.String", typeof(string) }, { "java.lang.Object", typeof(object) },
			{ "Z", typeof(bool) }, { "B", typeof(sbyte) }, { "C", typeof(char) }, { "S", typeof(short) },
			{ "I", typeof(int) }, { "J", typeof(long) }, { "F", typeof(float) }, { "D", typeof(double) }
		};
		public readonly Type type;
		private Class(Type type) { this.type = type; }

		public static Class of(Type type)
		{
			lock (classes)
			{
				if (!classes.TryGetValue(type, out Class c)) classes[type] = c = new Class(type);
				return c;
			}
		}

		public static Class forName(string name) { return of(find(name)); }
		public static Class forName(string name, ikvm.@internal.CallerID caller) { return forName(name); }

		private static Type find(string name)
		{
			if (name.StartsWith("["))
			{
				string e = name.Substring(1);
				if (e.StartsWith("L") && e.EndsWith(";")) e = e.Substring(1, e.Length - 2);
				return find(e).MakeArrayType();
			}
			// A bare descriptor such as "I" resolves to int in this stub, while Java's
			// Class.forName accepts it only inside an array name like "[I" and throws
			// ClassNotFoundException for it alone.
			if (primitives.TryGetValue(name, out Type p)) return p;
			string net = name.Replace('$', '+');
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(net, false);
				if (t != null) return t;
			}
			throw new ClassNotFoundException(name);
		}

		public string getName()
		{
			if (type == typeof(string)) return "java.lang.String";
			// Arrays and system types keep their .NET names in this stub: int[] gives
			// "System.Int32[]" and object gives "System.Object", where Java gives "[I" and
			// "java.lang.Object".
			return type.FullName.Replace('+', '$');
		}

		public object newInstance()
		{
			try { return Activator.CreateInstance(type, true); }
			catch (MissingMethodException e) { throw new InstantiationException(e.Message); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		public bool isAssignableFrom(Class c) { return type.IsAssignableFrom(c.type); }
		public bool isInstance(object o) { return type.IsInstanceOfType(o); }
		public bool isArray() { return type.IsArray; }

		public reflect.Constructor getConstructor(Class[] parameters)
		{
			ConstructorInfo ci = type.GetConstructor(BindingFlags.Public | BindingFlags.Instance, null, parameters.Select(c => c.type).ToArray(), null);
			if (ci == null) throw new NoSuchMethodException(getName());
			return new reflect.Constructor(ci);
		}

		public reflect.Constructor getConstructor(Class[] parameters, ikvm.@internal.CallerID caller) { return getConstructor(parameters); }
		public reflect.Method getMethod(string name, Class[] parameters, ikvm.@internal.CallerID caller) { return getMethod(name, parameters); }

		public reflect.Method getMethod(string name, Class[] parameters)
		{
			MethodInfo mi = type.GetMethod(name, parameters.Select(c => c.type).ToArray());
			if (mi == null) throw new NoSuchMethodException(getName() + "." + name);
			return new reflect.Method(mi);
		}

		public override string toString() { return (type.IsInterface ? "interface " : "class ") + getName(); }
	}
}

namespace java.lang.reflect
{
	public sealed class Constructor : java.lang.Object
	{
		private readonly global::System.Reflection.ConstructorInfo ci;
		internal Constructor(global::System.Reflection.ConstructorInfo ci) { this.ci = ci; }
		public object newInstance(object[] args, ikvm.@internal.CallerID caller) { return newInstance(args); }
		public object newInstance(object[] args)
		{
			try { return ci.Invoke(args); }
			catch (global::System.Reflection.TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
		}
	}

	public sealed class Method : java.lang.Object
	{
		private readonly global::System.Reflection.MethodInfo mi;
		public Method(global::System.Reflection.MethodInfo mi) { this.mi = mi; }
		public string getName() { return mi.Name; }
		public object invoke(object target, object[] args, ikvm.@internal.CallerID caller) { return invoke(target, args); }
		public object invoke(object target, object[] args)
		{
			// Java reflection unwraps boxed numbers for primitive parameters.
			global::System.Reflection.ParameterInfo[] ps = mi.GetParameters();
			object[] actual = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				actual[i] = args[i];
				// Any Number is converted here to any primitive parameter type, so a Long reaches
				// an int parameter, while Java reflection allows only widening and throws
				// IllegalArgumentException.
				if (args[i] is java.lang.Number n && ps[i].ParameterType.IsPrimitive)
					actual[i] = global::System.Convert.ChangeType(n is java.lang.Double ? (object)n.doubleValue() : n.longValue(), ps[i].ParameterType);
				else if (args[i] is java.lang.Boolean b) actual[i] = b.booleanValue();
			}
			try { return mi.Invoke(target, actual); }
			catch (global::System.Reflection.TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
		}
	}

	[global::System.Serializable]
	public class InvocationTargetException : java.lang.Exception
	{
		private readonly global::System.Exception target;
		public InvocationTargetException(global::System.Exception target) : base((string)null, target) { this.target = target; }
		public global::System.Exception getTargetException() { return target; }
	}
}
