/*
 * Implements the combined session, pricing, trading, messaging, user-support and listener
 * interfaces by forwarding its interface methods to one inner Session held in a field. Each method
 * either calls that inner session directly or first asks it for a facet (getPricing, getTrading,
 * getUserSupport or getMessaging) and calls the facet. The results, exceptions and side effects
 * are therefore those of whatever object was handed to setSessionImpl. That setter must run before
 * any other instance method, because the field starts out null. Two static helpers read and
 * rewrite the scheme prefix of a URL for subclasses.
 */
using System;
using System.Collections;

namespace solbenia.api.impl
{
	// this is base class for all session implementations.
	public abstract class SessionImplBase : SessionEventsProvider, QuoteEventsProvider, Pricing, OrderEventsProvider, Trading, AccountEventsProvider, UserSupport, MessageEventsProvider, Messaging, Session
	{
		/// <summary>
		/// The single delegate behind every instance method; it stays null until setSessionImpl
		/// assigns it, and any forwarding call made before then fails with a null dereference.
		/// </summary>
		private Session session = null;
		// class identifier
		public const string CLSID = "$Id: SessionImplBase.java 369 2010-07-14 15:29:19Z devuser $";

		/// <summary>
		/// Protected internal, so instances arise only from subclasses or code in this assembly,
		/// and those are expected to call setSessionImpl before use.
		/// </summary>
		protected internal SessionImplBase()
		{
		}



		protected internal static string getProtocol(string url){
			java.util.StringTokenizer st = new java.util.StringTokenizer(url, ":");
			// An empty string, or one made only of colons, has no tokens and falls through to the
			// exception.
			if (st.hasMoreTokens()) {
				return st.nextToken();
			} else {
				// Reports an unusable URL with the Java MalformedURLException type rather than
				// returning null or an empty protocol.
				throw new java.net.MalformedURLException(url);
			}
		}

		protected internal static string replaceProtocolInTheUrl(string url, string new_protocol)
		{
			string protocol = getProtocol(url);
		
			// Cuts by the protocol's length, which keeps the colon and the rest of the address in
			// body ("://host/p" in the example above).
			string body = url.Substring(protocol.Length);
			return new java.lang.StringBuffer()
				.append(new_protocol)
				.append(body)
				.toString();
		}

		/// <summary>
		/// Installs the delegate that every forwarding method uses; calling it again redirects all
		/// later calls to the new session.
		/// </summary>
		protected internal virtual void setSessionImpl(Session session)
		{
			this.session = session;
		}

		/// <summary>
		/// Virtual, so a subclass override also changes closeTicketAtMarket, which reaches trading
		/// through this method instead of through the field.
		/// </summary>
		public virtual Trading getTrading() {
			return session.getTrading();
		}

	

		// ********************************
		// SessionBasic
		// ********************************
		public virtual string getUrl()
		{
			return session.getUrl();
		}

		public virtual Message[] listMessages(int last_message_id)
		{
			return session.listMessages(last_message_id);
		}

		public virtual Message[] listNews()
		{
			return session.listNews();
		}

		/// <summary>
		/// Passes the login request through and returns whatever login context the inner session
		/// produces.
		/// </summary>
		public virtual LoginContext start(LoginRequest loginRequest)
		{
			return session.start(loginRequest);
		}

		/// <summary>
		/// Parameterless overload that starts the inner session without a login request.
		/// </summary>
		public virtual void start()
		{
			session.start();
		}

		public virtual void close()
		{
			session.close();
		}

		public virtual bool isActive()
		{
			return session.isActive();
		}

		public virtual Pricing getPricing()
		{
			return session.getPricing();
		}

		public virtual Messaging getMessaging()
		{
			return session.getMessaging();
		}

		public virtual UserSupport getUserSupport()
		{
			return session.getUserSupport();
		}

		// ********************************
		// Pricing
		// ********************************

		public virtual Quote[] listQuotes()
		{
			// From here on most methods fetch a facet from the inner session on every call rather
			// than caching it, so they always use whatever facet it currently returns.
			return session.getPricing().listQuotes();
		}

		public virtual java.util.Hashtable listLastTicks(int[] instrument_ids, int max_count)
		{
			return session.getPricing().listLastTicks(instrument_ids, max_count);
		}

		public virtual Candle[] listCandleHistory(int instrument_id, Candle.Type type, long from, long to, int max_count)
		{
			return session.getPricing().listCandleHistory(instrument_id, type, from, to, max_count);
		}


		// *********************************
		// Trading
		// *********************************

		public virtual long issueOrder(Order order)
		{
			return session.getTrading().issueOrder(order);
		}

		public virtual long issueOrder(Order order, Order.Operation limitOperation, double limitPrice, Order.Operation stopOperation, double stopPrice, bool ocoFlag)
		{
			// The bool is turned into 1 or 0 and compared back with zero, so true stays true and
			// false stays false when passed on.
			int ocoFlag_as_int = (ocoFlag?1:0);
			return session.getTrading().issueOrder(order, limitOperation, limitPrice, stopOperation, stopPrice, ocoFlag_as_int != 0);
		}

