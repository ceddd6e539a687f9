/*
 * Implements the trading calls. Each call packs its arguments into a request for a server
 * operation code, sends the request through the inherited requestor and maps the reply to a
 * result. Orders built from plain parameters all pass through createOrder and then
 * internalIssueOrder, while Order2 objects go through internalIssueOrder2. Every direct exchange
 * reads a response type: 0 means success with a result, -1 means the data is an exception from the
 * server, and any other value is rejected. Listener registration is only forwarded to the order
 * events provider given at construction.
 */
using com.talviren.util;
using common.util.rif;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;

namespace solbenia.api.impl
{
	/// <summary>
	/// Serves both the trading calls and the order event interface. It holds no listener state of
	/// its own and forwards that interface to the provider passed in.
	/// </summary>
	sealed class BasicTrading : BusinessApiBase, OrderEventsProvider, Trading
	{
		/// <summary>
		/// Receives every listener add and remove. It is set once in the constructor and never
		/// replaced.
		/// </summary>
		private readonly OrderEventsProvider order_events_provider;

		/// <summary>
		/// Set in the static constructor from basicTradingClass, so it exists before any instance
		/// method logs.
		/// </summary>
		private static readonly org.apache.log4j.Category log;

		internal static Class basicTradingClass;

		/// <summary>
		/// Created on first need by getCallerId and reused for every class lookup after that.
		/// </summary>
		private static CallerID callerId;

		/// <summary>
		/// The requester goes to the base class, which supplies rfactory, requestor and the error
		/// helpers used by the methods below.
		/// </summary>
		internal BasicTrading(Requester requester, OrderEventsProvider order_events_provider) : 
				base(requester)
		{
			this.order_events_provider = order_events_provider;
		}

		/// <summary>
		/// Builds the log text only when debug is enabled, so the string work costs nothing
		/// otherwise. It then issues the order through the same path as the simpler overloads.
		/// </summary>
		public long issueOrder(Order parent, Order.Operation contingent1_operation, double contingent1_price, Order.Operation contingent2_operation, double contingent2_price, bool counter_trade)
		{
			if (log.isDebugEnabled())
			{
				log.debug(new StringBuffer().append("issueOrder(").append(parent).append(", ").append(contingent1_operation).append(", ").append(contingent1_price).append(", ").append(contingent2_operation).append(", ").append(contingent2_price).append(", ").append(counter_trade).append(")")
					.toString());
			}
			return internalIssueOrder(parent, contingent1_operation, contingent1_price, contingent2_operation, contingent2_price, counter_trade);
		}

		/// <summary>
		/// A parent order is required, and each contingent is given only as an operation and a
		/// price. A null operation is sent as the text "N/A" instead of an enum name, so
		/// issueOrder(order) sends parent, "N/A", 0.0, "N/A", 0.0, false. A success reply must hold
		/// an Integer order code, which is widened to long.
		/// </summary>
		private long internalIssueOrder(Order parent, Order.Operation contingent1_operation, double contingent1_price, Order.Operation contingent2_operation, double contingent2_price, bool counter_trade)
		{
			Validate.notNull(parent, "order is null");
			try
			{
				Request req = rfactory.createRequest(ServerAPI.ISSUE_ORDER, new object[]
				                                                            	{
				                                                            		parent,
				                                                            		((contingent1_operation == null) ? "N/A" : contingent1_operation.name()),
				                                                            		new java.lang.Double(contingent1_price),
				                                                            		((contingent2_operation == null) ? "N/A" : contingent2_operation.name()),
				                                                            		new java.lang.Double(contingent2_price),
				                                                            		new java.lang.Boolean(counter_trade)
				                                                            	});
				BlockingResponseHandler handler = new BlockingResponseHandler(this);
				// The handler object is passed to makeRequest, and the reply is read back from it
				// after the call returns.
				requestor.makeRequest(req, handler);
				Response res = handler.getResponse();
				switch (res.getResponseType())
				{
					// Response type 0 is success, and its data is the new order code.
					case 0:
						return ((Integer) res.getResponseData()).intValue();
					case -1:
					{
						// On -1 the response data is the exception itself. An OrderException is
						// rethrown with its own type so callers can catch order rejections. Any
						// other exception is wrapped by serverError.
						System.Exception e = (System.Exception) res.getResponseData();
						if (e is OrderException)
						{
							throw e;
						}

						throw serverError(e);
					}
					// Any response type other than 0 and -1 ends in the exception built by
					// unknownResponseType.
					default:
						throw unknownResponseType(res.getResponseType());
				}
			}
			catch (IOException ex)
			{
				// I/O failures inside the exchange are converted by ioException, and an
				// InterruptedException is converted by threadInterrupted, so neither checked Java
				// exception escapes as is.
				throw ioException(ex);
			}
			catch (InterruptedException ex)
			{
				throw threadInterrupted(ex);
			}
		}

