/*
 * Forms the base of a client session by sharing one Requester, passed to the constructor, among a
 * session manager, a state update manager and the user support, pricing, trading and messaging
 * services. The services that handle updates also receive the matching event provider built here.
 * Public request methods only forward their arguments to the service returned by the matching
 * getter. Subclasses call the protected distribute methods to hand accounts, positions, orders,
 * quotes and messages to the providers, which hold the registered listeners. start and close are
 * serialized on one lock; the login overload of start calls the subclass hook afterLoggingIn, and
 * close calls beforeLoggingOut before logging out and closing the requester.
 */
using IKVM.Attributes;

namespace solbenia.api.impl
{
	/// <summary>
	/// Implements Session by combining the listed service and provider interfaces; a subclass
	/// supplies only the two login hooks and feeds server updates in through the protected
	/// distribute methods.
	/// </summary>
	[ImplementsAttribute(new string[] {
	"solbenia.api.Session"})]
	public abstract class AbstractSession : java.lang.Object, SessionEventsProvider, QuoteEventsProvider, Pricing, OrderEventsProvider, Trading, AccountEventsProvider, UserSupport, MessageEventsProvider, Messaging, Session
	{
		// Both start and close take this lock, so they never run at the same time on one instance
		// and the started and closed flags are read and written only under it.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private object startCloseLock;
		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal BasicAccountEventsProvider account_events_provider;
		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal BasicOrderEventsProvider order_events_provider;
		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal BasicQuoteEventsProvider quote_events_provider;
		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal BasicSessionEventsProvider session_events_provider;
		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal BasicMessageEventsProvider message_events_provider;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private common.util.rif.Requester requestor;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private SessionManager session_manager;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private BasicUserSupport user_support;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private StateUpdateManager state_update_manager;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Pricing pricing;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Trading trading;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Messaging messaging;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static org.apache.log4j.Category log;
		// Written only inside the lock; start throws while it is true, and close returns without
		// doing anything while it is false.
		private bool started;
		private bool closed;
		// Class object used to name the logger; the static constructor resolves it by name.
		internal static java.lang.Class sessionClass;
		
		// To be executed by subclasses after logging in. 
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		protected internal abstract void afterLoggingIn();
		
		// To be executed by subclasses before loggin out. 
		protected internal abstract void beforeLoggingOut();
		
		// Logs the failure with a fixed prefix and returns, without throwing, a RemoteException
		// that wraps it, so the caller decides to throw it.
		private java.rmi.RemoteException logSessionShutDownException(java.lang.Exception a)
		{
			string text = "Error occurred while closing session: ";
			log.error((object) text, (System.Exception) a);
			return new java.rmi.RemoteException(text, (System.Exception) a);
		}
		
		// Do the actual account distribution. 
		protected internal virtual void distributeAccount(Account a)
		{
			// The single-item distribute methods are virtual, and the array variants below call
			// them once per element, so an override here also changes what the batch path
			// delivers.
			account_events_provider.distributeAccount(a);
		}
		
		protected internal virtual void distributeCashBalance(CashBalance a)
		{
			account_events_provider.distributeCashBalance(a);
		}
		
		protected internal virtual void distributePosition(Position a)
		{
			account_events_provider.distributePosition(a);
		}
		
		protected internal virtual void distributeClosedPosition(Position a)
		{
			account_events_provider.distributeClosedPosition(a);
		}
		
		protected internal virtual void distributeNewlyIssuedOrder(Order a)
		{
			order_events_provider.distributeNewlyIssuedOrder(a);
		}
		
		protected internal virtual void distributeOrderWithChangedParams(Order a)
		{
			order_events_provider.distributeOrderWithChangedParams(a);
		}
		
		protected internal virtual void distributeFilledOrder(Order a)
		{
			order_events_provider.distributeFilledOrder(a);
		}
		
		protected internal virtual void distributePendingOrder(Order a)
		{
			order_events_provider.distributePendingOrder(a);
		}
		
		protected internal virtual void distributeReworkedOrder(Order a)
		{
			order_events_provider.distributeReworkedOrder(a);
		}
		
		protected internal virtual void distributeRejectedOrder(long a)
		{
			// Rejected and cancelled orders are passed on as a long order id, not as an Order
			// object.
			order_events_provider.distributeRejectedOrder(a);
		}
		
