/*
 * Represents one open ticket: a signed open amount in an instrument, its open price, an optional
 * GStopPrice and several ids, serializable through Storable. getFloatPL and getMarginReqAmt price
 * the ticket against the current quote from a MarketState, then turn the result into the account
 * base currency through getMultiplierToAccountBaseCurrency, which combines an account conversion
 * rate with the instrument's market multiplier. When a GStopPrice is set, margin is capped by the
 * loss that stop protects. Equality and hashing use only ticketId.
 */
using System;
using System.Runtime.CompilerServices;
using solbenia.api.impl;
using ikvm.@internal;
using common.util.storable;
using java.io;

namespace solbenia.api
{
	public class Ticket : java.lang.Object, Storable
	{
		public const System.String CLSID = "$Id: Ticket.java 332 2009-03-17 15:54:39Z rroe $";
		
		public const int NO_CUSTOM_TICKET_MATCH = 0;
		
		public const int TEMP_TICKET_ID = 0;
		/// <summary>
		/// Equals openAmount * (closeQuote - price) times the base-currency multiplier; the signed
		/// amount is passed to getCloseQuote to pick the closing side. E.g. 10000 opened at 1.30
		/// closing at 1.31 gives 100 before the multiplier.
		/// </summary>
		public virtual double getFloatPL(AccountDetails3 account, MarketState quotes)
		{
			Quote quote = quotes.getQuote(instrumentId);
			
			return (openAmount * quote.getCloseQuote(getOpenAmount()) - price * openAmount) * getMultiplierToAccountBaseCurrency(quotes, getInstrument(), account);
		}
		
		/// <summary>
		/// Margin is the close quote times the unsigned amount times the account's MRP percentage,
		/// capped by the protected loss; e.g. close 1.3, amount 10000, MRP 2 gives 260, and a
		/// protected loss of 150 lowers it to 150.
		/// </summary>
		public virtual double getMarginReqAmt(AccountDetails3 accountDetails, MarketState quotes)
		{
			Quote quote = quotes.getQuote(instrumentId);
			
			double protectedMaxLoss;
			if (isProtectedWithGStop())
			{
				protectedMaxLoss = (double) getProtectedMaxLoss(quote.getCloseQuote(getOpenAmount()));
			}
			else
			{
				// With no stop, MaxValue makes the Min below always keep the rate-based margin.
				protectedMaxLoss = double.MaxValue;
			}
			
			double marg_based_on_close_rate = (double) (quote.getCloseQuote(getOpenAmount()) * getUnsignedOpenAmount() * accountDetails.getMRPProfile().getMRP(instrumentId) / 100.0f);
			double marg = (double) (System.Math.Min(marg_based_on_close_rate, protectedMaxLoss));
			return getMultiplierToAccountBaseCurrency(quotes, getInstrument(), accountDetails) * marg;
		}
		
		public virtual long getOpenAmount()
		{
			return openAmount;
		}

		public virtual Instrument2 getInstrument()
		{
			return InstrumentCache.getInstance().getInstrumentById(instrumentId);
		}

		/// <summary>
		/// SB-type instruments skip the account conversion and use 1; any other type converts from
		/// its second currency. Both are then scaled by the instrument's market multiplier.
		/// </summary>
		public static double getMultiplierToAccountBaseCurrency(MarketState quotes, Instrument2 instrument, AccountDetails3 account)
		{
			double accountCurrencyToInstrumentSecondCcy = (instrument.getType() != Instrument.Type.SB)?(double) account.getConversionRate(instrument.getSecondCurrency(), quotes):1;
			
			return accountCurrencyToInstrumentSecondCcy * instrument.getMarketMultiplierInInstrumentAtomicMoney();
		}
		
		/// <summary>
		/// A GStopPrice of exactly 0 means no stop is set.
		/// </summary>
		private bool isProtectedWithGStop()
		{
			return (getGStopPrice() != 0);
		}
		
