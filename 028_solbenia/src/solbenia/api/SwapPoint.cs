/*
 * Carries a short rate and a long rate for one instrument together with a timestamp. The full
 * constructor or restoreObject sets the four fields, and the getters only read them. storeObject
 * writes an int, two doubles and a long in that order, and restoreObject reads the same sequence
 * back.
 */
using System ;
using java.io;
using common.util.storable ;
using StringBuffer = java.lang.StringBuffer;

using StorableOutputStream = common.util.storable.StorableOutputStream;
using StorableInputStream = common.util.storable.StorableInputStream;

namespace solbenia.api
{
public class SwapPoint : java.lang.Object, Storable
{
    public const string CLSID="$Id: SwapPoint.java 206 2007-05-11 14:16:46Z jsmith $";
    /// <summary>
    /// Private, so callers see the version only through getTypeVersion.
    /// </summary>
    private const int TYPE_VERSION = 1;


    private int instrumentId;
    private double shortRate;
    private double longRate;
    private long    timestamp;

    public SwapPoint()
    {
    }

    public SwapPoint(int instrumentId, double shortRate, double longRate, long timestamp)
    {
        this.instrumentId = instrumentId;
        this.shortRate = shortRate;
        this.longRate = longRate;
        this.timestamp = timestamp;
    }

    public virtual int getInstrumentId()
    {
        return instrumentId;
    }

    public virtual double getShortRate()
    {
        return shortRate;
    }

    public virtual double getLongRate()
    {
        return longRate;
    }

    public virtual long getTimestamp()
    {
        return timestamp;
    }

    public override string toString()
    {
        return new StringBuffer().append("SwapPoint{")
                .append("instrumentId=").append(instrumentId)
                .append(", shortRate=").append(shortRate)
                .append(", longRate=").append(longRate)
                .append(", timestamp=").append(timestamp)
                .append('}').toString();
    }

    public virtual int getTypeVersion()
    {
        return TYPE_VERSION;
    }

    /// <summary>
    /// No inherited state is written; the record consists of just these four values.
    /// </summary>
    public virtual void storeObject(StorableOutputStream @out)
    {
        @out.writeInt(instrumentId);
        @out.writeDouble(shortRate);
        @out.writeDouble(longRate);
        @out.writeLong(timestamp);
    }

    /// <summary>
    /// A swapped shortRate and longRate would read without error but exchange the two rates, since
    /// both are doubles.
    /// </summary>
    public virtual void restoreObject(StorableInputStream @in)
    {
        instrumentId = @in.readInt();
        shortRate = @in.readDouble();
        longRate = @in.readDouble();
        timestamp = @in.readLong();

    }
}
}
