/*
 * Runs two FIX 4.4 sessions through one QuickFix initiator: an order session and a price session,
 * told apart by TargetCompID. Connect writes a settings file and starts the socket on a pool
 * thread. onLogon sets eventLogon only once both sessions are logged on. The connection timer then
 * runs CheckConnectionState, which sends security list, collateral, position and open-order
 * requests in turn, waits for each on its own event with a timeout, and then resends market data
 * subscriptions. Incoming messages are cracked into onMessage overloads, which turn them into
 * Adapter callbacks. Orders carry Token_N client ids, which are used to match reports back to
 * them, and market data requests are kept as stubs keyed by MDReqID.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Timers;
using VeltaLia.Cbi;
using VeltaLia.Data;
using QuickFix;
#endregion

namespace VeltaLia.PrinoVex
{
	/// <summary>
	/// Represents an instrument denoted by a specific exchange
	/// </summary>
	class DBSymbol
	{
		#region Private Fields

		/// <summary>
		/// Built from the master instrument name alone. Callers add the security type, maturity and
		/// exchange as separate fields.
		/// </summary>
		private QuickFix.Symbol qfSymbol;
		/// <summary>
		/// Outgoing prices are multiplied by this value and incoming prices are divided by it. It
		/// is set to 1 here, so a price of 1.2345 goes out and comes back as 1.2345.
		/// </summary>
		private int divisor;

		#endregion
		#region Constructor
		public DBSymbol(Instrument instrument)
		{
			qfSymbol = new QuickFix.Symbol(instrument.MasterInstrument.Name);
			divisor = 1;
		}

		#endregion
		#region Properties

		public int Divisor
		{
			get { return divisor; }
		}

		public QuickFix.Symbol QFSymbol
		{
			get { return qfSymbol; }
		}

		#endregion
	}

	/// <summary>
	/// MessageCracker sends each cracked message to the onMessage overload for its type. The
	/// Application methods are the engine's session callbacks.
	/// </summary>
	public sealed class FixApi : QuickFix44.MessageCracker, Application, IDisposable
	{
		#region Private Delegates

		/// <summary>
		/// Used with BeginInvoke so that ConnectNow runs on a thread pool thread and Connect can
		/// return at once.
		/// </summary>
		private delegate void AsyncInvoke();

		#endregion
		#region Private Constants

		/// <summary>
		/// Key in Order.Values under which the current client order id of the order is stored.
		/// Cancel and CancelReplace send it as OrigClOrdID, and FindByClOrdId compares against it.
		/// </summary>
		private const string clientIdField = "_ClOrdId";

		/// <summary>
		/// Amount of time in miliseconds until another request for session data takes place
		/// </summary>
		private const int connectionTimerDelay = 2000;

		/// <summary>
		/// Amount of time in miliseconds until the system times out when waiting for collateral inquiry data
		/// </summary>
		private const int collateralDownloadTimeout = 20000;

		/// <summary>
		/// Amount of time in miliseconds until the system times out when connecting to server
		/// </summary>
		private const int connectionTimeout = 20000;

		/// <summary>
		/// Amount of time in miliseconds until the system times out when waiting for order book data
		/// </summary>
		private const int orderBookDownloadTimeout = 20000;

		/// <summary>
		/// Amount of time in miliseconds until the system times out when waiting for position data
		/// </summary>
		private const int positionDownloadTimeout = 20000;

		/// <summary>
		/// Amount of time in miliseconds until the system times out when waiting for security list data
		/// </summary>
		private const int securityListDownloadTimeout = 20000;

		/// <summary>
		/// Amount of time in miliseconds until the system times out when looking up symbols
		/// </summary>
		private const int symbolLookupTimeout = 300;

		/// <summary>
		/// Constant representing characters prepended to sequence numbers in order socket files
		/// </summary>
		private const string orderQualifier = "ORDER";

		/// <summary>
		/// Constant representing characters prepended to sequence numbers in price socket files
		/// </summary>
		private const string priceQualifier = "PRICE";

		#endregion
		#region Private Fields

		/// <summary>
		/// Target of all status, data and order callbacks. It also gives access to the platform
		/// connection and the folder used for FIX files.
		/// </summary>
		private Adapter adapter;

		/// <summary>
		/// Timer for price session logon requests
		/// </summary>
		private System.Timers.Timer connectionTimer;

		/// <summary>
		/// Maturity dates keyed by the symbol followed by a year-month string. Filled by the
		/// SecurityDefinition and SecurityList handlers.
		/// </summary>
		private Dictionary<string, DateTime> instrument2MaturityDate;

		/// <summary>
		/// Top-of-book subscriptions keyed by their MDReqID string. An incoming refresh whose id is
		/// found here is treated as plain market data, not depth.
		/// </summary>
		private Dictionary<string, MarketDataStub> marketDataStubs;

		/// <summary>
		/// Depth subscriptions keyed by MDReqID. Refresh handlers look here only when the id is not
		/// in marketDataStubs.
		/// </summary>
		private Dictionary<string, MarketDataStub> marketDepthStubs;

		/// <summary>
		/// Indicates whether or not it's still OK to send logon requests (securities, portfolio values, marketdata, market-depth)
		/// </summary>
		private bool logonRequestsRunning;

		/// <summary>
		/// One counter shared by every generated id (ClOrdID, MDReqID, SecurityReqID, PosReqID and
		/// so on). It is pre-incremented, so the first id gets 1, and ids stay distinct within this
		/// instance.
		/// </summary>
		private int nextRequest;

		/// <summary>
		/// Set by Connect before the socket starts. onCreate and toAdmin read it, so no session can
		/// be created before Connect.
		/// </summary>
		private PrinoVexOptions options;

		/// <summary>
		/// FIX settings file written from the options
		/// </summary>
		private string settingsFile;

		/// <summary>
		/// Order session ID
		/// </summary>
		private SessionID orderSessionId;

		/// <summary>
		/// Price session ID
		/// </summary>
		private SessionID priceSessionId;

		// our FIX socket
		private ThreadedSocketInitiator socket;

		/// <summary>
		/// Fired when connection has been terminated
		/// </summary>
		private EventWaitHandle eventDisconnect;

		/// <summary>
		/// Fired when logon succeeded
		/// </summary>
		private EventWaitHandle eventLogon;

		/// <summary>
		/// Fired when logged out
		/// </summary>
		private EventWaitHandle eventLogout;

		/// <summary>
		/// Fired when collateral inquiry process finished
		/// </summary>
		private EventWaitHandle eventCollateralInquiry;

		/// <summary>
		/// Fired when synchronization of open orders finished
		/// </summary>
		private EventWaitHandle eventOrderMassStatus;

		/// <summary>
		/// Fired when a position report has been made
		/// </summary>
		private EventWaitHandle eventPositionReport;

		/// <summary>
		/// Fired when a symbol lookup has been made
		/// </summary>
		private EventWaitHandle eventSymbolLookup;

		/// <summary>
		/// Fired when a security list report has been made
		/// </summary>
		private EventWaitHandle eventSecurityList;

		#endregion
		#region Constructor, Destructor, and Factory Method

		/// <summary>
		/// Adapter based constructor
		/// </summary>
		internal FixApi(Adapter e)
		{
			// Only the adapter is stored here. The options and the socket are set later by
			// Connect.
			adapter = e;
			instrument2MaturityDate = new Dictionary<string, DateTime>();
			marketDataStubs = new Dictionary<string, MarketDataStub>();
			marketDepthStubs = new Dictionary<string, MarketDataStub>();
			// Manual-reset events stay signaled until they are reset, so other code can test the
			// state with WaitOne(0).
			eventDisconnect = new ManualResetEvent(false);
			eventLogon = new ManualResetEvent(false);
			eventLogout = new ManualResetEvent(false);
			// Auto-reset events release one waiter and then reset themselves. Each one marks the
			// answer to a single logon request.
			eventCollateralInquiry = new AutoResetEvent(false);
			eventOrderMassStatus = new AutoResetEvent(false);
			eventPositionReport = new AutoResetEvent(false);
			eventSymbolLookup = new AutoResetEvent(false);
			eventSecurityList = new AutoResetEvent(false);
			// Once started, the timer fires every 2000 ms on a pool thread and raises
			// connectionTimer_Elapsed.
			connectionTimer = new System.Timers.Timer(connectionTimerDelay);
			connectionTimer.Elapsed += connectionTimer_Elapsed;
		}

		#endregion
		#region QuickFix.Application implementation

		/// <summary>
		/// Outgoing application messages are sent unchanged.
		/// </summary>
		public void toApp(Message message, SessionID sessionID)
		{

		}

		/// <summary>
		/// Called by FIX engince on session creation
		/// </summary>
		/// <param name="sessionID">Session id</param>
		public void onCreate(SessionID sessionID)
		{
			// Both sessions share the SenderCompID, so the TargetCompID is the only way to tell
			// them apart. A session that does not target the price comp id becomes the order
			// session.
			if (sessionID.getTargetCompID() == options.PriceTargetCompId)
				priceSessionId = sessionID;
			else
				orderSessionId = sessionID;
		}

		/// <summary>
		/// Called by FIX engine when session login attempt has failed or session dropped
		/// </summary>
		/// <param name="sessionID">Session ID of the session that logged out</param>
		public void onLogout(SessionID sessionID)
		{
			// Clearing eventLogon stops Subscribe from sending and makes the timer skip
			// CheckConnectionState until both sessions are logged on again.
			eventLogon.Reset();
			// If Disconnect already set eventDisconnect, the logout is expected and only
			// eventLogout is signaled. Otherwise the loss is reported and the timer is started.
			// While the timer is running, a second session logging out is not reported again.
			if (eventDisconnect.WaitOne(0))
				eventLogout.Set();
			else if (!connectionTimer.Enabled)
			{
				adapter.OnConnectionStatusChanged(ConnectionStatus.ConnectionLost, ConnectionStatus.ConnectionLost, ErrorCode.ServerConnectionIsBroken, "FIX session " + sessionID + " logged out");
				connectionTimer.Start();
			}
		}

		/// <summary>
		/// Called by FIX engine when outgoing admin message is prepared to be send
		/// </summary>
		/// <param name="message">Fix message</param>
		/// <param name="sessionID">Session ID</param>
		public void toAdmin(Message message, SessionID sessionID)
		{
			// Each Logon carries ResetSeqNumFlag=Y and the credentials, so sequence numbers
			// restart at 1 on every logon.
			if (message.getHeader().getField(MsgType.FIELD) == MsgType.LOGON)
			{
				message.setField(new ResetSeqNumFlag(true));
				message.setField(new Username(options.User));
				message.setField(new Password(options.Password));
			}
		}

		/// <summary>
		/// Called by FIX engine when session login attempt succeeds
		/// </summary>
		/// <param name="sessionID">Session ID of the session that logged on</param>
		public void onLogon(SessionID sessionID)
		{
			// Runs for whichever session logged on, but signals only when both sessions are logged
			// on. When the first of the two logs on, nothing is signaled yet.
			Session order = Session.lookupSession(orderSessionId), price = Session.lookupSession(priceSessionId);
			if (order != null && order.isLoggedOn() && price != null && price.isLoggedOn())
				eventLogon.Set();
		}

		/// <summary>
		/// Called by FIX engine when incoming application message is prepared to be cracked and processed
		/// </summary>
		/// <param name="message">Fix message</param>
		/// <param name="sessionID">Session ID</param>
		public void fromApp(Message message, SessionID sessionID)
		{
			try
			{
				// An application message type with no onMessage overload throws
				// UnsupportedMessageType. It is reported as text and processing goes on.
				crack(message, sessionID);
			}
			catch (UnsupportedMessageType)
			{
				// FormatMsgType turns the type code into a QuickFix44 class name, and
				// FormatMessage makes the raw message readable by replacing SOH delimiters with
				// '|'.
				adapter.connection.ProcessMessage("Unsupported " + FormatMsgType(message.getHeader().getField(MsgType.FIELD)) + ": " + FormatMessage(message.ToString()));
			}
		}

		/// <summary>
		/// Called by FIX engine when incoming admin message is prepared to be cracked and processed
		/// </summary>
		/// <param name="message">Fix message</param>
		/// <param name="sessionID">Session ID</param>
		public void fromAdmin(Message message, SessionID sessionID)
		{
			// Only Heartbeat, Logout and Reject reach the handlers. Logon and the other admin
			// messages are left to the engine.
			string msgType = message.getHeader().getField(MsgType.FIELD);
			if (msgType == QuickFix44.Heartbeat.MsgType || msgType == QuickFix44.Logout.MsgType || msgType == QuickFix44.Reject.MsgType)
				crack(message, sessionID);
		}

		#endregion
		#region Message handling

		/// <summary>
		/// Called by FIX engine on incoming execution report message
		/// </summary>
		/// <param name="message">Execution report message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.ExecutionReport message, SessionID session)
		{
			// When the report has no Account field, the account named after the logon user is
			// used.
			VeltaLia.Cbi.Account account = adapter.connection.GetAccount(message.isSetField(QuickFix.Account.FIELD) ? message.getField(QuickFix.Account.FIELD) : options.User);
			OrdStatus ordStatus = (OrdStatus)message.getField(new OrdStatus());
			char execType = message.getField(ExecType.FIELD)[0];
			// An order-status report with LastRptRequested=Y is the last reply to the mass status
			// request, which releases the wait in LogonRequests. This happens before the order
			// lookup, so it works even for unknown orders.
			if (execType == ExecType.ORDER_STATUS && message.isSetField(LastRptRequested.FIELD) && message.getField(LastRptRequested.FIELD) == "Y")
				eventOrderMassStatus.Set();
			// The ClOrdID is tried first and then the OrigClOrdID, since a cancel or replace
			// report may carry a new ClOrdID. FindByClOrdId also accepts any id that starts with
			// the order's Token and '_'.
			Order order = message.isSetField(ClOrdID.FIELD) ? FindByClOrdId(account, message.getField(ClOrdID.FIELD)) : null;
			if (order == null && message.isSetField(OrigClOrdID.FIELD))
				order = FindByClOrdId(account, message.getField(OrigClOrdID.FIELD));
			// Reports for orders that are not in the account's order list are dropped.
			if (order == null)
				return;
			// TransactTime is used when present, otherwise the current UTC time.
			DateTime time = message.isSetField(TransactTime.FIELD) ? ((TransactTime)message.getField(new TransactTime())).getValue() : DateTime.UtcNow;
			string orderId = message.getField(OrderID.FIELD);
			int divisor = new DBSymbol(order.Instrument).Divisor;
			// A fill produces an execution and then a position update.
			if (execType == ExecType.FILL || execType == ExecType.PARTIAL_FILL)
			{
				Side side = (Side)message.getField(new Side());
				// The FIX quantity is cut to an int.
				int lastShares = (int)((LastShares)message.getField(new LastShares())).getValue();
				double lastPx = ((LastPx)message.getField(new LastPx())).getValue() / divisor;
				// A Buy maps to Long and every other side to Short. The Adapter drops an ExecID it
				// has already seen for the account.
				adapter.OnExecutionUpdate(account, order.Instrument, message.getField(ExecID.FIELD), order.Instrument.Exchange,
					side.getValue() == Side.BUY ? MarketPosition.Long : MarketPosition.Short, orderId, lastShares, lastPx, time);
				// Example: a position of Long 3 at 100 plus a buy of 2 at 106 gives quantity 5 and
				// oldQuantity |5-2| = 3. The direction stays the same and the size grows, so
				// avgPrice = (100*3 + 106*2)/5 = 102.4. A sell of 1 from Long 3 keeps the average
				// at 100. Short 2 plus a buy of 5 at 50 flips to Long 3, so avgPrice = 50.
				Position position = account.GetPosition(order.Instrument);
				int quantity = GetNewQuantity(position, side, lastShares);
				int oldQuantity = Math.Abs(quantity - (side.getValue() == Side.BUY ? lastShares : -lastShares));
				double avgPrice = position == null || GetMarketPosition(quantity) != position.MarketPosition ? lastPx
					: Math.Abs(quantity) > oldQuantity ? (position.AvgPrice * oldQuantity + lastPx * lastShares) / Math.Abs(quantity) : position.AvgPrice;
				// The currency comes from the report when present, otherwise from the master
				// instrument.
				adapter.OnPositionUpdate(account, order.Instrument, GetMarketPosition(quantity), Math.Abs(quantity),
					message.isSetField(QuickFix.Currency.FIELD) ? Convert((QuickFix.Currency)message.getField(new QuickFix.Currency())) : order.Instrument.MasterInstrument.Currency, avgPrice);
			}
			// Only a non-rejected report updates the stored client id. A rejected request leaves
			// the previous id, which later cancels and replaces then reference.
			if (message.isSetField(ClOrdID.FIELD) && ordStatus.getValue() != OrdStatus.REJECTED)
				order.Values[clientIdField] = message.getField(ClOrdID.FIELD);
			// A missing price, stop or quantity field falls back to the order's own value. A
			// missing AvgPx or CumQty becomes 0.
			double limitPrice = message.isSetField(QuickFix.Price.FIELD) ? ((QuickFix.Price)message.getField(new QuickFix.Price())).getValue() / divisor : order.LimitPrice;
			double stopPrice = message.isSetField(StopPx.FIELD) ? ((StopPx)message.getField(new StopPx())).getValue() / divisor : order.StopPrice;
			int orderQty = message.isSetField(OrderQty.FIELD) ? (int)((OrderQty)message.getField(new OrderQty())).getValue() : order.Quantity;
			double avgPx = message.isSetField(AvgPx.FIELD) ? ((AvgPx)message.getField(new AvgPx())).getValue() / divisor : 0;
			int filled = message.isSetField(CumQty.FIELD) ? (int)((CumQty)message.getField(new CumQty())).getValue() : 0;
			bool rejected = ordStatus.getValue() == OrdStatus.REJECTED;
			// The report's Text becomes the native error, and any REJECTED status is sent as
			// OrderRejected.
			adapter.OnOrderStatus(order, rejected ? ErrorCode.OrderRejected : ErrorCode.NoError, message.isSetField(Text.FIELD) ? message.getField(Text.FIELD) : "",
				orderId, limitPrice, stopPrice, orderQty, avgPx, filled, Convert(ordStatus), time);
		}

		/// <summary>
		/// Called by FIX engine on incoming collateral inquiry ack message
		/// </summary>
		/// <param name="message">Collateral inquiry ack message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.CollateralInquiryAck message, SessionID session)
		{
			// If TotNumReports is missing or "0", no reports will follow, so the wait ends now.
			// Otherwise each CollateralReport sets the event, and the first one releases the
			// waiter.
			if (!message.isSetField(TotNumReports.FIELD) || message.getField(TotNumReports.FIELD) == "0")
				eventCollateralInquiry.Set();
		}

		/// <summary>
		/// Called by FIX engine on incoming collateral report message
		/// </summary>
		/// <param name="message">Collateral report message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.CollateralReport message, SessionID session)
		{
			// Cash is only logged as a message. The account balance is not updated.
			if (message.isSetField(CashOutstanding.FIELD))
				adapter.connection.ProcessMessage("Account " + message.getField(QuickFix.Account.FIELD) + " cash " + message.getField(CashOutstanding.FIELD)
					+ (message.isSetField(QuickFix.Currency.FIELD) ? " " + Convert((QuickFix.Currency)message.getField(new QuickFix.Currency())) : ""));
			eventCollateralInquiry.Set();
		}

		/// <summary>
		/// Called by FIX engine on incoming Heartbeat message
		/// </summary>
		/// <param name="message">Heartbeat message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.Heartbeat message, SessionID session)
		{
			// Passes the heartbeat's SendingTime to the adapter's timer hook.
			adapter.OnTimerEvent(((SendingTime)message.getHeader().getField(new SendingTime())).getValue());
		}

		/// <summary>
		/// Called by FIX engine on incoming logout message
		/// </summary>
		/// <param name="message">Logout message</param>
		/// <param name="session">Session ID of the session that logged out</param>
		public override void onMessage(QuickFix44.Logout message, SessionID session)
		{
			// Only the reason text is logged. onLogout deals with the session state.
			if (message.isSetField(Text.FIELD))
				adapter.connection.ProcessMessage("Logout: " + message.getField(Text.FIELD));
		}

		/// <summary>
		/// Called by FIX engine on incoming market data snapshot full refresh messages
		/// </summary>
		/// <param name="message">Market data snapshot full refresh message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.MarketDataSnapshotFullRefresh message, SessionID session)
		{
			MarketDataStub stub;
			// A missing MDReqID becomes "", and the stub lookups then decide what happens.
			string id = message.isSetField(MDReqID.FIELD) ? message.getField(MDReqID.FIELD) : "";
			// Data stubs are checked first. An id found in neither dictionary ends the method.
			bool isDepth = !marketDataStubs.TryGetValue(id, out stub);
			if (isDepth && !marketDepthStubs.TryGetValue(id, out stub))
				return;
			int divisor = new DBSymbol(stub.Instrument).Divisor;
			if (isDepth)
			{
				// Before a snapshot is applied, every level already shown is removed, last index
				// first, so each removal index is still valid. A three-row ladder is removed at 2,
				// then 1, then 0.
				foreach (List<MarketDepthRow> ladder in new[] { stub.AskDepth, stub.BidDepth })
					for (int i = ladder.Count - 1; i >= 0; i--)
						adapter.OnMarketDepth(stub.Instrument, ladder == stub.AskDepth ? MarketDataType.Ask : MarketDataType.Bid, i, Operation.Remove, 0, 0, DateTime.Now);
				stub.AskDepth.Clear();
				stub.BidDepth.Clear();
			}
			// 268 is NoMDEntries. Each entry group starts with MDEntryType.
			Group entry = new Group(268, MDEntryType.FIELD);
			// Groups are numbered from 1. If the message has no entries, the loop does not run.
			for (uint n = 1; message.hasGroup(268) && n <= message.getInt(268); n++)
			{
				message.getGroup(n, entry);
				MDEntryType type = (MDEntryType)entry.getField(new MDEntryType());
				// A missing price or size is reported as 0.
				double price = entry.isSetField(MDEntryPx.FIELD) ? ((MDEntryPx)entry.getField(new MDEntryPx())).getValue() / divisor : 0;
				int size = entry.isSetField(MDEntrySize.FIELD) ? (int)((MDEntrySize)entry.getField(new MDEntrySize())).getValue() : 0;
				if (!isDepth)
				{
					// For top of book, each entry is passed on as its own update.
					adapter.OnMarketData(stub.Instrument, Convert(type), price, size, DateTime.Now);
					continue;
				}
				// Only type '1' (offer) goes to the ask ladder. Every other type goes to the bids.
				bool isAsk = type.getValue() == '1';
				List<MarketDepthRow> rows = isAsk ? stub.AskDepth : stub.BidDepth;
				// Without an MDEntryID, the entry's group number is used as its id.
				MarketDepthRow row = new MarketDepthRow(price, size, false, isAsk, entry.isSetField(MDEntryID.FIELD) ? entry.getField(MDEntryID.FIELD) : n.ToString());
				rows.Add(row);
				// After the sort, IndexOf finds this exact object, because rows do not override
				// Equals. Inserting an ask at 100.5 into 100, 101 reports Insert at index 1.
				rows.Sort();
				adapter.OnMarketDepth(stub.Instrument, Convert(type), rows.IndexOf(row), Operation.Insert, price, size, DateTime.Now);
			}
		}

		/// <summary>
		/// Called by FIX engine on incoming market data incremental messages
		/// </summary>
		/// <param name="message">Market data incremental messsage</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.MarketDataIncrementalRefresh message, SessionID session)
		{
			// Entries in an incremental refresh start with MDUpdateAction rather than MDEntryType.
			Group entry = new Group(268, MDUpdateAction.FIELD);
			for (uint n = 1; message.hasGroup(268) && n <= message.getInt(268); n++)
			{
				message.getGroup(n, entry);
				MarketDataStub stub = null;
				string id = message.isSetField(MDReqID.FIELD) ? message.getField(MDReqID.FIELD) : "";
				// isDepth is true only when the id is not a data stub but is a depth stub. If it
				// is in neither, stub stays null and the entry is skipped.
				bool isDepth = !marketDataStubs.TryGetValue(id, out stub) && marketDepthStubs.TryGetValue(id, out stub);
				if (stub == null)
					continue;
				MDEntryType type = (MDEntryType)entry.getField(new MDEntryType());
				// Action '0' maps to Insert, '2' to Remove, and anything else to Update.
				Operation operation = Convert((MDUpdateAction)entry.getField(new MDUpdateAction()));
				double price = entry.isSetField(MDEntryPx.FIELD) ? ((MDEntryPx)entry.getField(new MDEntryPx())).getValue() / new DBSymbol(stub.Instrument).Divisor : 0;
				int size = entry.isSetField(MDEntrySize.FIELD) ? (int)((MDEntrySize)entry.getField(new MDEntrySize())).getValue() : 0;
				if (!isDepth)
				{
					// Top of book has no levels to remove, so delete entries are dropped.
					if (operation != Operation.Remove)
						adapter.OnMarketData(stub.Instrument, Convert(type), price, size, DateTime.Now);
					continue;
				}
				bool isAsk = type.getValue() == '1';
				List<MarketDepthRow> rows = isAsk ? stub.AskDepth : stub.BidDepth;
				// An entry without an MDEntryID searches for "", which matches rows that were
				// inserted without an id.
				MarketDepthRow row = FindMDEntryID(rows, entry.isSetField(MDEntryID.FIELD) ? entry.getField(MDEntryID.FIELD) : "");
				if (row != null)
				{
					// The row is taken out first. A delete, or a change of price, is reported as
					// Remove at the old index.
					int position = rows.IndexOf(row);
					rows.Remove(row);
					if (operation == Operation.Remove || row.Price != price)
						adapter.OnMarketDepth(stub.Instrument, Convert(type), position, Operation.Remove, row.Price, row.Volume, DateTime.Now);
					if (operation == Operation.Remove)
						continue;
					// If the price is unchanged, the row keeps its index and only its volume
					// changes. So 5 becomes 8 at index 2, reported as Update.
					if (row.Price == price)
					{
						row.Volume = size;
						rows.Insert(position, row);
						adapter.OnMarketDepth(stub.Instrument, Convert(type), position, Operation.Update, price, size, DateTime.Now);
						continue;
					}
				}
				else if (operation == Operation.Remove)
					continue;
				// New rows and rows whose price changed are inserted at their sorted place. Moving
				// a row at index 2 from 101 to 102 gives Remove 2 and then Insert at the new
				// index.
				row = new MarketDepthRow(price, size, false, isAsk, entry.isSetField(MDEntryID.FIELD) ? entry.getField(MDEntryID.FIELD) : "");
				rows.Add(row);
				rows.Sort();
				adapter.OnMarketDepth(stub.Instrument, Convert(type), rows.IndexOf(row), Operation.Insert, price, size, DateTime.Now);
			}
		}

		/// <summary>
		/// Called by FIX engine on incoming market data request reject messages
		/// </summary>
		/// <param name="message">Market data request reject message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.MarketDataRequestReject message, SessionID session)
		{
			string id = message.getField(MDReqID.FIELD);
			// Removing the stub makes later refreshes with this id be ignored. The reason comes
			// from the reject code, or else from the Text field.
			foreach (Dictionary<string, MarketDataStub> stubs in new[] { marketDataStubs, marketDepthStubs })
			{
				MarketDataStub stub;
				if (!stubs.TryGetValue(id, out stub))
					continue;
				stubs.Remove(id);
				adapter.connection.ProcessMessage("No market data for " + stub.Instrument.FullName + ": "
					+ (message.isSetField(MDReqRejReason.FIELD) ? Convert((MDReqRejReason)message.getField(new MDReqRejReason())) : message.isSetField(Text.FIELD) ? message.getField(Text.FIELD) : ""));
			}
		}

		/// <summary>
		/// Called by FIX engine on incoming Order cancel reject messages
		/// </summary>
		/// <param name="message">Order cancel reject message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.OrderCancelReject message, SessionID session)
		{
			VeltaLia.Cbi.Account account = adapter.connection.GetAccount(message.isSetField(QuickFix.Account.FIELD) ? message.getField(QuickFix.Account.FIELD) : options.User);
			// The rejected request's ClOrdID matches the order through the Token prefix in
			// FindByClOrdId.
			Order order = FindByClOrdId(account, message.getField(ClOrdID.FIELD));
			if (order == null)
				return;
			// The stored id goes back to OrigClOrdID, the id the broker still holds, so later
			// requests reference it.
			if (message.isSetField(OrigClOrdID.FIELD))
				order.Values[clientIdField] = message.getField(OrigClOrdID.FIELD);
			OrdStatus ordStatus = (OrdStatus)message.getField(new OrdStatus());
			// CxlRejResponseTo "1" answers a cancel. Anything else is treated as a refused
			// cancel/replace.
			bool isCancel = message.isSetField(CxlRejResponseTo.FIELD) && message.getField(CxlRejResponseTo.FIELD) == "1";
			string reason = message.isSetField(CxlRejReason.FIELD) ? Convert((CxlRejReason)message.getField(new CxlRejReason())) : "";
			// Reason and Text are joined with ": ", for example "Too late to cancel: text".
			if (message.isSetField(Text.FIELD))
				reason += (reason.Length > 0 ? ": " : "") + message.getField(Text.FIELD);
			// The order's own price, quantity and fill values are reported unchanged. Only the
			// error and the state come from the reject.
			adapter.OnOrderStatus(order, isCancel ? ErrorCode.UnableToCancelOrder : ErrorCode.UnableToChangeOrder, reason, order.OrderId, order.LimitPrice, order.StopPrice,
				order.Quantity, order.AvgFillPrice, order.Filled, ordStatus.getValue() == OrdStatus.REJECTED ? OrderState.Rejected : Convert(ordStatus), DateTime.Now);
		}

		/// <summary>
		/// Called by FIX engine on incoming position report messages
		/// </summary>
		/// <param name="message">Position report message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.PositionReport message, SessionID session)
		{
			// Unlike the execution report handler, the Account field is read directly, with no
			// fallback to the user.
			VeltaLia.Cbi.Account account = adapter.connection.GetAccount(message.getField(QuickFix.Account.FIELD));
			DateTime expiry = message.isSetField(MaturityMonthYear.FIELD) ? Convert((MaturityMonthYear)message.getField(new MaturityMonthYear())) : DateTime.MinValue;
			// Returns the platform's existing instrument when one matches, so the position
			// attaches to it.
			Instrument instrument = InstrumentLookup(message.getField(QuickFix.Symbol.FIELD), expiry,
				message.isSetField(SecurityType.FIELD) ? Convert((SecurityType)message.getField(new SecurityType())) : InstrumentType.Stock,
				message.isSetField(SecurityExchange.FIELD) ? Convert((SecurityExchange)message.getField(new SecurityExchange()), options.IsDemo) : Exchange.Default, 0, Right.Unknown);
			// 702 is NoPositions. Each group starts with PosType (703).
			Group positions = new Group(702, 703);
			int quantity = 0;
			// Net quantity is the sum of LongQty minus ShortQty over all groups. Groups (5,2) and
			// (0,1) give 2, reported as Long 2.
			for (uint n = 1; message.hasGroup(702) && n <= message.getInt(702); n++)
			{
				message.getGroup(n, positions);
				quantity += (int)(((LongQty)positions.getField(new LongQty())).getValue() - ((ShortQty)positions.getField(new ShortQty())).getValue());
			}
			// SettlPrice is used as the average price of the position.
			adapter.OnPositionUpdate(account, instrument, GetMarketPosition(quantity), Math.Abs(quantity),
				message.isSetField(QuickFix.Currency.FIELD) ? Convert((QuickFix.Currency)message.getField(new QuickFix.Currency())) : instrument.MasterInstrument.Currency,
				((SettlPrice)message.getField(new SettlPrice())).getValue());
			// Each report sets the event, so the first report ends the wait in LogonRequests.
			eventPositionReport.Set();
		}

		/// <summary>
		/// Called by FIX engine on incoming reject messages
		/// </summary>
		/// <param name="message">Reject message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.Reject message, SessionID session)
		{
			adapter.connection.ProcessMessage("Rejected message " + message.getField(RefSeqNum.FIELD) + (message.isSetField(Text.FIELD) ? ": " + message.getField(Text.FIELD) : ""));
		}

		/// <summary>
		/// Called by FIX engine on incoming Request for positions ack messages
		/// </summary>
		/// <param name="message">Request for positions ack message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.RequestForPositionsAck message, SessionID session)
		{
			// With no report count, or a count of "0", no PositionReport follows, so the wait is
			// released here.
			if (!message.isSetField(TotalNumPosReports.FIELD) || message.getField(TotalNumPosReports.FIELD) == "0")
				eventPositionReport.Set();
		}

		/// <summary>
		/// Called by FIX engine on incoming Security defintion messages
		/// </summary>
		/// <param name="message">Security defintion message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.SecurityDefinition message, SessionID session)
		{
			// Without MaturityMonthYear, the expiry is DateTime.MinValue and no expiry is passed
			// on.
			DateTime expiry = message.isSetField(MaturityMonthYear.FIELD) ? Convert((MaturityMonthYear)message.getField(new MaturityMonthYear())) : DateTime.MinValue;
			if (message.isSetField(MaturityDate.FIELD))
				instrument2MaturityDate[message.getField(QuickFix.Symbol.FIELD) + expiry.ToString("yyyyMM")] = Convert((MaturityDate)message.getField(new MaturityDate()));
			// Instruments are built only when SecurityResponseType is missing or "1", the accept
			// response. Other responses only end the lookup wait.
			if (!message.isSetField(SecurityResponseType.FIELD) || message.getField(SecurityResponseType.FIELD) == "1")
			{
				Instrument instrument = InstrumentLookup(message.getField(QuickFix.Symbol.FIELD), expiry,
					message.isSetField(SecurityType.FIELD) ? Convert((SecurityType)message.getField(new SecurityType())) : InstrumentType.Stock,
					message.isSetField(SecurityExchange.FIELD) ? Convert((SecurityExchange)message.getField(new SecurityExchange()), options.IsDemo) : Exchange.Default,
					message.isSetField(QuickFix.StrikePrice.FIELD) ? ((QuickFix.StrikePrice)message.getField(new QuickFix.StrikePrice())).getValue() : 0,
					!message.isSetField(PutOrCall.FIELD) ? Right.Unknown : message.getField(PutOrCall.FIELD) == "1" ? Right.Call : Right.Put);
				// Description and currency are written onto the master instrument. This may be the
				// instrument the platform already holds.
				if (message.isSetField(SecurityDesc.FIELD))
					instrument.MasterInstrument.Description = message.getField(SecurityDesc.FIELD);
				if (message.isSetField(QuickFix.Currency.FIELD))
					instrument.MasterInstrument.Currency = Convert((QuickFix.Currency)message.getField(new QuickFix.Currency()));
				adapter.connection.ProcessInstrument(instrument);
			}
			// Signaled for every definition, so SymbolLookup returns early even when the request
			// was not accepted.
			eventSymbolLookup.Set();
		}

		/// <summary>
		/// Called by FIX engine on incoming Security list messages
		/// </summary>
		/// <param name="message">Security list message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.SecurityList message, SessionID session)
		{
			// 146 is NoRelatedSym. Each group starts with Symbol.
			Group related = new Group(146, QuickFix.Symbol.FIELD);
			for (uint n = 1; message.hasGroup(146) && n <= message.getInt(146); n++)
			{
				message.getGroup(n, related);
				// Only entries with both dates are cached. The key uses the raw MaturityMonthYear
				// value, which is not cut to six characters as it is in the SecurityDefinition
				// handler.
				if (related.isSetField(MaturityDate.FIELD) && related.isSetField(MaturityMonthYear.FIELD))
					instrument2MaturityDate[related.getField(QuickFix.Symbol.FIELD) + related.getField(MaturityMonthYear.FIELD)] = Convert((MaturityDate)related.getField(new MaturityDate()));
			}
			// One SecurityList message releases the wait in LogonRequests.
			eventSecurityList.Set();
		}

		#endregion
		#region Public methods

		/// <summary>
		/// The cancel references the stored client id as OrigClOrdID and gets a new Token_N
		/// ClOrdID. It returns null once the message is sent, or error text when sendToTarget
		/// fails, which the Adapter reports as UnableToCancelOrder.
		/// </summary>
		internal string Cancel(Order order)
		{
			QuickFix44.OrderCancelRequest request = new QuickFix44.OrderCancelRequest();
			request.setField(new OrigClOrdID((string)order.Values[clientIdField]));
			request.setField(new ClOrdID(order.Token + "_" + ++nextRequest));
			request.setField(new OrderID(order.OrderId));
			request.setField(new QuickFix.Account(order.Account.Name));
			request.setField(new DBSymbol(order.Instrument).QFSymbol);
			// Buy and BuyToCover map to BUY. Every other action maps to SELL.
			request.setField(Convert(order.Action == VeltaLia.Cbi.Action.Buy || order.Action == VeltaLia.Cbi.Action.BuyToCover));
			request.setField(new OrderQty(order.Quantity));
			request.setField(new TransactTime(DateTime.UtcNow));
			return Session.sendToTarget(request, orderSessionId) ? null : "Order session is not logged on";
		}

		/// <summary>
		/// Sends the full current order: type, quantity, prices scaled by the divisor, and time in
		/// force. Like Cancel, it does not change the stored client id. Execution reports do that.
		/// </summary>
		internal string CancelReplace(Order order)
		{
			QuickFix44.OrderCancelReplaceRequest request = new QuickFix44.OrderCancelReplaceRequest();
			request.setField(new OrigClOrdID((string)order.Values[clientIdField]));
			request.setField(new ClOrdID(order.Token + "_" + ++nextRequest));
			request.setField(new OrderID(order.OrderId));
			request.setField(new QuickFix.Account(order.Account.Name));
			request.setField(new DBSymbol(order.Instrument).QFSymbol);
			request.setField(Convert(order.Action == VeltaLia.Cbi.Action.Buy || order.Action == VeltaLia.Cbi.Action.BuyToCover));
			request.setField(Convert(order.OrderType));
			request.setField(new OrderQty(order.Quantity));
			int divisor = new DBSymbol(order.Instrument).Divisor;
			// A limit price is sent only for Limit and StopLimit orders, and a stop price only for
			// Stop and StopLimit orders.
			if (order.OrderType == OrderType.Limit || order.OrderType == OrderType.StopLimit)
				request.setField(new QuickFix.Price(order.LimitPrice * divisor));
			if (order.OrderType == OrderType.Stop || order.OrderType == OrderType.StopLimit)
				request.setField(new StopPx(order.StopPrice * divisor));
			request.setField(MapTif(order));
			request.setField(new TransactTime(DateTime.UtcNow));
			return Session.sendToTarget(request, orderSessionId) ? null : "Order session is not logged on";
		}

		internal string Connect(PrinoVexOptions options)
		{
			// The options are stored before the socket exists, because onCreate and toAdmin read
			// them while sessions start.
			this.options = options;
			try
			{
				// Errors from writing the file or building the initiator come back as their
				// message, which the Adapter reports as LogOnFailed.
				CreateSettingsFile(options);
				SessionSettings settings = new SessionSettings(settingsFile);
				socket = new ThreadedSocketInitiator(this, new FileStoreFactory(settings), settings, null, new DefaultMessageFactory());
			}
			catch (Exception e)
			{
				return e.Message;
			}
			// Clearing eventDisconnect keeps an earlier Disconnect from making onLogout and
			// ConnectNow treat this new connection as ended by the user.
			eventDisconnect.Reset();
			eventLogout.Reset();
			// Returns null before any logon. The outcome comes later through connection status
			// callbacks.
			new AsyncInvoke(ConnectNow).BeginInvoke(null, null);
			return null;
		}

		internal void Disconnect(string msg)
		{
			// The order matters. Clearing the flag makes LogonRequests skip its remaining steps,
			// and setting eventDisconnect before socket.stop makes the logouts it causes signal
			// eventLogout instead of reporting ConnectionLost.
			logonRequestsRunning = false;
			connectionTimer.Stop();
			eventDisconnect.Set();
			if (socket != null)
				socket.stop();
			socket = null;
			// A null msg is a normal disconnect with NoError. Any text is reported as LogOnFailed.
			adapter.OnConnectionStatusChanged(ConnectionStatus.Disconnected, ConnectionStatus.Disconnected, msg == null ? ErrorCode.NoError : ErrorCode.LogOnFailed, msg ?? "");
		}

		internal string Submit(Order order)
		{
			// Exchanges with no FIX code are refused before anything is sent.
			if (!IsSupported(order.Instrument.Exchange))
				return "Exchange " + order.Instrument.Exchange + " is not supported";
			DBSymbol symbol = new DBSymbol(order.Instrument);
			string clOrdId = order.Token + "_" + ++nextRequest;
			// The id is stored before sending so that an early execution report can still be
			// matched.
			order.Values[clientIdField] = clOrdId;
			QuickFix44.NewOrderSingle request = new QuickFix44.NewOrderSingle();
			request.setField(new ClOrdID(clOrdId));
			request.setField(new QuickFix.Account(order.Account.Name));
			request.setField(symbol.QFSymbol);
			// Stock orders leave out SecurityType. Orders with no expiry leave out
			// MaturityMonthYear, and those on the Default exchange leave out SecurityExchange.
			if (order.Instrument.MasterInstrument.InstrumentType != InstrumentType.Stock)
				request.setField(Convert(order.Instrument.MasterInstrument.InstrumentType));
			if (order.Instrument.Expiry != DateTime.MinValue)
				request.setField(ConvertMaturityMonthYear(order.Instrument.Expiry));
			if (order.Instrument.Exchange != Exchange.Default)
				request.setField(Convert(order.Instrument.Exchange, options.IsDemo));
			request.setField(Convert(order.Action == VeltaLia.Cbi.Action.Buy || order.Action == VeltaLia.Cbi.Action.BuyToCover));
			request.setField(new TransactTime(DateTime.UtcNow));
			request.setField(Convert(order.OrderType));
			request.setField(new OrderQty(order.Quantity));
			if (order.OrderType == OrderType.Limit || order.OrderType == OrderType.StopLimit)
				request.setField(new QuickFix.Price(order.LimitPrice * symbol.Divisor));
			if (order.OrderType == OrderType.Stop || order.OrderType == OrderType.StopLimit)
				request.setField(new StopPx(order.StopPrice * symbol.Divisor));
			request.setField(MapTif(order));
			return Session.sendToTarget(request, orderSessionId) ? null : "Order session is not logged on";
		}

		private void RestartDataStreams()
		{
			// Each instrument is subscribed again under a new MDReqID, and the old ids are
			// dropped, so refreshes that still carry them are ignored.
			List<MarketDataStub> stubs = new List<MarketDataStub>(marketDataStubs.Values);
			marketDataStubs.Clear();
			foreach (MarketDataStub stub in stubs)
				SubscribeMarketData(stub.Instrument);
			stubs = new List<MarketDataStub>(marketDepthStubs.Values);
			marketDepthStubs.Clear();
			foreach (MarketDataStub stub in stubs)
				SubscribeMarketDepth(stub.Instrument);
		}

		internal bool SubscribeMarketData(Instrument instrument)
		{
			// The depth flag sets how many book levels are requested and which dictionary keeps
			// the stub.
			return Subscribe(instrument, false, marketDataStubs);
		}

		internal void UnsubscribeMarketData(Instrument instrument)
		{
			Unsubscribe(instrument, false, marketDataStubs);
		}

		internal bool SubscribeMarketDepth(Instrument instrument)
		{
			return Subscribe(instrument, true, marketDepthStubs);
		}

		internal void UnsubscribeMarketDepth(Instrument instrument)
		{
			Unsubscribe(instrument, true, marketDepthStubs);
		}

		// A market data (or depth) request for the instrument, kept by its MDReqID; sent once the price session is logged on.
		private bool Subscribe(Instrument instrument, bool depth, Dictionary<string, MarketDataStub> stubs)
		{
			// The stub is stored even when nothing is sent. The method returns true while the
			// price session is unknown or not logged on, since RestartDataStreams sends it after
			// logon. It returns false only when a send fails.
			QuickFix44.MarketDataRequest request = CreateMarketDataRequest(instrument, depth);
			stubs[request.getField(MDReqID.FIELD)] = new MarketDataStub(instrument, (MDReqID)request.getField(new MDReqID()));
			return priceSessionId == null || !eventLogon.WaitOne(0) || Session.sendToTarget(request, priceSessionId);
		}

		private void Unsubscribe(Instrument instrument, bool depth, Dictionary<string, MarketDataStub> stubs)
		{
			// Loops over a copy, because stubs are removed along the way. Each matching stub is
			// removed before its request goes out.
			foreach (MarketDataStub stub in new List<MarketDataStub>(stubs.Values))
				if (stub.Instrument == instrument)
				{
					stubs.Remove(stub.MDReqID.getValue());
					QuickFix44.MarketDataRequest request = CreateMarketDataRequest(instrument, depth);
					// The new request's own MDReqID is replaced by the one from the subscription,
					// and SubscriptionRequestType '2' ends it.
					request.setField(stub.MDReqID);
					request.setField(new SubscriptionRequestType('2'));
					Session.sendToTarget(request, priceSessionId);
				}
		}

		#endregion
		#region Non-public methods

		/// <summary>
		/// Checks the state of a FIX session connection
		/// </summary>
		private void CheckConnectionState()
		{
			// Does nothing until both sessions are logged on.
			if (!eventLogon.WaitOne(0))
				return;
			// The timer is stopped first, because LogonRequests can block this timer thread for up
			// to 80 s (4 × 20000 ms).
			connectionTimer.Stop();
			// While the downloads run, the price side shows Connected and the order side shows
			// Connecting. Both become Connected only if no Disconnect came in meanwhile.
			adapter.OnConnectionStatusChanged(ConnectionStatus.Connecting, ConnectionStatus.Connected, ErrorCode.NoError, "");
			LogonRequests();
			if (!eventDisconnect.WaitOne(0))
				adapter.OnConnectionStatusChanged(ConnectionStatus.Connected, ConnectionStatus.Connected, ErrorCode.NoError, "");
		}

		private void ConnectNow()
		{
			// Starts the sessions and the polling timer. If neither logon nor disconnect happens
			// within 20000 ms, it disconnects with the host and port in the message.
			socket.start();
			connectionTimer.Start();
			if (!eventLogon.WaitOne(connectionTimeout) && !eventDisconnect.WaitOne(0))
				Disconnect("Unable to log on to " + options.Host + ":" + options.Port);
		}

		/// <summary>
		/// Writes the FIX settings file (the engine's ini format)
		/// </summary>
		/// <param name="options">Settings to transform into a FIX XML settings file</param>
		private void CreateSettingsFile(PrinoVexOptions options)
		{
			Directory.CreateDirectory(adapter.fixFolder);
			settingsFile = Path.Combine(adapter.fixFolder, "PrinoVex.cfg");
			StringBuilder sb = new StringBuilder();
			// ReconnectInterval is 2000 / 1000 = 2 seconds, and HeartBtInt is 30 seconds.
			sb.AppendLine("[DEFAULT]").AppendLine("ConnectionType=initiator").AppendLine("HeartBtInt=30").AppendLine("ReconnectInterval=" + connectionTimerDelay / 1000);
			sb.AppendLine("SocketConnectHost=" + options.Host).AppendLine("SocketConnectPort=" + options.Port);
			sb.AppendLine("UseDataDictionary=Y").AppendLine("DataDictionary=FIX44.xml");
			// Writes two sessions with the same host, port and sender. They differ only in
			// TargetCompID and in their store folder, ORDER or PRICE under fixFolder.
			foreach (string qualifier in new[] { orderQualifier, priceQualifier })
			{
				sb.AppendLine("[SESSION]").AppendLine("BeginString=FIX.4.4").AppendLine("SenderCompID=" + options.SenderCompId);
				sb.AppendLine("TargetCompID=" + (qualifier == orderQualifier ? options.TargetCompId : options.PriceTargetCompId));
				sb.AppendLine("FileStorePath=" + Path.Combine(adapter.fixFolder, qualifier));
			}
			// The file is rewritten on every Connect.
			File.WriteAllText(settingsFile, sb.ToString());
		}

		/// <summary>
		/// Called when connection timer fires. Attempts to log on when connection state is initiated.
		/// Cleares and disables the timer once connection state is established
		/// </summary>
		/// <param name="sender">System object</param>
		/// <param name="e">Event argument</param>
		private void connectionTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Ticks that arrive after the timer was stopped, or before logon, are ignored.
			if (eventLogon.WaitOne(0) && connectionTimer.Enabled)
				CheckConnectionState();
		}

		private void LogonRequests()
		{
			// Each step runs only while the flag is still set, so a Disconnect skips the rest.
			// When a send fails, its wait is skipped. A timeout only logs a message, and the next
			// step still runs.
			logonRequestsRunning = true;
			SecurityListRequest(null);
			if (logonRequestsRunning && !eventSecurityList.WaitOne(securityListDownloadTimeout))
				adapter.connection.ProcessMessage("Security list timed out");
			if (logonRequestsRunning && CollateralInquiryRequest() && !eventCollateralInquiry.WaitOne(collateralDownloadTimeout))
				adapter.connection.ProcessMessage("Collateral inquiry timed out");
			if (logonRequestsRunning && RequestForPositions() && !eventPositionReport.WaitOne(positionDownloadTimeout))
				adapter.connection.ProcessMessage("Position download timed out");
			if (logonRequestsRunning && OrderMassStatusRequest() && !eventOrderMassStatus.WaitOne(orderBookDownloadTimeout))
				adapter.connection.ProcessMessage("Order book download timed out");
			// Subscriptions are resent last, after the account data.
			if (logonRequestsRunning)
				RestartDataStreams();
			logonRequestsRunning = false;
		}

		private QuickFix44.MarketDataRequest CreateMarketDataRequest(Instrument instrument, bool isDepth)
		{
			QuickFix44.MarketDataRequest request = new QuickFix44.MarketDataRequest();
			// The MDReqID is PRICE followed by the counter. SubscriptionRequestType '1' asks for a
			// snapshot plus updates.
			request.setField(new MDReqID(priceQualifier + ++nextRequest));
			request.setField(new SubscriptionRequestType('1'));
			// MarketDepth 0 asks for the full book (depth) and 1 for top of book. MDUpdateType 1
			// asks for incremental refreshes.
			request.setField(new QuickFix.MarketDepth(isDepth ? 0 : 1));
			request.setField(new MDUpdateType(1));
			Group types = new Group(267, MDEntryType.FIELD);
			// Depth asks for bids '0' and offers '1'. Top of book also asks for trade '2', opening
			// '4', session high '7' and volume 'B'.
			foreach (char type in isDepth ? "01" : "01247B")
			{
				types.setField(new MDEntryType(type));
				request.addGroup(types);
			}
			// The instrument is described the same way as in Submit.
			Group related = new Group(146, QuickFix.Symbol.FIELD);
			related.setField(new DBSymbol(instrument).QFSymbol);
			if (instrument.MasterInstrument.InstrumentType != InstrumentType.Stock)
				related.setField(Convert(instrument.MasterInstrument.InstrumentType));
			if (instrument.Expiry != DateTime.MinValue)
				related.setField(ConvertMaturityMonthYear(instrument.Expiry));
			if (instrument.Exchange != Exchange.Default)
				related.setField(Convert(instrument.Exchange, options.IsDemo));
			request.addGroup(related);
			return request;
		}

		private bool OrderMassStatusRequest()
		{
			QuickFix44.OrderMassStatusRequest request = new QuickFix44.OrderMassStatusRequest();
			request.setField(new MassStatusReqID(orderQualifier + ++nextRequest));
			// MassStatusReqType 7 asks for the status of all orders of the account named after the
			// logon user.
			request.setField(new MassStatusReqType(7));
			request.setField(new QuickFix.Account(options.User));
			return Session.sendToTarget(request, orderSessionId);
		}

		private void SecurityListRequest(Instrument instrument)
		{
			QuickFix44.SecurityListRequest request = new QuickFix44.SecurityListRequest();
			request.setField(new SecurityReqID(priceQualifier + ++nextRequest));
			// Type 4 asks for all securities. Type 0 asks by symbol. The send result is ignored.
			request.setField(new SecurityListRequestType(instrument == null ? 4 : 0));
			if (instrument != null)
				request.setField(new DBSymbol(instrument).QFSymbol);
			Session.sendToTarget(request, priceSessionId);
		}

		private bool RequestForPositions()
		{
			QuickFix44.RequestForPositions request = new QuickFix44.RequestForPositions();
			request.setField(new PosReqID(orderQualifier + ++nextRequest));
			// PosReqType 0 asks for positions. The clearing date is today's local date as
			// yyyyMMdd.
			request.setField(new PosReqType(0));
			request.setField(new QuickFix.Account(options.User));
			request.setField(new AccountType(1));
			request.setField(new ClearingBusinessDate(DateTime.Today.ToString("yyyyMMdd")));
			request.setField(new TransactTime(DateTime.UtcNow));
			return Session.sendToTarget(request, orderSessionId);
		}

		private bool CollateralInquiryRequest()
		{
			QuickFix44.CollateralInquiry request = new QuickFix44.CollateralInquiry();
			request.setField(new CollInquiryID(orderQualifier + ++nextRequest));
			// SubscriptionRequestType '0' asks for a single snapshot.
			request.setField(new SubscriptionRequestType('0'));
			request.setField(new QuickFix.Account(options.User));
			return Session.sendToTarget(request, orderSessionId);
		}

		internal void SymbolLookup(string symbol, Exchange exchange, InstrumentType instrType, DateTime expiry)
		{
			// The reset comes before the send, so an earlier signal cannot end this wait. The
			// caller is blocked for at most 300 ms. The result reaches the platform through
			// ProcessInstrument, not as a return value.
			eventSymbolLookup.Reset();
			RequestSecurityDefinition(symbol, exchange, instrType, expiry);
			eventSymbolLookup.WaitOne(symbolLookupTimeout);
		}

		private void RequestSecurityDefinition(string symbol, Exchange exchange, InstrumentType instrType, DateTime expiry)
		{
			QuickFix44.SecurityDefinitionRequest request = new QuickFix44.SecurityDefinitionRequest();
			request.setField(new SecurityReqID(priceQualifier + ++nextRequest));
			// SecurityRequestType 0 asks for the security's identity and specifications. Optional
			// fields are left out under the same rules as in Submit.
			request.setField(new SecurityRequestType(0));
			request.setField(new QuickFix.Symbol(symbol));
			if (instrType != InstrumentType.Stock)
				request.setField(Convert(instrType));
			if (expiry != DateTime.MinValue)
				request.setField(ConvertMaturityMonthYear(expiry));
			if (exchange != Exchange.Default)
				request.setField(Convert(exchange, options.IsDemo));
			Session.sendToTarget(request, priceSessionId);
		}

		private static Side Convert(bool isLong)
		{
			return new Side(isLong ? Side.BUY : Side.SELL);
		}

		/// <summary>
		/// Currency codes other than the seven listed map to Unknown.
		/// </summary>
		private static VeltaLia.Cbi.Currency Convert(QuickFix.Currency fixCurrency)
		{
			switch (fixCurrency.getValue())
			{
				case "AUD": return VeltaLia.Cbi.Currency.AustralianDollar;
				case "GBP": return VeltaLia.Cbi.Currency.BritishPound;
				case "CAD": return VeltaLia.Cbi.Currency.CanadianDollar;
				case "EUR": return VeltaLia.Cbi.Currency.Euro;
				case "JPY": return VeltaLia.Cbi.Currency.JapaneseYen;
				case "CHF": return VeltaLia.Cbi.Currency.SwissFranc;
				case "USD": return VeltaLia.Cbi.Currency.UsDollar;
				default: return VeltaLia.Cbi.Currency.Unknown;
			}
		}

		private static string Convert(CxlRejReason cxlRejReason)
		{
			switch (cxlRejReason.getValue())
			{
				case 0: return "Too late to cancel";
				case 1: return "Unknown order";
				case 2: return "Broker option";
				case 3: return "Order already in pending status";
				// Unlisted codes are shown with their number, for example "Reason 99".
				default: return "Reason " + cxlRejReason.getValue();
			}
		}

		private static string Convert(MDReqRejReason fixMDReqRejReason)
		{
			switch (fixMDReqRejReason.getValue())
			{
				case '0': return "Unknown symbol";
				case '1': return "Duplicate MDReqID";
				case '2': return "Insufficient bandwidth";
				case '3': return "Insufficient permissions";
				case '4': return "Unsupported SubscriptionRequestType";
				case '5': return "Unsupported MarketDepth";
				default: return "Reason " + fixMDReqRejReason.getValue();
			}
		}

		/// <summary>
		/// Stock and unlisted types map to "CS". Callers leave SecurityType out for stocks.
		/// </summary>
		private static SecurityType Convert(InstrumentType instrType)
		{
			switch (instrType)
			{
				case InstrumentType.Future: return new SecurityType(SecurityType.FUTURE);
				case InstrumentType.Option: return new SecurityType(SecurityType.OPTION);
				case InstrumentType.Index: return new SecurityType("INDEX");
				case InstrumentType.Currency: return new SecurityType("FOR");
				default: return new SecurityType("CS");
			}
		}

		private static InstrumentType Convert(SecurityType securityType)
		{
			switch (securityType.getValue())
			{
				case SecurityType.FUTURE: return InstrumentType.Future;
				case SecurityType.OPTION: return InstrumentType.Option;
				case "INDEX": return InstrumentType.Index;
				case "FOR": return InstrumentType.Currency;
				default: return InstrumentType.Stock;
			}
		}

		private static DateTime Convert(MaturityMonthYear date)
		{
			// Only the first six characters are read, so a longer value keeps only its year and
			// month and the day becomes 1.
			return DateTime.ParseExact(date.getValue().Substring(0, 6), "yyyyMM", System.Globalization.CultureInfo.InvariantCulture);
		}

		private static OrdType Convert(OrderType orderType)
		{
			switch (orderType)
			{
				case OrderType.Limit: return new OrdType(OrdType.LIMIT);
				case OrderType.Stop: return new OrdType(OrdType.STOP_STOP_LOSS);
				case OrderType.StopLimit: return new OrdType(OrdType.STOP_LIMIT);
				default: return new OrdType(OrdType.MARKET);
			}
		}

		private static OrderState Convert(OrdStatus ordStatus)
		{
			switch (ordStatus.getValue())
			{
				case OrdStatus.NEW: return OrderState.Working;
				case OrdStatus.PARTIALLY_FILLED: return OrderState.PartFilled;
				case OrdStatus.FILLED: return OrderState.Filled;
				// Canceled, expired and done-for-day all map to Cancelled. Replaced maps to
				// Working, and pending-new maps to Accepted.
				case OrdStatus.CANCELED: case OrdStatus.EXPIRED: case OrdStatus.DONE_FOR_DAY: return OrderState.Cancelled;
				case OrdStatus.REPLACED: return OrderState.Working;
				case OrdStatus.PENDING_CANCEL: return OrderState.PendingCancel;
				case OrdStatus.PENDING_REPLACE: return OrderState.PendingChange;
				case OrdStatus.REJECTED: return OrderState.Rejected;
				case OrdStatus.PENDING_NEW: return OrderState.Accepted;
				default: return OrderState.Unknown;
			}
		}

		private static OrderType Convert(OrdType ordType)
		{
			switch (ordType.getValue())
			{
				case OrdType.MARKET: return OrderType.Market;
				case OrdType.LIMIT: return OrderType.Limit;
				case OrdType.STOP_STOP_LOSS: return OrderType.Stop;
				case OrdType.STOP_LIMIT: return OrderType.StopLimit;
				default: return OrderType.Unknown;
			}
		}

		/// <summary>
		/// Covers the entry types requested in CreateMarketDataRequest, and the close and low types
		/// as well. Any other type maps to Unknown.
		/// </summary>
		private static MarketDataType Convert(MDEntryType mdEntryType)
		{
			switch (mdEntryType.getValue())
			{
				case '0': return MarketDataType.Bid;
				case '1': return MarketDataType.Ask;
				case '2': return MarketDataType.Last;
				case '4': return MarketDataType.Opening;
				case '5': return MarketDataType.LastClose;
				case '7': return MarketDataType.DailyHigh;
				case '8': return MarketDataType.DailyLow;
				case 'B': return MarketDataType.DailyVolume;
				default: return MarketDataType.Unknown;
			}
		}

		private static Exchange Convert(SecurityExchange exchange, bool isDemo)
		{
			// Compares the code of each enum value, including the demo suffix. Cme and Globex
			// share XCME, so the one with the lower underlying value wins.
			foreach (Exchange e in Enum.GetValues(typeof(Exchange)))
				if (Convert(e, isDemo) != null && Convert(e, isDemo).getValue() == exchange.getValue())
					return e;
			return Exchange.Default;
		}

		private static SecurityExchange Convert(Exchange exchange, bool isDemo)
		{
			string code;
			switch (exchange)
			{
				case Exchange.Amex: code = "XASE"; break;
				case Exchange.Cbot: code = "XCBT"; break;
				case Exchange.Cme: case Exchange.Globex: code = "XCME"; break;
				case Exchange.Eurex: code = "XEUR"; break;
				case Exchange.Nasdaq: code = "XNAS"; break;
				case Exchange.Nyse: code = "XNYS"; break;
				case Exchange.Nymex: code = "XNYM"; break;
				// Exchanges not listed return null, which IsSupported and the Exchange conversion
				// above both test for.
				default: return null;
			}
			// In demo mode "-DEMO" is added, so Nyse becomes "XNYS-DEMO".
			return new SecurityExchange(isDemo ? code + "-DEMO" : code);
		}

		private static DateTime Convert(MaturityDate fixMaturityDate)
		{
			// Expects exactly eight digits. Any other format throws.
			return DateTime.ParseExact(fixMaturityDate.getValue(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
		}

		private static VeltaLia.Cbi.Action Convert(Side side)
		{
			return side.getValue() == Side.BUY ? VeltaLia.Cbi.Action.Buy : side.getValue() == Side.SELL_SHORT ? VeltaLia.Cbi.Action.SellShort : VeltaLia.Cbi.Action.Sell;
		}

		private static VeltaLia.Cbi.TimeInForce Convert(QuickFix.TimeInForce timeInForce)
		{
			switch (timeInForce.getValue())
			{
				case QuickFix.TimeInForce.GOOD_TILL_CANCEL: return VeltaLia.Cbi.TimeInForce.Gtc;
				case QuickFix.TimeInForce.GOOD_TILL_DATE: return VeltaLia.Cbi.TimeInForce.Gtd;
				case QuickFix.TimeInForce.IMMEDIATE_OR_CANCEL: return VeltaLia.Cbi.TimeInForce.Ioc;
				case QuickFix.TimeInForce.AT_THE_OPENING: return VeltaLia.Cbi.TimeInForce.Opg;
				default: return VeltaLia.Cbi.TimeInForce.Day;
			}
		}

		private static QuickFix.TimeInForce Convert(VeltaLia.Cbi.TimeInForce tif)
		{
			switch (tif)
			{
				case VeltaLia.Cbi.TimeInForce.Gtc: return new QuickFix.TimeInForce(QuickFix.TimeInForce.GOOD_TILL_CANCEL);
				case VeltaLia.Cbi.TimeInForce.Gtd: return new QuickFix.TimeInForce(QuickFix.TimeInForce.GOOD_TILL_DATE);
				case VeltaLia.Cbi.TimeInForce.Ioc: return new QuickFix.TimeInForce(QuickFix.TimeInForce.IMMEDIATE_OR_CANCEL);
				case VeltaLia.Cbi.TimeInForce.Opg: return new QuickFix.TimeInForce(QuickFix.TimeInForce.AT_THE_OPENING);
				default: return new QuickFix.TimeInForce(QuickFix.TimeInForce.DAY);
			}
		}

		internal static Operation Convert(MDUpdateAction mdUpdateAction)
		{
			// '0' maps to Insert and '2' to Remove. Any other action, including '1', maps to
			// Update.
			return mdUpdateAction.getValue() == '0' ? Operation.Insert : mdUpdateAction.getValue() == '2' ? Operation.Remove : Operation.Update;
		}

		private static MaturityMonthYear ConvertMaturityMonthYear(DateTime date)
		{
			// The invariant culture keeps the digits the same in every locale.
			return new MaturityMonthYear(date.ToString("yyyyMM", System.Globalization.CultureInfo.InvariantCulture));
		}

		private static string FormatMessage(string message)
		{
			return message.Replace(SOH.VALUE, '|');
		}

		private static string FormatMsgType(string msgType)
		{
			// Each call scans the assembly with reflection for a QuickFix44 class whose static
			// MsgType equals the code, so "8" gives ExecutionReport. With no match, the raw code
			// is used.
			foreach (Type t in typeof(QuickFix44.Message).Assembly.GetTypes())
				if (t.Namespace == "QuickFix44" && t.GetField("MsgType") != null && (string)t.GetField("MsgType").GetValue(null) == msgType)
					return t.Name;
			return "message type " + msgType;
		}

		private static string FormatTypeName(Message message)
		{
			return message.GetType().Name;
		}

		private static QuickFix.TimeInForce MapTif(Order order)
		{
			// A market order set to GTC is sent as DAY. Every other order keeps its own time in
			// force.
			return Convert(order.OrderType == OrderType.Market && order.TimeInForce == VeltaLia.Cbi.TimeInForce.Gtc ? VeltaLia.Cbi.TimeInForce.Day : order.TimeInForce);
		}

		private static bool IsSupported(Exchange exchange)
		{
			// Default is accepted, and so is any exchange that has a code. The demo flag does not
			// change which exchanges have codes.
			return exchange == Exchange.Default || Convert(exchange, false) != null;
		}

		private static Order FindByClOrdId(VeltaLia.Cbi.Account account, string clientOrderId)
		{
			// Locks the order list while scanning it. An order matches on its stored id or on any
			// id beginning with its Token and "_", so the ids from Submit, Cancel and
			// CancelReplace all find it. The first match is returned.
			lock (account.Orders)
				foreach (Order order in account.Orders)
					if ((string)order.Values[clientIdField] == clientOrderId || clientOrderId.StartsWith(order.Token + "_"))
						return order;
			return null;
		}

		private static MarketPosition GetMarketPosition(int quantity)
		{
			// A signed quantity maps to a side, and zero maps to Flat.
			return quantity > 0 ? MarketPosition.Long : quantity < 0 ? MarketPosition.Short : MarketPosition.Flat;
		}

		private static int GetNewQuantity(Position position, Side fixSide, int lastShares)
		{
			// A short position becomes a negative number, so Short 3 plus a sell of 2 gives -5.
			int quantity = position == null ? 0 : position.MarketPosition == MarketPosition.Short ? -position.Quantity : position.Quantity;
			return quantity + (fixSide.getValue() == Side.BUY ? lastShares : -lastShares);
		}
		
		private Instrument InstrumentLookup(string name, DateTime expiry, InstrumentType instrumentType, Exchange exchange, double strikePrice, Right right)
		{
			// An instrument already in the connection with the same FullName and exchange is
			// returned. Otherwise the new instance is returned without being added.
			Instrument instrument = new Instrument(name, instrumentType, exchange, expiry, strikePrice, right);
			lock (adapter.connection.Instruments)
				return adapter.connection.Instruments.Find(delegate(Instrument i) { return i.FullName == instrument.FullName && i.Exchange == exchange; }) ?? instrument;
		}

		private static MarketDepthRow FindMDEntryID(List<MarketDepthRow> list, string fixMDEntryID)
		{
			// Returns the first row with this id, or null.
			return list.Find(delegate(MarketDepthRow row) { return row.Id == fixMDEntryID; });
		}
		#endregion
		#region Destructor

		/// <summary>
		/// Releases the resources of this instance
		/// </summary>
		public void Dispose()
		{
			// Disconnects only if a socket exists, then releases the timer.
			if (socket != null)
				Disconnect(null);
			connectionTimer.Dispose();
		}

		#endregion
	}
}