		/// <summary>
		/// Uses the same exchange as internalIssueOrder, but sends the contingents as full Order2
		/// objects with no null check. The success reply must be a Long rather than an Integer.
		/// </summary>
		private long internalIssueOrder2(Order2 parent, Order2 contingent1, Order2 contingent2, bool counter_trade)
		{
			try
			{
				Request req = rfactory.createRequest(ServerAPI.ISSUE_ORDER2, new object[]
				                                                             	{
				                                                             		parent,
				                                                             		contingent1,
				                                                             		contingent2,
				                                                             		new java.lang.Boolean(counter_trade)
				                                                             	});
				BlockingResponseHandler handler = new BlockingResponseHandler(this);
				requestor.makeRequest(req, handler);
				Response res = handler.getResponse();
				switch (res.getResponseType())
				{
					case 0:
						return ((Long) res.getResponseData()).longValue();
					case -1:
					{
						System.Exception e = (System.Exception) res.getResponseData();
						if (e is OrderException)
						{
							throw e;
						}

						throw serverError(e);
					}
					default:
						throw unknownResponseType(res.getResponseType());
				}
			}
			catch (IOException ex)
			{
				throw ioException(ex);
			}
			catch (InterruptedException ex)
			{
				throw threadInterrupted(ex);
			}
		}

		/// <summary>
		/// A single order with no contingents: both operations are null, both prices are 0.0 and
		/// counter_trade is false.
		/// </summary>
		private long issueSimpleOrder(int instrument_code, Order.Type type, int quantity, Order.Operation operation, int time_in_force_sec, double limit_price)
		{
			SpotOrder order = createOrder(instrument_code, type, quantity, operation, time_in_force_sec, limit_price);
			return internalIssueOrder(order, null, 0.0, null, 0.0, false);
		}

		/// <summary>
		/// Builds the parent order the same way as issueSimpleOrder, then attaches the two
		/// contingent operations, their prices and the counter_trade flag.
		/// </summary>
		private long issueComplexOrder(int instrument_code, Order.Type type, int quantity, Order.Operation operation, int time_in_force_sec, double limit_price, Order.Operation contingent1_operation, double contingent1_price, Order.Operation contingent2_operation, double contingent2_price, bool counter_trade)
		{
			SpotOrder order = createOrder(instrument_code, type, quantity, operation, time_in_force_sec, limit_price);
			return internalIssueOrder(order, contingent1_operation, contingent1_price, contingent2_operation, contingent2_price, counter_trade);
		}

		/// <summary>
		/// Fills a new SpotOrder with the given fields and fixed defaults: code -1, state PENDING,
		/// close of NEW_YORK and zero for the remaining long fields. A null operation becomes
		/// UNKNOWN and a null type becomes MARKET. The account is the session's (0); SpotOrder has no
		/// time in force, so time_in_force_sec is not sent.
		/// </summary>
		private SpotOrder createOrder(int instrument_code, Order.Type type, int quantity, Order.Operation operation, int time_in_force_sec, double limit_price)
		{
			return new SpotOrder((long) -1, (operation == null)? Order.Operation.UNKNOWN : operation, 0, Order.State.PENDING, (type == null)? Order.Type.MARKET : type, instrument_code, quantity, limit_price, (long) 0, (long) 0, Order.CloseOf.NEW_YORK, (long) 0, (long) 0, (long) 0);
		}

		/// <summary>
		/// Loads a class by name with the shared caller id. A missing class surfaces as
		/// NoClassDefFoundError with the original message, an unchecked error in place of the
		/// checked ClassNotFoundException.
		/// </summary>
		internal static Class lookupClass(string text)
		{
			try
			{
				return Class.forName(text, getCallerId());
			}
			catch (ClassNotFoundException ex)
			{
				throw new NoClassDefFoundError(ex.getMessage());
			}
		}

		/// <summary>
		/// Shorthand for the full overload with no contingents. Both operations are null and go out
		/// as "N/A", both prices are 0.0 and counter_trade is false.
		/// </summary>
		public long issueOrder(Order order)
		{
			return issueOrder(order, null, 0.0, null, 0.0, false);
		}

