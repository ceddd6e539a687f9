/*
 * Adds to the base Order the links and settlement data of a spot order: an OCO partner id, a
 * parent order id, the close-of kind and a value date. Construction hands the common order fields
 * to Order and keeps these four here. Persistence lets Order write first, then appends the four
 * values, and reading follows the same sequence. A subclass such as Order2 therefore appends its
 * own fields after this layout.
 */
using System ;
using java.io;
using StringBuffer = java.lang.StringBuffer;

using StorableOutputStream = common.util.storable.StorableOutputStream;
using StorableInputStream = common.util.storable.StorableInputStream;

namespace solbenia.api
{
public class SpotOrder:Order
{
    private long ocoOrderId;
    private long parentOrderId;
    /// <summary>
    /// Stored by its numeric code and rebuilt with CloseOf.find, so it is never written as an
    /// object.
    /// </summary>
    private Order.CloseOf closeOf;
    private long valuedate;

    public const string CLSID = "$Id: SpotOrder.java 92 2006-02-21 11:34:13Z jsmith $";
    public const int TYPE_VERSION = 1;

    /// <summary>
    /// Leaves closeOf null. It must be set by restoreObject or the full constructor before
    /// storeObject runs, because storeObject calls closeOf.code().
    /// </summary>
    public SpotOrder()
    {
    }

    /// <summary>
    /// price, dateIssued and dateCompleted go to Order along with the identity fields; ocoOrderId,
    /// parentOrderId, closeOf and valuedate stay here.
    /// </summary>
    public SpotOrder(long orderId
            , Operation operation
            , int accountId
            , State state
            , Type type
            , int instrumentId
            , long volume
            , double price
            , long ocoOrderId
            , long parentOrderId
            , CloseOf closeOf
            , long dateIssued
            , long dateCompleted
            , long valuedate
            ):base (orderId, operation , accountId, state, type, instrumentId, volume, price, dateIssued, dateCompleted)
    {
        this.ocoOrderId = ocoOrderId;
        this.parentOrderId = parentOrderId;
        this.closeOf = closeOf;

        this.valuedate = valuedate;
    }

    public virtual long getOcoId()
    {
        return ocoOrderId;
    }

    public virtual long getParentId()
    {
        return parentOrderId;
    }

    public virtual CloseOf getCloseOf() {
        return  closeOf;
    }

    public virtual long getValueDate()
    {
        return valuedate;
    }

    public override string toString()
    {
        // 256 is only a starting capacity; the buffer grows if the text is longer.
        StringBuffer sb = new StringBuffer(256);

        sb.append("SpotOrder [orderId = ").append(getOrderId());
        // The cast makes append take its object overload, so the value is printed through its
        // string form.
        sb.append(", operation = ").append((object)getOperation());
        sb.append(", account = ").append(getAccountId());
        sb.append(", instrument = ").append(getInstrumentId());
        sb.append(", type = ").append((object)getType());
        sb.append(", state = ").append((object)getState());
        sb.append(", volume = ").append(getVolume());
        sb.append(", price = ").append(getPrice());

        // The remaining fields are built in a second buffer and appended as one string, which
        // closes the bracket opened by "SpotOrder [".
        sb.append(new StringBuffer()
            .append(", ocoOrderId=").append(ocoOrderId)
            .append(", parentOrderId=").append(parentOrderId)
            .append(", closeOf=").append((object)closeOf)
            .append(", valuedate=").append(valuedate)
            .append("]").toString());

        return sb.toString();
    }

    public override int getTypeVersion()
    {
          return TYPE_VERSION;
    }


    public override void storeObject(StorableOutputStream @out)
    {
        base.storeObject(@out);
        @out.writeLong(ocoOrderId);
        @out.writeLong(parentOrderId);
        // Writes the int code rather than the object; restoreObject turns it back into a CloseOf
        // with CloseOf.find.
        @out.writeInt(closeOf.code());
        @out.writeLong(valuedate);
    }

    public override void restoreObject(StorableInputStream @in)
    {
        // Reads after Order's fields, in the order storeObject wrote them: long, long, int, long.
        base.restoreObject(@in);
        ocoOrderId = @in.readLong();
        parentOrderId = @in.readLong();
        closeOf = CloseOf.find(@in.readInt());
        valuedate = @in.readLong();
    }
}
}