		protected internal virtual void distributeCancelledOrder(long a)
		{
			order_events_provider.distributeCancelledOrder(a);
		}
		
		public virtual Trading getTrading()
		{
			// The getters return the instances built in the constructor; the forwarding methods
			// below go through these getters, so a subclass that overrides a getter also redirects
			// those calls.
			return trading;
		}
		
		public virtual UserSupport getUserSupport()
		{
			return user_support;
		}
		
		public virtual Pricing getPricing()
		{
			return pricing;
		}
		
		public virtual Messaging getMessaging()
		{
			return messaging;
		}
		
		// Turns the checked ClassNotFoundException into the unchecked NoClassDefFoundError, so the
		// static constructor can call this without a catch.
		internal static java.lang.Class getTypeByName(string className)
		{
			try
			{
				return java.lang.Class.forName(className);
			}
			catch (java.lang.ClassNotFoundException e)
			{
				throw new java.lang.NoClassDefFoundError(e.getMessage());
			}
		}
		
		// The static-initialisation trigger SyncSession calls.
		public static void nw()
		{
		}

		// The only way to build a session; everything it needs is derived from the one Requester.
		protected internal AbstractSession(common.util.rif.Requester a)
			: base()
		{
			startCloseLock = new java.lang.Object();
			account_events_provider = new BasicAccountEventsProvider();
			order_events_provider = new BasicOrderEventsProvider();
			quote_events_provider = new BasicQuoteEventsProvider();
			session_events_provider = new BasicSessionEventsProvider();
			message_events_provider = new BasicMessageEventsProvider();

			// Rejects a null requester before any service is built, since every service, getUrl
			// and isActive depend on it.
			if (a == null)
			{
			throw new java.lang.NullPointerException("requestor");
			}
			requestor = a;
			// Each service gets the same requester; the ones that produce updates also get their
			// event provider as a second argument.
			session_manager = new BasicSessionManager(a);
			user_support = new BasicUserSupport(a, account_events_provider);
			state_update_manager = new BasicStateUpdateManager(a);
			pricing = new BasicPricing(a, quote_events_provider);
			trading = new BasicTrading(a, order_events_provider);
			messaging = new BasicMessaging(a, message_events_provider);
		}
		
		public virtual string getUrl()
		{
			
			// Reads the connection string from the requester, with no lock and no check of whether
			// the session was started.
			return requestor.getConnString();
		}
		
		// Opens the connection without logging in: it initializes the requester, marks the session
		// started, then initializes the shared InstrumentCache with this session. Neither the
		// session manager nor afterLoggingIn is called on this path.
		[ThrowsAttribute(new string[] {
		"solbenia.api.VersionException",
		"solbenia.api.LoginException",
		"java.rmi.RemoteException"})]
		public void start()
		{
			
			if (log.isDebugEnabled())
			{
				log.debug((object) "start()");
			}
			lock (startCloseLock)
			{
				// A second start on the same instance throws IllegalStateException, whichever
				// overload ran first, until close resets the flags.
				if (started || closed)
				{
				    throw new java.lang.IllegalStateException("Was already started");
				}
				try
				{
				    requestor.init();
				}
				catch (common.util.rif.RequesterInitializationException e)
				{
					// The requester failure is wrapped in RemoteException so callers see only the
					// declared exception types; started stays false, so start can be called again.
					throw new java.rmi.RemoteException("Failed to initialize requestor: ", e);
				}
				started = true;
				// Runs after started is set and still inside the lock; if it throws, started
				// remains true and the exception leaves start.
				InstrumentCache.getInstance().initialize(this);
			}
		}
		
