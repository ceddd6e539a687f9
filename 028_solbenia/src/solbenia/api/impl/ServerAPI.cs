/*
 * Builds a fixed table of remote-callable operations and exposes it through a singleton
 * RemoteMethods object. Each operation is a Method that carries an integer code, a name and its
 * parameter types. The static constructor creates two hashtables and then registers every
 * operation through registerMethod, which stores it both under its code and as the key for its
 * code, so lookups work in either direction. Parameter types are either primitive class objects or
 * classes loaded by name through cachedClass. Callers reach the table through getRemoteMethods,
 * whose Methods object reads the shared maps and reports the API version numbers.
 */
using System;

namespace solbenia.api.impl
{
	/// <summary>
	/// All state here is static, and the public constructor has nothing to set up; the behaviour
	/// runs through static members and the nested Methods class.
	/// </summary>
	public class ServerAPI : global::java.lang.Object
	{
		/// <summary>
		/// Each public Method field is assigned once in the static constructor and then refers to
		/// one registered operation. A field name need not match the registered name: several
		/// fields are registered as "login" or "issueOrder".
		/// </summary>
		public static global::common.util.rif.Method LIST_MESSAGES;

		public static global::common.util.rif.Method LIST_NEWS;

		public static global::common.util.rif.Method LIST_QUOTES;

		public static global::common.util.rif.Method LIST_LAST_TICKS;

		public static global::common.util.rif.Method LIST_CANDLE_HISTORY;

		public static global::common.util.rif.Method REQUEST_CHART;

		public static global::common.util.rif.Method LIST_FUNDAMENTALS;

		public static global::common.util.rif.Method LOGIN4;

		public static global::common.util.rif.Method LOGIN3;

		public static global::common.util.rif.Method LOGOUT;

		public static global::common.util.rif.Method GET_STATE_UPDATES;

		public static global::common.util.rif.Method ISSUE_ORDER2;

		public static global::common.util.rif.Method ISSUE_ORDER;

		public static global::common.util.rif.Method CLOSE_AT_MARKET;

		public static global::common.util.rif.Method CLOSE_POSITIONS_AT_MARKET;

		public static global::common.util.rif.Method CANCEL_ORDER;

		public static global::common.util.rif.Method MODIFY_ORDER;

		public static global::common.util.rif.Method LIST_INCOMPLETE_ORDERS;

		public static global::common.util.rif.Method LIST_INCOMPLETE_ORDERS2;

		public static global::common.util.rif.Method CLOSE_TICKET_AT_MARKET;

		public static global::common.util.rif.Method LIST_AVAILABLE_INSTRUMENTS;

		public static global::common.util.rif.Method LIST_AVAILABLE_INSTRUMENTS2;

		public static global::common.util.rif.Method LIST_SELECTED_INSTRUMENTS;

		public static global::common.util.rif.Method LIST_SELECTED_INSTRUMENTS2;

		public static global::common.util.rif.Method CHANGE_SELECTED_INSTRUMENTS;

		public static global::common.util.rif.Method LIST_ACCOUNTS;

		public static global::common.util.rif.Method LIST_ACCOUNT_DETAILS;

		public static global::common.util.rif.Method LIST_ACCOUNT_DETAILS2;

		public static global::common.util.rif.Method LIST_ACCOUNT_DETAILS3;

		public static global::common.util.rif.Method GET_ACCOUNT_SUMMARY;

		public static global::common.util.rif.Method LIST_POSITION_VIEWS;

		public static global::common.util.rif.Method LIST_ORDER_HISTORY;

		public static global::common.util.rif.Method LIST_SWAP_POINTS;

		public static global::common.util.rif.Method LIST_ORDER_HISTORY2;

		public static global::common.util.rif.Method LIST_LAST_HISTORY_ORDERS2;

		public static global::common.util.rif.Method LIST_TRANSFER_HISTORY;

		public static global::common.util.rif.Method LIST_QUOTES_WITH_TICKER;

		public static global::common.util.rif.Method GET_TICKER;

		public static global::common.util.rif.Method LIST_ALARMS;

		public static global::common.util.rif.Method ADD_ALARM;

		public static global::common.util.rif.Method REMOVE_ALARMS;

		public static global::common.util.rif.Method GET_ALARM_EMAIL;

		public static global::common.util.rif.Method UPDATE_ALARM_EMAIL;

		/// <summary>
		/// Reverse map from a registered Method to its boxed Integer code, read by codeByMethod.
		/// </summary>
		private static global::java.util.Hashtable method_2_code_map;

		/// <summary>
		/// Map from a boxed Integer code to its Method; codes that were never registered, such as
		/// 22 and 31, have no entry.
		/// </summary>
		private static global::java.util.Hashtable code_2_method_map;

