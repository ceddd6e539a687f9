/*
 * Holds one account's settings as plain values and writes them to, or reads them from, the
 * Storable streams in a fixed field order. The constructor or restoreObject sets every field, and
 * no other method changes them after that. Equality and hashing depend only on the account ID, so
 * two instances with the same ID count as the same account.
 */
using System;
namespace solbenia.api
{
	using Storable = common.util.storable.Storable;
	using StorableInputStream = common.util.storable.StorableInputStream;
	using StorableOutputStream = common.util.storable.StorableOutputStream;
	
	[IKVM.Attributes.Implements(new System.String[]{ "solbenia.api.IAccount", "common.util.storable.Storable" })]
	public class Account : java.lang.Object, Storable, IAccount
	{
		// The account's identity, and the only field that equals and hashCode compare.
		private int account_id;
		private int owner_id;
		private int trader_id;
		private bool is_disabled;
		private bool is_locked;
		private int markup_pips_num;
		/// <deprecated> See #InstrumentProperty</deprecated>
		/// <summary> Manual required price
		/// </summary>
		[System.ObsoleteAttribute()]
		private double mrp;
		private double interest_rate;
		private int base_currency_id;
		private int lot_size;
		private int max_ddl_volume;
		
		public const System.String CLSID = "$Id: Account.java 138 2006-10-04 09:53:01Z jdoe $";
		// Reported by getTypeVersion, alongside the layout that storeObject writes.
		private const int TYPE_VERSION = 1;
		
		// Leaves every field at zero or false so that restoreObject can fill them from a stream.
		public Account()
		{
		}
		
		// Stores each argument exactly as given, without checking any range or consistency.
		public Account(int account_id, int owner_id, int trader_id, bool is_disabled, bool is_locked, int markup_pips_num, double mrp, double interest_rate, int base_currency_id, int lot_size, int max_ddl_volume)
		{
			this.account_id = account_id;
			this.owner_id = owner_id;
			this.trader_id = trader_id;
			this.is_disabled = is_disabled;
			this.is_locked = is_locked;
			this.markup_pips_num = markup_pips_num;
			this.mrp = mrp;
			this.interest_rate = interest_rate;
			this.base_currency_id = base_currency_id;
			this.lot_size = lot_size;
			this.max_ddl_volume = max_ddl_volume;
		}
		
		public virtual int getAccountId()
		{
			return account_id;
		}
		
		public virtual int getOwnerId()
		{
			return owner_id;
		}
		
		public virtual int getTraderId()
		{
			return trader_id;
		}
		
		public virtual bool isDisabled()
		{
			return is_disabled;
		}
		
		public virtual bool isLocked()
		{
			return is_locked;
		}
		
		public virtual int getMarkupPipsNum()
		{
			return markup_pips_num;
		}
		
		/// <deprecated> 
		/// </deprecated>
		[System.ObsoleteAttribute()]
		public virtual double getMrp()
		{
			return mrp;
		}
		
		public virtual double getInterestRate()
		{
			return interest_rate;
		}
		
		public virtual int getBaseCurrencyId()
		{
			return base_currency_id;
		}
		
		public virtual int getLotSize()
		{
			return lot_size;
		}
		
		public virtual int getMaxDdlVolume()
		{
			return max_ddl_volume;
		}
		
		public virtual int getTypeVersion()
		{
			return TYPE_VERSION;
		}
		
		// Writes the eleven fields in a fixed order: three ints, two booleans, an int, two doubles
		// and three ints. restoreObject must read the same types in the same order. Adding,
		// dropping or reordering a field in only one of the two methods shifts every later value.
		public virtual void storeObject(StorableOutputStream out_Renamed)
		{
			out_Renamed.writeInt(account_id);
			out_Renamed.writeInt(owner_id);
			out_Renamed.writeInt(trader_id);
			out_Renamed.writeBoolean(is_disabled);
			out_Renamed.writeBoolean(is_locked);
			out_Renamed.writeInt(markup_pips_num);
			out_Renamed.writeDouble(mrp);
			out_Renamed.writeDouble(interest_rate);
			out_Renamed.writeInt(base_currency_id);
			out_Renamed.writeInt(lot_size);
			out_Renamed.writeInt(max_ddl_volume);
		}
		
		// Overwrites all fields in the order storeObject wrote them, so the stream must hold an
		// Account record at its current position.
		public virtual void  restoreObject(StorableInputStream in_Renamed)
		{
			account_id = in_Renamed.readInt();
			owner_id = in_Renamed.readInt();
			trader_id = in_Renamed.readInt();
			is_disabled = in_Renamed.readBoolean();
			is_locked = in_Renamed.readBoolean();
			markup_pips_num = in_Renamed.readInt();
			mrp = in_Renamed.readDouble();
			interest_rate = in_Renamed.readDouble();
			base_currency_id = in_Renamed.readInt();
			lot_size = in_Renamed.readInt();
			max_ddl_volume = in_Renamed.readInt();
		}
		
		// Uses account_id as the hash, which matches equals: equal accounts always share a hash.
		public override int hashCode()
		{
			return account_id;
		}
		
		// Compares IDs only. For example, a locked account 7 equals an unlocked account 7.
		public override bool equals(System.Object other)
		{
			if (other == this)
				return true;
			else
				return other is Account && ((Account) other).account_id == account_id;
		}
		
		// The mrp field is left out of the text, and 255 is only the buffer's initial capacity.
		public override System.String toString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer(255);
			buf.append("Account [account_id = ");
			buf.append(account_id);
			buf.append(", owner_id = ");
			buf.append(owner_id);
			buf.append(", trader_id = ");
			buf.append(trader_id);
			buf.append(", is_disabled = ");
			buf.append(is_disabled);
			buf.append(", is_locked = ");
			buf.append(is_locked);
			buf.append(", markup_pips_num = ");
			buf.append(markup_pips_num);
			buf.append(", interest_rate = ");
			buf.append(interest_rate);
			buf.append(", base_currency_id = ");
			buf.append(base_currency_id);
			buf.append(", lot_size = ");
			buf.append(lot_size);
			buf.append(", max_ddl_volume = ");
			buf.append(max_ddl_volume);
			buf.append("];");
			return buf.toString();
		}
	}
}
