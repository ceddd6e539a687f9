/*
 * Holds one money movement on an account (id, kind, currency, amount, source and destination
 * accounts, time, realized flag, description and order id) and writes it to a binary stream and
 * reads it back through the Storable interface. storeObject writes the fields in a fixed order,
 * and restoreObject reads them back in that same order. On reading, the stored kind code is turned
 * back into a Type through Type.find. Type holds nineteen code/name constants, and both of its
 * lookups go through one class object that is loaded by name once and then cached in typeClass.
 * Equality and hashing depend on the transfer id alone.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using common.util.storable;
using com.velvator.enum11;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace solbenia.api
{
[Implements(new string[] {
"common.util.storable.Storable"})]
public class Transfer : java.lang.Object, common.util.storable.Storable
{
    // Identity of the transfer: equals compares only this value and hashCode returns it unchanged.
    private int transfer_id;
    // Written to the stream as its integer code, not as an object, so it must be non-null whenever
    // storeObject runs.
    private Transfer.Type type;
    private int currency_id;
    private double amount;
    private int src_account_id;
    private int dst_account_id;
    private long timestamp;
    private bool is_realized;
    private string description;
    private int order_id;
    public const string CLSID = "$Id: Transfer.java 332 2009-03-17 15:54:39Z jdoe $";
    // Same value that getTypeVersion returns.
    public const int TYPE_VERSION = 1;
    // Class object for Type, shared by both Type.find overloads; it is filled on the first call to
    // either of them and reused afterwards.
    internal static java.lang.Class typeClass;
    // Created on first use by getCallerId and passed to Class.forName, so that class lookups are
    // made on behalf of Transfer.
    [System.Runtime.CompilerServices.SpecialName]
    private static ikvm.@internal.CallerID callerId;

    // Leaves every field at its default (zero, false or null), so type stays null until
    // restoreObject fills the instance from a stream.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(79)]
    public Transfer()
    {
    }

    // Stores each argument exactly as given; nothing is checked, so a null type or description is
    // kept.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
        159,
        116,
        131,
        104,
        103,
        103,
        103,
        106,
        104,
        104,
        104,
        103,
        104,
        104
    })]
    public Transfer(int transfer_id, Transfer.Type type, int currency_id, double amount, int src_account_id, int dst_account_id, long timestamp, bool is_realized, string description, int order_id)
    {
        // The flag passes through an int and back, so is_realized ends up equal to the argument.
        int num = is_realized ? 1 : 0;
        this.transfer_id = transfer_id;
        this.type = type;
        this.currency_id = currency_id;
        this.amount = amount;
        this.src_account_id = src_account_id;
        this.dst_account_id = dst_account_id;
        this.timestamp = timestamp;
        this.is_realized = (num != 0);
        this.description = description;
        this.order_id = order_id;
    }

    public virtual int getTransferId()
    {
        return this.transfer_id;
    }

    public virtual int getCurrencyId()
    {
        return this.currency_id;
    }

    public virtual Transfer.Type getType()
    {
        return this.type;
    }

    public virtual double getAmount()
    {
        return this.amount;
    }

    public virtual int getSrcAccountId()
    {
        return this.src_account_id;
    }

    public virtual int getDstAccountId()
    {
        return this.dst_account_id;
    }

    public virtual long getTimestamp()
    {
        return this.timestamp;
    }

    public virtual bool isRealized()
    {
        return this.is_realized;
    }

    public virtual string getDescription()
    {
        return this.description;
    }

    public virtual int getOrderId()
    {
        return this.order_id;
    }

    // Always 1, the same as TYPE_VERSION.
    public virtual int getTypeVersion()
    {
        return 1;
    }

    // Writes ten values in this order: id, type code, currency id, amount as a double, source and
    // destination account ids, timestamp as a long, realized flag, description as an object, and
    // order id. restoreObject must read in the same order, so changing one write without the
    // matching read shifts every field after it.
    [Throws(new string[] {
        "java.io.IOException"})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
        160,
        87,
        108,
        113,
        108,
        108,
        108,
        108,
        108,
        108,
        108,
        108
    })]
    public virtual void storeObject(common.util.storable.StorableOutputStream @out)
    {
        @out.writeInt(this.transfer_id);
        // Only the code is stored; because code() is called on the field, a null type fails here,
        // after the id has already been written.
        @out.writeInt(this.type.code());
        @out.writeInt(this.currency_id);
        @out.writeDouble(this.amount);
        @out.writeInt(this.src_account_id);
        @out.writeInt(this.dst_account_id);
        @out.writeLong(this.timestamp);
        @out.writeBoolean(this.is_realized);
        // Written as an object rather than a primitive; restoreObject casts it back to a string.
        @out.writeObject(this.description);
        @out.writeInt(this.order_id);
    }

    // Overwrites every field of this instance from a stream that storeObject produced; each read
    // must match the type and position of the corresponding write.
    [Throws(new string[] {
        "java.io.IOException"})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
        160,
        100,
        108,
        113,
        108,
        109,
        108,
        108,
        108,
        108,
        113,
        108
    })]
    public virtual void restoreObject(common.util.storable.StorableInputStream @in)
    {
        this.transfer_id = @in.readInt();
        // The stored integer is turned back into a Type by looking it up through
        // Enumerable.findByCode on the cached Type class.
        this.type = Transfer.Type.find(@in.readInt());
        this.currency_id = @in.readInt();
        this.amount = @in.readDouble();
        this.src_account_id = @in.readInt();
        this.dst_account_id = @in.readInt();
        this.timestamp = @in.readLong();
        this.is_realized = @in.readBoolean();
        this.description = (string)@in.readObject();
        this.order_id = @in.readInt();
    }

    // Matches equals: two transfers with id 42 both hash to 42 and count as equal, even if their
    // amounts differ.
    public override int hashCode()
    {
        return this.transfer_id;
    }

    [LineNumberTable(new byte[]
    {
        160,
        121,
        103,
        98
    })]
    public override bool equals(object other)
    {
        if (other == (object)this)
        {
            return true;
        }
        // Null or any non-Transfer gives false, because the is test fails for them; an instance of
        // a Transfer subclass with the same id counts as equal.
        return other is Transfer && ((Transfer)other).transfer_id == this.transfer_id;
    }

    // Lists only the id, type, currency, amount and the two account ids, giving for example
    // "Transfer [transfer_id=5, type=…, currency_id=2, amount=10.0, src_account_id=7,
    // dst_account_id=9]"; timestamp, realized flag, description and order id are left out.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
        160,
        128,
        107,
        119,
        119,
        119,
        119,
        119,
        119,
        108
    })]
    public override string toString()
    {
        java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
        stringBuffer.append("Transfer [transfer_id=").append(this.transfer_id);
        stringBuffer.append(", type=").append(this.type);
        stringBuffer.append(", currency_id=").append(this.currency_id);
        stringBuffer.append(", amount=").append(this.amount);
        stringBuffer.append(", src_account_id=").append(this.src_account_id);
        stringBuffer.append(", dst_account_id=").append(this.dst_account_id);
        stringBuffer.append("]");
        return stringBuffer.toString();
    }

    // Resolves a class by name on behalf of Transfer; a ClassNotFoundException is turned into a
    // NoClassDefFoundError carrying the same message, so callers get an unchecked error instead of
    // a checked exception.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(57)]
    internal static java.lang.Class loadClass(string className)
    {
        try
        {
            return java.lang.Class.forName(className, Transfer.getCallerId());
        }
        catch (java.lang.ClassNotFoundException exception)
        {
            throw new java.lang.NoClassDefFoundError(exception.getMessage());
        }
    }

    // Creates the CallerIdImpl the first time it is needed and returns the cached one on every
    // later call.
    [System.Runtime.CompilerServices.SpecialName]
    private static ikvm.@internal.CallerID getCallerId()
    {
        if (Transfer.callerId == null)
        {
            Transfer.callerId = new Transfer.CallerIdImpl();
        }
        return Transfer.callerId;
    }

    // A kind of transfer as a code/name pair. The (code, name) constructor is not public, so the
    // constants come from the static constructor and further instances from serialization.
    [SourceFile("Transfer.java")]
    [Serializable]
    [InnerClass(null, Modifiers.Public | Modifiers.Static)]
    public class Type : Enumerable
    {
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type PL;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type OFFSET_PL;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type WITHDRAW;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type DEPOSIT;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type ADJUSTMENT;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type FEE;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type ROLLOVER;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type CONVERTING;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type SERVICE_FEE;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type DELETED;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type INTEREST;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type WITHDRAW_WIRE;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type WITHDRAW_CHECK;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type FINANCING;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type WITHDRAW_ONLINE;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type DEPOSIT_WIRE;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type DEPOSIT_CHECK;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type DEPOSIT_ONLINE;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static Transfer.Type SETTLEMENT;

        /// <summary>
        /// Lets .NET serialization rebuild an instance from stored data through the base class.
        /// </summary>
        [HideFromJava]
        protected Type(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }

        [LineNumberTable(new byte[]
        {
            159,
            135,
            165,
            112,
            112,
            112,
            112,
            112,
            112,
            112,
            112,
            113,
            113,
            113,
            113,
            113,
            113,
            113,
            113,
            113,
            145
        })]
        static Type()
        {
            Enumerable.ek();
            // Codes run from 1 to 19 without gaps, and each name matches its field name.
            // storeObject writes these codes into streams and find looks them up, so changing a
            // code here changes how transfers that were already stored are read back.
            Transfer.Type.PL = new Transfer.Type(1, "PL");
            Transfer.Type.OFFSET_PL = new Transfer.Type(2, "OFFSET_PL");
            Transfer.Type.WITHDRAW = new Transfer.Type(3, "WITHDRAW");
            Transfer.Type.DEPOSIT = new Transfer.Type(4, "DEPOSIT");
            Transfer.Type.ADJUSTMENT = new Transfer.Type(5, "ADJUSTMENT");
            Transfer.Type.FEE = new Transfer.Type(6, "FEE");
            Transfer.Type.ROLLOVER = new Transfer.Type(7, "ROLLOVER");
            Transfer.Type.CONVERTING = new Transfer.Type(8, "CONVERTING");
            Transfer.Type.SERVICE_FEE = new Transfer.Type(9, "SERVICE_FEE");
            Transfer.Type.DELETED = new Transfer.Type(10, "DELETED");
            Transfer.Type.INTEREST = new Transfer.Type(11, "INTEREST");
            Transfer.Type.WITHDRAW_WIRE = new Transfer.Type(12, "WITHDRAW_WIRE");
            Transfer.Type.WITHDRAW_CHECK = new Transfer.Type(13, "WITHDRAW_CHECK");
            Transfer.Type.FINANCING = new Transfer.Type(14, "FINANCING");
            Transfer.Type.WITHDRAW_ONLINE = new Transfer.Type(15, "WITHDRAW_ONLINE");
            Transfer.Type.DEPOSIT_WIRE = new Transfer.Type(16, "DEPOSIT_WIRE");
            Transfer.Type.DEPOSIT_CHECK = new Transfer.Type(17, "DEPOSIT_CHECK");
            Transfer.Type.DEPOSIT_ONLINE = new Transfer.Type(18, "DEPOSIT_ONLINE");
            Transfer.Type.SETTLEMENT = new Transfer.Type(19, "SETTLEMENT");
        }

        /// <summary>
        /// Empty; calling it makes sure the static constructor, and with it every constant, has
        /// already run.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void initialize()
        {
        }

        /// <summary>
        /// Loads the Type class on the first call, stores it in the shared Transfer.typeClass, and
        /// then asks Enumerable.findByCode for the entry with this code.
        /// "solbenia.api.Transfer$Type" is the Java binary name of this nested class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(61)]
        public static Transfer.Type find(int code)
        {
            java.lang.Class clazz;
            if (Transfer.typeClass == null)
            {
                clazz = Transfer.loadClass("solbenia.api.Transfer$Type");
                Transfer.typeClass = clazz;
            }
            else
            {
                clazz = Transfer.typeClass;
            }
            return (Transfer.Type)Enumerable.findByCode(clazz, code);
        }

        /// <summary>
        /// Uses the same cached class as find(int), but matches by name, for example
        /// "DEPOSIT_WIRE", which is the name given to the constant created with code 16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(57)]
        public static Transfer.Type find(string name)
        {
            java.lang.Class clazz;
            if (Transfer.typeClass == null)
            {
                clazz = Transfer.loadClass("solbenia.api.Transfer$Type");
                Transfer.typeClass = clazz;
            }
            else
            {
                clazz = Transfer.typeClass;
            }
            return (Transfer.Type)Enumerable.findByName(clazz, name);
        }

        /// <summary>
        /// Hands the code and name to Enumerable, which keeps them for the two lookups.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            3,
            104
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal Type(int code, string name) : base(code, name)
        {
        }
    }

    // Marker type; getCallerId passes its single cached instance to Class.forName.
    private sealed class CallerIdImpl : ikvm.@internal.CallerID
    {
        internal CallerIdImpl()
        {
        }
    }
}
}
