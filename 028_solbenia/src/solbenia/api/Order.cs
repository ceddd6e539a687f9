/*
 * Models a trade order as an abstract, storable record whose identity is its order id. Nested
 * code-and-name enumerations describe the direction, order type, lifecycle state and session
 * close. Each one creates its fixed instances in a static constructor and looks them up by integer
 * code or by name. storeObject writes the fields as primitives, encoding each enumeration by its
 * code, and restoreObject reads them back in the same order and resolves the codes with find. This
 * lets an instance made with the no-argument constructor be filled from a stream. Equality and
 * hashing use only the order id.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using common.util.storable;
using com.velvator.enum11;
using java.lang;
using ikvm.runtime;
using IKVM.Attributes;
using Class = java.lang.Class;
using Object = java.lang.Object;
using String = System.String;

namespace solbenia.api
{

	[Implements(new String[]{"common.util.storable.Storable"})]
	public abstract class Order : Object, Storable
	{

        [Serializable]
		public class Operation : Enumerable
		{
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Operation BUY;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Operation SELL;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Operation UNKNOWN;

			/// <summary>
			/// Resolves a stored code back to one of the instances registered in the static
			/// constructor; restoreObject uses this path.
			/// </summary>
			public static Operation find (int code)
			{
                return (Operation)findByCode(Util.getClassFromTypeHandle(typeof(Operation).TypeHandle), code);
			}

			/// <summary>
			/// Looks up by the short name given at registration, so the argument is "B", "S" or
			/// "U", not "BUY".
			/// </summary>
			public static Operation find (String name)
			{
                return (Operation)findByName(Util.getClassFromTypeHandle(typeof(Operation).TypeHandle), name);
			}

            protected internal Operation(int code, String name)
                : base(code, name)
			{
			}

			/// <summary>
			/// Anything that is not BUY maps to BUY, so UNKNOWN.opposite() gives BUY, while
			/// SELL.opposite() gives BUY and BUY.opposite() gives SELL.
			/// </summary>
			public virtual Operation opposite()
			{
				return this == BUY ? SELL : BUY;
			}

            /// <summary>
            /// The sign of the amount picks the side that reduces the position: 100 gives SELL and
            /// -50 gives BUY. Zero falls into the BUY branch.
            /// </summary>
            public static Operation closeOrderOperation(double amount)
			{
                return amount > 0 ? Operation.SELL : Operation.BUY;
			}

            /// <summary>
            /// The sign of the amount picks the side that grows the position: -50 gives SELL and
            /// 100 gives BUY. Zero also gives BUY here.
            /// </summary>
            public static Operation intensifyOperation(double amount)
			{
                return amount < 0 ? Operation.SELL : Operation.BUY;
			}

            /// <summary>
            /// The codes 1, 2 and 3 are what storeObject writes to streams, so changing them breaks
            /// reading previously stored orders.
            /// </summary>
            static Operation()
            {
                BUY = new Operation(1, "B");
                SELL = new Operation(2, "S");
                UNKNOWN = new Operation(3, "U");
            }

            [HideFromJava]
            protected Operation(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
		}

        [Serializable]
        public class Type : Enumerable
        {
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Type MARKET;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Type STOP;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Type LIMIT;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Type RFQ;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Type ITX;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Type ROLLOVER_CLOSE;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Type ROLLOVER_OPEN;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Type CONVERT;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Type DIRECT_DEAL;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static Type CLOSE;

			/// <summary>
			/// Resolves the integer written by storeObject; restoreObject depends on every stored
			/// code being registered below.
			/// </summary>
			public static Type find (int code)
			{
                return (Type)findByCode(Util.getClassFromTypeHandle(typeof(Type).TypeHandle), code);
			}

            protected internal Type(int code, String name)
                : base(code, name)
			{
			}

			public static Type find (String name)
			{
                return (Type)findByName(Util.getClassFromTypeHandle(typeof(Type).TypeHandle), name);
			}

            /// <summary>
            /// The codes run from 1 to 10 and are persisted through storeObject, so new types need
            /// fresh codes rather than renumbered ones.
            /// </summary>
            static Type()
            {
                MARKET = new Type(1, "MARKET");
                STOP = new Type(2, "STOP");
                LIMIT = new Type(3, "LIMIT");
                RFQ = new Type(4, "RFQ");
                ITX = new Type(5, "ITX");
                ROLLOVER_CLOSE = new Type(6, "ROLLOVER_CLOSE");
                ROLLOVER_OPEN = new Type(7, "ROLLOVER_OPEN");
                CONVERT = new Type(8, "CONVERT");
                DIRECT_DEAL = new Type(9, "DIRECT_DEAL");
                CLOSE = new Type(10, "CLOSE");
            }

            [HideFromJava]
            protected Type(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
		}

        [Serializable]
        public class State : Enumerable
		{
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static State PENDING;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static State WORKING;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static State COMPLETED;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static State REJECTED;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static State CANCELLED;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static State FINISHED;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static State CONTINGENT;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static State STUB;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static State DELETED;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static State REQUOTED;

			public static State find (int code)
			{
                return (State)findByCode(Util.getClassFromTypeHandle(typeof(State).TypeHandle), code);
			}

            protected internal State(int code, String name)
                : base(code, name)
			{
			}

			public static State find (String name)
			{
                return (State)findByName(Util.getClassFromTypeHandle(typeof(State).TypeHandle), name);
			}

            [HideFromJava]
            protected State(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }

            /// <summary>
            /// The codes skip 3 to 5, so find(4) matches none of these instances. Keep the existing
            /// numbers because stored orders carry them.
            /// </summary>
            static State()
            {
                PENDING = new State(1, "PENDING");
                WORKING = new State(2, "WORKING");
                COMPLETED = new State(6, "COMPLETED");
                REJECTED = new State(7, "REJECTED");
                CANCELLED = new State(8, "CANCELLED");
                FINISHED = new State(9, "FINISHED");
                CONTINGENT = new State(10, "CONTINGENT");
                STUB = new State(11, "STUB");
                DELETED = new State(12, "DELETED");
                REQUOTED = new State(13, "REQUOTED");
            }
		}

		// Each concrete subclass reports its own version number. Nothing in this class reads it.
		public abstract int getTypeVersion ();

		[Serializable]
		public class CloseOf : Enumerable
		{
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static CloseOf UNKNOWN;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static CloseOf TOKYO;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static CloseOf HONG_KONG;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static CloseOf LONDON;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static CloseOf NEW_YORK;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
            public static CloseOf MOSCOW;

			/// <summary>
			/// The names contain spaces as registered, so a lookup needs "HONG KONG" or "NEW YORK"
			/// exactly. UNKNOWN is found as "N/A".
			/// </summary>
			public static CloseOf find (String name)
			{
                return (CloseOf)findByName(Util.getClassFromTypeHandle(typeof(CloseOf).TypeHandle), name);
			}

			public static CloseOf find (int code)
			{
                return (CloseOf)findByCode(Util.getClassFromTypeHandle(typeof(CloseOf).TypeHandle), code);
			}

            protected internal CloseOf(int code, String name)
                : base(code, name)
			{
			}

            [HideFromJava]
            protected CloseOf(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }

            static CloseOf()
            {
                // UNKNOWN takes code 0, unlike the other enumerations here, where codes start at
                // 1.
                UNKNOWN = new CloseOf(0, "N/A");
                TOKYO = new CloseOf(1, "TOKYO");
                HONG_KONG = new CloseOf(2, "HONG KONG");
                LONDON = new CloseOf(3, "LONDON");
                NEW_YORK = new CloseOf(4, "NEW YORK");
                MOSCOW = new CloseOf(5, "MOSCOW");
            }
		}

		public const String CLSID = "$Id: Order.java 111 2006-07-25 13:53:35Z jsmith $";

		// The order id alone defines equality and hashing, so it should stay fixed once an order
		// is placed in a hashed collection.
		private long orderId;
		private Operation operation;
		private int accountId;
		private State state;
		private Type type;
		private int instrumentId;
		private long volume;
		private double price;
		private long dateIssued;
		// Both dates are kept as raw long values and are passed through without conversion.
		private long dateCompleted;

		// Leaves every field at its default, including null enumerations, until restoreObject
		// fills them.
		public Order ()
		{}

		// Only operation and type are checked for null; state and the numeric values are stored as
		// given.
		public Order (long orderId, Operation operation, int accountId,
			State state, Type type, int instrumentId, long volume,
			double price, long dateIssued, long dateCompleted)
		{

			if (operation == null)
			{
                throw new IllegalArgumentException("operation is null");
			}
			if (type == null)
			{   
                throw new IllegalArgumentException("type is null");
			}
			this.orderId = orderId;
			this.operation = operation;
			this.accountId = accountId;
			this.state = state;
			this.type = type;
			this.instrumentId = instrumentId;
			this.volume = volume;
            this.price = price;
			this.dateIssued = dateIssued;
			this.dateCompleted = dateCompleted;
		}

		public virtual long getOrderId()
		{
			return orderId;
		}

		public virtual Operation getOperation ()
		{
			return operation;
		}

		public virtual int getAccountId ()
		{
			return accountId;
		}

		public virtual State getState ()
		{
			return state;
		}

		// State is the only field with a setter, so an order's lifecycle can advance while its
		// other fields stay as constructed.
		public virtual void setState (State state)
		{
			this.state = state;
		}

		public virtual Type getType ()
		{
			return type;
		}

		public virtual int getInstrumentId ()
		{
			return instrumentId;
		}

		public virtual long getVolume ()
		{
			return volume;
		}

		public virtual double getPrice ()
		{
			return price;
		}

		public virtual long getIssueDate ()
		{
			return dateIssued;
		}

		public virtual long getCompleteDate ()
		{
			return dateCompleted;
		}

		// The layout is long, five ints, long, double, long, long, with each enumeration written
		// as its code. restoreObject must read in exactly this order and with these widths, or
		// every later field is misread.
		[Throws(new String[]{"java.io.IOException"})]
		public virtual void storeObject(StorableOutputStream @out)
		{
			@out.writeLong(orderId);
			@out.writeInt(operation.code());
			@out.writeInt(accountId);
			// state.code() is called directly, so the order must hold a state before it is stored.
			@out.writeInt(state.code());
			@out.writeInt(type.code());
			@out.writeInt(instrumentId);
			@out.writeLong(volume);
			@out.writeDouble(price);
			@out.writeLong(dateIssued);
			@out.writeLong(dateCompleted);
		}

		// Overwrites every field from the stream in the same order that storeObject wrote them.
		// Each enumeration code is turned back into its shared instance through find.
		[Throws(new String[]{"java.io.IOException"})]
		public virtual void restoreObject(StorableInputStream @in)
		{
			orderId = @in.readLong();
			operation = Operation.find(@in.readInt());
			accountId = @in.readInt();
			state = State.find(@in.readInt());
			type = Order.Type.find(@in.readInt());
			instrumentId = @in.readInt();
			volume = @in.readLong();
			price = @in.readDouble();
			dateIssued = @in.readLong();
			dateCompleted = @in.readLong();
		}

		// Folds the 64-bit id into 32 bits by XOR-ing its high and low halves. The unsigned shift
		// keeps the sign bit from spreading. For example, id 0x100000002 gives 1 XOR 2 = 3, and 37
		// * 17 + 3 = 632.
		public override int hashCode()
		{
			int result = 17;

			result = 37 * result + (int)(orderId ^ (long)((ulong)orderId >> 32));           

			return result;
		}

		// Two orders with the same id are equal even when their state, price or volume differ.
		// This matches hashCode, which also reads only the id.
		public override bool equals(object other)
		{
			if (other == (object)this)
			{
				return true;
			}

			return (other is Order) && ((Order)other).orderId == orderId;
		}

		// Leaves out both dates. The 64-character buffer is only an initial capacity and grows for
		// longer output.
		public override String toString()
		{
			StringBuffer buffer = new StringBuffer(64);
			
			buffer.append("Order [orderId = ").append(orderId);
			buffer.append(", operation = ").append(operation);
			buffer.append(", account = ").append(accountId);
			buffer.append(", instrument = ").append(instrumentId);
			buffer.append(", type = ").append(type);
			buffer.append(", state = ").append(state);
			buffer.append(", volume = ").append(volume);
			buffer.append(", price = ").append(price);
			buffer.append("]");
			return buffer.toString();
		}


    }
}
