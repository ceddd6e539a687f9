/*
 * Holds one price bar for an instrument, and writes it to and reads it back from a storable stream
 * one field at a time in a fixed order. The nested Type is a closed set of interval instances,
 * each with a numeric code and a display name. Its static constructor creates all of them once,
 * and they can be looked up by code or by name. Only the code goes to the stream, and find turns
 * it back into the shared instance on restore. Two switch tables translate codes to and from a
 * separate legacy id numbering. Equality and hashing use the instrument, interval and start time
 * only, never the prices.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using System;
using com.velvator.enum11;
using common.util.storable;
using solbenia.api;
using java.lang;

namespace solbenia.api
{
	[Implements(new string[] { "common.util.storable.Storable" })]
	public class Candle : java.lang.Object, common.util.storable.Storable
	{
		[Serializable]
		[InnerClass(null, IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static)]
		[SourceFile("Candle.java")]
		public class Type : com.velvator.enum11.Enumerable
		{
			public static Candle.Type T_1_MIN;
			public static Candle.Type T_5_MIN;
			public static Candle.Type T_10_MIN;
			public static Candle.Type T_15_MIN;
			public static Candle.Type T_20_MIN;
			public static Candle.Type T_25_MIN;
			public static Candle.Type T_30_MIN;
			public static Candle.Type T_35_MIN;
			public static Candle.Type T_40_MIN;
			public static Candle.Type T_45_MIN;
			public static Candle.Type T_50_MIN;
			public static Candle.Type T_55_MIN;
			public static Candle.Type T_1_HOUR;
			public static Candle.Type T_2_HOURS;
			public static Candle.Type T_4_HOURS;
			public static Candle.Type T_DAILY;
			public static Candle.Type T_WEEKLY;
			public static Candle.Type T_MONTHLY;

			[LineNumberTable(new byte[]
			{
				159,
				132,
				165,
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
				116,
				116
			})]
			static Type()
			{
				// Codes are not contiguous: after 12 they jump to 24, 48, 288, 2016 and 8064, so a
				// code is neither an array index nor a rank from 1 to 18. The legacy tables below
				// cover exactly these eighteen codes.
				Candle.Type.T_1_MIN = new Candle.Type(0, "1 MIN");
				Candle.Type.T_5_MIN = new Candle.Type(1, "5 MIN");
				Candle.Type.T_10_MIN = new Candle.Type(2, "10 MIN");
				Candle.Type.T_15_MIN = new Candle.Type(3, "15 MIN");
				Candle.Type.T_20_MIN = new Candle.Type(4, "20 MIN");
				Candle.Type.T_25_MIN = new Candle.Type(5, "25 MIN");
				Candle.Type.T_30_MIN = new Candle.Type(6, "30 MIN");
				Candle.Type.T_35_MIN = new Candle.Type(7, "35 MIN");
				Candle.Type.T_40_MIN = new Candle.Type(8, "40 MIN");
				Candle.Type.T_45_MIN = new Candle.Type(9, "45 MIN");
				Candle.Type.T_50_MIN = new Candle.Type(10, "50 MIN");
				Candle.Type.T_55_MIN = new Candle.Type(11, "55 MIN");
				Candle.Type.T_1_HOUR = new Candle.Type(12, "1 HOUR");
				Candle.Type.T_2_HOURS = new Candle.Type(24, "2 HOURS");
				Candle.Type.T_4_HOURS = new Candle.Type(48, "4 HOURS");
				Candle.Type.T_DAILY = new Candle.Type(288, "DAILY");
				Candle.Type.T_WEEKLY = new Candle.Type(2016, "WEEKLY");
				Candle.Type.T_MONTHLY = new Candle.Type(8064, "MONTHLY");
			}

			/// <summary>
			/// Private, so the eighteen static fields are the only instances created in code; the
			/// serialization constructor below is the other path.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				159,
				182,
				104
			})]
			private Type(int i, string name)
				: base(i, name)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(115)]
			public static Candle.Type find(int code)
			{
				// Looks the code up among Type's instances through the shared Enumerable helper;
				// restoreObject depends on this, e.g. a stored 288 comes back as T_DAILY.
				return (Candle.Type)(object)Enumerable.findByCode(ikvm.@internal.ClassLiteral<Candle.Type>.Value, code);
			}

			/// <summary>
			/// The legacy ids order intervals differently: legacy 8 is 10 MIN, code 2, while legacy
			/// 2 is 15 MIN, code 3. Any id not listed returns 0, the same result as legacy 0, which
			/// is T_1_MIN's code.
			/// </summary>
			public static int getMyCodeByLegacyAggregateTypeId(int legacyAggregateId)
			{
				switch (legacyAggregateId)
				{
				case 0:
					return 0;
				case 1:
					return 1;
				case 8:
					return 2;
				case 2:
					return 3;
				case 9:
					return 4;
				case 10:
					return 5;
				case 3:
					return 6;
				case 11:
					return 7;
				case 12:
					return 8;
				case 13:
					return 9;
				case 14:
					return 10;
				case 15:
					return 11;
				case 4:
					return 12;
				case 16:
					return 24;
				case 5:
					return 48;
				case 6:
					return 288;
				case 7:
					return 2016;
				case 17:
					return 8064;
				default:
					return 0;
				}
			}

			/// <summary>
			/// Inverse of getMyCodeByLegacyAggregateTypeId for the eighteen listed codes, so 24
			/// maps to 16 and 16 maps back to 24. Any code not listed returns legacy 0.
			/// </summary>
			public static int getLegacyAggregateTypeId(int myCode)
			{
				switch (myCode)
				{
				case 0:
					return 0;
				case 1:
					return 1;
				case 2:
					return 8;
				case 3:
					return 2;
				case 4:
					return 9;
				case 5:
					return 10;
				case 6:
					return 3;
				case 7:
					return 11;
				case 8:
					return 12;
				case 9:
					return 13;
				case 10:
					return 14;
				case 11:
					return 15;
				case 12:
					return 4;
				case 24:
					return 16;
				case 48:
					return 5;
				case 288:
					return 6;
				case 2016:
					return 7;
				case 8064:
					return 17;
				default:
					return 0;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(111)]
			public static Candle.Type find(string name)
			{
				// Names are the strings given in the static constructor, spaces included, so "1
				// MIN" finds T_1_MIN and "DAILY" finds T_DAILY.
				return (Candle.Type)(object)Enumerable.findByName(ikvm.@internal.ClassLiteral<Candle.Type>.Value, name);
			}

			/// <summary>
			/// Used by .NET serialization, since Type is marked Serializable; all state handling is
			/// passed to the base class.
			/// </summary>
			[HideFromJava]
			protected Type(SerializationInfo info, StreamingContext context)
				: base(info, context)
			{
			}
		}

		private int instrumentId;
		private Candle.Type type;
		private long startTimestamp;
		private double open;
		private double close;
		private double high;
		private double low;
		public const string CLSID = "$Id: Candle.java 91 2006-02-16 15:21:26Z devuser $";
		private const int TYPE_VERSION = 1;

		// Leaves every field at its default, with type null, so that restoreObject can fill them
		// in.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)127)]
		public Candle()
		{
		}

		[LineNumberTable(new byte[]
		{
			89,
			136,
			103,
			103,
			103,
			106,
			106,
			106,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Candle(int instrumentId, Candle.Type type, long startTimestamp, double open, double close, double high, double low)
		{
			// Values are stored as given, with no checks between them such as high against low.
			this.instrumentId = instrumentId;
			this.type = type;
			this.startTimestamp = startTimestamp;
			this.open = open;
			this.close = close;
			this.high = high;
			this.low = low;
		}

		// Returns version 1, the same value as TYPE_VERSION, for the layout that storeObject
		// writes.
		public virtual int getTypeVersion()
		{
			return 1;
		}

		[LineNumberTable(new byte[]
		{
			108,
			108,
			113,
			108,
			108,
			108,
			108,
			108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		public virtual void storeObject(StorableOutputStream @out)
		{
			// Writes int, int, long, then four doubles in the order open, close, high, low.
			// restoreObject reads in exactly this order, so a change to the order on one side
			// swaps values on the other. The interval is written as its own code, not as a legacy
			// id.
			@out.writeInt(this.instrumentId);
			@out.writeInt(this.type.code());
			@out.writeLong(this.startTimestamp);
			@out.writeDouble(this.open);
			@out.writeDouble(this.close);
			@out.writeDouble(this.high);
			@out.writeDouble(this.low);
		}

		[Throws(new string[] { "java.io.IOException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			118,
			108,
			113,
			108,
			109,
			109,
			109,
			109
		})]
		public virtual void restoreObject(StorableInputStream @in)
		{
			this.instrumentId = @in.readInt();
			// The code is turned back into the shared static instance, so the restored candle's
			// type can be compared with the Type constants.
			this.type = Candle.Type.find(@in.readInt());
			this.startTimestamp = @in.readLong();
			this.open = @in.readDouble();
			this.close = @in.readDouble();
			this.high = @in.readDouble();
			this.low = @in.readDouble();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			69,
			103,
			98,
			107,
			130,
			103,
			113,
			98,
			113,
			98,
			118,
			130
		})]
		public override bool equals(object o)
		{
			// Prices are never compared, so two bars with the same instrument, interval and start
			// time are equal even when their prices differ.
			if ((object)this == o)
			{
				return true;
			}
			if (!(o is Candle))
			{
				return false;
			}
			Candle candle = (Candle)o;
			if (this.instrumentId != candle.instrumentId)
			{
				return false;
			}
			if (this.startTimestamp != candle.startTimestamp)
			{
				return false;
			}
			return this.type.equals(candle.type);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			87,
			108,
			108,
			119
		})]
		public override int hashCode()
		{
			// Uses the same three fields as equals, so equal candles get equal hashes.
			int num = this.type.hashCode();
			num = 29 * num + this.instrumentId;
			// Folds the long timestamp into an int by XOR-ing its high 32 bits onto the low ones:
			// 0x1_0000_0005 gives 0x1_0000_0004, which the int cast turns into 4.
			return 29 * num + (int)(this.startTimestamp ^ (long)((ulong)this.startTimestamp >> 32));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			94,
			112,
			108,
			109,
			108,
			109,
			108,
			109,
			108,
			109,
			108,
			109,
			108,
			109,
			108,
			109,
			108
		})]
		public override string toString()
		{
			// 255 is only the starting capacity, and the buffer grows for longer text. The result
			// looks like "Candle [instrument_id = 7, type = ..., ..., low = 1.5];".
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(255);
			stringBuffer.append("Candle [instrument_id = ");
			stringBuffer.append(this.instrumentId);
			stringBuffer.append(", type = ");
			stringBuffer.append((object)this.type);
			stringBuffer.append(", start_timestamp = ");
			stringBuffer.append(this.startTimestamp);
			stringBuffer.append(", open = ");
			stringBuffer.append(this.open);
			stringBuffer.append(", close = ");
			stringBuffer.append(this.close);
			stringBuffer.append(", high = ");
			stringBuffer.append(this.high);
			stringBuffer.append(", low = ");
			stringBuffer.append(this.low);
			stringBuffer.append("];");
			return stringBuffer.toString();
		}

		public virtual Candle.Type getType()
		{
			return this.type;
		}

		public virtual double getClose()
		{
			return this.close;
		}

		public virtual double getHigh()
		{
			return this.high;
		}

		public virtual int getInstrumentId()
		{
			return this.instrumentId;
		}

		public virtual double getLow()
		{
			return this.low;
		}

		public virtual double getOpen()
		{
			return this.open;
		}

		public virtual long getStartTimestamp()
		{
			return this.startTimestamp;
		}
	}
}
