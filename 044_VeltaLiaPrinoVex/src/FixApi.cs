#region Using declarations
using System;
using System.Collections.Generic;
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

		private QuickFix.Symbol qfSymbol;
		private int divisor;

		#endregion
		#region Constructor
		public DBSymbol(Instrument instrument)
		{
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

	public sealed class FixApi : QuickFix44.MessageCracker, Application, IDisposable
	{
		#region Private Delegates

		private delegate void AsyncInvoke();

		#endregion
		#region Private Constants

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

		private Adapter adapter;

		/// <summary>
		/// Timer for price session logon requests
		/// </summary>
		private System.Timers.Timer connectionTimer;

		private Dictionary<string, DateTime> instrument2MaturityDate;

		private Dictionary<string, MarketDataStub> marketDataStubs;

		private Dictionary<string, MarketDataStub> marketDepthStubs;

		/// <summary>
		/// Indicates whether or not it's still OK to send logon requests (securities, portfolio values, marketdata, market-depth)
		/// </summary>
		private bool logonRequestsRunning;

		private int nextRequest;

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
		}

		#endregion
		#region QuickFix.Application implementation

		public void toApp(Message message, SessionID sessionID)
		{
		}

		/// <summary>
		/// Called by FIX engince on session creation
		/// </summary>
		/// <param name="sessionID">Session id</param>
		public void onCreate(SessionID sessionID)
		{
		}

		/// <summary>
		/// Called by FIX engine when session login attempt has failed or session dropped
		/// </summary>
		/// <param name="sessionID">Session ID of the session that logged out</param>
		public void onLogout(SessionID sessionID)
		{
		}

		/// <summary>
		/// Called by FIX engine when outgoing admin message is prepared to be send
		/// </summary>
		/// <param name="message">Fix message</param>
		/// <param name="sessionID">Session ID</param>
		public void toAdmin(Message message, SessionID sessionID)
		{
		}

		/// <summary>
		/// Called by FIX engine when session login attempt succeeds
		/// </summary>
		/// <param name="sessionID">Session ID of the session that logged on</param>
		public void onLogon(SessionID sessionID)
		{
		}

		/// <summary>
		/// Called by FIX engine when incoming application message is prepared to be cracked and processed
		/// </summary>
		/// <param name="message">Fix message</param>
		/// <param name="sessionID">Session ID</param>
		public void fromApp(Message message, SessionID sessionID)
		{
		}

		/// <summary>
		/// Called by FIX engine when incoming admin message is prepared to be cracked and processed
		/// </summary>
		/// <param name="message">Fix message</param>
		/// <param name="sessionID">Session ID</param>
		public void fromAdmin(Message message, SessionID sessionID)
		{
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
		}

		/// <summary>
		/// Called by FIX engine on incoming collateral inquiry ack message
		/// </summary>
		/// <param name="message">Collateral inquiry ack message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.CollateralInquiryAck message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming collateral report message
		/// </summary>
		/// <param name="message">Collateral report message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.CollateralReport message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming Heartbeat message
		/// </summary>
		/// <param name="message">Heartbeat message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.Heartbeat message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming logout message
		/// </summary>
		/// <param name="message">Logout message</param>
		/// <param name="session">Session ID of the session that logged out</param>
		public override void onMessage(QuickFix44.Logout message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming market data snapshot full refresh messages
		/// </summary>
		/// <param name="message">Market data snapshot full refresh message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.MarketDataSnapshotFullRefresh message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming market data incremental messages
		/// </summary>
		/// <param name="message">Market data incremental messsage</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.MarketDataIncrementalRefresh message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming market data request reject messages
		/// </summary>
		/// <param name="message">Market data request reject message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.MarketDataRequestReject message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming Order cancel reject messages
		/// </summary>
		/// <param name="message">Order cancel reject message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.OrderCancelReject message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming position report messages
		/// </summary>
		/// <param name="message">Position report message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.PositionReport message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming reject messages
		/// </summary>
		/// <param name="message">Reject message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.Reject message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming Request for positions ack messages
		/// </summary>
		/// <param name="message">Request for positions ack message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.RequestForPositionsAck message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming Security defintion messages
		/// </summary>
		/// <param name="message">Security defintion message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.SecurityDefinition message, SessionID session)
		{
		}

		/// <summary>
		/// Called by FIX engine on incoming Security list messages
		/// </summary>
		/// <param name="message">Security list message</param>
		/// <param name="session">Session ID</param>
		public override void onMessage(QuickFix44.SecurityList message, SessionID session)
		{
		}

		#endregion
		#region Public methods

		internal string Cancel(Order order)
		{
			return null;
		}

		internal string CancelReplace(Order order)
		{
			return null;
		}

		internal string Connect(PrinoVexOptions options)
		{
			return null;
		}

		internal void Disconnect(string msg)
		{
		}

		internal string Submit(Order order)
		{
			return null;
		}

		private void RestartDataStreams()
		{
		}

		internal bool SubscribeMarketData(Instrument instrument)
		{
			return false;
		}

		internal void UnsubscribeMarketData(Instrument instrument)
		{
		}

		internal bool SubscribeMarketDepth(Instrument instrument)
		{
			return false;
		}

		internal void UnsubscribeMarketDepth(Instrument instrument)
		{
		}

		#endregion
		#region Non-public methods

		/// <summary>
		/// Checks the state of a FIX session connection
		/// </summary>
		private void CheckConnectionState()
		{
		}

		private void ConnectNow()
		{
		}

		/// <summary>
		/// Writes a XML based FIX settings file
		/// </summary>
		/// <param name="options">Settings to transform into a FIX XML settings file</param>
		private void CreateSettingsFile(PrinoVexOptions options)
		{
		}

		/// <summary>
		/// Called when connection timer fires. Attempts to log on when connection state is initiated.
		/// Cleares and disables the timer once connection state is established
		/// </summary>
		/// <param name="sender">System object</param>
		/// <param name="e">Event argument</param>
		private void connectionTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
		}

		private void LogonRequests()
		{
		}

		private QuickFix44.MarketDataRequest CreateMarketDataRequest(Instrument instrument, bool isDepth)
		{
			return null;
		}

		private bool OrderMassStatusRequest()
		{
			return false;
		}

		private void SecurityListRequest(Instrument instrument)
		{
		}

		private bool RequestForPositions()
		{
			return false;
		}

		private bool CollateralInquiryRequest()
		{
			return false;
		}

		internal void SymbolLookup(string symbol, Exchange exchange, InstrumentType instrType, DateTime expiry)
		{
		}

		private void RequestSecurityDefinition(string symbol, Exchange exchange, InstrumentType instrType, DateTime expiry)
		{
		}

		private static Side Convert(bool isLong)
		{
			return null;
		}

		private static VeltaLia.Cbi.Currency Convert(QuickFix.Currency fixCurrency)
		{
			return default(VeltaLia.Cbi.Currency);
		}

		private static string Convert(CxlRejReason cxlRejReason)
		{
			return null;
		}

		private static string Convert(MDReqRejReason fixMDReqRejReason)
		{
			return null;
		}

		private static SecurityType Convert(InstrumentType instrType)
		{
			return null;
		}

		private static InstrumentType Convert(SecurityType securityType)
		{
			return default(InstrumentType);
		}

		private static DateTime Convert(MaturityMonthYear date)
		{
			return default(DateTime);
		}

		private static OrdType Convert(OrderType orderType)
		{
			return null;
		}

		private static OrderState Convert(OrdStatus ordStatus)
		{
			return default(OrderState);
		}

		private static OrderType Convert(OrdType ordType)
		{
			return default(OrderType);
		}

		private static MarketDataType Convert(MDEntryType mdEntryType)
		{
			return default(MarketDataType);
		}

		private static Exchange Convert(SecurityExchange exchange, bool isDemo)
		{
			return default(Exchange);
		}

		private static SecurityExchange Convert(Exchange exchange, bool isDemo)
		{
			return null;
		}

		private static DateTime Convert(MaturityDate fixMaturityDate)
		{
			return default(DateTime);
		}

		private static VeltaLia.Cbi.Action Convert(Side side)
		{
			return default(VeltaLia.Cbi.Action);
		}

		private static VeltaLia.Cbi.TimeInForce Convert(QuickFix.TimeInForce timeInForce)
		{
			return default(VeltaLia.Cbi.TimeInForce);
		}

		private static QuickFix.TimeInForce Convert(VeltaLia.Cbi.TimeInForce tif)
		{
			return null;
		}

		internal static Operation Convert(MDUpdateAction mdUpdateAction)
		{
			return default(Operation);
		}

		private static MaturityMonthYear ConvertMaturityMonthYear(DateTime date)
		{
			return null;
		}

		private static string FormatMessage(string message)
		{
			return null;
		}

		private static string FormatMsgType(string msgType)
		{
			return null;
		}

		private static string FormatTypeName(Message message)
		{
			return null;
		}

		private static QuickFix.TimeInForce MapTif(Order order)
		{
			return null;
		}

		private static bool IsSupported(Exchange exchange)
		{
			return false;
		}

		private static Order FindByClOrdId(VeltaLia.Cbi.Account account, string clientOrderId)
		{
			return null;
		}

		private static MarketPosition GetMarketPosition(int quantity)
		{
			return default(MarketPosition);
		}

		private static int GetNewQuantity(Position position, Side fixSide, int lastShares)
		{
			return 0;
		}
		
		private Instrument InstrumentLookup(string name, DateTime expiry, InstrumentType instrumentType, Exchange exchange, double strikePrice, Right right)
		{
			return null;
		}

		private static MarketDepthRow FindMDEntryID(List<MarketDepthRow> list, string fixMDEntryID)
		{
			return null;
		}
		#endregion
		#region Destructor

		/// <summary>
		/// Releases the resources of this instance
		/// </summary>
		public void Dispose()
		{
		}

		#endregion
	}
}
