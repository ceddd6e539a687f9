/*
 * Storable key for one profile property of one instrument, made of a property id and an instrument
 * id. Two keys are equal when both ids match and their runtime classes are identical, and hashCode
 * uses the same two fields, so equal keys hash alike. The stored form is the two ints in a fixed
 * order.
 */
using System;
using cons=IKVM.Attributes.ConstantAttribute;
using modifier=IKVM.Attributes.Modifiers;
using signature=IKVM.Attributes.SignatureAttribute;

namespace solbenia.api.profile {
public class PropertyKey : java.lang.Object, common.util.storable.Storable {
    private int propertyId;
    private int instrumentId;

    public const int TYPE_VERSION = 1;

    public PropertyKey(int propertyId, int instrumentId) {
        this.propertyId = propertyId;
        this.instrumentId = instrumentId;
    }

    public virtual int getPropertyId() {
        return propertyId;
    }

    /// <summary>
    /// The no-arg constructor leaves both ids at zero until restoreObject fills them.
    /// </summary>
    public PropertyKey() {
    }

    public virtual int getInstrumentId() {
        return instrumentId;
    }

    public override bool equals(object o) {
        if ((object)this == o) return true;
        if (o == null || GetType() != o.GetType()) return false;

        PropertyKey that = (PropertyKey) o;
        if (instrumentId != that.instrumentId) return false;
        if (propertyId != that.propertyId) return false;

        return true;
    }

    public override int hashCode() {
        int result = propertyId;
        // For example, propertyId 2 and instrumentId 5 give 29*2+5 = 63.
        result = 29 * result + instrumentId;
        return result;
    }
    public virtual int getTypeVersion() {
        return TYPE_VERSION;
    }
    /// <summary>
    /// restoreObject reads the two ints back in this same order, property id first.
    /// </summary>
    public virtual void storeObject(common.util.storable.StorableOutputStream @out) {
        @out.writeInt(propertyId);
        @out.writeInt(instrumentId);
    }
    public virtual void restoreObject(common.util.storable.StorableInputStream @in) {
        propertyId = @in.readInt();
        instrumentId = @in.readInt();
    }
}
}