		// Initializes the requester, logs in through the session manager, runs the subclass hook,
		// then marks the session started and returns the login context. The hook runs only after
		// login has returned.
		[ThrowsAttribute(new string[] {
		"solbenia.api.VersionException",
		"solbenia.api.LoginException",
		"java.rmi.RemoteException"})]
		public LoginContext start(LoginRequest a)
		{
			
			if (log.isDebugEnabled())
			{
				// The debug check avoids building the StringBuffer message when debug logging is
				// off.
				log.debug((object) new java.lang.StringBuffer().append("start(").append((object) a).append(")").toString());
			}
			lock (startCloseLock)
			{
				if (started || closed)
				{
				    throw new java.lang.IllegalStateException("Was already started");
				}
				try
				{
				    requestor.init();
				}
				catch (common.util.rif.RequesterInitializationException e)
				{
					throw new java.rmi.RemoteException("Failed to initialize requestor: ", e);
				}
				// If login or afterLoggingIn throws, started stays false, the exception
				// propagates, and no login context is returned.
				LoginContext context = null;
				bool loggedIn = false;
				try
				{
					context = session_manager.login(a);
					loggedIn = true;
					afterLoggingIn();
				}
				catch (System.Exception)
				{
					try
					{
						if (loggedIn)
						{
							session_manager.logout();
						}
					}
					catch (System.Exception ex)
					{
						log.error((object) "Error logging out from server: ", ex);
					}
					finally
					{
						try
						{
							requestor.close();
						}
						catch (System.Exception ex)
						{
							log.error((object) "Error closing requestor: ", ex);
						}
					}
					throw;
				}
				started = true;
				return context;
			}
		}
		
		// Tears down in three nested steps, each in the finally of the one before, so each runs
		// even if an earlier one throws: subclass hook, server logout, requester close. It returns
		// at once when the session was never started.
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public void close()
		{
			log.debug((object) "close()");
			lock (startCloseLock)
			{
				// Makes a repeated close, or a close without a successful start, a silent no-op.
				if (!started || closed)
				{
					return;
				}
				try
				{
					beforeLoggingOut();
				}
				catch (System.Exception ex)
				{
					// IKVM maps the .NET exception to its Java form; anything that is not a
					// java.lang.Exception is rethrown unchanged, while a Java exception is logged
					// and rethrown as RemoteException.
					java.lang.Exception it = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
					if (it == null)
					{
						throw;
					}
					throw logSessionShutDownException(it);
				}
				finally
				{
					// Logout runs in finally, so it is attempted even when beforeLoggingOut
					// failed; if logout also throws, its RemoteException replaces the earlier one
					// as the exception leaving close.
					try
					{
					    session_manager.logout();
					}
					catch (System.Exception ex)
					{
						java.lang.Exception l = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
						if (l == null)
						{
							throw;
						}
						log.error((object) "Error logging out from server: ", (System.Exception) l);
						throw logSessionShutDownException(l);
					}
					finally
					{
						try
						{
						    // Runs in finally, so the requester is closed whatever logout did; a
						    // Java exception here is only logged and not thrown, so any earlier
						    // exception still propagates.
						    requestor.close();
						}
						catch (System.Exception ex)
						{
							java.lang.Exception t = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
							if (t == null)
							{
								throw;
							}
							log.error((object) "Error closing requestor: ", (System.Exception) t);
						}
						finally
						{
							// Reset on every path out of the teardown, so a later start on the
							// same instance passes the state check.
							started = false;
							closed = false;
						}
					}
				}
			}
		}
		
		public virtual bool isActive()
		{
			
			// Asks the requester directly, so the answer does not depend on the started flag.
			return requestor.isActive();
		}
		
		public virtual void addSessionStateListener(SessionStateListener a)
		{
			
			// Listener registration goes straight to the provider, with no check of session state;
			// listeners can be added before start.
			session_events_provider.addSessionStateListener(a);
		}
		
		public virtual bool removeSessionStateListener(SessionStateListener a)
		{
			
			// The boolean result comes from the provider unchanged.
			return session_events_provider.removeSessionStateListener(a);
		}
		
		public virtual void addAccountUpdateListener(AccountUpdateListener a)
		{
			
			account_events_provider.addAccountUpdateListener(a);
		}
		
		public virtual bool removeAccountUpdateListener(AccountUpdateListener a)
		{
			
			return account_events_provider.removeAccountUpdateListener(a);
		}
		
		public virtual void addQuoteUpdateListener(QuoteUpdateListener a)
		{
			
			quote_events_provider.addQuoteUpdateListener(a);
		}
		
		public virtual bool removeQuoteUpdateListener(QuoteUpdateListener a)
		{
			
			return quote_events_provider.removeQuoteUpdateListener(a);
		}
		
		public virtual void addOrderUpdateListener(OrderUpdateListener a)
		{
			
			order_events_provider.addOrderUpdateListener(a);
		}
		