		/// <summary>
		/// Logs at debug level, then sends the three Order2 objects through internalIssueOrder2 as
		/// they are.
		/// </summary>
		public long issueOrder(Order2 parent, Order2 contingent1, Order2 contingent2, bool counter_trade)
		{
			if (log.isDebugEnabled())
			{
				log.debug(new StringBuffer().append("issueOrder(").append(parent).append(", ").append(contingent1).append(", ").append(contingent2).append(", ").append(counter_trade).append(")")
					.toString());
			}
			return internalIssueOrder2(parent, contingent1, contingent2, counter_trade);
		}

		/// <summary>
		/// Builds and logs its message on every call, with no isDebugEnabled check. The exchange
		/// matches the issue methods, and a success reply must be a Long.
		/// </summary>
		public long closeAtMarket(int instrument_code, int quantity)
		{
			log.debug(new StringBuffer().append("closeAtMarket(").append(instrument_code).append(", ").append(quantity).append(")")
				.toString());
			try
			{
				Request req = rfactory.createRequest(ServerAPI.CLOSE_AT_MARKET, new object[]
				                                                                	{
				                                                                		new Integer(instrument_code),
				                                                                		new Integer(quantity)
				                                                                	});
				BlockingResponseHandler handler = new BlockingResponseHandler(this);
				requestor.makeRequest(req, handler);
				Response res = handler.getResponse();
				switch (res.getResponseType())
				{
					case 0:
						return ((Long) res.getResponseData()).longValue();
					case -1:
					{
						System.Exception e = (System.Exception) res.getResponseData();
						if (e is OrderException)
						{
							throw e;
						}

						throw serverError(e);
					}
					default:
						throw unknownResponseType(res.getResponseType());
				}
			}
			catch (IOException ex)
			{
				throw ioException(ex);
			}
			catch (InterruptedException ex)
			{
				throw threadInterrupted(ex);
			}
		}

		/// <summary>
		/// Goes through the base processRequest, whose raw result is cast here to Hashtable. Both
		/// OrderException and LoginException from that call are wrapped by serverError, so callers
		/// never get either type directly.
		/// </summary>
		public Hashtable closePositionsAtMarket(int instrument_code, int[] place_code_vec)
		{
			try
			{
				return (Hashtable) processRequest(rfactory.createRequest(ServerAPI.CLOSE_POSITIONS_AT_MARKET, new object[]
				                                                                                               	{
				                                                                                               		new Integer(instrument_code),
				                                                                                               		place_code_vec
				                                                                                               	}));
			}
			catch (OrderException ex)
			{
				throw serverError(ex);
			}
			catch (LoginException ex)
			{
				throw serverError(ex);
			}
		}

		/// <summary>
		/// Success carries no data. Errors map the same way as in the issue methods, with
		/// OrderException rethrown unchanged.
		/// </summary>
		public void cancelOrder(long order_code)
		{
			if (log.isDebugEnabled())
			{
				log.debug(new StringBuffer().append("cancelOrder(").append(order_code).append(")")
					.toString());
			}
			try
			{
				Request req = rfactory.createRequest(ServerAPI.CANCEL_ORDER, new object[]
				                                                             	{
				                                                             		new Long(order_code)
				                                                             	});
				BlockingResponseHandler handler = new BlockingResponseHandler(this);
				requestor.makeRequest(req, handler);
				Response res = handler.getResponse();
				// Placing default ahead of case 0 does not change which branch runs, because a C#
				// switch selects by value and not by position.
				switch (res.getResponseType())
				{
					case -1:
					{
						System.Exception e = (System.Exception) res.getResponseData();
						if (e is OrderException)
						{
							throw e;
						}

						throw serverError(e);
					}
					default:
						throw unknownResponseType(res.getResponseType());
					case 0:
						return;
				}
			}
			catch (IOException ex)
			{
				throw ioException(ex);
			}
			catch (InterruptedException ex)
			{
				throw threadInterrupted(ex);
			}
		}

		/// <summary>
		/// Sends the new limit price and the expiry as a long, together with the order code.
		/// Success returns nothing, and errors map as in cancelOrder.
		/// </summary>
		public void modifyOrder(long order_code, double limit_price, long expiry_date_time)
		{
			if (log.isDebugEnabled()) {
				log.debug(new StringBuffer().append("modifyOrder(").append(order_code).append(", ").append(limit_price).append(", ").append(expiry_date_time).append(")")
					.toString());
			}
			try
			{
				Request req = rfactory.createRequest(ServerAPI.MODIFY_ORDER, new object[]
				                                                             	{
				                                                             		new Long(order_code),
				                                                             		new java.lang.Double(limit_price),
				                                                             		new Long(expiry_date_time)
				                                                             	});
				BlockingResponseHandler handler = new BlockingResponseHandler(this);
				requestor.makeRequest(req, handler);
				Response res = handler.getResponse();
				switch (res.getResponseType())
				{
					case -1:
					{
						System.Exception e = (System.Exception) res.getResponseData();
						if (e is OrderException)
						{
							throw e;
						}

						throw serverError(e);
					}
					default:
						throw unknownResponseType(res.getResponseType());
					case 0:
						return;
				}
			}
			catch (IOException ex)
			{
				throw ioException(ex);
			}
			catch (InterruptedException ex)
			{
				throw threadInterrupted(ex);
			}
		}

