/*
 * Holds an account's net holding in one instrument as two signed currency amounts, a stored margin
 * requirement and a value date. Floating profit and loss, traded price and a freshly computed
 * margin are derived from those amounts and from quotes passed in, while the instrument itself is
 * looked up from InstrumentCache by id on every call rather than kept. Storable serialization
 * writes and reads six fields in one fixed order, and equality and hashing use only the account
 * and instrument ids.
 */
using System;
using System.Runtime.CompilerServices;
using solbenia.api.impl;
using ikvm.@internal;
using common.util.storable;
using java.io;

namespace solbenia.api
{
	public class Position : java.lang.Object, Storable
	{
		public const System.String CLSID = "$Id: Position.java 131 2006-09-13 10:23:25Z jdoe $";
		public Position(int account_id, int instrument_id, double first_currency_amt, double second_currency_amt, double mrq, long valuedate)
		{
			this.account_id = account_id;
			this.instrument_id = instrument_id;
			this.first_currency_amt = (double) first_currency_amt;
			this.second_currency_amt = (double) second_currency_amt;
			this.mrq = (double) mrq;
			this.valuedate = valuedate;
		}
		
		public virtual int getInstrumentId()
		{
			return instrument_id;
		}

		/// <summary>
		/// Fetches from the shared cache each time, so the result follows whatever the cache holds
		/// at the call.
		/// </summary>
		public virtual Instrument2 getInstrument()
		{
			return InstrumentCache.getInstance().getInstrumentById(instrument_id);
		}

		public virtual double getAnotherCurrencyFloatingPL(double bid, double ask, double convert_rate)
		{
			return getFloatingPL((double) (bid), (double) (ask)) * (double) (convert_rate);
		}

		/// <summary>
		/// A short holding (negative first amount) is valued at the ask, a long one at the bid;
		/// e.g. first 100000, second -130000, bid 1.31 gives 131000 - 130000 = 1000, and first
		/// -100000, second 131000, ask 1.305 gives -130500 + 131000 = 500.
		/// </summary>
		public virtual double getFloatingPL(double bid, double ask)
		{
			double PL_mult = (first_currency_amt < 0)?(double) (ask):(double) (bid);
			return (first_currency_amt * PL_mult) + (second_currency_amt);
		}

		public virtual double getMarginRequirement()
		{
			return mrq;
		}
		
		/// <summary>
		/// Recomputes margin from the account's MRP percentage for this instrument and the current
		/// quote, ignoring the stored mrq.
		/// </summary>
		public virtual double getMarginRequirement(AccountDetails2 accountDetails, MarketState quotes)
		{
			Instrument2 instrument = getInstrument();

			double mrp = (double) accountDetails.getMrpForInstrument(instrument_id);
			Quote qq = quotes.getQuote(instrument_id);

			// present as percentage
			if (instrument.isForexCross() && System.Object.ReferenceEquals(instrument.getFirstCurrency(), accountDetails.getBaseCurrency()))
			{
				// Applies only when the first currency is the very same object as the account base
				// currency, since ReferenceEquals compares identity; then no quote or conversion
				// is needed.
				return mrp * System.Math.Abs(first_currency_amt) / 100.0f;
			}

			// E.g. first amount -100000 at midpoint 1.3 gives 130000; MRP 2 gives 2600 in the
			// second currency, then scaled by the account's conversion rate for it.
			double firstCurrencyUnits = (double) (qq.getMidpoint() * System.Math.Abs(first_currency_amt));
			double oneUnitOfSecondCurrency = (double) ((mrp * firstCurrencyUnits) / 100.0f);
			return oneUnitOfSecondCurrency * accountDetails.getConversionRate(instrument.getSecondCurrency(), quotes);
		}
		
		public virtual double getFirstCurrencyAmount()
		{
			return first_currency_amt;
		}
		
		public virtual double getSecondCurrencyAmount()
		{
			return second_currency_amt;
		}
		public Position()
		{
		}
		
		public virtual int getAccountId()
		{
			return account_id;
		}

		public virtual double getTradedPrice()
		{
			// Derives the price as -second/first, e.g. 100000 and -130000 give 1.3; a first amount
			// that rounds to zero returns 0 instead of dividing.
			return (java.lang.Math.round(getFirstCurrencyAmount()) != 0)? - getSecondCurrencyAmount() / getFirstCurrencyAmount():0;
		}
		
		public virtual long getValueDate()
		{
			return valuedate;
		}

		/// <summary>
		/// Scales the stored mrq, not the value computed from account details and quotes.
		/// </summary>
		public virtual double getAnotherCurrencyMarginRequirement(double convert_rate)
		{
			return getMarginRequirement() * (double) (convert_rate);
		}
		
		public virtual int getTypeVersion()
		{
			return TYPE_VERSION;
		}
		
		/// <summary>
		/// This order is the stored layout; restoreObject reads the same six fields in the same
		/// sequence.
		/// </summary>
		public virtual void  storeObject(StorableOutputStream @out)
		{
			@out.writeInt(account_id);
			@out.writeInt(instrument_id);
			@out.writeDouble(first_currency_amt);
			@out.writeDouble(second_currency_amt);
			@out.writeDouble(mrq);
			@out.writeLong(valuedate);
		}

		public virtual void  restoreObject(StorableInputStream @in)
		{
			account_id = @in.readInt();
			instrument_id = @in.readInt();
			first_currency_amt = (double) @in.readDouble();
			second_currency_amt = (double) @in.readDouble();
			mrq = (double) @in.readDouble();
			valuedate = @in.readLong();
		}
		
		/// <summary>
		/// Same 17/37 scheme as the other Storable types, over account and instrument ids only,
		/// matching equals.
		/// </summary>
		public override int hashCode()
		{
			int result = 17;
			result = 37 * result + account_id;
			result = 37 * result + instrument_id;
			return result;
		}

		public override bool equals(System.Object other)
		{
			if (other == (System.Object) this)
			{
				return true;
			}
			
			if (!(((System.Object) other) is Position))
			{
				return false;
			}
			
			Position p = (Position) other;
			return p.account_id == account_id && p.instrument_id == instrument_id;
		}

		public override System.String toString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer(128);
			buf.append("Position [account_id = ").append(account_id);
			buf.append(", instrument_id = ").append(instrument_id);
			buf.append(", first_currency_amt = ").append(first_currency_amt);
			buf.append(", second_currency_amt = ").append(second_currency_amt);
			buf.append("]");
			return buf.toString();
		}
		
		public const int TYPE_VERSION = 1;
        private int account_id;
        private int instrument_id;
		private double first_currency_amt;

		private double second_currency_amt;
		private double mrq;
        private long valuedate;
    }
}
