/*
 * Extends a spot order with a second price, a trailing-stop distance in pips, a client order id
 * and a guaranteed flag, and adds all four to its text form and to its stored stream. Storage is
 * layered. storeObject first lets SpotOrder, and through it Order, write their fields, then
 * appends the four extra values. restoreObject reads them back in the same sequence, so the two
 * methods must change together.
 */
using System ;
using java.io;
using StringBuffer = java.lang.StringBuffer;

using StorableOutputStream = common.util.storable.StorableOutputStream;
using StorableInputStream = common.util.storable.StorableInputStream;

namespace solbenia.api
{
public class Order2 : SpotOrder
{
    public const string CLSID = "";
    public const int TYPE_VERSION = 1;

    private double flPrice;
    private int trailingStopPipsDelta;
    private string clientOrderId;
    /// <summary>
    /// Backs isGuaranteed; the constructor's isGuaranteed argument is kept here.
    /// </summary>
    private bool nm;

    /// <summary>
    /// Leaves every field at its default, with clientOrderId null, so that restoreObject can fill
    /// them from a stream.
    /// </summary>
    public Order2()
    {
    }

    /// <summary>
    /// rqPrice goes to the base as the order price, while flPrice is kept only in this class; all
    /// arguments except the last four and flPrice are passed on to SpotOrder.
    /// </summary>
    public Order2(long orderId
            , Operation operation
            , int accountId
            , State state
            , Type type
            , int instrumentId
            , long volume
            , double rqPrice
            , double flPrice
            , long ocoOrderId
            , long parentOrderId
            , CloseOf closeOf
            , long dateIssued
            , long dateCompleted
            , long valuedate
            , int trailingStopPipsDelta
            , string clientOrderId
            , bool isGuaranteed)
            :base (orderId, operation , accountId
            , state
            , type
            , instrumentId
            , volume
            , rqPrice
            , ocoOrderId
            , parentOrderId
            , closeOf
            , dateIssued
            , dateCompleted
            , valuedate
            )
    {
        this.flPrice = flPrice;
        this.trailingStopPipsDelta = trailingStopPipsDelta;
        this.clientOrderId = clientOrderId;
        this.nm = isGuaranteed;
    }

    public virtual double getFlPrice()
    {
        return flPrice;
    }

    public virtual int getTrailingStopPipsDelta()
    {
        return trailingStopPipsDelta;
    }

    public virtual string getClientOrderId()
    {
        return clientOrderId;
    }

    public virtual bool isGuaranteed()
    {
        return nm;
    }

    /// <summary>
    /// Wraps the SpotOrder text inside Order2{...}, so the result reads as Order2{SpotOrder [...],
    /// trailingStopPipsDelta=..., clientOrderId='...', isGuaranteed=..., flPrice=...}.
    /// </summary>
    public override string toString()
    {
        return new StringBuffer().append("Order2{")
                .append(base.toString())
                .append(", trailingStopPipsDelta=").append(trailingStopPipsDelta)
                .append(", clientOrderId='").append(clientOrderId).append('\'')
                .append(", isGuaranteed=").append(nm)
                .append(", flPrice=").append(flPrice)
                .append('}').toString();
    }

    public override void storeObject(StorableOutputStream @out)
    {

        base.storeObject(@out);
        @out.writeInt( trailingStopPipsDelta);
        // The string goes through writeObject rather than a primitive writer, and restoreObject
        // casts whatever readObject returns back to string.
        @out.writeObject(clientOrderId);
        @out.writeBoolean( nm);
        @out.writeDouble(flPrice);
    }

    public override void restoreObject(StorableInputStream @in)
    {
        base.restoreObject( @in);
        // Reads in the order storeObject wrote: int, object, boolean, double; reordering either
        // side would misread every value from the change onward.
        trailingStopPipsDelta = @in.readInt();
        clientOrderId = (string) @in.readObject();
        nm = @in.readBoolean();
        flPrice = @in.readDouble();
    }
}
}
