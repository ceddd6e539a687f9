/*
 * The bid and ask of an instrument at a time (milliseconds). The symbol does not travel: the client sets
 * it from its instrument cache (QuoteSymbolProcessor).
 */
using common.util.storable;

namespace solbenia.api
{
	public class Quote : java.lang.Object, Storable
	{
		private int instrumentId;

		private double bid;

		private double ask;

		private long time;

		private string symbol;

		public Quote()
		{
		}

		public Quote(int instrumentId, double bid, double ask, long time)
		{
			this.instrumentId = instrumentId;
			this.bid = bid;
			this.ask = ask;
			this.time = time;
		}

		public virtual int getInstrumentId()
		{
			return this.instrumentId;
		}

		public virtual double getBid()
		{
			return this.bid;
		}

		public virtual double getAsk()
		{
			return this.ask;
		}

		public virtual long getTime()
		{
			return this.time;
		}

		public virtual string getSymbol()
		{
			return this.symbol;
		}

		public virtual void setSymbol(string symbol)
		{
			this.symbol = symbol;
		}

		public virtual double getMidpoint()
		{
			return (this.bid + this.ask) / 2;
		}

		/// <summary>The price an open amount closes at: a long one sells at the bid, a short one buys at the ask.</summary>
		public virtual double getCloseQuote(long openAmount)
		{
			return openAmount >= 0 ? this.bid : this.ask;
		}

		public virtual void storeObject(StorableOutputStream @out)
		{
			@out.writeInt(this.instrumentId);
			@out.writeDouble(this.bid);
			@out.writeDouble(this.ask);
			@out.writeLong(this.time);
		}

		public virtual void restoreObject(StorableInputStream @in)
		{
			this.instrumentId = @in.readInt();
			this.bid = @in.readDouble();
			this.ask = @in.readDouble();
			this.time = @in.readLong();
		}

		public virtual int getTypeVersion()
		{
			return 1;
		}

		public override string toString()
		{
			return new java.lang.StringBuffer().append(this.symbol ?? ("#" + this.instrumentId)).append(" ").append(this.bid).append("/").append(this.ask).toString();
		}
	}
}