		/// <summary>
		/// Shared zero-length parameter list for operations that take no arguments; it must exist
		/// before the first registerMethod call that passes it.
		/// </summary>
		public static global::java.lang.Class[] NO_ARGS;

		/// <summary>
		/// Cache for the String class, filled on first use by cachedClass; each Class field below
		/// caches its own type the same way.
		/// </summary>
		internal static global::java.lang.Class stringClass;

		public static global::common.util.rif.Method LOGIN;

		internal static global::java.lang.Class orderClass;

		internal static global::java.lang.Class intArrayClass;

		internal static global::java.lang.Class order2Class;

		internal static global::java.lang.Class loginRequestClass;

		internal static global::java.lang.Class alarmClass;

		internal static global::java.lang.Class indicatorClass;

		public const string CLSID = "$Id: ServerAPI.java 368 2010-07-13 13:56:24Z jdoe $";

		/// <summary>
		/// Returned by Methods.getVersion.
		/// </summary>
		public const int PUBLIC_API_VERSION = 77;

		/// <summary>
		/// Returned by Methods.getMinimalCompatibleVersion.
		/// </summary>
		public const int MINIMAL_COMPATIBLE_VERSION = 1;

		/// <summary>
		/// Returns the singleton Methods object. Calling this static member also makes sure the
		/// static constructor has run, so the maps are filled before any lookup.
		/// </summary>
		public static global::common.util.rif.RemoteMethods getRemoteMethods()
		{
			return global::solbenia.api.impl.ServerAPI.Methods.getInstance();
		}

		/// <summary>
		/// Loads a class by its fully qualified name or JVM descriptor. A missing class becomes an
		/// unchecked NoClassDefFoundError carrying the original message, so static initialisation
		/// fails instead of going on with a null type.
		/// </summary>
		internal static global::java.lang.Class classForName(string name)
		{
			try
			{
				return global::java.lang.Class.forName(name);
			}
			catch (global::java.lang.ClassNotFoundException ex)
			{
				throw new global::java.lang.NoClassDefFoundError(ex.getMessage());
			}
		}

		/// <summary>
		/// Load-once helper: the first call for a given cache field loads the class and stores it
		/// through the ref, and later calls return the stored value without another lookup. For
		/// example, the first String parameter of login loads java.lang.String into stringClass,
		/// and the second String parameter reuses it.
		/// </summary>
		private static global::java.lang.Class cachedClass(ref global::java.lang.Class cache, string name)
		{
			if (cache == null)
			{
				cache = classForName(name);
			}
			return cache;
		}

		/// <summary>
		/// Creates a Method and records it in both maps under the same boxed code, which keeps
		/// methodByCode and codeByMethod inverse to each other. A second registration with an
		/// existing code would replace the earlier entry in the code map; every code in the static
		/// constructor is distinct.
		/// </summary>
		private static global::common.util.rif.Method registerMethod(int code, string name, global::java.lang.Class[] parameterTypes)
		{
			global::common.util.rif.Method method = new global::common.util.rif.Method(code, name, parameterTypes);
			code_2_method_map.put(new global::java.lang.Integer(code), method);
			method_2_code_map.put(method, new global::java.lang.Integer(code));
			return method;
		}

		public ServerAPI()
		{
		}

		/// <summary>
		/// Gives the nested Methods class read access to the private code-to-method map.
		/// </summary>
		internal static global::java.util.Hashtable codeToMethodMap()
		{
			return global::solbenia.api.impl.ServerAPI.code_2_method_map;
		}

		/// <summary>
		/// Gives the nested Methods class read access to the private method-to-code map.
		/// </summary>
		internal static global::java.util.Hashtable methodToCodeMap()
		{
			return global::solbenia.api.impl.ServerAPI.method_2_code_map;
		}