		public virtual bool removeOrderUpdateListener(OrderUpdateListener a)
		{
			
			return order_events_provider.removeOrderUpdateListener(a);
		}
		
		public virtual void addMessageUpdateListener(MessageUpdateListener a)
		{
			
			message_events_provider.addMessageUpdateListener(a);
		}
		
		public virtual bool removeMessageUpdateListener(MessageUpdateListener a)
		{
			
			return message_events_provider.removeMessageUpdateListener(a);
		}
		
		protected internal virtual void distributeSessionStateInvalidation()
		{
			// Session state invalidation has no single-item or array form; it is passed on with no
			// arguments.
			session_events_provider.distributeSessionStateInvalidation();
		}
		
		protected internal virtual void distributeAccounts(Account[] a)
		{
			// Calls the overridable single-item hook for each element in order; an empty array
			// delivers nothing, and a null array fails at a.Length.
			int num = 0;
			while (num < a.Length)
			{
				distributeAccount(a[num]);
				num++;
			}
		}
		
		protected internal virtual void distributeCashBalances(CashBalance[] a)
		{
			// Same per-element pattern: each cash balance goes through distributeCashBalance, so
			// its override applies here.
			for (int i = 0; i < a.Length; i++)
			{
				distributeCashBalance(a[i]);
			}
		}
		
		protected internal virtual void distributeUpdatedPositions(Position[] a)
		{
			for (int i = 0; i < a.Length; i++)
			{
				distributePosition(a[i]);
			}
		}
		
		protected internal virtual void distributeClosedPositions(Position[] a)
		{
			// Closed positions use their own provider method, kept apart from updated positions by
			// the hook they pass through.
			for (int i = 0; i < a.Length; i++)
			{
				distributeClosedPosition(a[i]);
			}
		}
		
		protected internal virtual void distributeQuotes(Quote[] a)
		{
			// Quotes go to the provider as a whole array, so unlike accounts and orders there is
			// no per-quote hook for a subclass to override.
			quote_events_provider.distributeQuotes(a);
		}
		
		protected internal virtual void distributeNewlyIssuedOrders(Order[] a)
		{
			// Each order goes through distributeNewlyIssuedOrder in array order, so listeners see
			// them in the order the server sent them.
			int num = 0;
			while (num < a.Length)
			{
				distributeNewlyIssuedOrder(a[num]);
				num++;
			}
		}
		
		protected internal virtual void distributeOrdersWithChangedParams(Order[] a)
		{
			for (int i = 0; i < a.Length; i++)
			{
				distributeOrderWithChangedParams(a[i]);
			}
		}
		
		protected internal virtual void distributeFilledOrders(Order[] a)
		{
			int num = 0;
			while (num < a.Length)
			{
				distributeFilledOrder(a[num]);
				num++;
			}
		}
		
		protected internal virtual void distributePendingOrders(Order[] a)
		{
			int num = 0;
			while (num < a.Length)
			{
				distributePendingOrder(a[num]);
				num++;
			}
		}
		
		protected internal virtual void distributeReworkedOrders(Order[] a)
		{
			int num = 0;
			while (num < a.Length)
			{
				distributeReworkedOrder(a[num]);
				num++;
			}
		}
		
		protected internal virtual void distributeRejectedOrders(long[] a)
		{
			// Rejected and cancelled batches are arrays of long order ids, delivered one id at a
			// time.
			for (int i = 0; i < a.Length; i++)
			{
				distributeRejectedOrder(a[i]);
			}
		}
		
		protected internal virtual void distributeCancelledOrders(long[] a)
		{
			for (int i = 0; i < a.Length; i++)
			{
				distributeCancelledOrder(a[i]);
			}
		}
		
		protected internal virtual void distributeNewsMessage(Message a)
		{
			// Messages pass to the provider both singly and as an array, without a per-element
			// loop in this class.
			message_events_provider.distributeNewsMessage(a);
		}
		
		protected internal virtual void distributeNewsMessages(Message[] a)
		{
			message_events_provider.distributeNewsMessages(a);
		}
		
		// These protected accessors give subclasses the session manager and state update manager,
		// which have no public getter.
		protected internal virtual SessionManager getSessionManager()
		{
			return session_manager;
		}
		
