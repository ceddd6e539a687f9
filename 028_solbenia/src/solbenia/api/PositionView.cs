/*
 * Holds a snapshot of one position: account and instrument ids, the amount in the first currency,
 * the margin requirement, the value date, the floating profit or loss and the traded price. Values
 * are fixed by the full constructor or by restoreObject, and no setter changes them afterwards;
 * the empty constructor leaves zeros for restoreObject to fill. storeObject and restoreObject form
 * a fixed-layout record of two ints, two doubles, a long and two doubles, which must stay in the
 * same order on both sides.
 */
using System ;
using java.io;
using common.util.storable ;
using StringBuffer = java.lang.StringBuffer;

using StorableOutputStream = common.util.storable.StorableOutputStream;
using StorableInputStream = common.util.storable.StorableInputStream;

namespace solbenia.api
{
public class PositionView : java.lang.Object, Storable
{
    private int accountId;
    private int instrumentId;
    private double firstCurrencyAmt;
    private double marginRequirement;
    private long valuedate;
    private double floatPL;
    private double tradedPrice;

    public const string CLSID="$Id: PositionView.java 164 2007-01-30 12:55:04Z jsmith $";
    /// <summary>
    /// Reported by getTypeVersion for this type's stored form.
    /// </summary>
    public const int TYPE_VERSION = 1;

    public PositionView()
    {
    }

    public PositionView(int accountId, int instrumentId, double firstCurrencyAmt, double marginRequirement, long valuedate, double floatPL, double tradedPrice)
    {
        this.accountId = accountId;
        this.instrumentId = instrumentId;
        this.firstCurrencyAmt = firstCurrencyAmt;
        this.marginRequirement = marginRequirement;
        this.valuedate = valuedate;
        this.floatPL = floatPL;
        this.tradedPrice = tradedPrice;
    }

    public virtual int getAccountId()
    {
        return accountId;
    }

    public virtual int getInstrumentId()
    {
        return instrumentId;
    }

    public virtual double getFirstCurrencyAmt()
    {
        return firstCurrencyAmt;
    }

    public virtual double getMarginRequirement()
    {
        return marginRequirement;
    }
    public virtual long getValuedate()
    {
        return valuedate;
    }

    public virtual double getFloatPL()
    {
        return floatPL;
    }

    public virtual double getTradedPrice()
    {
        return tradedPrice;
    }

    public  virtual int getTypeVersion() {
        return TYPE_VERSION;
    }

    /// <summary>
    /// Writes every field as a fixed-type primitive in declaration order; no header or version
    /// number is written here.
    /// </summary>
    public virtual void storeObject(StorableOutputStream @out)
    {
        @out.writeInt(accountId);
        @out.writeInt(instrumentId);
        @out.writeDouble(firstCurrencyAmt);
        @out.writeDouble(marginRequirement);
        @out.writeLong(valuedate);
        @out.writeDouble(floatPL);
        @out.writeDouble(tradedPrice);
    }

    /// <summary>
    /// Must mirror storeObject one call for one call; a swapped pair such as firstCurrencyAmt and
    /// marginRequirement would still read without error, but each value would land in the other
    /// field.
    /// </summary>
    public virtual void restoreObject(StorableInputStream @in)
    {
        accountId = @in.readInt();
        instrumentId = @in.readInt();
        firstCurrencyAmt = @in.readDouble();
        marginRequirement = @in.readDouble();
        valuedate = @in.readLong();
        floatPL = @in.readDouble();
        tradedPrice = @in.readDouble();
    }

    /// <summary>
    /// Lists every field in declaration order, e.g. PositionView{accountId=1, instrumentId=2,
    /// firstCurrencyAmt=..., ...}.
    /// </summary>
    public override string toString()
    {
        return new StringBuffer().append("PositionView{")
                .append("accountId=").append(accountId)
                .append(", instrumentId=").append(instrumentId)
                .append(", firstCurrencyAmt=").append(firstCurrencyAmt)
                .append(", marginRequirement=").append(marginRequirement)
                .append(", valuedate=").append(valuedate)
                .append(", floatPL=").append(floatPL)
                .append(", tradedPrice=").append(tradedPrice)
                .append('}').toString();
    }
}
}