		/// <summary>
		/// An error reply is always wrapped by serverError here, even an OrderException, unlike the
		/// issue, cancel and modify calls. Success data must be an Order array. offset and
		/// fetch_limit are sent to the server unchanged.
		/// </summary>
		public Order[] listIncompleteOrders(int offset, int fetch_limit)
		{
			if (log.isDebugEnabled()) {
				log.debug(new StringBuffer().append("listIncompleteOrders(").append(offset).append(", ").append(fetch_limit).append(")")
					.toString());
			}
			try
			{
				Request req = rfactory.createRequest(ServerAPI.LIST_INCOMPLETE_ORDERS, new object[]
				                                                                       	{
				                                                                       		new Integer(offset),
				                                                                       		new Integer(fetch_limit)
				                                                                       	});
				BlockingResponseHandler handler = new BlockingResponseHandler(this);
				requestor.makeRequest(req, handler);
				Response res = handler.getResponse();
				switch (res.getResponseType())
				{
					case 0:
						return (Order[]) res.getResponseData();
					case -1:
						throw serverError((System.Exception) res.getResponseData());
					default:
						throw unknownResponseType(res.getResponseType());
				}
			}
			catch (IOException ex)
			{
				throw ioException(ex);
			}
			catch (InterruptedException ex)
			{
				throw threadInterrupted(ex);
			}
		}

		/// <summary>
		/// Uses the processRequest overload that takes an operation code and arguments, so building
		/// the request and mapping the reply both happen in the base class.
		/// </summary>
		public Order2[] listIncompleteOrders2(int offset, int fetch_limit)
		{
			return (Order2[]) processRequest(ServerAPI.LIST_INCOMPLETE_ORDERS2, new object[]
			                                                                        	{
			                                                                        		new Integer(offset),
			                                                                        		new Integer(fetch_limit)
			                                                                        	});
		}

		/// <summary>
		/// Registration is held only by the shared provider, so a listener added here also reaches
		/// anything else that uses that provider.
		/// </summary>
		public void addOrderUpdateListener(OrderUpdateListener listener)
		{
			order_events_provider.addOrderUpdateListener(listener);
		}

		public bool removeOrderUpdateListener(OrderUpdateListener listener)
		{
			return order_events_provider.removeOrderUpdateListener(listener);
		}

		/// <summary>
		/// The four simple issue methods take the same parameters and differ only in the Type they
		/// fix: MARKET here, then DIRECT_DEAL, STOP and LIMIT below. Each one passes limit_price
		/// through.
		/// </summary>
		public long issueMarketOrder(int instrument_code, int quantity, Order.Operation operation, int time_in_force_sec, double limit_price)
		{
			if (log.isDebugEnabled()) {
				log.debug(new StringBuffer().append("issueMarketOrder(").append(instrument_code).append(", ").append(quantity).append(", ").append(operation).append(", ").append(time_in_force_sec).append(", ").append(limit_price).append(")")
					.toString());
			}
			return issueSimpleOrder(instrument_code, Order.Type.MARKET, quantity, operation, time_in_force_sec, limit_price);
		}

		public long issueDirectDealOrder(int instrument_code, int quantity, Order.Operation operation, int time_in_force_sec, double limit_price)
		{
			if (log.isDebugEnabled()) {
				log.debug(new StringBuffer().append("issueDirectDealOrder(").append(instrument_code).append(", ").append(quantity).append(", ").append(operation).append(", ").append(time_in_force_sec).append(", ").append(limit_price).append(")")
					.toString());
			}
			return issueSimpleOrder(instrument_code, Order.Type.DIRECT_DEAL, quantity, operation, time_in_force_sec, limit_price);
		}

