using System;
namespace solbenia.api
{
	using Storable = common.util.storable.Storable;
	using StorableInputStream = common.util.storable.StorableInputStream;
	using StorableOutputStream = common.util.storable.StorableOutputStream;
	using Validate = com.talviren.util.Validate;
	
	[IKVM.Attributes.Implements(new System.String[]{ "solbenia.api.IAccount", "common.util.storable.Storable" })]
	public class AccountDetails : java.lang.Object, Storable, IAccount
	{
		public const System.String CLSID = "$Id: AccountDetails.java 367 2010-07-13 13:50:21Z asmith $";
		
		public const int TYPE_VERSION = 1;
		/// <summary> information about account </summary>
		protected internal Account account;
		
		/// <summary> vectors of cash balances</summary>
		protected internal java.util.Vector balances;
		
		/// <summary>  vectors of Position
		/// </summary>
		protected internal java.util.Vector positions;
		
		/// <summary> convert rates
		/// </summary>
		protected internal java.util.Hashtable convertRates;
		
		/// <summary> floating PL for specified market state
		/// 
		/// </summary>
		public virtual double getFloatingPL(MarketState market_state)
		{
			java.util.Enumeration positions = this.positions.elements();
			double fltPL = 0; // = Currency SUM of all floatingPL for positions
			while (positions.hasMoreElements())
			{
				Position position = (Position) positions.nextElement();
				System.Int32 instrumentID = position.getInstrumentId();
				Quote quote = market_state.getQuote(instrumentID);
				fltPL += getFloatingPLForPosition(position, quote);
			}			
			return fltPL;
		}
		
		/// <summary> Return cash value in base currency
		/// </summary>
		/// <returns> double cash value
		/// </returns>
		public virtual double getCash()
		{
			java.util.Enumeration cashBalancesEnumerator = this.balances.elements();
			double cash = 0;
			while (cashBalancesEnumerator.hasMoreElements())
			{
				CashBalance currBalance = (CashBalance) cashBalancesEnumerator.nextElement();
				
				int curCurrency = currBalance.getCurrencyId();
				if (curCurrency == getBaseCurrencyId())
					cash += currBalance.getCash();
				else
				{
					java.lang.Double convertRate = (java.lang.Double) this.convertRates.get(new java.lang.Integer(currBalance.getCurrencyId()));
					if (convertRate == null)
						throw new java.lang.IllegalStateException("No convert rate for " + currBalance.getCurrencyId() + " => " + getBaseCurrencyId());
					
					cash += currBalance.getAnotherCurrencyCash(convertRate.doubleValue());
				}
			}
			return cash;
		}
		
		/// <summary> Unrealized profit and loss
		/// </summary>
		/// <returns> 
		/// </returns>
		public virtual double getUnrealizedPL()
		{
			java.util.Enumeration cashBalances = this.balances.elements();
			double unrealized_pl = 0;

			while (cashBalances.hasMoreElements())
			{
				CashBalance currBalance = (CashBalance) cashBalances.nextElement();
				
				int curCurrency = currBalance.getCurrencyId();
				if (curCurrency == getBaseCurrencyId())
				{
					unrealized_pl += currBalance.getUnrealizedSum();
				}
				else
				{
					java.lang.Double convertRate = (java.lang.Double) this.convertRates.get(new java.lang.Integer(currBalance.getCurrencyId()));
					if (convertRate == null)
						throw new java.lang.IllegalStateException("No convert rate for " + currBalance.getCurrencyId() + " => " + getBaseCurrencyId());
					unrealized_pl += currBalance.getAnotherCurrencyUnrealizedPL(convertRate.doubleValue());
				}
			}
			
			return unrealized_pl;
		}
		
		
		/// <summary> </summary>
		/// <returns> </returns>
		public virtual Position[] getPositions()
		{
			Position[] tmp = new Position[this.positions.size()];
			positions.copyInto(tmp);
			return tmp;
		}
		
		/// <summary> </summary>
		/// <returns> </returns>
		public virtual CashBalance[] getCashBalances()
		{
			CashBalance[] cashBalances = new CashBalance[this.balances.size()];
			balances.copyInto(cashBalances);
			return cashBalances;
		}
		