		/// <summary>
		/// Order matters here: NO_ARGS and both maps must be created before any registerMethod
		/// call, because registration writes into the maps and some calls pass NO_ARGS.
		/// </summary>
		static ServerAPI()
		{
			NO_ARGS = new global::java.lang.Class[0];
			code_2_method_map = new global::java.util.Hashtable();
			method_2_code_map = new global::java.util.Hashtable();

			// Codes, not names, tell operations apart. "login" is registered under 1, 25 and 40
			// with different parameter lists, and "issueOrder" under 3 and 23.
			LOGIN = registerMethod(1, "login", new global::java.lang.Class[]
				{
					cachedClass(ref stringClass, "java.lang.String"),
					cachedClass(ref stringClass, "java.lang.String")
				});
			LOGOUT = registerMethod(2, "logout", NO_ARGS);
			ISSUE_ORDER = registerMethod(3, "issueOrder", new global::java.lang.Class[]
				{
					cachedClass(ref orderClass, "solbenia.api.Order"),
					cachedClass(ref stringClass, "java.lang.String"),
					global::java.lang.Double.TYPE,
					cachedClass(ref stringClass, "java.lang.String"),
					global::java.lang.Double.TYPE,
					global::java.lang.Boolean.TYPE
				});
			// "[I" is the JVM descriptor for int[], so both parameters are int arrays.
			CHANGE_SELECTED_INSTRUMENTS = registerMethod(4, "changeSelectedInstruments", new global::java.lang.Class[]
				{
					cachedClass(ref intArrayClass, "[I"),
					cachedClass(ref intArrayClass, "[I")
				});
			LIST_AVAILABLE_INSTRUMENTS = registerMethod(5, "listAvailableInstruments", NO_ARGS);
			LIST_SELECTED_INSTRUMENTS = registerMethod(6, "listSelectedInstruments", NO_ARGS);
			LIST_ACCOUNTS = registerMethod(7, "listAccounts", NO_ARGS);
			LIST_ACCOUNT_DETAILS = registerMethod(8, "listAccountDetails", NO_ARGS);
			LIST_INCOMPLETE_ORDERS = registerMethod(9, "listIncompleteOrders", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					global::java.lang.Integer.TYPE
				});
			LIST_QUOTES = registerMethod(10, "listQuotes", NO_ARGS);
			LIST_MESSAGES = registerMethod(11, "listMessages", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE
				});
			LIST_ORDER_HISTORY = registerMethod(12, "listOrdersHistory", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					global::java.lang.Long.TYPE,
					global::java.lang.Long.TYPE
				});
			LIST_TRANSFER_HISTORY = registerMethod(13, "listTransfersHistory", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					global::java.lang.Long.TYPE,
					global::java.lang.Long.TYPE
				});
			GET_STATE_UPDATES = registerMethod(14, "getStateUpdates", NO_ARGS);
			CANCEL_ORDER = registerMethod(15, "cancelOrder", new global::java.lang.Class[]
				{
					global::java.lang.Long.TYPE
				});
			MODIFY_ORDER = registerMethod(16, "modifyOrder", new global::java.lang.Class[]
				{
					global::java.lang.Long.TYPE,
					global::java.lang.Double.TYPE,
					global::java.lang.Long.TYPE
				});
			LIST_LAST_TICKS = registerMethod(17, "listLastTicks", new global::java.lang.Class[]
				{
					cachedClass(ref intArrayClass, "[I"),
					global::java.lang.Integer.TYPE
				});
			LIST_CANDLE_HISTORY = registerMethod(18, "listCandleHistory", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					global::java.lang.Integer.TYPE,
					global::java.lang.Long.TYPE,
					global::java.lang.Long.TYPE,
					global::java.lang.Integer.TYPE
				});
			LIST_ACCOUNT_DETAILS2 = registerMethod(19, "listAccountDetails2", NO_ARGS);
			LIST_AVAILABLE_INSTRUMENTS2 = registerMethod(20, "listAvailableInstruments2", NO_ARGS);
			LIST_SELECTED_INSTRUMENTS2 = registerMethod(21, "listSelectedInstruments2", NO_ARGS);
			// Code 22 is skipped, so methodByCode(22) returns null. This second issueOrder takes
			// three Order2 values and a boolean.
			ISSUE_ORDER2 = registerMethod(23, "issueOrder", new global::java.lang.Class[]
				{
					cachedClass(ref order2Class, "solbenia.api.Order2"),
					cachedClass(ref order2Class, "solbenia.api.Order2"),
					cachedClass(ref order2Class, "solbenia.api.Order2"),
					global::java.lang.Boolean.TYPE
				});
			LIST_ACCOUNT_DETAILS3 = registerMethod(24, "listAccountDetails3", NO_ARGS);
			LOGIN3 = registerMethod(25, "login", new global::java.lang.Class[]
				{
					cachedClass(ref loginRequestClass, "solbenia.api.LoginRequest")
				});
			LIST_NEWS = registerMethod(26, "listNews", NO_ARGS);
			LIST_ALARMS = registerMethod(27, "listAlarms", NO_ARGS);
			ADD_ALARM = registerMethod(28, "addAlarm", new global::java.lang.Class[]
				{
					cachedClass(ref alarmClass, "solbenia.api.Alarm")
				});
			REMOVE_ALARMS = registerMethod(29, "removeAlarms", new global::java.lang.Class[]
				{
					cachedClass(ref intArrayClass, "[I")
				});
			REQUEST_CHART = registerMethod(30, "requestChart", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					global::java.lang.Integer.TYPE,
					global::java.lang.Integer.TYPE,
					global::java.lang.Integer.TYPE,
					global::java.lang.Integer.TYPE,
					cachedClass(ref indicatorClass, "solbenia.api.Indicator")
				});
			// Code 31 is skipped as well, so methodByCode(31) returns null.
			LIST_POSITION_VIEWS = registerMethod(32, "listPositionViews", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE
				});
			CLOSE_AT_MARKET = registerMethod(33, "closeAtMarket", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					global::java.lang.Integer.TYPE
				});
			LIST_SWAP_POINTS = registerMethod(34, "listSwapPoints", NO_ARGS);
			LIST_INCOMPLETE_ORDERS2 = registerMethod(35, "listIncompleteOrders2", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					global::java.lang.Integer.TYPE
				});
			GET_ALARM_EMAIL = registerMethod(36, "getAlarmEmail", NO_ARGS);
			UPDATE_ALARM_EMAIL = registerMethod(37, "updateAlarmEmail", new global::java.lang.Class[]
				{
					cachedClass(ref stringClass, "java.lang.String")
				});
			LIST_FUNDAMENTALS = registerMethod(38, "listFundamentals", NO_ARGS);
			LIST_ORDER_HISTORY2 = registerMethod(39, "listOrdersHistory2", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					global::java.lang.Long.TYPE,
					global::java.lang.Long.TYPE,
					global::java.lang.Integer.TYPE
				});
			LOGIN4 = registerMethod(40, "login", new global::java.lang.Class[]
				{
					cachedClass(ref stringClass, "java.lang.String"),
					cachedClass(ref stringClass, "java.lang.String"),
					global::java.lang.Integer.TYPE,
					cachedClass(ref stringClass, "java.lang.String"),
					cachedClass(ref stringClass, "java.lang.String")
				});
			GET_ACCOUNT_SUMMARY = registerMethod(41, "getAccountSummary", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE
				});
			LIST_QUOTES_WITH_TICKER = registerMethod(42, "listQuotesWithTicker", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE
				});
			GET_TICKER = registerMethod(43, "getTicker", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE
				});
			CLOSE_POSITIONS_AT_MARKET = registerMethod(44, "closePositionsAtMarket", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					cachedClass(ref intArrayClass, "[I")
				});
			LIST_LAST_HISTORY_ORDERS2 = registerMethod(45, "listLastHistoryOrders2", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					global::java.lang.Long.TYPE,
					global::java.lang.Long.TYPE
				});
			// The highest code is 46. Codes run from 1 to 46 except 22 and 31, which gives 44
			// registered operations, one for each public Method field.
			CLOSE_TICKET_AT_MARKET = registerMethod(46, "closeTicketAtMarket", new global::java.lang.Class[]
				{
					global::java.lang.Integer.TYPE,
					global::java.lang.Integer.TYPE
				});
		}

		/// <summary>
		/// Singleton RemoteMethods view over the outer class's maps; it keeps no table of its own.
		/// </summary>
		internal sealed class Methods : global::java.lang.Object, global::common.util.rif.RemoteMethods
		{
			/// <summary>
			/// Set once by the static constructor below and never reassigned.
			/// </summary>
			private static global::solbenia.api.impl.ServerAPI.Methods INSTANCE;

			internal static global::solbenia.api.impl.ServerAPI.Methods getInstance()
			{
				return global::solbenia.api.impl.ServerAPI.Methods.INSTANCE;
			}

			private Methods()
			{
			}

			/// <summary>
			/// Boxes the code and looks it up in the shared map. For example, methodByCode(23)
			/// yields ISSUE_ORDER2, while a code with no entry, such as 31, makes Hashtable.get
			/// return null.
			/// </summary>
			public global::common.util.rif.Method methodByCode(int code)
			{
				global::java.util.Hashtable map = global::solbenia.api.impl.ServerAPI.codeToMethodMap();
				return (global::common.util.rif.Method)map.get(new global::java.lang.Integer(code));
			}

			/// <summary>
			/// Returns a fixed identifier string that does not depend on the registered table.
			/// </summary>
			public string getId()
			{
				return "$Id: RemoteMethods.java,v 1.2 2008-05-16 14:29:21 asmith Exp $";
			}

			public int getVersion()
			{
				return global::solbenia.api.impl.ServerAPI.PUBLIC_API_VERSION;
			}

			public int getMinimalCompatibleVersion()
			{
				return global::solbenia.api.impl.ServerAPI.MINIMAL_COMPATIBLE_VERSION;
			}

			/// <summary>
			/// Unboxes the code stored for the given method. For a method that was never
			/// registered, get returns null, and calling intValue on it throws instead of returning
			/// a code.
			/// </summary>
			public int codeByMethod(global::common.util.rif.Method method)
			{
				return ((global::java.lang.Integer)global::solbenia.api.impl.ServerAPI.methodToCodeMap().get(method)).intValue();
			}

			/// <summary>
			/// Runs before the first use of Methods, so getInstance never returns an unset
			/// INSTANCE.
			/// </summary>
			static Methods()
			{
				INSTANCE = new global::solbenia.api.impl.ServerAPI.Methods();
			}
		}
	}
}
