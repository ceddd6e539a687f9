/*
 * Extends the account snapshot from AccountDetails2 with a list of tickets and a table of profiles
 * keyed by integer type code. Ticket floating P&L and margin are summed over every ticket, and
 * total margin adds the forex margin from the base class. Profiles are kept in typed form in
 * memory. storeObject wraps each one back into a plain Profile before writing it, and
 * restoreObject converts them to typed form again. The stream holds base fields, then tickets,
 * then profiles, and restoreObject must read them in that order.
 */
using System;

namespace solbenia.api
{
	public class AccountDetails3 : AccountDetails2
	{
		/// <summary>
		/// Tickets in insertion order; stays null after the no-argument constructor until
		/// restoreObject assigns it.
		/// </summary>
		private java.util.Vector tickets;
		/// <summary>
		/// Maps a boxed Integer type code to the typed profile produced by getTypedProfile.
		/// </summary>
		private java.util.Hashtable profiles;

		/// <summary>
		/// Works on the copy from getTickets and widens each ticket's value to double; with no
		/// tickets the result is 0.0.
		/// </summary>
		public virtual double getTicketFloatingPL(MarketState marketState)
		{
			Ticket[] array = this.getTickets();
			double num = 0.0;
			for (int i = 0; i < array.Length; i++)
			{
				num += (double)array[i].getFloatPL(this, marketState);
			}
			return num;
		}

		/// <summary>
		/// Walks the vector directly instead of a copy; for example, two tickets needing 100 and
		/// 250 give 350.
		/// </summary>
		public virtual double getTicketMarginRequirement(MarketState marketState)
		{
			double num = 0.0;
			for (java.util.Enumeration enumeration = this.tickets.elements(); enumeration.hasMoreElements(); )
			{
				Ticket ticket = (Ticket)enumeration.nextElement();
				num += (double)ticket.getMarginReqAmt(this, marketState);
			}
			return num;
		}

		/// <summary>
		/// Both parts use the same market state, so the forex and ticket figures are priced
		/// consistently.
		/// </summary>
		public virtual double getMarginRequirement(MarketState marketState)
		{
			return this.getForexMarginRequirement(marketState) + this.getTicketMarginRequirement(marketState);
		}

		public virtual solbenia.api.profile.MRPProfile getMRPProfile()
		{
			java.util.Hashtable hashtable = this.profiles;
			// The key must be a java.lang.Integer of the type code to match stored keys; an absent
			// type returns null, and a value of another profile class makes the cast fail.
			return (solbenia.api.profile.MRPProfile)hashtable.get(new java.lang.Integer(solbenia.api.profile.Profile.Type.MRP_PROFILE.code()));
		}

		public virtual Ticket[] getTickets()
		{
			// Sized from the current count so copyInto fills it exactly; callers can change the
			// array without touching the vector, though the Ticket objects themselves are shared.
			Ticket[] array = new Ticket[this.tickets.size()];
			this.tickets.copyInto(array);
			return array;
		}

		public virtual solbenia.api.profile.ContractSizeProfile getContractSizeProfile()
		{
			java.util.Hashtable hashtable = this.profiles;
			return (solbenia.api.profile.ContractSizeProfile)hashtable.get(new java.lang.Integer(solbenia.api.profile.Profile.Type.CONTRACT_SIZE_PROFILE.code()));
		}

		/// <summary>
		/// Builds a fresh table with the same keys, replacing each value with its typed form; the
		/// caller's table is not kept or changed.
		/// </summary>
		private void setProfiles(java.util.Hashtable storedProfiles)
		{
			this.profiles = new java.util.Hashtable();
			for (java.util.Enumeration enumeration = storedProfiles.keys(); enumeration.hasMoreElements(); )
			{
				object obj = enumeration.nextElement();
				solbenia.api.profile.Profile profile = (solbenia.api.profile.Profile)storedProfiles.get(obj);
				this.profiles.put(obj, profile.getTypedProfile());
			}
		}

		/// <summary>
		/// Inverse of setProfiles: wraps each typed value in a new plain Profile in a new table,
		/// leaving this.profiles untouched.
		/// </summary>
		private java.util.Hashtable restoreProfiles(java.util.Hashtable typedProfiles)
		{
			java.util.Hashtable hashtable = new java.util.Hashtable();
			for (java.util.Enumeration enumeration = typedProfiles.keys(); enumeration.hasMoreElements(); )
			{
				object obj = enumeration.nextElement();
				solbenia.api.profile.Profile profile = (solbenia.api.profile.Profile)typedProfiles.get(obj);
				hashtable.put(obj, new solbenia.api.profile.Profile(profile));
			}
			return hashtable;
		}

		public AccountDetails3()
		{
		}

		/// <summary>
		/// The ticket array is copied element by element into a new vector, and profiles go through
		/// setProfiles, so later edits to the caller's array or table do not reach this object.
		/// </summary>
		public AccountDetails3(Account account, CashBalance[] balances, Position[] positions, Ticket[] tickets, java.util.Hashtable convertRates, java.util.Hashtable mrpsPerInstrument, java.util.Hashtable profiles) : base(account, balances, positions, convertRates, mrpsPerInstrument)
		{
			this.tickets = new java.util.Vector();
			for (int i = 0; i < tickets.Length; i++)
			{
				this.tickets.addElement(tickets[i]);
			}
			this.setProfiles(profiles);
		}