		/// <returns> Account ID
		/// </returns>
		public virtual int getAccountId()
		{
			return account.getAccountId();
		}
		
		/// <returns> Base currency ID
		/// </returns>
		public virtual int getBaseCurrencyId()
		{
			return account.getBaseCurrencyId();
		}
		
		/// <returns> base currency object
		/// </returns>
		
		public virtual Currency getBaseCurrency()
		{
			return Currency.find(getBaseCurrencyId());
		}
		
		/// <summary> </summary>
		/// <param name="">source 
		/// </param>
		/// <deprecated> the use of this method should be avoided when forming the margins
		/// because it does not guarantee that a convert rate will be found.
		/// </deprecated>
		/// <seealso cref="#getConversionRate">
		/// </seealso>
		[System.ObsoleteAttribute()]
		public virtual double getConversionRate(Currency source)
		{
			java.lang.Double convertRate = (java.lang.Double) this.convertRates.get(new java.lang.Integer(source.code()));
			if (convertRate == null)
				throw new NoConversionRateException(source, getBaseCurrency());
			
			return convertRate.doubleValue();
		}
		
		public virtual double getFloatingPLForPosition(Position position, Quote quote)
		{
			if (position.getInstrument().getSecondCurrency() != getBaseCurrency())
			{
				return position.getAnotherCurrencyFloatingPL(quote.getBid(), quote.getAsk(), getConversionRate(position.getInstrument().getSecondCurrency()));
			}
			else
				return position.getFloatingPL(quote.getBid(), quote.getAsk());
		}
		
		
		
		/// <returns> account owner id
		/// </returns>
		public virtual int getOwnerId()
		{
			return account.getOwnerId();
		}
		
		/// <returns> account trader id
		/// </returns>
		public virtual int getTraderId()
		{
			return account.getTraderId();
		}
		
		/// <returns> true if account is disabled
		/// </returns>
		public virtual bool isDisabled()
		{
			return account.isDisabled();
		}
		
		/// <returns> true if account is locked
		/// </returns>
		public virtual bool isLocked()
		{
			return account.isLocked();
		}
		
		/// <returns> Markup pips number
		/// </returns>
		public virtual int getMarkupPipsNum()
		{
			return account.getMarkupPipsNum();
		}
		
		/// <deprecated> See solbenia.api.InstrumentProperties.getMrp()
		/// </deprecated>
		/// <returns> Manual required price
		/// </returns>
		public virtual double getMrp()
		{
			return account.getMrp();
		}
		
		/// <returns> Interest rate
		/// </returns>
		public virtual double getInterestRate()
		{
			return account.getInterestRate();
		}
		
		public AccountDetails()
		{
		}
		
		/// <summary> Constructs new account details object
		/// 
		/// </summary>
		/// <param name="account">- account
		/// </param>
		/// <param name="balances">- array of balances
		/// </param>
		/// <param name="positions">- array of positions
		/// </param>
		/// <param name="convertRates">- map of convert rates coding[code]=rate
		/// </param>
		public AccountDetails(Account account, CashBalance[] balances, Position[] positions, java.util.Hashtable convertRates)
		{
			Validate.notNull(account, "account is null");
			Validate.notNull(balances, "balances is null");
			Validate.notNull(positions, "positions is null");
			Validate.notNull(convertRates, "convert rates is null");
			
			this.account = account;
			this.balances = new java.util.Vector();
			for (int i = 0; i < balances.Length; ++i)
				this.balances.addElement(balances[i]);
			
			this.positions = new java.util.Vector();
			for (int i = 0; i < positions.Length; ++i)
				this.positions.addElement(positions[i]);
			
			this.convertRates = convertRates;
			
		}
		
		public virtual Account getAccount()
		{
			return account;
		}
		
		/// <summary> 
		/// 
		/// </summary>
		/// <deprecated> see appropriate field in solbenia.api.Account
		/// </deprecated>
		/// <returns> account Lot size
		/// </returns>
		public virtual int getLotSize()
		{
			return account.getLotSize();
		}
		
		/// <summary> <b>Temporary unsupported,
		/// in future all orders will became forwarded</b>
		/// </summary>
		/// <returns> account DDL (forward) volume in lots
		/// </returns>
		public virtual int getMaxDdlVolume()
		{
			return account.getMaxDdlVolume();
		}
		
