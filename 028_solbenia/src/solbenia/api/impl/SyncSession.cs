/*
 * Runs a logged-in trading session that receives server changes by polling on a background thread.
 * When login completes, afterLoggingIn fills the instrument cache and starts a daemon Poller
 * thread; before logout, beforeLoggingOut interrupts that thread. In each cycle the Poller checks
 * that the session is still active, fetches one batch of state updates and passes each category to
 * the account, message, quote and order event providers in a fixed order, then sleeps for the
 * configured delay. A RemoteException during a cycle tells session-state listeners the session is
 * invalid and closes it. Almost every other member forwards unchanged to AbstractSession.
 */
using System;
using System.Runtime;
using org.apache.log4j;
using solbenia.api;

namespace solbenia.api.impl
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Super)]
	[global::IKVM.Attributes.SourceFile("SyncSession.java")]
	public class SyncSession : global::solbenia.api.impl.AbstractSession
	{
		/// <summary>
		/// Logger shared by the session and its Poller, named after this class and set once in the
		/// static constructor. The nested Poller reads it through getLog.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::org.apache.log4j.Category log;
		
		/// <summary>
		/// Thread running the Poller. It is null before login and after beforeLoggingOut, so
		/// beforeLoggingOut can tell whether there is anything to interrupt.
		/// </summary>
		private global::java.lang.Thread poller;
		/// <summary>
		/// Java class object for this type, filled lazily by the static constructor through
		/// loadClass. Its only use shown here is naming the logger.
		/// </summary>
		internal static global::java.lang.Class syncSessionClass;
		/// <summary>
		/// Delay in milliseconds between polls when poll.delay is unset. It is also the floor:
		/// getPollDelay never returns less than 3000.
		/// </summary>
		public const int DEFAULT_POLL_INTERVAL = 3000;
		
		/// <summary>
		/// Created lazily by getCallerId and passed to Class.forName in loadClass.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID callerId;
		
		[global::System.Runtime.CompilerServices.SpecialName]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void so()
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{47, 139, 191, 5, 5, 97, 144})]
		private  void  invalidateSession()
		{
			// Goes straight to the session events provider field rather than through this class's
			// distributeSessionStateInvalidation override.
			base.session_events_provider.distributeSessionStateInvalidation();
			try
			{
				// Calls the close override below, which forwards to AbstractSession.close.
				this.close();
			}
			catch (global::java.rmi.RemoteException e)
			{
				SyncSession.log.error("Error while closing session: ", e);
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 178, 107, 102, 135, 103, 108, 135})]
		private  long  getPollDelay()
		{
			var sp = global::java.lang.System.getProperty("poll.delay");
			if (sp == null)
				return SyncSession.DEFAULT_POLL_INTERVAL;
			
			long pollDelay = global::java.lang.Long.parseLong(sp);
			if (pollDelay < SyncSession.DEFAULT_POLL_INTERVAL)
				pollDelay = SyncSession.DEFAULT_POLL_INTERVAL;
			return pollDelay;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		internal static global::java.lang.Class loadClass(global::System.String className)
		{
			try
			{
				return global::java.lang.Class.forName(className, global::solbenia.api.impl.SyncSession.getCallerId());
			}
			catch (global::java.lang.ClassNotFoundException x)
			{
				throw new global::java.lang.NoClassDefFoundError(x.getMessage());
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 174, 103})]
		public SyncSession(global::common.util.rif.Requester requestor):base(requestor)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws("java.rmi.RemoteException")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{57, 171, 119, 108, 107})]
		protected internal override  void  afterLoggingIn()
		{
			global::solbenia.api.impl.InstrumentCache.getInstance().initialize(this);
			// Passes a null AccessMarker only to reach Poller's internal constructor.
			this.poller = new global::java.lang.Thread((global::java.lang.Runnable) new global::solbenia.api.impl.SyncSession.Poller(this, default(global::solbenia.api.impl.SyncSession.AccessMarker)));
			// A daemon thread does not keep the process alive if the caller never logs out.
			this.poller.setDaemon(true);
			this.poller.start();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{67, 107, 107, 135})]
		protected internal override  void  beforeLoggingOut()
		{
			if (this.poller != null)
			{
				this.poller.interrupt();
				
				// Dropping the reference means a later login's afterLoggingIn stores a fresh
				// thread, and this method will not interrupt the old one again.
				this.poller = null;
			}
		}
		
		/// <summary>
		/// Lets the nested Poller reach the private logger.
		/// </summary>
		internal static global::org.apache.log4j.Category getLog()
		{
			return global::solbenia.api.impl.SyncSession.log;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(23)]
		internal static long accessPollDelay(global::solbenia.api.impl.SyncSession x)
		{
			return x.getPollDelay();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(23)]
		internal static void  accessInvalidateSession(global::solbenia.api.impl.SyncSession x)
		{
			x.invalidateSession();
		}
		
		[global::IKVM.Attributes.LineNumberTable(25)]
		static SyncSession()
		{
			global::solbenia.api.impl.AbstractSession.nw();
			global::java.lang.Class class_Renamed;
			if (global::solbenia.api.impl.SyncSession.syncSessionClass == null)
			{
				class_Renamed = global::solbenia.api.impl.SyncSession.loadClass("solbenia.api.impl.SyncSession");
				global::solbenia.api.impl.SyncSession.syncSessionClass = class_Renamed;
			}
			else
			{
				class_Renamed = global::solbenia.api.impl.SyncSession.syncSessionClass;
			}

			// Category.getInstance keys the log4j logger by class, so log configuration for
			// solbenia.api.impl.SyncSession applies to both the session and the poller.
			global::solbenia.api.impl.SyncSession.log = global::org.apache.log4j.Category.getInstance(class_Renamed);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  System.String getUrl()
		{
			return base.getUrl();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public    void  start()
		{
			base.start();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public    global::solbenia.api.LoginContext start(global::solbenia.api.LoginRequest loginRequest)
		{
			return base.start(loginRequest);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public    void  close()
		{
			base.close();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  bool isActive()
		{
			return base.isActive();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  void  addSessionStateListener(global::solbenia.api.SessionStateListener listener)
		{
			base.addSessionStateListener(listener);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  bool removeSessionStateListener(global::solbenia.api.SessionStateListener listener)
		{
			return base.removeSessionStateListener(listener);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  void  addAccountUpdateListener(global::solbenia.api.AccountUpdateListener listener)
		{
			base.addAccountUpdateListener(listener);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  bool removeAccountUpdateListener(global::solbenia.api.AccountUpdateListener listener)
		{
			return base.removeAccountUpdateListener(listener);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  void  addQuoteUpdateListener(global::solbenia.api.QuoteUpdateListener listener)
		{
			base.addQuoteUpdateListener(listener);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  bool removeQuoteUpdateListener(global::solbenia.api.QuoteUpdateListener listener)
		{
			return base.removeQuoteUpdateListener(listener);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  void  addOrderUpdateListener(global::solbenia.api.OrderUpdateListener listener)
		{
			base.addOrderUpdateListener(listener);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  bool removeOrderUpdateListener(global::solbenia.api.OrderUpdateListener listener)
		{
			return base.removeOrderUpdateListener(listener);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  void  addMessageUpdateListener(global::solbenia.api.MessageUpdateListener listener)
		{
			base.addMessageUpdateListener(listener);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  bool removeMessageUpdateListener(global::solbenia.api.MessageUpdateListener listener)
		{
			return base.removeMessageUpdateListener(listener);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeSessionStateInvalidation()
		{
			base.distributeSessionStateInvalidation();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeAccount(global::solbenia.api.Account account)
		{
			base.distributeAccount(account);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeAccounts(global::solbenia.api.Account[] accounts)
		{
			base.distributeAccounts(accounts);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeCashBalance(global::solbenia.api.CashBalance balance)
		{
			base.distributeCashBalance(balance);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeCashBalances(global::solbenia.api.CashBalance[] balances)
		{
			base.distributeCashBalances(balances);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributePosition(global::solbenia.api.Position position)
		{
			base.distributePosition(position);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeUpdatedPositions(global::solbenia.api.Position[] positions)
		{
			base.distributeUpdatedPositions(positions);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeClosedPosition(global::solbenia.api.Position position)
		{
			base.distributeClosedPosition(position);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeClosedPositions(global::solbenia.api.Position[] positions)
		{
			base.distributeClosedPositions(positions);
		}
		
		/// <summary>
		/// Listeners registered through addQuoteUpdateListener are served by the quote events
		/// provider, which Poller feeds on every cycle.
		/// </summary>
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeQuotes(global::solbenia.api.Quote[] quote)
		{
			base.distributeQuotes(quote);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeNewlyIssuedOrder(global::solbenia.api.Order order)
		{
			base.distributeNewlyIssuedOrder(order);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeNewlyIssuedOrders(global::solbenia.api.Order[] orders)
		{
			base.distributeNewlyIssuedOrders(orders);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeOrderWithChangedParams(global::solbenia.api.Order order)
		{
			base.distributeOrderWithChangedParams(order);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeOrdersWithChangedParams(global::solbenia.api.Order[] orders)
		{
			base.distributeOrdersWithChangedParams(orders);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeFilledOrder(global::solbenia.api.Order order)
		{
			base.distributeFilledOrder(order);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeFilledOrders(global::solbenia.api.Order[] orders)
		{
			base.distributeFilledOrders(orders);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributePendingOrder(global::solbenia.api.Order order)
		{
			base.distributePendingOrder(order);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributePendingOrders(global::solbenia.api.Order[] orders)
		{
			base.distributePendingOrders(orders);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeReworkedOrder(global::solbenia.api.Order order)
		{
			base.distributeReworkedOrder(order);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeReworkedOrders(global::solbenia.api.Order[] orders)
		{
			base.distributeReworkedOrders(orders);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeRejectedOrder(long orderId)
		{
			base.distributeRejectedOrder(orderId);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeRejectedOrders(long[] orderIds)
		{
			base.distributeRejectedOrders(orderIds);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeCancelledOrder(long orderId)
		{
			base.distributeCancelledOrder(orderId);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeCancelledOrders(long[] orderIds)
		{
			base.distributeCancelledOrders(orderIds);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeNewsMessage(global::solbenia.api.Message message)
		{
			base.distributeNewsMessage(message);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  void  distributeNewsMessages(global::solbenia.api.Message[] messages)
		{
			base.distributeNewsMessages(messages);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Pricing getPricing()
		{
			return base.getPricing();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Trading getTrading()
		{
			return base.getTrading();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Messaging getMessaging()
		{
			return base.getMessaging();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.UserSupport getUserSupport()
		{
			return base.getUserSupport();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  global::solbenia.api.impl.SessionManager getSessionManager()
		{
			return base.getSessionManager();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal override  global::solbenia.api.impl.StateUpdateManager getStateUpdateManager()
		{
			return base.getStateUpdateManager();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  long issueOrder(global::solbenia.api.Order order)
		{
			return base.issueOrder(order);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  long issueOrder(global::solbenia.api.Order mainOrder, global::solbenia.api.Order.Operation ocoOperation1, double ocoPrice1, global::solbenia.api.Order.Operation ocoOperation2, double ocoPrice2, bool ocoActivateSecond)
		{
			return base.issueOrder(mainOrder, ocoOperation1, ocoPrice1, ocoOperation2, ocoPrice2, ocoActivateSecond);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  long issueOrder(global::solbenia.api.Order2 mainOrder, global::solbenia.api.Order2 ocoOrder1, global::solbenia.api.Order2 ocoOrder2, bool ocoActivateSecond)
		{
			return base.issueOrder(mainOrder, ocoOrder1, ocoOrder2, ocoActivateSecond);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  long closeAtMarket(int positionId, int amount)
		{
			return base.closeAtMarket(positionId, amount);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::java.util.Hashtable closePositionsAtMarket(int instrumentId, int[] amounts)
		{
			return base.closePositionsAtMarket(instrumentId, amounts);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  long issueMarketOrder(int accountId, int instrumentId, global::solbenia.api.Order.Operation operation, int amount, double amountPercent)
		{
			return base.issueMarketOrder(accountId, instrumentId, operation, amount, amountPercent);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  long issueDirectDealOrder(int accountId, int instrumentId, global::solbenia.api.Order.Operation operation, int amount, double amountPercent)
		{
			return base.issueDirectDealOrder(accountId, instrumentId, operation, amount, amountPercent);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  long issueStopOrder(int accountId, int instrumentId, global::solbenia.api.Order.Operation operation, int amount, double price)
		{
			return base.issueStopOrder(accountId, instrumentId, operation, amount, price);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  long issueLimitOrder(int accountId, int instrumentId, global::solbenia.api.Order.Operation operation, int amount, double price)
		{
			return base.issueLimitOrder(accountId, instrumentId, operation, amount, price);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  long issueOCOPair(int accountId, int instrumentId, int amount, global::solbenia.api.Order.Operation operation1, double price1, global::solbenia.api.Order.Operation operation2, double price2)
		{
			return base.issueOCOPair(accountId, instrumentId, amount, operation1, price1, operation2, price2);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  long issueParentAndContingents(int accountId, global::solbenia.api.Order.Type parentType, int instrumentId, int parentAmount, global::solbenia.api.Order.Operation parentOperation, double parentPrice, global::solbenia.api.Order.Operation operation1, double price1, global::solbenia.api.Order.Operation operation2, double price2, bool activateSecond)
		{
			return base.issueParentAndContingents(accountId, parentType, instrumentId, parentAmount, parentOperation, parentPrice, operation1, price1, operation2, price2, activateSecond);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  void  cancelOrder(long orderId)
		{
			base.cancelOrder(orderId);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  void  modifyOrder(long orderId, double price, long expiration)
		{
			base.modifyOrder(orderId, price, expiration);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Currency[] listCurrencies()
		{
			return base.listCurrencies();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Instrument2 resolveInstrumentById(int instrumentId)
		{
			return base.resolveInstrumentById(instrumentId);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Instrument2 resolveInstrumentBySymbol(System.String symbol)
		{
			return base.resolveInstrumentBySymbol(symbol);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  int[] changeSelectedInstruments(int[] instrumentIdsToDeselect, int[] instrumentIdsToSelect)
		{
			return base.changeSelectedInstruments(instrumentIdsToDeselect, instrumentIdsToSelect);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Instrument[] listAvailableInstruments()
		{
			return base.listAvailableInstruments();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Instrument2[] listAvailableInstruments2()
		{
			return base.listAvailableInstruments2();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Instrument[] listSelectedInstruments()
		{
			return base.listSelectedInstruments();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Instrument2[] listSelectedInstruments2()
		{
			return base.listSelectedInstruments2();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Account[] listAccounts()
		{
			return base.listAccounts();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.AccountDetails[] listAccountDetails()
		{
			return base.listAccountDetails();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.AccountDetails2[] listAccountDetails2()
		{
			return base.listAccountDetails2();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.AccountDetails3[] listAccountDetails3()
		{
			return base.listAccountDetails3();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.AccountSummary getAccountSummary(int accountId)
		{
			return base.getAccountSummary(accountId);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.PositionView[] listPositionViews(int accountId)
		{
			return base.listPositionViews(accountId);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.SwapPoint[] listSwapPoints()
		{
			return base.listSwapPoints();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Fundamental[] listFundamentals()
		{
			return base.listFundamentals();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  byte[] requestChart(int instrumentId, int width, int height, int bars, int periodDuration, global::solbenia.api.Indicator indicators)
		{
			return base.requestChart(instrumentId, width, height, bars, periodDuration, indicators);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Order2[] listOrdersHistory2(int accountId, long timeFrom, long timeTo, int maxCount)
		{
			return base.listOrdersHistory2(accountId, timeFrom, timeTo, maxCount);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Order2[] listLastHistoryOrders2(int accountId, long timeFrom, long timeTo)
		{
			return base.listLastHistoryOrders2(accountId, timeFrom, timeTo);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Order[] listIncompleteOrders(int accountId, int maxCount)
		{
			return base.listIncompleteOrders(accountId, maxCount);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Order2[] listIncompleteOrders2(int accountId, int maxCount)
		{
			return base.listIncompleteOrders2(accountId, maxCount);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Quote[] listQuotes()
		{
			return base.listQuotes();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Message[] listMessages(int topicId)
		{
			return base.listMessages(topicId);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Message[] listNews()
		{
			return base.listNews();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Order[] listOrdersHistory(int accountId, long timeFrom, long timeTo)
		{
			return base.listOrdersHistory(accountId, timeFrom, timeTo);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Transfer[] listTransfersHistory(int accountId, long timeFrom, long timeTo)
		{
			return base.listTransfersHistory(accountId, timeFrom, timeTo);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  object[] listQuotesWithTicker(int instrumentId)
		{
			return base.listQuotesWithTicker(instrumentId);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  double getTicker(int instrumentId)
		{
			return base.getTicker(instrumentId);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::java.util.Hashtable listLastTicks(int[] instruments, int seconds)
		{
			return base.listLastTicks(instruments, seconds);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Candle[] listCandleHistory(int instrumentId, global::solbenia.api.Candle.Type type, long timeFrom, long timeTill, int maxCount)
		{
			return base.listCandleHistory(instrumentId, type, timeFrom, timeTill, maxCount);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  global::solbenia.api.Alarm[] listAlarms()
		{
			return base.listAlarms();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  int addAlarm(global::solbenia.api.Alarm a)
		{
			return base.addAlarm(a);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  void  removeAlarms(int[] alarmIds)
		{
			base.removeAlarms(alarmIds);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  System.String getAlarmEmail()
		{
			return base.getAlarmEmail();
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  void  updateAlarmEmail(System.String email)
		{
			base.updateAlarmEmail(email);
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		public override  void  closeTicketAtMarket(int instrumentId, int amount)
		{
			base.closeTicketAtMarket(instrumentId, amount);
		}
		
		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID getCallerId()
		{
			if (global::solbenia.api.impl.SyncSession.callerId == null)
			{
				global::solbenia.api.impl.SyncSession.callerId = new global::solbenia.api.impl.SyncSession.CallerIdImpl();
			}
			return global::solbenia.api.impl.SyncSession.callerId;
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::solbenia.api.impl.BasicAccountEventsProvider account_events_provider
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.account_events_provider;
			}
			
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::solbenia.api.impl.BasicOrderEventsProvider order_events_provider
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.order_events_provider;
			}
			
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::solbenia.api.impl.BasicQuoteEventsProvider quote_events_provider
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.quote_events_provider;
			}
			
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::solbenia.api.impl.BasicSessionEventsProvider session_events_provider
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.session_events_provider;
			}
			
		}
		
		[global::IKVM.Attributes.HideFromReflection]
		protected internal global::solbenia.api.impl.BasicMessageEventsProvider message_events_provider
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return base.message_events_provider;
			}
			
		}
		/// <summary>
		/// The only use shown is as an extra parameter that selects Poller's internal constructor;
		/// afterLoggingIn passes default, which is null for a class, so this constructor is not run
		/// on that path.
		/// </summary>
		[global::IKVM.Attributes.SourceFile("SyncSession.java")]
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Static)]
		internal sealed class AccessMarker : global::java.lang.Object
		{
			internal AccessMarker()
			{
				throw null;
			}
		}
		/// <summary>
		/// Body of the poller thread. It holds the session so it can check isActive, fetch updates
		/// and reach the event providers through the outer property getters.
		/// </summary>
		[global::IKVM.Attributes.Implements(new string[]{"java.lang.Runnable"})]
		[global::IKVM.Attributes.SourceFile("SyncSession.java")]
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Private)]
		internal sealed class Poller : global::java.lang.Object, global::java.lang.Runnable
		{
			// Session whose state is polled. It is fixed for the life of this Poller, and a new
			// login builds a new Poller.
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
			private global::solbenia.api.impl.SyncSession outer;
			
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(47)]
			internal Poller(global::solbenia.api.impl.SyncSession outer, global::solbenia.api.impl.SyncSession.AccessMarker marker)
			: this(outer)
			{
			}
			
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(47)]
			private Poller(global::solbenia.api.impl.SyncSession outer)
			{
				this.outer = outer;
			}
			
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(new byte[]{13, 112, 106, 161, 113, 107, 103, 118, 118, 118, 150, 118, 118, 118, 118, 118, 118, 118, 118, 118, 118, 118, 255, 21, 69, 229, 61, 97, 112, 139})]
			private  void  poll()
			{
				// When the session is no longer active, the thread sets its own interrupt flag and
				// returns. run then calls Thread.sleep with the flag set, which throws
				// InterruptedException at once, so the loop ends through the catch and logs
				// "Poller interrupted".
				if (!this.outer.isActive())
				{
					global::java.lang.Thread.currentThread().interrupt();
					return ;
				}
				try
				{
					// All categories for the cycle arrive in one call. A RemoteException here
					// means nothing is delivered this cycle.
					global::solbenia.api.impl.StateUpdates updates = this.outer.getStateUpdateManager().getStateUpdates();
					// StateUpdates2 carries tickets, closed tickets, profiles and news messages
					// beyond the base categories. These go out first, before accounts. A plain
					// StateUpdates batch skips them.
					if (updates is global::solbenia.api.impl.StateUpdates2)
					{
						global::solbenia.api.impl.StateUpdates2 updates2 = (global::solbenia.api.impl.StateUpdates2) updates;
						this.outer.account_events_provider.distributeUpdatedTickets(updates2.tickets());
						this.outer.account_events_provider.distributeClosedTickets(updates2.closedTickets());
						this.outer.account_events_provider.distributeProfiles(updates2.profiles());
						this.outer.message_events_provider.distributeNewsMessages(updates2.messages());
					}
					// Delivery order within a cycle is accounts, cash balances, updated positions,
					// closed positions, quotes, then the order categories. Listeners therefore see
					// account and position state before quotes and orders from the same batch. If
					// one provider throws RemoteException, the categories after it in this batch
					// are not delivered.
					this.outer.account_events_provider.distributeAccounts(updates.accounts());
					this.outer.account_events_provider.distributeCashBalances(updates.balances());
					this.outer.account_events_provider.distributeUpdatedPositions(updates.positions());
					this.outer.account_events_provider.distributeClosedPositions(updates.closedPositions());
					this.outer.quote_events_provider.distributeQuotes(updates.quotes());
					// Order categories are sent in this sequence: new, changed parameters, filled,
					// pending, reworked, rejected by id, cancelled by id.
					this.outer.order_events_provider.distributeNewlyIssuedOrders(updates.newlyIssuedOrders());
					this.outer.order_events_provider.distributeOrdersWithChangedParams(updates.ordersWithChangedParams());
					this.outer.order_events_provider.distributeFilledOrders(updates.filledOrders());
					this.outer.order_events_provider.distributePendingOrders(updates.ordersBecamePending());
					this.outer.order_events_provider.distributeReworkedOrders(updates.reworkedOrders());
					this.outer.order_events_provider.distributeRejectedOrders(updates.rejectedOrders());
					this.outer.order_events_provider.distributeCancelledOrders(updates.cancelledOrders());
				}
				catch (global::java.rmi.RemoteException e)
				{
					// After invalidation the loop does not stop here. It sleeps as usual, and the
					// next cycle ends it only if isActive then returns false. Exceptions other
					// than RemoteException are not caught here or in run, so they end the thread
					// without logging "Poller finished".
					SyncSession.getLog().error("Exception in poller; session will be invalidated: ", e);
					SyncSession.accessInvalidateSession(this.outer);
				}
			}
			
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 191, 111, 140, 111, 102, 253, 69, 5, 97, 143, 111})]
			public  void  run()
			{
				SyncSession.getLog().debug("Poller started");
				long pollDelay = SyncSession.accessPollDelay(this.outer);
				try
				{
					while (true)
					{
						// Stops the loop when the interrupt flag is set before the first poll or
						// between a sleep and the next poll. An interrupt set while sleeping, or
						// still set when sleep is called, makes sleep throw instead.
						if (global::java.lang.Thread.currentThread().isInterrupted())
							break;
						
						this.poll();
						
						// With the interrupt flag set by beforeLoggingOut or by poll's inactive
						// check, this sleep throws InterruptedException and ends the loop.
						global::java.lang.Thread.sleep(pollDelay);
					}
				}
				catch (global::java.lang.InterruptedException)
				{
					// Java clears the interrupt flag when sleep throws, but the thread ends right
					// after this, so the flag is not needed again.
					SyncSession.getLog().debug("Poller interrupted");
				}
				// Logged after both normal exits, the break and the interrupt catch, but not when
				// another exception escapes the loop.
				SyncSession.getLog().info("Poller finished");
			}
		}
		/// <summary>
		/// Caller id instance handed to Class.forName through getCallerId. It adds no members of
		/// its own.
		/// </summary>
		private sealed class CallerIdImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