		protected internal virtual StateUpdateManager getStateUpdateManager()
		{
			return state_update_manager;
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual long issueOrder(Order a)
		{
			
			// The trading requests below only forward to getTrading(); order ids, results and
			// OrderException come from the trading service unchanged.
			return getTrading().issueOrder(a);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual long issueOrder(Order a, Order.Operation b, double c, Order.Operation d, double e, bool f)
		{
			
			// Forwards the order together with its two extra operation and price pairs and the
			// flag, in the same argument order.
			return getTrading().issueOrder(a, b, c, d, e, f);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual long issueOrder(Order2 a, Order2 b, Order2 c, bool d)
		{
			// The Order2 overload takes three orders and a flag and forwards them in the same
			// order.
			return getTrading().issueOrder(a, b, c, d);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual long closeAtMarket(int a, int b)
		{
			
			return getTrading().closeAtMarket(a, b);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual java.util.Hashtable closePositionsAtMarket(int a, int[] b)
		{
			
			// Closes several positions of one account at once; the Hashtable result is returned
			// exactly as the trading service builds it.
			return getTrading().closePositionsAtMarket(a, b);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual long issueMarketOrder(int a, int b, Order.Operation c, int d, double e)
		{
			
			// The market, direct deal, stop and limit variants share one parameter shape and
			// differ only in the trading method they call.
			return getTrading().issueMarketOrder(a, b, c, d, e);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual long issueDirectDealOrder(int a, int b, Order.Operation c, int d, double e)
		{
			return getTrading().issueDirectDealOrder(a, b, c, d, e);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual long issueStopOrder(int a, int b, Order.Operation c, int d, double e)
		{
			return getTrading().issueStopOrder(a, b, c, d, e);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual long issueLimitOrder(int a, int b, Order.Operation c, int d, double e)
		{
			return getTrading().issueLimitOrder(a, b, c, d, e);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual long issueOCOPair(int a, int b, int c, Order.Operation d, double e, Order.Operation f, double g)
		{
			// Forwards both operation and price pairs of an OCO pair in a single call.
			return getTrading().issueOCOPair(a, b, c, d, e, f, g);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual long issueParentAndContingents(int a, Order.Type b, int c, int d, Order.Operation e, double f, Order.Operation g, double h, Order.Operation i, double j, bool k)
		{
			
			// All eleven arguments are passed through in the order received; this class validates
			// none of them.
			return getTrading().issueParentAndContingents(a, b, c, d, e, f, g, h, i, j, k);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual void cancelOrder(long a)
		{
			// Cancel and modify return nothing here; any failure reaches the caller as an
			// exception from the trading service.
			getTrading().cancelOrder(a);
		}
		
		[ThrowsAttribute(new string[] {
		"solbenia.api.OrderException",
		"java.rmi.RemoteException"})]
		public virtual void modifyOrder(long a, double b, long c)
		{
			getTrading().modifyOrder(a, b, c);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Currency[] listCurrencies()
		{
			
			// Currency, instrument and account queries are served by the user support service, not
			// by pricing or trading.
			return getUserSupport().listCurrencies();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Instrument2 resolveInstrumentById(int a)
		{
			
			return getUserSupport().resolveInstrumentById(a);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Instrument2 resolveInstrumentBySymbol(string a)
		{
			
			return getUserSupport().resolveInstrumentBySymbol(a);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual int[] changeSelectedInstruments(int[] a, int[] b)
		{
			
			// Passes both id arrays through and returns the int array the user support service
			// produces.
			return getUserSupport().changeSelectedInstruments(a, b);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Instrument[] listAvailableInstruments()
		{
			
			return getUserSupport().listAvailableInstruments();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Instrument2[] listAvailableInstruments2()
		{
			
			return getUserSupport().listAvailableInstruments2();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Instrument[] listSelectedInstruments()
		{
			
			return getUserSupport().listSelectedInstruments();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Instrument2[] listSelectedInstruments2()
		{
			
			return getUserSupport().listSelectedInstruments2();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Account[] listAccounts()
		{
			
			return getUserSupport().listAccounts();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual AccountDetails[] listAccountDetails()
		{
			
			return getUserSupport().listAccountDetails();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual AccountDetails2[] listAccountDetails2()
		{
			
			return getUserSupport().listAccountDetails2();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual AccountDetails3[] listAccountDetails3()
		{
			
			return getUserSupport().listAccountDetails3();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual AccountSummary getAccountSummary(int a)
		{
			
			// Account summary and position views take one int argument, passed through unchanged.
			return getUserSupport().getAccountSummary(a);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual PositionView[] listPositionViews(int a)
		{
			
			return getUserSupport().listPositionViews(a);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual SwapPoint[] listSwapPoints()
		{
			
			return getUserSupport().listSwapPoints();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Fundamental[] listFundamentals()
		{
			
			// Fundamentals come from the pricing service, unlike the other reference lists, which
			// come from user support.
			return getPricing().listFundamentals();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual byte[] requestChart(int a, int b, int c, int d, int e, Indicator f)
		{
			// Returns the chart as a raw byte array from the pricing service; this class does not
			// interpret the bytes.
			return getPricing().requestChart(a, b, c, d, e, f);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Order2[] listOrdersHistory2(int a, long b, long c, int d)
		{
			// Order history and last history orders are served by user support, while incomplete
			// orders below come from trading.
			return getUserSupport().listOrdersHistory2(a, b, c, d);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Order2[] listLastHistoryOrders2(int a, long b, long c)
		{
			return getUserSupport().listLastHistoryOrders2(a, b, c);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Order[] listIncompleteOrders(int a, int b)
		{
			
			// Both incomplete-order variants forward their two ints to the trading service.
			return getTrading().listIncompleteOrders(a, b);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Order2[] listIncompleteOrders2(int a, int b)
		{
			
			return getTrading().listIncompleteOrders2(a, b);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Quote[] listQuotes()
		{
			
			// Current quotes are fetched from pricing on request; pushed quote updates arrive
			// separately through distributeQuotes.
			return getPricing().listQuotes();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Message[] listMessages(int a)
		{
			
			// Messages and news are requested from the messaging service.
			return getMessaging().listMessages(a);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Message[] listNews()
		{
			
			return getMessaging().listNews();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Order[] listOrdersHistory(int a, long b, long c)
		{
			
			return getUserSupport().listOrdersHistory(a, b, c);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Transfer[] listTransfersHistory(int a, long b, long c)
		{
			
			return getUserSupport().listTransfersHistory(a, b, c);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual object[] listQuotesWithTicker(int a)
		{
			
			// Quotes with ticker and the ticker value are served by user support even though they
			// concern prices.
			return getUserSupport().listQuotesWithTicker(a);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual double getTicker(int a)
		{
			
			return getUserSupport().getTicker(a);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual java.util.Hashtable listLastTicks(int[] a, int b)
		{
			
			// Last ticks and candle history go to pricing; the Hashtable and Candle array are
			// returned as the service produces them.
			return getPricing().listLastTicks(a, b);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Candle[] listCandleHistory(int a, Candle.Type b, long c, long d, int e)
		{
			return getPricing().listCandleHistory(a, b, c, d, e);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual Alarm[] listAlarms()
		{
			
			// Alarm listing, creation, removal and the alarm email are all handled by user
			// support.
			return getUserSupport().listAlarms();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual int addAlarm(Alarm a)
		{
			
			// Returns the int that user support gives for the added alarm.
			return getUserSupport().addAlarm(a);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual string getAlarmEmail()
		{
			return getUserSupport().getAlarmEmail();
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual void removeAlarms(int[] a)
		{
			getUserSupport().removeAlarms(a);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException"})]
		public virtual void updateAlarmEmail(string a)
		{
			getUserSupport().updateAlarmEmail(a);
		}
		
		[ThrowsAttribute(new string[] {
		"java.rmi.RemoteException",
		"solbenia.api.OrderException"})]
		public virtual void closeTicketAtMarket(int a, int b)
		{
			// Declares RemoteException and OrderException and forwards both ints to the trading
			// service.
			getTrading().closeTicketAtMarket(a, b);
		}
		
		// Runs once before any instance method can log: resolves the class object by name, keeping
		// one already set, then creates the log4j category named after that class.
		static AbstractSession()
		{
			if (sessionClass == null)
			{
				sessionClass = getTypeByName("solbenia.api.impl.AbstractSession");
			}
			log = org.apache.log4j.Category.getInstance(sessionClass);
		}
	}
}
