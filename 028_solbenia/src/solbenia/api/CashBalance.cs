/*
 * Holds one account's cash sum and unrealized sum in a single currency, identified by account id
 * and currency id, and converts either sum at a rate the caller supplies. The class implements
 * Storable: storeObject writes the four fields in a fixed order and restoreObject reads them back
 * in that same order, so the two methods must change together. Equality and hashing use only the
 * two ids, so two balances for the same account and currency are equal whatever their sums.
 */
using System;
using System.Runtime.CompilerServices;
using common.util.storable;
using java.io;
using ikvm.@internal;

namespace solbenia.api
{
	public class CashBalance : java.lang.Object, Storable
	{
		public const System.String CLSID = "$Id: CashBalance.java 91 2006-02-16 15:21:26Z jdoe $";
		
		public virtual int getCurrencyId()
		{
			return currencyId;
		}
		
		public virtual double getCash()
		{
			return cashSum;
		}
		
		/// <summary>
		/// Multiplies by the rate with no rounding, e.g. cash 1000 at rate 1.25 gives 1250.
		/// </summary>
		public virtual double getAnotherCurrencyCash(double convertRate)
		{
			return cashSum * (double) (convertRate);
		}
		
		public virtual double getUnrealizedSum()
		{
			return unrealizedSum;
		}
		
		public virtual double getAnotherCurrencyUnrealizedPL(double convertRate)
		{
			return unrealizedSum * (double) (convertRate);
		}
		/// <summary>
		/// Leaves every field at zero until restoreObject or a setter-free caller fills it.
		/// </summary>
		public CashBalance()
		{
		}

		public CashBalance(int accountId, int currencyId, double cashSum, double unrealizedSum)
		{
			this.accountId = accountId;
			this.currencyId = currencyId;
			this.cashSum = (double) cashSum;
			this.unrealizedSum = (double) unrealizedSum;
		}
		
		public virtual int getAccountId()
		{
			return accountId;
		}
		
		public virtual int getTypeVersion()
		{
			return TYPE_VERSION;
		}
		
		/// <summary>
		/// The write order here is the stored layout that restoreObject must read back field for
		/// field.
		/// </summary>
		public virtual void  storeObject(StorableOutputStream @out)
		{
			@out.writeInt(accountId);
			@out.writeInt(currencyId);
			@out.writeDouble(cashSum);
			@out.writeDouble(unrealizedSum);
		}

		public virtual void  restoreObject(StorableInputStream @in)
		{
			accountId = @in.readInt();
			currencyId = @in.readInt();
			cashSum = (double) @in.readDouble();
			unrealizedSum = (double) @in.readDouble();
		}
		
		/// <summary>
		/// Combines only the two ids, matching equals; e.g. account 2, currency 3 gives 17*37+2 =
		/// 631, then 631*37+3 = 23350.
		/// </summary>
		public override int hashCode()
		{
			int result = 17;
			result = 37 * result + accountId;
			result = 37 * result + currencyId;
			return result;
		}

		public override bool equals(System.Object other)
		{
			if (other == (System.Object) this)
			{
				return true;
			}
			
			if (!(((System.Object) other) is CashBalance))
			{
				return false;
			}
			
			CashBalance c = (CashBalance) other;
			return c.accountId == accountId && c.currencyId == currencyId;
		}

		public override System.String toString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer(128);
			buf.append("CashBalance [account_id = ").append(accountId);
			buf.append(", currency_id = ").append(currencyId);
			buf.append(", cash_sum = ").append(cashSum);
			buf.append(", unrealized_sum = ").append(unrealizedSum);
			buf.append("]");
			return buf.toString();
		}
		
		/// <summary>
		/// Reported by getTypeVersion alongside the four-field layout written by storeObject.
		/// </summary>
		public const int TYPE_VERSION = 1;
        private int accountId;
        private int currencyId;
        private double cashSum;
        private double unrealizedSum;
    }
}
