/*
 * Carries one instrument's open, high, low and close prices with a long timestamp, and writes or
 * reads them through Storable streams. Values come either from the full constructor or from
 * restoreObject on an instance made with the empty constructor. The getters only return them. The
 * constructor takes any values without checks, so the prices are stored exactly as given.
 */
using common.util.storable;
using IKVM.Attributes;
using System.IO;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace solbenia.api
{
	[Implements(new string[]
	{
		"common.util.storable.Storable"
	})]
	public class Fundamental : global::java.lang.Object, Storable
	{
		private int instrumentId;
		private double openPrice;
		private double highPrice;
		private double lowPrice;
		private double closePrice;
		private long timestamp;
		public const string CLSID = "$Id: Fundamental.java 196 2007-02-13 10:26:44Z jdoe $";
		private const int TYPE_VERSION = 1;

		// Zero-filled instance, meant to be filled by restoreObject.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 174, 102
		})]
		public Fundamental() : base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 188, 136, 103, 105, 105, 106, 106,
			104
		})]
		public Fundamental(int instrumentId, double openPrice, double highPrice, double lowPrice, double closePrice, long timestamp) : base()
		{
			this.instrumentId = instrumentId;
			this.openPrice = openPrice;
			this.highPrice = highPrice;
			this.lowPrice = lowPrice;
			this.closePrice = closePrice;
			this.timestamp = timestamp;
		}

		public virtual int getInstrumentId()
		{
			return instrumentId;
		}

		public virtual double getOpenPrice()
		{
			return openPrice;
		}

		public virtual double getHighPrice()
		{
			return highPrice;
		}

		public virtual double getLowPrice()
		{
			return lowPrice;
		}

		public virtual double getClosePrice()
		{
			return closePrice;
		}

		public virtual long getTimestamp()
		{
			return timestamp;
		}

		// Version 1 describes the sequence of one int, four doubles and one long written by
		// storeObject.
		public virtual int getTypeVersion()
		{
			return 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			57, 108, 108, 108, 108, 108, 108
		})]
		[ThrowsAttribute(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void storeObject(StorableOutputStream @out)
		{
			// Wire order is int, four doubles, long. restoreObject must read the same sequence, or
			// every later field is misread.
			@out.writeInt(instrumentId);
			@out.writeDouble(openPrice);
			@out.writeDouble(highPrice);
			@out.writeDouble(lowPrice);
			@out.writeDouble(closePrice);
			@out.writeLong(timestamp);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			66, 108, 109, 109, 109, 109, 108
		})]
		public virtual void restoreObject(StorableInputStream @in)
		{
			// Assigns each field as it reads it, so a failing read leaves the object partly
			// updated.
			instrumentId = @in.readInt();
			openPrice = @in.readDouble();
			highPrice = @in.readDouble();
			lowPrice = @in.readDouble();
			closePrice = @in.readDouble();
			timestamp = @in.readLong();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(125)]
		public override string toString()
		{
			// Example: Fundamental{instrumentId=3, openPrice=1.2, highPrice=1.25, lowPrice=1.19,
			// closePrice=1.22, timestamp=1000}.
			return new global::java.lang.StringBuffer(512).append("Fundamental{instrumentId=").append(instrumentId).append(", openPrice=").append(openPrice).append(", highPrice=").append(highPrice).append(", lowPrice=").append(lowPrice).append(", closePrice=").append(closePrice).append(", timestamp=").append(timestamp).append('}').toString();
		}
	}
}