		/// <summary>
		/// Takes the less favourable of close quote and open price (lower for a long, higher for a
		/// short) and measures the distance to the stop. E.g. long 10000 at 1.30, close 1.32, stop
		/// 1.28 gives 0.02*10000 = 200; short -10000 at 1.30, close 1.29, stop 1.33 gives 300. A
		/// stop on the profitable side yields a negative loss, clamped to 0.
		/// </summary>
		public virtual double getProtectedMaxLoss(double closeQuote)
		{
			double worse_price;
			if (getOpenAmount() > 0)
			{
				worse_price = (double) (System.Math.Min(closeQuote, getPrice()));
			}
			else
			{
				worse_price = (double) (System.Math.Max(closeQuote, getPrice()));
			}
			double loss = (double) ((worse_price - getGStopPrice()) * getOpenAmount());
			return (loss < 0f)?0:loss;
		}
		
		public virtual long getUnsignedOpenAmount()
		{
			return java.lang.Math.abs(openAmount);
		}
		
		public virtual double getPrice()
		{
			return price;
		}
		
		public virtual double getGStopPrice()
		{
			return GStopPrice;
		}
		/// <summary>
		/// Leaves every field at zero until restoreObject fills it.
		/// </summary>
		public Ticket()
		{
		}

		public Ticket(int ticketId, int accountId, int instrumentId, long orderId, long openAmount, double price, long swapValuedate, double GStopPrice, long version)
		{
			this.ticketId = ticketId;
			this.accountId = accountId;
			this.instrumentId = instrumentId;
			this.orderId = orderId;
			this.openAmount = openAmount;
			this.price = (double) price;
			this.swapValuedate = swapValuedate;
			this.GStopPrice = (double) GStopPrice;
			this.version = version;
		}
		
		public virtual int getTicketId()
		{
			return ticketId;
		}
		
		public virtual int getAccountId()
		{
			return accountId;
		}
		
		public virtual int getInstrumentId()
		{
			return instrumentId;
		}
		
		public virtual long getOrderId()
		{
			return orderId;
		}
		
		public virtual long getSwapValuedate()
		{
			return swapValuedate;
		}
		
		public virtual long getVersion()
		{
			return version;
		}
		
		public virtual int getTypeVersion()
		{
			return TYPE_VERSION;
		}
		
		/// <summary>
		/// Nine fields in a fixed order that restoreObject must mirror exactly.
		/// </summary>
		public virtual void  storeObject(StorableOutputStream @out)
		{
			@out.writeInt(ticketId);
			@out.writeInt(accountId);
			@out.writeInt(instrumentId);
			@out.writeLong(orderId);
			@out.writeLong(openAmount);
			@out.writeDouble(price);
			@out.writeLong(swapValuedate);
			@out.writeDouble(GStopPrice);
			@out.writeLong(version);
		}

		public virtual void  restoreObject(StorableInputStream @in)
		{
			ticketId = @in.readInt();
			accountId = @in.readInt();
			instrumentId = @in.readInt();
			orderId = @in.readLong();
			openAmount = @in.readLong();
			price = (double) @in.readDouble();
			swapValuedate = @in.readLong();
			GStopPrice = (double) @in.readDouble();
			version = @in.readLong();
		}
		
		/// <summary>
		/// Uses the ticket id alone, consistent with equals comparing only ticketId.
		/// </summary>
		public override int hashCode()
		{
			return ticketId;
		}

		public override bool equals(System.Object other)
		{
			if (other == (System.Object) this)
			{
				return true;
			}
			
			if (!(((System.Object) other) is Ticket))
			{
				return false;
			}
			
			Ticket t = (Ticket) other;
			return t.ticketId == ticketId;
		}

		public override System.String toString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer(256);
			buf.append("Ticket [ticketId = ").append(ticketId);
			buf.append(", accountId = ").append(accountId);
			buf.append(", instrumentId = ").append(instrumentId);
			buf.append(", orderId = ").append(orderId);
			buf.append(", openAmount = ").append(openAmount);
			buf.append(", price = ").append(price);
			buf.append(", swapValuedate = ").append(swapValuedate);
			buf.append(", GStopPrice = ").append(GStopPrice);
			buf.append(", version = ").append(version);
			buf.append("]");
			return buf.toString();
		}
		
		public const int TYPE_VERSION = 1;
        private int ticketId;
        private int accountId;
        private int instrumentId;
        private long orderId;
		private long openAmount;

		private double price;
		private long swapValuedate;
		private double GStopPrice;
		private long version;
    }
}
