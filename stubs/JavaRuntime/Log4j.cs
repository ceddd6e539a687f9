// Stand-in: log4j's Category as 028 logs through it: messages go to System.Diagnostics.Trace with the category name.
using System.Collections.Generic;
using System.Diagnostics;

namespace org.apache.log4j
{
	public class Category : java.lang.Object
	{
		private static readonly Dictionary<string, Category> categories = new Dictionary<string, Category>();
		private readonly string name;
		protected Category(string name) { this.name = name; }

		public static Category getInstance(string name)
		{
			lock (categories)
			{
				if (!categories.TryGetValue(name, out Category c)) categories[name] = c = new Category(name);
				return c;
			}
		}
		public static Category getInstance(java.lang.Class clazz) { return getInstance(clazz.getName()); }

		public string getName() { return name; }
		/// <summary>
		/// Unlike log4j, which compares the category's effective level with the repository
		/// threshold, this only asks whether any Trace listener is attached, and log writes
		/// messages of every level regardless.
		/// </summary>
		public bool isDebugEnabled() { return Trace.Listeners.Count > 0; }
		private void log(string level, object message, System.Exception e)
		{
			Trace.WriteLine(level + " " + name + " - " + java.lang.String.valueOf(message) + (e != null ? System.Environment.NewLine + e : ""));
		}
		public void debug(object message) { log("DEBUG", message, null); }
		public void debug(object message, System.Exception e) { log("DEBUG", message, e); }
		public void info(object message) { log("INFO", message, null); }
		public void info(object message, System.Exception e) { log("INFO", message, e); }
		public void warn(object message) { log("WARN", message, null); }
		public void warn(object message, System.Exception e) { log("WARN", message, e); }
		public void error(object message) { log("ERROR", message, null); }
		public void error(object message, System.Exception e) { log("ERROR", message, e); }
	}

	public abstract class Layout : java.lang.Object { }
}

namespace org.apache.log4j.spi
{
	public class LoggingEvent : java.lang.Object { }
}