		public virtual java.util.Hashtable getProfiles()
		{
			return this.profiles;
		}

		public virtual solbenia.api.profile.EquityPercentFeeProfile getEquityPercentFeeProfile()
		{
			java.util.Hashtable hashtable = this.profiles;
			return (solbenia.api.profile.EquityPercentFeeProfile)hashtable.get(new java.lang.Integer(solbenia.api.profile.Profile.Type.EQUITY_PERCENT_FEE_PROFILE.code()));
		}

		public virtual solbenia.api.profile.FinancingAdjustmentProfile getFinancingAdjustmentProfile()
		{
			java.util.Hashtable hashtable = this.profiles;
			return (solbenia.api.profile.FinancingAdjustmentProfile)hashtable.get(new java.lang.Integer(solbenia.api.profile.Profile.Type.FINANCING_ADJUSTMENT_PROFILE.code()));
		}

		public virtual solbenia.api.profile.GStopPremiumProfile getGStopPremiumProfile()
		{
			java.util.Hashtable hashtable = this.profiles;
			return (solbenia.api.profile.GStopPremiumProfile)hashtable.get(new java.lang.Integer(solbenia.api.profile.Profile.Type.GSTOP_PREMIUM_PROFILE.code()));
		}

		public virtual solbenia.api.profile.InterestAdjustmentProfile getInterestAdjustmentProfile()
		{
			java.util.Hashtable hashtable = this.profiles;
			return (solbenia.api.profile.InterestAdjustmentProfile)hashtable.get(new java.lang.Integer(solbenia.api.profile.Profile.Type.INTEREST_ADJUSTMENT_PROFILE.code()));
		}

		public virtual solbenia.api.profile.MinimumDealSizeProfile getMinimumDealSizeProfile()
		{
			java.util.Hashtable hashtable = this.profiles;
			return (solbenia.api.profile.MinimumDealSizeProfile)hashtable.get(new java.lang.Integer(solbenia.api.profile.Profile.Type.MINIMUM_DEAL_SIZE_PROFILE.code()));
		}

		public virtual solbenia.api.profile.MinimumFeeProfile getMinimumFeeProfile()
		{
			java.util.Hashtable hashtable = this.profiles;
			return (solbenia.api.profile.MinimumFeeProfile)hashtable.get(new java.lang.Integer(solbenia.api.profile.Profile.Type.MINIMUM_FEE_PROFILE.code()));
		}

		public virtual solbenia.api.profile.PerContractFeeProfile getPerContractFeeProfile()
		{
			java.util.Hashtable hashtable = this.profiles;
			return (solbenia.api.profile.PerContractFeeProfile)hashtable.get(new java.lang.Integer(solbenia.api.profile.Profile.Type.PER_CONTRACT_FEE_PROFILE.code()));
		}

		public override void storeObject(common.util.storable.StorableOutputStream @out)
		{
			base.storeObject(@out);
			@out.writeObject(this.tickets);
			// Profiles are written in plain form; restoreObject relies on receiving this form when
			// it passes them through setProfiles.
			@out.writeObject(this.restoreProfiles(this.profiles));
		}

		public override void restoreObject(common.util.storable.StorableInputStream @in)
		{
			base.restoreObject(@in);
			// Must read tickets before profiles, matching the write order in storeObject, or the
			// casts fail.
			this.tickets = (java.util.Vector)@in.readObject();
			this.setProfiles((java.util.Hashtable)@in.readObject());
		}

		public override string toString()
		{
			// 255 is only the starting capacity; the buffer grows if the text is longer.
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(255);
			stringBuffer.append("AccountDetails3 [account_id = ");
			stringBuffer.append(this.getAccountId());
			stringBuffer.append(", owner_id = ");
			stringBuffer.append(this.getOwnerId());
			stringBuffer.append(", trader_id = ");
			stringBuffer.append(this.getTraderId());
			stringBuffer.append(", is_disabled = ");
			stringBuffer.append(this.isDisabled());
			stringBuffer.append(", is_locked = ");
			stringBuffer.append(this.isLocked());
			stringBuffer.append(", markup_pips_num = ");
			stringBuffer.append(this.getMarkupPipsNum());
			stringBuffer.append(", interest_rate = ");
			stringBuffer.append(this.getInterestRate());
			stringBuffer.append(", base_currency_id = ");
			stringBuffer.append(this.getBaseCurrencyId());
			stringBuffer.append(", positions = ");
			// Only the sizes of the collections are shown, not their contents.
			stringBuffer.append(this.positions.size());
			stringBuffer.append(", balances = ");
			stringBuffer.append(this.balances.size());
			stringBuffer.append(", tickets = ");
			stringBuffer.append(this.tickets.size());
			stringBuffer.append(", profiles = ");
			stringBuffer.append(this.profiles.size());
			stringBuffer.append("];");
			return stringBuffer.toString();
		}
	}
}