		/// <summary>
		/// Forwards a parent order and its two contingent orders; the OCO flag goes through the
		/// same int round trip and arrives unchanged.
		/// </summary>
		public virtual long issueOrder(Order2 parent, Order2 contigent0, Order2 contigent1, bool ocoFlag)
		{
			int ocoFlagAsInt = (ocoFlag?1:0);
			return session.getTrading().issueOrder(parent, contigent0, contigent1, ocoFlagAsInt != 0);
		}

		public virtual long closeAtMarket(int accountId, int instrumentId)
		{
			return session.getTrading().closeAtMarket(accountId, instrumentId);
		}

		public virtual java.util.Hashtable closePositionsAtMarket(int accountId, int[] instruments)
		{
			return session.getTrading().closePositionsAtMarket(accountId, instruments);
		}

		public virtual long issueMarketOrder(int account_id, int instrumentId, Order.Operation operation, int amount, double price)
		{
			return session.getTrading().issueMarketOrder(account_id, instrumentId, operation, amount, price);
		}

		public virtual long issueDirectDealOrder(int account_id, int instrumentId, Order.Operation operation, int amount, double price)
		{
			return session.getTrading().issueDirectDealOrder(account_id, instrumentId, operation, amount, price);
		}

		public virtual long issueStopOrder(int account_id, int instrumentId, Order.Operation operation, int amount, double price)
		{
			return session.getTrading().issueStopOrder(account_id, instrumentId, operation, amount, price);
		}

		public virtual long issueLimitOrder(int account_id, int instrumentId, Order.Operation operation, int amount, double price)
		{
			return session.getTrading().issueLimitOrder(account_id, instrumentId, operation, amount, price);
		}

		public virtual long issueOCOPair(int account_id, int instrumentId, int amount, Order.Operation limit_operation, double limit_price, Order.Operation stop_operation, double stop_price)
		{
			return session.getTrading().issueOCOPair(account_id, instrumentId, amount, limit_operation, limit_price, stop_operation, stop_price);
		}

		/// <summary>
		/// Forwards all eleven arguments in their original order; only the OCO flag passes through
		/// the int conversion, which keeps its value.
		/// </summary>
		public virtual long issueParentAndContingents(int account_id, Order.Type order_type, int instrumentId, int amount, Order.Operation parent_operation, double price, Order.Operation limit_operation, double limit_price, Order.Operation stop_operation, double stop_price, bool oco_flag)
		{
			int oco_flag_as_int = (oco_flag?1:0);
			return session.getTrading().issueParentAndContingents(account_id, order_type, instrumentId, amount, parent_operation, price, limit_operation, limit_price, stop_operation, stop_price, oco_flag_as_int != 0);
		}

		public virtual void cancelOrder(long order_id)
		{
			session.getTrading().cancelOrder(order_id);
		}

		public virtual void modifyOrder(long order_id, double rq_price, long rq_volume)
		{
			session.getTrading().modifyOrder(order_id, rq_price, rq_volume);
		}

		// ********************************
		// UserSupport
		// ********************************

		public virtual Order[] listIncompleteOrders(int account_id, int instrument_id)
		{
			// Although grouped under the user-support heading, both incomplete-order listings are
			// served by the Trading facet.
			return session.getTrading().listIncompleteOrders(account_id, instrument_id);
		}

		public virtual Order2[] listIncompleteOrders2(int accountId, int instrumentId)
		{
			return session.getTrading().listIncompleteOrders2(accountId, instrumentId);
		}

		public virtual Order2[] listOrdersHistory2(int accountId, long from, long to, int limit)
		{
			// Order history queries go to the UserSupport facet, keeping the account id, time
			// range and limit in the order received.
			return session.getUserSupport().listOrdersHistory2(accountId,from, to,limit);
		}

		public virtual Order2[] listLastHistoryOrders2(int accountId, long fromIndex, long tillIndex)
		{
			return session.getUserSupport().listLastHistoryOrders2(accountId, fromIndex, tillIndex);
		}

		public virtual Order[] listOrdersHistory(int account_id, long from, long to)
		{
			return session.getUserSupport().listOrdersHistory(account_id, from, to);
		}

		public virtual Transfer[] listTransfersHistory(int account_id, long from, long to)
		{
			return session.getUserSupport().listTransfersHistory(account_id, from, to);
		}

		public virtual object[] listQuotesWithTicker(int accountId)
		{
			return session.getUserSupport().listQuotesWithTicker(accountId);
		}

		public virtual double getTicker(int accountId)
		{
			return session.getUserSupport().getTicker(accountId);
		}

		public virtual Currency[] listCurrencies()
		{
			return session.getUserSupport().listCurrencies();
		}

		public virtual Instrument2 resolveInstrumentById(int instrument_id)
		{
			return session.getUserSupport().resolveInstrumentById(instrument_id);
		}