		public long issueStopOrder(int instrument_code, int quantity, Order.Operation operation, int time_in_force_sec, double limit_price)
		{
			if (log.isDebugEnabled()) {
				log.debug(new StringBuffer().append("issueStopOrder(").append(instrument_code).append(", ").append(quantity).append(", ").append(operation).append(", ").append(time_in_force_sec).append(", ").append(limit_price).append(")")
					.toString());
			}
			return issueSimpleOrder(instrument_code, Order.Type.STOP, quantity, operation, time_in_force_sec, limit_price);
		}

		public long issueLimitOrder(int instrument_code, int quantity, Order.Operation operation, int time_in_force_sec, double limit_price)
		{
			if (log.isDebugEnabled()) {
				log.debug(new StringBuffer().append("issueLimitOrder(").append(instrument_code).append(", ").append(quantity).append(", ").append(operation).append(", ").append(time_in_force_sec).append(", ").append(limit_price).append(")")
					.toString());
			}
			return issueSimpleOrder(instrument_code, Order.Type.LIMIT, quantity, operation, time_in_force_sec, limit_price);
		}

		/// <summary>
		/// The parent is built with null type and null operation, so createOrder makes it a MARKET
		/// order with operation UNKNOWN and limit 0.0. The two legs carry the real operations and
		/// prices, and counter_trade is forced to true. For example, first_operation at first_price
		/// becomes contingent1 and second_operation at second_price becomes contingent2.
		/// </summary>
		public long issueOCOPair(int instrument_code, int quantity, int time_in_force_sec, Order.Operation first_operation, double first_price, Order.Operation second_operation, double second_price)
		{
			if (log.isDebugEnabled()) {
				log.debug(new StringBuffer().append("issueOCOPair(").append(instrument_code).append(", ").append(quantity).append(", ").append(time_in_force_sec).append(", ").append(first_operation).append(", ").append(first_price).append(", ").append(second_operation).append(", ").append(second_price).append(")")
					.toString());
			}
			return issueComplexOrder(instrument_code, null, quantity, null, time_in_force_sec, 0.0, first_operation, first_price, second_operation, second_price, true);
		}

		/// <summary>
		/// The most general plain-parameter form: the caller sets the parent's type, operation and
		/// limit as well as both contingents. A null type or operation falls back as described for
		/// createOrder.
		/// </summary>
		public long issueParentAndContingents(int instrument_code, Order.Type type, int quantity, int time_in_force_sec, Order.Operation operation, double limit_price, Order.Operation contingent1_operation, double contingent1_price, Order.Operation contingent2_operation, double contingent2_price, bool counter_trade)
		{
			if (log.isDebugEnabled())
			{
				log.debug(new StringBuffer().append("issueParentAndContingents(").append(instrument_code).append(", ").append(type).append(", ").append(quantity).append(", ").append(time_in_force_sec).append(", ").append(operation).append(", ").append(limit_price).append(", ").append(contingent1_operation).append(", ").append(contingent1_price).append(", ")
					.append(contingent2_operation).append(", ").append(contingent2_price).append(", ").append(counter_trade).append(")")
					.toString());
			}
			return issueComplexOrder(instrument_code, type, quantity, operation, time_in_force_sec, limit_price, contingent1_operation, contingent1_price, contingent2_operation, contingent2_price, counter_trade);
		}

		/// <summary>
		/// The reply data is discarded. A LoginException is wrapped by serverError, while any other
		/// exception from processRequest propagates unchanged.
		/// </summary>
		public void closeTicketAtMarket(int instrument_code, int ticket_id)
		{
			try
			{
				processRequest(rfactory.createRequest(ServerAPI.CLOSE_TICKET_AT_MARKET, new object[]
				                                                                         	{
				                                                                         		new Integer(instrument_code),
				                                                                         		new Integer(ticket_id)
				                                                                         	}));
			}
			catch (LoginException ex)
			{
				throw serverError(ex);
			}
		}

		/// <summary>
		/// Runs once before the class is first used. The class is looked up by its full name, and
		/// that class then names the log4j category, so the logger follows the class name.
		/// </summary>
		static BasicTrading()
		{
			if (basicTradingClass == null)
			{
				basicTradingClass = lookupClass("solbenia.api.impl.BasicTrading");
			}
			log = org.apache.log4j.Category.getInstance(basicTradingClass);
		}

		/// <summary>
		/// Creates the caller id on the first call and returns the same instance on every later
		/// call.
		/// </summary>
		private static CallerID getCallerId()
		{
			if (callerId == null)
			{
				callerId = new CallerIdImpl();
			}
			return callerId;
		}

		/// <summary>
		/// Has no members. An instance exists only to be passed as the caller id to Class.forName.
		/// </summary>
		private sealed class CallerIdImpl : CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
