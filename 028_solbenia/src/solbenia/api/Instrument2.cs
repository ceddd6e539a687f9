/*
 * Describes a tradable instrument by adding names, type and subtype, a profit/loss multiplier,
 * value date settings, guaranteed-stop options, a commission type and a version to the id, symbol,
 * scale and currency ids kept by the base Instrument. Objects are filled either by the full
 * constructor or by the no-argument constructor followed by restoreObject. restoreObject can only
 * read what storeObject wrote, because both walk the same fixed field order after the base fields.
 * getMarketMultiplierInInstrumentAtomicMoney combines the type-dependent pl multiplier with the
 * atomic money multiplier, while most other getters return stored fields unchanged.
 */
namespace solbenia.api {
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;


    public class Instrument2 : Instrument {
        private string name;
        
        private string description;
        
        private Instrument.Type type;
        
        private Instrument.SubType subType;
        
        /// <summary>
        /// Raw multiplier as given. getPlMultiplier ignores it for FX, and storeObject keeps it
        /// only at float precision.
        /// </summary>
        private double plMultiplier;
        
        private int displayMultiplier;
        
        private int underlyingId;
        
        private long valuedate;
        
        private Instrument.ValuedateType valuedateType;
        
        private bool allowGStop;
        
        private int minGstopPips;
        
        private Instrument.CommissionType commissionType;
        
        /// <summary>
        /// Written last by storeObject and read last by restoreObject.
        /// </summary>
        private long version;
        /// <summary>
        /// Constant that identifies a this version of a class type.
        /// </summary>
        public const string CLSID = "$Id: Instrument2.java 332 2009-03-17 15:54:39Z jdoe $";
        /// <summary>
        /// Represents the version of a class type.
        /// </summary>
        public const int TYPE_VERSION = 1;
        
        public virtual Instrument.Type getType() {
            return type;
        }
        
