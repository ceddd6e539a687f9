/*
 * Holds a snapshot of one account's figures (ids, equity, margin, profit and loss, cash) and moves
 * it through Storable streams. The eight fields are filled by the full constructor or by
 * restoreObject, and the getters only read them. storeObject and restoreObject must list the
 * fields in the same order and with the same types, because the stream carries no field names.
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
	public class AccountSummary : global::java.lang.Object, Storable
	{
		private int accountId;
		private int baseCurrencyId;
		private double availableEquity;
		private double marginRequirement;
		private double marginPercent;
		private double unrealizedPL;
		private double cashBalance;
		private double floatingPL;
		public const string CLSID = "$Id: AccountSummary.java 175 2007-02-01 12:32:52Z jdoe $";
		private const int TYPE_VERSION = 1;

		// Leaves every field at zero so that restoreObject can fill an empty instance read from a
		// stream.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 176, 102
		})]
		public AccountSummary() : base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			1, 136, 103, 103, 105, 106, 106, 106,
			106, 138
		})]
		public AccountSummary(int accountId, int baseCurrencyId, double availableEquity, double marginRequirement, double marginPercent, double unrealizedPL, double cashBalance, double floatingPL) : base()
		{
			this.accountId = accountId;
			this.baseCurrencyId = baseCurrencyId;
			this.availableEquity = availableEquity;
			this.marginRequirement = marginRequirement;
			this.marginPercent = marginPercent;
			this.unrealizedPL = unrealizedPL;
			this.cashBalance = cashBalance;
			this.floatingPL = floatingPL;
		}

		public virtual int getAccountId()
		{
			return accountId;
		}

		public virtual int getBaseCurrencyId()
		{
			return baseCurrencyId;
		}

		public virtual double getAvailableEquity()
		{
			return availableEquity;
		}

		public virtual double getMarginRequirement()
		{
			return marginRequirement;
		}

		public virtual double getMarginPercent()
		{
			return marginPercent;
		}

		public virtual double getUnrealizedPL()
		{
			return unrealizedPL;
		}

		public virtual double getCashBalance()
		{
			return cashBalance;
		}

		public virtual double getFloatingPL()
		{
			return floatingPL;
		}

		// Reports version 1 of the field sequence written below, so change it along with
		// storeObject and restoreObject if that sequence changes.
		public virtual int getTypeVersion()
		{
			return 1;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			79, 108, 108, 108, 108, 108, 108, 108,
			108
		})]
		public virtual void storeObject(StorableOutputStream @out)
		{
			// Writes two ints, then six doubles, in this exact order. restoreObject reads them
			// back by position, so reordering or inserting a field here breaks every reader of
			// older data.
			@out.writeInt(accountId);
			@out.writeInt(baseCurrencyId);
			@out.writeDouble(availableEquity);
			@out.writeDouble(marginRequirement);
			@out.writeDouble(marginPercent);
			@out.writeDouble(unrealizedPL);
			@out.writeDouble(cashBalance);
			@out.writeDouble(floatingPL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			90, 108, 108, 109, 109, 109, 109, 109,
			109
		})]
		public virtual void restoreObject(StorableInputStream @in)
		{
			// Overwrites the fields one at a time. If a read throws IOException partway through,
			// the fields before it already hold new values and the rest keep their old ones.
			accountId = @in.readInt();
			baseCurrencyId = @in.readInt();
			availableEquity = @in.readDouble();
			marginRequirement = @in.readDouble();
			marginPercent = @in.readDouble();
			unrealizedPL = @in.readDouble();
			cashBalance = @in.readDouble();
			floatingPL = @in.readDouble();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(151)]
		public override string toString()
		{
			// Builds text such as AccountSummary{accountId=7, baseCurrencyId=2,
			// availableEquity=1500.0, ...}, with every field in declaration order. 512 is only the
			// buffer's starting capacity, not a length limit.
			return new global::java.lang.StringBuffer(512).append("AccountSummary{accountId=").append(accountId).append(", baseCurrencyId=").append(baseCurrencyId).append(", availableEquity=").append(availableEquity).append(", marginRequirement=").append(marginRequirement).append(", marginPercent=").append(marginPercent).append(", unrealizedPL=").append(unrealizedPL).append(", cashBalance=").append(cashBalance).append(", floatingPL=").append(floatingPL).append('}')
				.toString();
		}
	}
}