		public virtual Instrument2 resolveInstrumentBySymbol(string symbol)
		{
			return session.getUserSupport().resolveInstrumentBySymbol(symbol);
		}

		public virtual Instrument[] listAvailableInstruments()
		{
			return session.getUserSupport().listAvailableInstruments();
		}

		public virtual Instrument2[] listAvailableInstruments2()
		{
			return session.getUserSupport().listAvailableInstruments2();
		}

		public virtual Instrument[] listSelectedInstruments()
		{
			return session.getUserSupport().listSelectedInstruments();
		}

		public virtual Instrument2[] listSelectedInstruments2()
		{
			return session.getUserSupport().listSelectedInstruments2();
		}

		public virtual int[] changeSelectedInstruments(int[] del_ins, int[] add_ins)
		{
			return session.getUserSupport().changeSelectedInstruments(del_ins, add_ins);
		}

		public virtual Account[] listAccounts()
		{
			return session.getUserSupport().listAccounts();
		}

		public virtual AccountDetails[] listAccountDetails()
		{
			// Unlike the numbered variants below, this one is called on the inner session itself
			// rather than on its UserSupport facet.
			return session.listAccountDetails();
		}

		public virtual AccountDetails2[] listAccountDetails2()
		{
			return session.getUserSupport().listAccountDetails2();
		}

		public virtual AccountDetails3[] listAccountDetails3()
		{
			return session.getUserSupport().listAccountDetails3();
		}

		public virtual AccountSummary getAccountSummary(int accountId)
		{
			return session.getUserSupport().getAccountSummary(accountId);
		}

		public virtual PositionView[] listPositionViews(int accountId)
		{
			return session.getUserSupport().listPositionViews(accountId);
		}

		public virtual SwapPoint[] listSwapPoints()
		{
			return session.getUserSupport().listSwapPoints();
		}

		public virtual Fundamental[] listFundamentals()
		{
			return session.getPricing().listFundamentals();
		}

		/// <summary>
		/// Returns the chart as raw bytes produced by the Pricing facet; this class does not
		/// inspect or change them.
		/// </summary>
		public virtual byte[] requestChart(int instrumentId, int timeframeCode, int aggregateCode, int width, int height, Indicator indicator)
		{
			return session.getPricing().requestChart(instrumentId, timeframeCode, aggregateCode, width, height, indicator);
		}

		public virtual Alarm[] listAlarms()
		{
			return session.getUserSupport().listAlarms();
		}

		public virtual int addAlarm(Alarm alarm)
		{
			return session.getUserSupport().addAlarm(alarm);
		}

		public virtual void removeAlarms(int[] alarmIds)
		{
			session.getUserSupport().removeAlarms(alarmIds);
		}

		public virtual string getAlarmEmail()
		{
			return session.getUserSupport().getAlarmEmail();
		}

		public virtual void updateAlarmEmail(string email)
		{
			session.getUserSupport().updateAlarmEmail(email);
		}

		/// <summary>
		/// Session-state listeners are registered on the inner session, while the account, quote,
		/// order and message listeners below go to the matching facet.
		/// </summary>
		public virtual void addSessionStateListener(SessionStateListener listener)
		{
			session.addSessionStateListener(listener);
		}

		public virtual bool removeSessionStateListener(SessionStateListener listener)
		{
			return session.removeSessionStateListener(listener);
		}

		/// <summary>
		/// The bool returned by each remove method is the facet's own result, passed back as is.
		/// </summary>
		public virtual void addAccountUpdateListener(AccountUpdateListener listener)
		{
			session.getUserSupport().addAccountUpdateListener(listener);
		}

		public virtual bool removeAccountUpdateListener(AccountUpdateListener listener)
		{
			return session.getUserSupport().removeAccountUpdateListener(listener);
		}

		public virtual void addQuoteUpdateListener(QuoteUpdateListener listener)
		{
			session.getPricing().addQuoteUpdateListener(listener);
		}

		public virtual bool removeQuoteUpdateListener(QuoteUpdateListener listener)
		{
			return session.getPricing().removeQuoteUpdateListener(listener);
		}

		public virtual void addOrderUpdateListener(OrderUpdateListener listener)
		{
			session.getTrading().addOrderUpdateListener(listener);
		}

		public virtual bool removeOrderUpdateListener(OrderUpdateListener listener)
		{
			return session.getTrading().removeOrderUpdateListener(listener);
		}

		public virtual void addMessageUpdateListener(MessageUpdateListener listener)
		{
			session.getMessaging().addMessageUpdateListener(listener);
		}

		public virtual bool removeMessageUpdateListener(MessageUpdateListener listener)
		{
			return session.getMessaging().removeMessageUpdateListener(listener);
		}

		public virtual void closeTicketAtMarket(int accountId, int ticketId)
		{
			// Uses the virtual getTrading instead of the field, so a subclass that overrides
			// getTrading also decides where this close request goes.
			getTrading().closeTicketAtMarket(accountId, ticketId);
		}
	}
}