		/// <summary> Adds cash balance to account details.
		/// 
		/// 
		/// </summary>
		/// <param name="CashBalance">new balance
		/// </param>
		public virtual void setCashBalance(CashBalance balance)
		{
			balances.removeElement((System.Object)balance);
			balances.addElement((System.Object)balance);
		}
		
		/// <summary> Adds position to account details.
		/// Use it only for testing purpose.
		/// 
		/// </summary>
		/// <param name="Position">new position
		/// </param>
		/// <deprecated> Use it only for testing purpose
		/// </deprecated>
		[System.ObsoleteAttribute()]
		public virtual void setPosition(Position position)
		{
			positions.removeElement((System.Object)position);
			positions.addElement((System.Object)position);
		}
		
		
		
		/// <summary> Removes position that has the specified instrument ID and from the
		/// account and returns it.
		/// Use it only for testing purpose.
		/// 
		/// </summary>
		/// <param name="Instrument">ID
		/// </param>
		/// <param name="account">id
		/// </param>
		/// <deprecated> Use it only for testing purpose
		/// </deprecated>
		/// <returns> true if position has been removed else false
		/// </returns>
		[System.ObsoleteAttribute()]
		public virtual bool removePosition(int account_id, int instrument_id)
		{
			Position position = new Position(account_id, instrument_id, 0, 0, 0, 0L);
			return positions.removeElement((System.Object)position);
		}
		
		/// <summary> 
		/// 
		/// </summary>
		/// <param name="source"></param>
		/// <param name="quotes">Market state for extraction quote</param>
		/// <exception cref="NoConversionRateException"> if no convert rate could be found</exception>
		/// <returns>  conversion rate of the currency source to the account base currency
		/// </returns>
		public virtual double getConversionRate(Currency source, MarketState quotes)
		{
			try
			{
				return getConversionRate(source);
			}
			catch (NoConversionRateException)
			{
				return quotes.getRateFromQuotes(source, getBaseCurrency());
			}
		}
		
		
		
		/// <summary> Return forex margin
		/// </summary>
		/// <returns> double opening margins
		/// </returns>
		[System.ObsoleteAttribute()]
		public virtual double getForexMarginRequirement()
		{
			java.util.Enumeration positions = this.positions.elements();
			double margin = 0;
			while (positions.hasMoreElements())
			{
				Position position = (Position) positions.nextElement();
				margin += position.getMarginRequirement();
			}			
			return margin;
		}
		
		public static double pow10(int factor)
		{
			if (factor == 2)
				return 100.0;
			if (factor == 4)
				return 10000.0;
			double c = 1.0;
			
			if (factor >= 0)
			{
				for (int q = 0; q < factor; ++q)
					c *= 10.0;
			}
			else
			{
				for (int q = 0; q > factor; --q)
					c /= 10.0;
			}
			return c;
		}
		
		public virtual int getTypeVersion()
		{
			return TYPE_VERSION;
		}
		
		public virtual void storeObject(StorableOutputStream out_Renamed)
		{
			out_Renamed.writeObject(account);
			out_Renamed.writeObject(balances);
			out_Renamed.writeObject(positions);
			out_Renamed.writeObject(convertRates);
		}
		
		public virtual void  restoreObject(StorableInputStream in_Renamed)
		{
			account = (Account) in_Renamed.readObject();
			balances = (java.util.Vector) in_Renamed.readObject();
			positions = (java.util.Vector) in_Renamed.readObject();
			convertRates = (java.util.Hashtable) in_Renamed.readObject();
		}
		
		public override int hashCode()
		{
			return account.getAccountId();
		}
		
		public override bool equals(System.Object other)
		{
			if (other == this)
				return true;
			else
				return other is AccountDetails && ((AccountDetails) other).getAccountId() == getAccountId();
		}
		
		public override System.String toString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer(255);
			buf.append("AccountDetails [account_id = ");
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
			buf.append(", mrp = ");
			buf.append(getMrp());
			buf.append(", interest_rate = ");
			buf.append(getInterestRate());
			buf.append(", base_currency_id = ");
			buf.append(getBaseCurrencyId());
			buf.append("];");
			return buf.toString();
		}
	}
}
