/*
 * A tradable instrument: id, symbol ("EUR/USD" for a currency pair), price scale (decimals) and its two
 * currencies. The nested enumerations classify it; Instrument2 adds them to the stored fields.
 */
using System;
using System.Runtime.Serialization;
using com.velvator.enum11;
using common.util.storable;

namespace solbenia.api
{
	/// <summary>
	/// Two instruments are equal when their ids match, whatever their symbols, and hashCode is the
	/// id, so hashed collections key on the id alone.
	/// </summary>
	public class Instrument : java.lang.Object, Storable
	{
		/// <summary>
		/// Each nested enumeration pairs a code with a name; find looks a code up with findByCode
		/// among that type's instances.
		/// </summary>
		[Serializable]
		public sealed class Type : Enumerable
		{
			public static readonly Type FX = new Type(0, "FX");
			public static readonly Type CFD = new Type(1, "CFD");
			public static readonly Type SB = new Type(2, "SB");

			private Type(int code, string name) : base(code, name) { }

			private Type(SerializationInfo info, StreamingContext context) : base(info, context) { }

			public static Type find(int code)
			{
				return (Type)findByCode(ikvm.@internal.ClassLiteral<Type>.Value, code);
			}
		}

		/// <summary>
		/// Codes 0 to 3, with the same code-and-name pattern and find lookup as Type.
		/// </summary>
		[Serializable]
		public sealed class SubType : Enumerable
		{
			public static readonly SubType FX = new SubType(0, "FX");
			public static readonly SubType INDEX = new SubType(1, "INDEX");
			public static readonly SubType COMMODITY = new SubType(2, "COMMODITY");
			public static readonly SubType STOCK = new SubType(3, "STOCK");

			private SubType(int code, string name) : base(code, name) { }

			private SubType(SerializationInfo info, StreamingContext context) : base(info, context) { }

			public static SubType find(int code)
			{
				return (SubType)findByCode(ikvm.@internal.ClassLiteral<SubType>.Value, code);
			}
		}

		[Serializable]
		public sealed class ValuedateType : Enumerable
		{
			public static readonly ValuedateType SPOT = new ValuedateType(0, "SPOT");
			public static readonly ValuedateType FIXED = new ValuedateType(1, "FIXED");

			private ValuedateType(int code, string name) : base(code, name) { }

			private ValuedateType(SerializationInfo info, StreamingContext context) : base(info, context) { }

			public static ValuedateType find(int code)
			{
				return (ValuedateType)findByCode(ikvm.@internal.ClassLiteral<ValuedateType>.Value, code);
			}
		}

		[Serializable]
		public sealed class CommissionType : Enumerable
		{
			public static readonly CommissionType SPREAD = new CommissionType(0, "SPREAD");
			public static readonly CommissionType FEE = new CommissionType(1, "FEE");

			private CommissionType(int code, string name) : base(code, name) { }

			private CommissionType(SerializationInfo info, StreamingContext context) : base(info, context) { }

			public static CommissionType find(int code)
			{
				return (CommissionType)findByCode(ikvm.@internal.ClassLiteral<CommissionType>.Value, code);
			}
		}

		/// <summary>
		/// Fields are protected internal so subclasses can fill and store them.
		/// </summary>
		protected internal int instrumentId;

		protected internal string symbol;

		protected internal int scale;

		protected internal Currency firstCurrency;

		protected internal Currency secondCurrency;

		public Instrument()
		{
		}

		/// <summary>
		/// Takes currency codes, not Currency objects, and resolves them through Currency.find,
		/// whose listed currencies use codes 1 to 8.
		/// </summary>
		public Instrument(int instrumentId, string symbol, int scale, int firstCurrencyId, int secondCurrencyId)
		{
			this.instrumentId = instrumentId;
			this.symbol = symbol;
			this.scale = scale;
			this.firstCurrency = Currency.find(firstCurrencyId);
			this.secondCurrency = Currency.find(secondCurrencyId);
		}

		public static string composeSymbol(Currency first, Currency second)
		{
			// Joins the two currency names with a slash, the form getFXInstrumentBySymbol in
			// InstrumentCache compares against.
			return first.name() + "/" + second.name();
		}

		public virtual int getInstrumentId()
		{
			return this.instrumentId;
		}

		public virtual string getSymbol()
		{
			return this.symbol;
		}

		public virtual int getScale()
		{
			return this.scale;
		}

		public virtual Currency getFirstCurrency()
		{
			return this.firstCurrency;
		}

		public virtual Currency getSecondCurrency()
		{
			return this.secondCurrency;
		}

		public virtual void storeObject(StorableOutputStream @out)
		{
			// Stored order: id, symbol as a full object so null is allowed, scale, then each
			// currency as its bare int code; both currencies must be set, as code() is called on
			// them.
			@out.writeInt(this.instrumentId);
			@out.writeObject(this.symbol);
			@out.writeInt(this.scale);
			@out.writeInt(this.firstCurrency.code());
			@out.writeInt(this.secondCurrency.code());
		}

		public virtual void restoreObject(StorableInputStream @in)
		{
			this.instrumentId = @in.readInt();
			this.symbol = (string)@in.readObject();
			this.scale = @in.readInt();
			this.firstCurrency = Currency.find(@in.readInt());
			this.secondCurrency = Currency.find(@in.readInt());
		}

		public virtual int getTypeVersion()
		{
			return 1;
		}

		public override bool equals(object o)
		{
			// Any Instrument, subclasses included, equals this one when the ids match; null or a
			// non-Instrument gives false.
			return o is Instrument i && i.instrumentId == this.instrumentId;
		}

		public override int hashCode()
		{
			return this.instrumentId;
		}

		public override string toString()
		{
			// The symbol, which is null for an instance made by the no-argument constructor and
			// never restored.
			return this.symbol;
		}
	}
}
