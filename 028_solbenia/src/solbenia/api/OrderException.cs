/*
 * Represents a rejected trading order as an exception that holds one OrderException.Error reason,
 * taken from a fixed, numbered set built once in Error's static constructor. storeObject writes
 * only the reason's integer code followed by the message, and restoreObject reads them back in the
 * same order, turning the code into a reason through Error.find. Both find overloads resolve the
 * Error class handle once through classForName and keep it in the shared static errorClass field.
 * classForName in turn depends on a lazily created caller ID.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
namespace solbenia.api
{
	[Serializable]
	public class OrderException : solbenia.api.StorableException
	{
		/// <summary>
		/// The rejection reason. It is null after the parameterless or the .NET serialization
		/// constructor until restoreObject assigns it, and storeObject writes such a null as code
		/// 0.
		/// </summary>
		private OrderException.Error error;
		public const string CLSID = "$Id: OrderException.java 371 2010-07-15 14:22:10Z jsmith $";
		private const int TYPE_VERSION = 1;
		/// <summary>
		/// Starts null and is set by the first call to either Error.find overload. It is internal
		/// so the nested Error class can fill it.
		/// </summary>
		internal static global::java.lang.Class errorClass;
		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID callerID;

		/// <summary>
		/// The base message is error.name(), evaluated before the field is set, so passing null
		/// fails with a NullReferenceException in the base call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			15,
			110,
			103
		})]
		public OrderException(OrderException.Error error) : base(error.name())
		{
			this.error = error;
		}

		/// <summary>
		/// Leaves error null and the message unset. restoreObject is what gives such an instance a
		/// reason and a message.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(78)]
		public OrderException() : base()
		{
		}

		public virtual OrderException.Error getError()
		{
			return this.error;
		}

		/// <summary>
		/// Matches TYPE_VERSION. The stored layout is an int code followed by the message object,
		/// and it belongs to this number, so storeObject, restoreObject and this value have to
		/// change together.
		/// </summary>
		public override int getTypeVersion()
		{
			return 1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			42,
			127,
			3,
			108
		})]
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public override void storeObject(global::common.util.storable.StorableOutputStream output_stream)
		{
			// A null reason is stored as 0, the code of UNSPECIFIED_ORDER_ERROR. After a round
			// trip, such an exception therefore comes back with that reason instead of null.
			output_stream.writeInt((this.error != null) ? this.error.code() : 0);
			// The message comes after the code, the same order restoreObject reads them in.
			output_stream.writeObject(this.message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			47,
			113,
			107,
			107,
			113
		})]
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public override void restoreObject(global::common.util.storable.StorableInputStream input_stream)
		{
			// Reads the code first, mirroring storeObject. For example, a stored 13 is looked up
			// as the code of MARKET_IS_CLOSED.
			this.error = OrderException.Error.find(input_stream.readInt());
			// If find yields null, the reason falls back to code 0. This way a restored exception
			// always carries a non-null reason.
			if (this.error == null)
			{
				this.error = OrderException.Error.UNSPECIFIED_ORDER_ERROR;
			}
			// The message is cast to string, so any other object type at this position of the
			// stream raises an InvalidCastException.
			this.message = (string)input_stream.readObject();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(51)]
		internal static global::java.lang.Class classForName(string className)
		{
			// Resolves the name relative to this class's caller ID. A checked
			// ClassNotFoundException is rethrown as NoClassDefFoundError with the same message, so
			// the find methods don't have to declare it.
			try
			{
				return global::java.lang.Class.forName(className, OrderException.getCallerID());
			}
			catch (global::java.lang.ClassNotFoundException ex)
			{
				string message = global::java.lang.Throwable.instancehelper_getMessage(ex);
				throw new global::java.lang.NoClassDefFoundError(message);
			}
		}

		[global::IKVM.Attributes.HideFromReflection]
		public override string getMessage()
		{
			// Defers entirely to the base message.
			return base.getMessage();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID getCallerID()
		{
			// Creates the caller ID on the first class lookup and reuses the same instance
			// afterwards.
			if (OrderException.callerID == null)
			{
				OrderException.callerID = new OrderException.CallerIDImpl();
			}
			return OrderException.callerID;
		}

		/// <summary>
		/// A .NET serialization constructor. It does not touch the private error field, which stays
		/// null here.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected OrderException(SerializationInfo A_0, StreamingContext A_1) : base(A_0, A_1)
		{
		}


		/// <summary>
		/// Forwards to the base class's message field, which the constructors set and which
		/// storeObject and restoreObject write and read.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection()]
		protected internal string message
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
				return base.message;
			}

			[global::IKVM.Attributes.HideFromJava()]
			set
			{
				base.message = value;
			}

		}

		/// <summary>
		/// A closed set of rejection reasons, each with an integer code and a display text passed
		/// to the Enumerable base.
		/// </summary>
		[global::IKVM.Attributes.SourceFile("OrderException.java")]
		[Serializable]
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
		public class Error : global::com.velvator.enum11.Enumerable
		{
			[LineNumberTable(new byte[]
			{
				159,
				135,
				69,
				112,
				112,
				112,
				112,
				112,
				112,
				112,
				112,
				112,
				113,
				113,
				113,
				113,
				113,
				113,
				113
			})]
			static Error()
			{
				global::com.velvator.enum11.Enumerable.ek();
				// Codes run from 0 to 16 in declaration order. These codes are what storeObject
				// writes to streams, so renumbering or reusing one changes how stored exceptions
				// are read back.
				OrderException.Error.UNSPECIFIED_ORDER_ERROR = new OrderException.Error(0, "Unspecified order error");
				OrderException.Error.INVALID_ORDER_OPERATION = new OrderException.Error(1, "Invalid operation");
				OrderException.Error.INVALID_ORDER_STATE = new OrderException.Error(2, "Invalid order state");
				OrderException.Error.INVALID_ACCOUNT_STATE = new OrderException.Error(3, "Invalid account state");
				OrderException.Error.INVALID_ORDER_PRICE = new OrderException.Error(4, "Invalid order price");
				OrderException.Error.INVALID_ORDER_VOLUME = new OrderException.Error(5, "Invalid order volume");
				OrderException.Error.INVALID_ORDER_TYPE = new OrderException.Error(6, "Invalid order type");
				OrderException.Error.ACCOUNT_DISABLED = new OrderException.Error(7, "Account disabled");
				OrderException.Error.ACCOUNT_NOT_ALLOWED = new OrderException.Error(8, "Account not allowed");
				OrderException.Error.INVALID_INSTRUMENT = new OrderException.Error(9, "Invalid instrument");
				OrderException.Error.EQUITY_NOT_ENOUGH = new OrderException.Error(10, "Equity not enough");
				OrderException.Error.GSTOP_DISABLED = new OrderException.Error(11, "Guaranteed Stop Order disabled");
				OrderException.Error.NOT_ALLOWED_ON_WEEKEND = new OrderException.Error(12, "Not allowed on weekend");
				OrderException.Error.MARKET_IS_CLOSED = new OrderException.Error(13, "Market is closed");
				OrderException.Error.PERMISSION_DENIED = new OrderException.Error(14, "Permission denied");
				OrderException.Error.NO_SUCH_TICKET = new OrderException.Error(15, "There is no such ticket or ticket is already closed");
				OrderException.Error.FIFO_PRINCIPLE_VIOLATION = new OrderException.Error(16, "PBFX tickets can be closed only in FIFO order");
			}

			/// <summary>
			/// Only the static constructor creates instances, so the set stays fixed at the
			/// seventeen constants.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				159,
				189,
				104
			})]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			protected internal Error(int code, string name) : base(code, name)
			{
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[System.Runtime.CompilerServices.SpecialName]
			public static void nn()
			{
			}

			/// <summary>
			/// Looks up a reason by its code through the Enumerable base and casts the result back
			/// to Error. restoreObject relies on this to turn a stored int into a reason.
			/// </summary>
			[LineNumberTable(55)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public static OrderException.Error find(int code)
			{
				global::java.lang.Class @class;
				// Reuses the cached class handle, so the lookup by name happens only until
				// errorClass has been filled.
				if (OrderException.errorClass != null)
				{
					@class = OrderException.errorClass;
				}
				else
				{
					// Resolves the class by name and caches it for both find overloads.
					@class = OrderException.classForName("solbenia.api.OrderException$Error");
					OrderException.errorClass = @class;
				}
				return (OrderException.Error)global::com.velvator.enum11.Enumerable.findByCode(@class, code);
			}

			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error UNSPECIFIED_ORDER_ERROR;

			/// <summary>
			/// Uses the same cached class handle as the lookup by code, but searches by name
			/// instead.
			/// </summary>
			[LineNumberTable(51)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public static OrderException.Error find(string name)
			{
				global::java.lang.Class @class;
				if (OrderException.errorClass != null)
				{
					@class = OrderException.errorClass;
				}
				else
				{
					@class = OrderException.classForName("solbenia.api.OrderException$Error");
					OrderException.errorClass = @class;
				}
				return (OrderException.Error)global::com.velvator.enum11.Enumerable.findByName(@class, name);
			}

			/// <summary>
			/// A .NET serialization constructor that only forwards to the Enumerable base.
			/// </summary>
			[global::IKVM.Attributes.HideFromJava()]
			protected Error(SerializationInfo A_0, StreamingContext A_1) : base(A_0, A_1)
			{
			}


			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error INVALID_ORDER_OPERATION;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error INVALID_ORDER_STATE;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error INVALID_ACCOUNT_STATE;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error INVALID_ORDER_PRICE;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error INVALID_ORDER_VOLUME;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error INVALID_ORDER_TYPE;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error ACCOUNT_DISABLED;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error ACCOUNT_NOT_ALLOWED;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error INVALID_INSTRUMENT;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error EQUITY_NOT_ENOUGH;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error GSTOP_DISABLED;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error NOT_ALLOWED_ON_WEEKEND;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error MARKET_IS_CLOSED;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error PERMISSION_DENIED;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error NO_SUCH_TICKET;
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			public static OrderException.Error FIFO_PRINCIPLE_VIOLATION;
		}

		/// <summary>
		/// An empty subclass. Its single instance, held in callerID, is what classForName passes to
		/// Class.forName.
		/// </summary>
		private sealed class CallerIDImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIDImpl()
			{
			}
		}
	}
}
