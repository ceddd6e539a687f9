/*
 * Extends AccountDetails with a table of per-instrument MRP values, keyed by instrument ID. The
 * constructor and getMrpsTable each clone the table, so adding or removing entries on either side
 * leaves the other table unchanged. Serialization writes the base fields first and this table
 * last. Margin is computed by asking each position for its requirement, passing this object and
 * the market state.
 */
using System;
namespace solbenia.api
{
	using StorableInputStream = common.util.storable.StorableInputStream;
	using StorableOutputStream = common.util.storable.StorableOutputStream;
	using Validate = com.talviren.util.Validate;
	
	public class AccountDetails2:AccountDetails
	{
		
		/// <summary>
		/// Keys are Integer instrument IDs and values are Double MRPs, as getMrpForInstrument
		/// expects.
		/// </summary>
		protected internal java.util.Hashtable mrpsPerInstrument;
		
		/// <summary>
		/// Adds up each position's requirement, passing this object and the market state to the
		/// position. With no positions the result is 0.
		/// </summary>
		public virtual double getForexMarginRequirement(MarketState market_state)
		{
			java.util.Enumeration positionEnumerator = this.positions.elements();
			double margin = 0;
			while (positionEnumerator.hasMoreElements())
			{
				Position position = (Position) positionEnumerator.nextElement();
				margin += position.getMarginRequirement(this, market_state);
			}			
			return margin;
		}
		
		/// <summary>
		/// Leaves the MRP table null until restoreObject assigns it.
		/// </summary>
		public AccountDetails2()
		{
		}
		
		public AccountDetails2(Account account, CashBalance[] balances, Position[] positions, java.util.Hashtable convertRates, java.util.Hashtable mrpsPerInstrument):base(account, balances, positions, convertRates)
		{
			Validate.notNull(mrpsPerInstrument, "mrps is null");
			// Hashtable.clone is shallow: the entries are shared, but later changes to the
			// caller's table do not reach this one.
			this.mrpsPerInstrument = (java.util.Hashtable) mrpsPerInstrument.clone();
		}
		
		public virtual java.util.Hashtable getMrpsTable()
		{
			return (java.util.Hashtable) mrpsPerInstrument.clone();
		}
		
		/// <summary>
		/// If an instrument has no entry, get returns null and the doubleValue call throws.
		/// </summary>
		public virtual double getMrpForInstrument(int instrument_id)
		{
			java.lang.Integer instrumentKey = new java.lang.Integer(instrument_id);
			return ((java.lang.Double) mrpsPerInstrument.get((System.Object) instrumentKey)).doubleValue();
		}
		
		/// <summary>
		/// Writes the same sequence as the base class, then the MRP table, and restoreObject reads
		/// them back in that order.
		/// </summary>
		public override void  storeObject(StorableOutputStream out_Renamed)
		{
			out_Renamed.writeObject(account);
			out_Renamed.writeObject(balances);
			out_Renamed.writeObject(positions);
			out_Renamed.writeObject(convertRates);
			out_Renamed.writeObject(mrpsPerInstrument);
		}
		
		public override void  restoreObject(StorableInputStream in_Renamed)
		{
			account = (Account) in_Renamed.readObject();
			balances = (java.util.Vector) in_Renamed.readObject();
			positions = (java.util.Vector) in_Renamed.readObject();
			convertRates = (java.util.Hashtable) in_Renamed.readObject();
			mrpsPerInstrument = (java.util.Hashtable) in_Renamed.readObject();
		}
		
		/// <summary>
		/// Neither mrp nor the per-instrument table is printed.
		/// </summary>
		public override System.String toString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer(255);
			buf.append("AccountDetails2 [account_id = ");
			buf.append(getAccountId());
			buf.append(", owner_id = ");
			buf.append(getOwnerId());
			buf.append(", trader_id = ");
			buf.append(getTraderId());
			buf.append(", is_disabled = ");
			buf.append(isDisabled());
			buf.append(", is_locked = ");
			buf.append(isLocked());
			buf.append(", markup_pips_num = ");
			buf.append(getMarkupPipsNum());
			buf.append(", interest_rate = ");
			buf.append(getInterestRate());
			buf.append(", base_currency_id = ");
			buf.append(getBaseCurrencyId());
			buf.append("];");
			return buf.toString();
		}
	}
}