        [LineNumberTable(new byte[]{70, 112, 102})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double getPlMultiplier() {
            // FX instruments always yield 1, whatever plMultiplier holds, so a stored value for FX
            // has no effect on money calculations.
            if (type == Instrument.Type.FX) {
                return 1f;
            }
            return plMultiplier;
        }
        
        [LineNumberTable(205)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double getAtomicMoneyMultiplier() {
            // SB instruments count money in hundredths and get 0.01. Every other type gets 1.
            return getType() != Instrument.Type.SB ? 1f : 0.01;
        }
        
        public virtual Instrument.SubType getSubType() {
            return subType;
        }
        
        [LineNumberTable(new byte[]{160, 146, 100})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int convertPlMultiplierToInt(double a) {
            // Narrowing to float drops precision before taking the bits. A multiplier of 0.1 comes
            // back from restoreObject as about 0.10000000149, while whole numbers such as 10
            // survive exactly.
            float b = (float) a;
            return java.lang.Float.floatToIntBits(b);
        }
        
        [LineNumberTable(256)]
        private double convertIntToPlMultiplier(int a) {
            // Reverses convertPlMultiplierToInt by reading the 32 bits as a float, which is then
            // widened to double.
            return java.lang.Float.intBitsToFloat(a);
        }
        
        /// <summary>
        /// Leaves this class's fields at their defaults (null, zero, false) until restoreObject
        /// fills them.
        /// </summary>
        [LineNumberTable(42)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Instrument2() {}
        
        /// <summary>
        /// The base receives scale before the two currency ids, an order that differs from this
        /// parameter list. Callers must still pass arguments in the order shown here.
        /// </summary>
        [LineNumberTable(new byte[]{159, 121, 131, 112, 103, 104, 104, 104, 106, 104, 
            104, 104, 104, 103, 104, 104, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Instrument2(int instrumentId, string symbol, string name, string description, int firstCurrencyId, int secondCurrencyId, int scale, Instrument.Type type, Instrument.SubType subtype, double plMultiplier, int displayMultiplier, int underlyingId, long valuedate, Instrument.ValuedateType valuedateType, bool allowGStop, int minGStopPips, Instrument.CommissionType commissionType, long version) : base(instrumentId, symbol, scale, firstCurrencyId, secondCurrencyId) {
            this.name = name;
            this.description = description;
            this.type = type;
            subType = subtype;
            this.plMultiplier = (double) plMultiplier;
            this.displayMultiplier = displayMultiplier;
            this.underlyingId = underlyingId;
            this.valuedate = valuedate;
            this.valuedateType = valuedateType;
            this.allowGStop = allowGStop;
            minGstopPips = minGStopPips;
            this.commissionType = commissionType;
            this.version = version;
        }
        
        public virtual long getValuedate() {
            return valuedate;
        }
        
        public virtual bool isAllowGStop() {
            return allowGStop;
        }
        
        public virtual Instrument.CommissionType getCommissionType() {
            return commissionType;
        }
        
        public virtual string getDescription() {
            return description;
        }
        
        public virtual int getDisplayMultiplier() {
            return displayMultiplier;
        }
        
        public virtual int getMinGstopPips() {
            return minGstopPips;
        }
        
        public virtual string getName() {
            return name;
        }
        
        public virtual int getUnderlyingId() {
            return underlyingId;
        }
        
        public virtual Instrument.ValuedateType getValuedateType() {
            return valuedateType;
        }
        
        public virtual long getVersion() {
            return version;
        }
        
        [LineNumberTable(195)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double getMarketMultiplierInInstrumentAtomicMoney() {
            // For example, an SB instrument with plMultiplier 10 gives 10 * 0.01 = 0.1. An FX
            // instrument gives 1 * 1 = 1 regardless of its stored multiplier.
            return getPlMultiplier() * getAtomicMoneyMultiplier();
        }
        
        [LineNumberTable(212)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isForexCross() {
            // True only when both the type and the subtype are FX. An FX instrument with any other
            // subtype is not counted.
            return (getType() != Instrument.Type.FX || getSubType() != Instrument.SubType.FX ? 0 : 1) == 1;
        }
        
        [LineNumberTable(new byte[]{160, 106, 103, 113, 108, 108, 109, 103, 113, 108, 
            108, 108, 108, 113, 108, 113, 108})]
        [Throws(new string[]{"java.io.IOException"})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void storeObject(common.util.storable.StorableOutputStream @out) {
            // Base fields go first, and restoreObject reads them first. Any field added here must
            // be added at the same position in restoreObject.
            base.storeObject(@out);
            @out.writeInt(type.code());
            @out.writeLong(valuedate);
            @out.writeInt(displayMultiplier);
            // The multiplier is written as the int bit pattern of its float value, not as a
            // double.
            int a = convertPlMultiplierToInt(plMultiplier);
            @out.writeInt(a);
            @out.writeInt(subType.code());
            // name and description are written as objects, so restoreObject casts them back to
            // string.
            @out.writeObject((object) name);
            @out.writeObject((object) description);
            @out.writeBoolean(allowGStop);
            @out.writeInt(underlyingId);
            @out.writeInt(valuedateType.code());
            @out.writeInt(minGstopPips);
            @out.writeInt(commissionType.code());
            @out.writeLong(version);
        }
        
        [LineNumberTable(new byte[]{160, 124, 103, 113, 108, 108, 103, 110, 113, 113, 
            113, 108, 108, 113, 108, 113, 108})]
        [Throws(new string[]{"java.io.IOException"})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void restoreObject(common.util.storable.StorableInputStream @in) {
            base.restoreObject(@in);
            // Enums are stored as their int codes and rebuilt through find, in the same order
            // storeObject wrote them.
            type = Instrument.Type.find(@in.readInt());
            valuedate = @in.readLong();
            displayMultiplier = @in.readInt();
            int a = @in.readInt();
            // The value read back is the float-rounded multiplier, so it may differ slightly from
            // the one originally stored.
            plMultiplier = (double) convertIntToPlMultiplier(a);
            subType = Instrument.SubType.find(@in.readInt());
            name = (string) @in.readObject();
            description = (string) @in.readObject();
            allowGStop = @in.readBoolean();
            underlyingId = @in.readInt();
            valuedateType = Instrument.ValuedateType.find(@in.readInt());
            minGstopPips = @in.readInt();
            commissionType = Instrument.CommissionType.find(@in.readInt());
            version = @in.readLong();
        }
        
        /// <summary>
        /// Matches TYPE_VERSION and reports the layout written by storeObject.
        /// </summary>
        public override int getTypeVersion() {
            return 1;
        }
        
        [LineNumberTable(273)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string toString() {
            // Prints the raw plMultiplier field rather than the effective value from
            // getPlMultiplier. For FX the printed multiplier can therefore differ from the 1 used
            // in calculations.
            return new java.lang.StringBuffer("Instrument2 [id=").append(instrumentId).append(", symbol=").append(symbol).append(", name='").append(name).append('\'').append(", description='").append(description).append('\'').append(", firstCurrency=").append((object) firstCurrency).append(", secondCurrency=").append((object) secondCurrency).append(", scale=").append(scale).append(", type=").append((object) type).append(", subType=").append((object) subType).append(", plMultiplier=").append(plMultiplier).append(", displayMultiplier=").append(displayMultiplier).append(", underlyingId=").append(underlyingId).append(", valuedate=").append(valuedate).append(", valuedateType=").append((object) valuedateType).append(", allowGStop=").append(allowGStop).append(", minGstopPips=").append(minGstopPips).append(", commissionType=").append((object) commissionType).append(", version=").append(version).append(']').toString();
        }
    }

}
