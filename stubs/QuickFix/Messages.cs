// Stand-in for the old QuickFIX .NET wrapper (quickfix_net.dll): the FIX 4.2 and 4.4 message classes
// the code names, their accessors it calls, and the MessageCrackers with their virtual onMessage.
namespace QuickFix
{
    public class UnsupportedMessageType : System.Exception { }

    static class Typed
    {
        // The message itself when the factory made it typed, else a typed copy.
        public static T As<T>(Message message) where T : Message, new()
        {
            var typed = message as T;
            if (typed != null) return typed;
            typed = new T();
            typed.share(message);
            return typed;
        }
    }
}

namespace QuickFix42
{
    using QuickFix;
    public class Message : QuickFix.Message
    {
        protected Message(string msgType) { getHeader().setField(new BeginString("FIX.4.2")); getHeader().setField(new MsgType(msgType)); }
        protected T get<T>(T field) where T : Field { getField(field); return field; }
    }
    public class Heartbeat : Message
    {
        public const string MsgType = "0";
        public Heartbeat() : base(MsgType) { }
    }
    public class TestRequest : Message
    {
        public const string MsgType = "1";
        public TestRequest() : base(MsgType) { }
    }
    public class ResendRequest : Message
    {
        public const string MsgType = "2";
        public ResendRequest() : base(MsgType) { }
    }
    public class Reject : Message
    {
        public const string MsgType = "3";
        public Reject() : base(MsgType) { }
    }
    public class SequenceReset : Message
    {
        public const string MsgType = "4";
        public SequenceReset() : base(MsgType) { }
    }
    public class Logout : Message
    {
        public const string MsgType = "5";
        public Logout() : base(MsgType) { }
    }
    public class IndicationofInterest : Message
    {
        public const string MsgType = "6";
        public IndicationofInterest() : base(MsgType) { }
    }
    public class Advertisement : Message
    {
        public const string MsgType = "7";
        public Advertisement() : base(MsgType) { }
    }
    public class ExecutionReport : Message
    {
        public const string MsgType = "8";
        public ExecutionReport() : base(MsgType) { }
        public ExecType getExecType() { return get(new ExecType()); }
        public bool isSetExecType() { return isSetField(ExecType.FIELD); }
        public ClOrdID getClOrdID() { return get(new ClOrdID()); }
        public bool isSetClOrdID() { return isSetField(ClOrdID.FIELD); }
        public ExecTransType getExecTransType() { return get(new ExecTransType()); }
        public bool isSetExecTransType() { return isSetField(ExecTransType.FIELD); }
        public MaturityMonthYear getMaturityMonthYear() { return get(new MaturityMonthYear()); }
        public bool isSetMaturityMonthYear() { return isSetField(MaturityMonthYear.FIELD); }
        public OrdStatus getOrdStatus() { return get(new OrdStatus()); }
        public bool isSetOrdStatus() { return isSetField(OrdStatus.FIELD); }
        public OrdType getOrdType() { return get(new OrdType()); }
        public bool isSetOrdType() { return isSetField(OrdType.FIELD); }
        public OrderID getOrderID() { return get(new OrderID()); }
        public bool isSetOrderID() { return isSetField(OrderID.FIELD); }
        public TimeInForce getTimeInForce() { return get(new TimeInForce()); }
        public bool isSetTimeInForce() { return isSetField(TimeInForce.FIELD); }
        public OrderQty getOrderQty() { return get(new OrderQty()); }
        public bool isSetOrderQty() { return isSetField(OrderQty.FIELD); }
        public Price getPrice() { return get(new Price()); }
        public bool isSetPrice() { return isSetField(Price.FIELD); }
        public StopPx getStopPx() { return get(new StopPx()); }
        public bool isSetStopPx() { return isSetField(StopPx.FIELD); }
        public AvgPx getAvgPx() { return get(new AvgPx()); }
        public bool isSetAvgPx() { return isSetField(AvgPx.FIELD); }
        public CumQty getCumQty() { return get(new CumQty()); }
        public bool isSetCumQty() { return isSetField(CumQty.FIELD); }
        public Symbol getSymbol() { return get(new Symbol()); }
        public bool isSetSymbol() { return isSetField(Symbol.FIELD); }
        public SecurityType getSecurityType() { return get(new SecurityType()); }
        public bool isSetSecurityType() { return isSetField(SecurityType.FIELD); }
        public Side getSide() { return get(new Side()); }
        public bool isSetSide() { return isSetField(Side.FIELD); }
        public SecurityExchange getSecurityExchange() { return get(new SecurityExchange()); }
        public bool isSetSecurityExchange() { return isSetField(SecurityExchange.FIELD); }
        public Text getText() { return get(new Text()); }
        public bool isSetText() { return isSetField(Text.FIELD); }
    }
    public class OrderCancelReject : Message
    {
        public const string MsgType = "9";
        public OrderCancelReject() : base(MsgType) { }
        public ClOrdID getClOrdID() { return get(new ClOrdID()); }
        public bool isSetClOrdID() { return isSetField(ClOrdID.FIELD); }
        public Text getText() { return get(new Text()); }
        public bool isSetText() { return isSetField(Text.FIELD); }
    }
    public class Logon : Message
    {
        public const string MsgType = "A";
        public Logon() : base(MsgType) { }
    }
    public class News : Message
    {
        public const string MsgType = "B";
        public News() : base(MsgType) { }
    }
    public class Email : Message
    {
        public const string MsgType = "C";
        public Email() : base(MsgType) { }
    }
    public class NewOrderSingle : Message
    {
        public const string MsgType = "D";
        public NewOrderSingle() : base(MsgType) { }
    }
    public class NewOrderList : Message
    {
        public const string MsgType = "E";
        public NewOrderList() : base(MsgType) { }
    }
    public class OrderCancelRequest : Message
    {
        public const string MsgType = "F";
        public OrderCancelRequest() : base(MsgType) { }
    }
    public class OrderCancelReplaceRequest : Message
    {
        public const string MsgType = "G";
        public OrderCancelReplaceRequest() : base(MsgType) { }
    }
    public class OrderStatusRequest : Message
    {
        public const string MsgType = "H";
        public OrderStatusRequest() : base(MsgType) { }
    }
    public class Allocation : Message
    {
        public const string MsgType = "J";
        public Allocation() : base(MsgType) { }
    }
    public class ListCancelRequest : Message
    {
        public const string MsgType = "K";
        public ListCancelRequest() : base(MsgType) { }
    }
    public class ListExecute : Message
    {
        public const string MsgType = "L";
        public ListExecute() : base(MsgType) { }
    }
    public class ListStatusRequest : Message
    {
        public const string MsgType = "M";
        public ListStatusRequest() : base(MsgType) { }
    }
    public class ListStatus : Message
    {
        public const string MsgType = "N";
        public ListStatus() : base(MsgType) { }
    }
    public class AllocationACK : Message
    {
        public const string MsgType = "P";
        public AllocationACK() : base(MsgType) { }
    }
    public class DontKnowTrade : Message
    {
        public const string MsgType = "Q";
        public DontKnowTrade() : base(MsgType) { }
    }
    public class QuoteRequest : Message
    {
        public const string MsgType = "R";
        public QuoteRequest() : base(MsgType) { }
    }
    public class Quote : Message
    {
        public const string MsgType = "S";
        public Quote() : base(MsgType) { }
    }
    public class SettlementInstructions : Message
    {
        public const string MsgType = "T";
        public SettlementInstructions() : base(MsgType) { }
    }
    public class MarketDataRequest : Message
    {
        public const string MsgType = "V";
        public MarketDataRequest() : base(MsgType) { }
    }
    public class MarketDataSnapshotFullRefresh : Message
    {
        public const string MsgType = "W";
        public MarketDataSnapshotFullRefresh() : base(MsgType) { }
    }
    public class MarketDataIncrementalRefresh : Message
    {
        public const string MsgType = "X";
        public MarketDataIncrementalRefresh() : base(MsgType) { }
    }
    public class MarketDataRequestReject : Message
    {
        public const string MsgType = "Y";
        public MarketDataRequestReject() : base(MsgType) { }
    }
    public class QuoteCancel : Message
    {
        public const string MsgType = "Z";
        public QuoteCancel() : base(MsgType) { }
    }
    public class QuoteStatusRequest : Message
    {
        public const string MsgType = "a";
        public QuoteStatusRequest() : base(MsgType) { }
    }
    public class QuoteAcknowledgement : Message
    {
        public const string MsgType = "b";
        public QuoteAcknowledgement() : base(MsgType) { }
    }
    public class SecurityDefinitionRequest : Message
    {
        public const string MsgType = "c";
        public SecurityDefinitionRequest() : base(MsgType) { }
    }
    public class SecurityDefinition : Message
    {
        public const string MsgType = "d";
        public SecurityDefinition() : base(MsgType) { }
    }
    public class SecurityStatusRequest : Message
    {
        public const string MsgType = "e";
        public SecurityStatusRequest() : base(MsgType) { }
    }
    public class SecurityStatus : Message
    {
        public const string MsgType = "f";
        public SecurityStatus() : base(MsgType) { }
    }
    public class TradingSessionStatusRequest : Message
    {
        public const string MsgType = "g";
        public TradingSessionStatusRequest() : base(MsgType) { }
    }
    public class TradingSessionStatus : Message
    {
        public const string MsgType = "h";
        public TradingSessionStatus() : base(MsgType) { }
    }
    public class MassQuote : Message
    {
        public const string MsgType = "i";
        public MassQuote() : base(MsgType) { }
    }
    public class BusinessMessageReject : Message
    {
        public const string MsgType = "j";
        public BusinessMessageReject() : base(MsgType) { }
    }
    public class BidRequest : Message
    {
        public const string MsgType = "k";
        public BidRequest() : base(MsgType) { }
    }
    public class BidResponse : Message
    {
        public const string MsgType = "l";
        public BidResponse() : base(MsgType) { }
    }
    public class ListStrikePrice : Message
    {
        public const string MsgType = "m";
        public ListStrikePrice() : base(MsgType) { }
    }
}

namespace QuickFix
{
    using QuickFix;

    // Calls the typed onMessage for the message's type; an application message not overridden is unsupported.
    public class MessageCracker
    {
        public virtual void onMessage(QuickFix42.Heartbeat message, SessionID session) { }
        public virtual void onMessage(QuickFix42.TestRequest message, SessionID session) { }
        public virtual void onMessage(QuickFix42.ResendRequest message, SessionID session) { }
        public virtual void onMessage(QuickFix42.Reject message, SessionID session) { }
        public virtual void onMessage(QuickFix42.SequenceReset message, SessionID session) { }
        public virtual void onMessage(QuickFix42.Logout message, SessionID session) { }
        public virtual void onMessage(QuickFix42.IndicationofInterest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.Advertisement message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.ExecutionReport message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.OrderCancelReject message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.Logon message, SessionID session) { }
        public virtual void onMessage(QuickFix42.News message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.Email message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.NewOrderSingle message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.NewOrderList message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.OrderCancelRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.OrderCancelReplaceRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.OrderStatusRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.Allocation message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.ListCancelRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.ListExecute message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.ListStatusRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.ListStatus message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.AllocationACK message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.DontKnowTrade message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.QuoteRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.Quote message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.SettlementInstructions message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.MarketDataRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.MarketDataSnapshotFullRefresh message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.MarketDataIncrementalRefresh message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.MarketDataRequestReject message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.QuoteCancel message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.QuoteStatusRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.QuoteAcknowledgement message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.SecurityDefinitionRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.SecurityDefinition message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.SecurityStatusRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.SecurityStatus message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.TradingSessionStatusRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.TradingSessionStatus message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.MassQuote message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.BusinessMessageReject message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.BidRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.BidResponse message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix42.ListStrikePrice message, SessionID session) { throw new UnsupportedMessageType(); }

        public void crack(QuickFix.Message message, SessionID session)
        {
            switch (message.getHeader().getField(35))
            {
                case "0": onMessage(Typed.As<QuickFix42.Heartbeat>(message), session); break;
                case "1": onMessage(Typed.As<QuickFix42.TestRequest>(message), session); break;
                case "2": onMessage(Typed.As<QuickFix42.ResendRequest>(message), session); break;
                case "3": onMessage(Typed.As<QuickFix42.Reject>(message), session); break;
                case "4": onMessage(Typed.As<QuickFix42.SequenceReset>(message), session); break;
                case "5": onMessage(Typed.As<QuickFix42.Logout>(message), session); break;
                case "6": onMessage(Typed.As<QuickFix42.IndicationofInterest>(message), session); break;
                case "7": onMessage(Typed.As<QuickFix42.Advertisement>(message), session); break;
                case "8": onMessage(Typed.As<QuickFix42.ExecutionReport>(message), session); break;
                case "9": onMessage(Typed.As<QuickFix42.OrderCancelReject>(message), session); break;
                case "A": onMessage(Typed.As<QuickFix42.Logon>(message), session); break;
                case "B": onMessage(Typed.As<QuickFix42.News>(message), session); break;
                case "C": onMessage(Typed.As<QuickFix42.Email>(message), session); break;
                case "D": onMessage(Typed.As<QuickFix42.NewOrderSingle>(message), session); break;
                case "E": onMessage(Typed.As<QuickFix42.NewOrderList>(message), session); break;
                case "F": onMessage(Typed.As<QuickFix42.OrderCancelRequest>(message), session); break;
                case "G": onMessage(Typed.As<QuickFix42.OrderCancelReplaceRequest>(message), session); break;
                case "H": onMessage(Typed.As<QuickFix42.OrderStatusRequest>(message), session); break;
                case "J": onMessage(Typed.As<QuickFix42.Allocation>(message), session); break;
                case "K": onMessage(Typed.As<QuickFix42.ListCancelRequest>(message), session); break;
                case "L": onMessage(Typed.As<QuickFix42.ListExecute>(message), session); break;
                case "M": onMessage(Typed.As<QuickFix42.ListStatusRequest>(message), session); break;
                case "N": onMessage(Typed.As<QuickFix42.ListStatus>(message), session); break;
                case "P": onMessage(Typed.As<QuickFix42.AllocationACK>(message), session); break;
                case "Q": onMessage(Typed.As<QuickFix42.DontKnowTrade>(message), session); break;
                case "R": onMessage(Typed.As<QuickFix42.QuoteRequest>(message), session); break;
                case "S": onMessage(Typed.As<QuickFix42.Quote>(message), session); break;
                case "T": onMessage(Typed.As<QuickFix42.SettlementInstructions>(message), session); break;
                case "V": onMessage(Typed.As<QuickFix42.MarketDataRequest>(message), session); break;
                case "W": onMessage(Typed.As<QuickFix42.MarketDataSnapshotFullRefresh>(message), session); break;
                case "X": onMessage(Typed.As<QuickFix42.MarketDataIncrementalRefresh>(message), session); break;
                case "Y": onMessage(Typed.As<QuickFix42.MarketDataRequestReject>(message), session); break;
                case "Z": onMessage(Typed.As<QuickFix42.QuoteCancel>(message), session); break;
                case "a": onMessage(Typed.As<QuickFix42.QuoteStatusRequest>(message), session); break;
                case "b": onMessage(Typed.As<QuickFix42.QuoteAcknowledgement>(message), session); break;
                case "c": onMessage(Typed.As<QuickFix42.SecurityDefinitionRequest>(message), session); break;
                case "d": onMessage(Typed.As<QuickFix42.SecurityDefinition>(message), session); break;
                case "e": onMessage(Typed.As<QuickFix42.SecurityStatusRequest>(message), session); break;
                case "f": onMessage(Typed.As<QuickFix42.SecurityStatus>(message), session); break;
                case "g": onMessage(Typed.As<QuickFix42.TradingSessionStatusRequest>(message), session); break;
                case "h": onMessage(Typed.As<QuickFix42.TradingSessionStatus>(message), session); break;
                case "i": onMessage(Typed.As<QuickFix42.MassQuote>(message), session); break;
                case "j": onMessage(Typed.As<QuickFix42.BusinessMessageReject>(message), session); break;
                case "k": onMessage(Typed.As<QuickFix42.BidRequest>(message), session); break;
                case "l": onMessage(Typed.As<QuickFix42.BidResponse>(message), session); break;
                case "m": onMessage(Typed.As<QuickFix42.ListStrikePrice>(message), session); break;
                default: throw new UnsupportedMessageType();
            }
        }
    }
}

namespace QuickFix44
{
    using QuickFix;
    public class Message : QuickFix.Message
    {
        protected Message(string msgType) { getHeader().setField(new BeginString("FIX.4.4")); getHeader().setField(new MsgType(msgType)); }
        protected T get<T>(T field) where T : Field { getField(field); return field; }
    }
    public class Heartbeat : Message
    {
        public const string MsgType = "0";
        public Heartbeat() : base(MsgType) { }
    }
    public class Logout : Message
    {
        public const string MsgType = "5";
        public Logout() : base(MsgType) { }
    }
    public class Reject : Message
    {
        public const string MsgType = "3";
        public Reject() : base(MsgType) { }
    }
    public class ExecutionReport : Message
    {
        public const string MsgType = "8";
        public ExecutionReport() : base(MsgType) { }
    }
    public class OrderCancelReject : Message
    {
        public const string MsgType = "9";
        public OrderCancelReject() : base(MsgType) { }
    }
    public class MarketDataRequest : Message
    {
        public const string MsgType = "V";
        public MarketDataRequest() : base(MsgType) { }
    }
    public class MarketDataSnapshotFullRefresh : Message
    {
        public const string MsgType = "W";
        public MarketDataSnapshotFullRefresh() : base(MsgType) { }
    }
    public class MarketDataIncrementalRefresh : Message
    {
        public const string MsgType = "X";
        public MarketDataIncrementalRefresh() : base(MsgType) { }
    }
    public class MarketDataRequestReject : Message
    {
        public const string MsgType = "Y";
        public MarketDataRequestReject() : base(MsgType) { }
    }
    public class SecurityDefinition : Message
    {
        public const string MsgType = "d";
        public SecurityDefinition() : base(MsgType) { }
    }
    public class SecurityList : Message
    {
        public const string MsgType = "y";
        public SecurityList() : base(MsgType) { }
    }
    public class PositionReport : Message
    {
        public const string MsgType = "AP";
        public PositionReport() : base(MsgType) { }
    }
    public class RequestForPositionsAck : Message
    {
        public const string MsgType = "AO";
        public RequestForPositionsAck() : base(MsgType) { }
    }
    public class CollateralReport : Message
    {
        public const string MsgType = "BA";
        public CollateralReport() : base(MsgType) { }
    }
    public class CollateralInquiryAck : Message
    {
        public const string MsgType = "BG";
        public CollateralInquiryAck() : base(MsgType) { }
    }
    public class Logon : Message
    {
        public const string MsgType = "A";
        public Logon() : base(MsgType) { }
    }
    public class NewOrderSingle : Message
    {
        public const string MsgType = "D";
        public NewOrderSingle() : base(MsgType) { }
    }
    public class OrderCancelRequest : Message
    {
        public const string MsgType = "F";
        public OrderCancelRequest() : base(MsgType) { }
    }
    public class OrderCancelReplaceRequest : Message
    {
        public const string MsgType = "G";
        public OrderCancelReplaceRequest() : base(MsgType) { }
    }
    public class SecurityDefinitionRequest : Message
    {
        public const string MsgType = "c";
        public SecurityDefinitionRequest() : base(MsgType) { }
    }
    public class SecurityListRequest : Message
    {
        public const string MsgType = "x";
        public SecurityListRequest() : base(MsgType) { }
    }
    public class OrderMassStatusRequest : Message
    {
        public const string MsgType = "AF";
        public OrderMassStatusRequest() : base(MsgType) { }
    }
    public class RequestForPositions : Message
    {
        public const string MsgType = "AN";
        public RequestForPositions() : base(MsgType) { }
    }
    public class CollateralInquiry : Message
    {
        public const string MsgType = "BB";
        public CollateralInquiry() : base(MsgType) { }
    }
}

namespace QuickFix44
{
    using QuickFix;

    // Calls the typed onMessage for the message's type; an application message not overridden is unsupported.
    public class MessageCracker
    {
        public virtual void onMessage(QuickFix44.Heartbeat message, SessionID session) { }
        public virtual void onMessage(QuickFix44.Logout message, SessionID session) { }
        public virtual void onMessage(QuickFix44.Reject message, SessionID session) { }
        public virtual void onMessage(QuickFix44.ExecutionReport message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.OrderCancelReject message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.MarketDataRequest message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.MarketDataSnapshotFullRefresh message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.MarketDataIncrementalRefresh message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.MarketDataRequestReject message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.SecurityDefinition message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.SecurityList message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.PositionReport message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.RequestForPositionsAck message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.CollateralReport message, SessionID session) { throw new UnsupportedMessageType(); }
        public virtual void onMessage(QuickFix44.CollateralInquiryAck message, SessionID session) { throw new UnsupportedMessageType(); }

        public void crack(QuickFix.Message message, SessionID session)
        {
            switch (message.getHeader().getField(35))
            {
                case "0": onMessage(Typed.As<QuickFix44.Heartbeat>(message), session); break;
                case "5": onMessage(Typed.As<QuickFix44.Logout>(message), session); break;
                case "3": onMessage(Typed.As<QuickFix44.Reject>(message), session); break;
                case "8": onMessage(Typed.As<QuickFix44.ExecutionReport>(message), session); break;
                case "9": onMessage(Typed.As<QuickFix44.OrderCancelReject>(message), session); break;
                case "V": onMessage(Typed.As<QuickFix44.MarketDataRequest>(message), session); break;
                case "W": onMessage(Typed.As<QuickFix44.MarketDataSnapshotFullRefresh>(message), session); break;
                case "X": onMessage(Typed.As<QuickFix44.MarketDataIncrementalRefresh>(message), session); break;
                case "Y": onMessage(Typed.As<QuickFix44.MarketDataRequestReject>(message), session); break;
                case "d": onMessage(Typed.As<QuickFix44.SecurityDefinition>(message), session); break;
                case "y": onMessage(Typed.As<QuickFix44.SecurityList>(message), session); break;
                case "AP": onMessage(Typed.As<QuickFix44.PositionReport>(message), session); break;
                case "AO": onMessage(Typed.As<QuickFix44.RequestForPositionsAck>(message), session); break;
                case "BA": onMessage(Typed.As<QuickFix44.CollateralReport>(message), session); break;
                case "BG": onMessage(Typed.As<QuickFix44.CollateralInquiryAck>(message), session); break;
                // Any type not listed above ends here and throws, including the admin types Logon,
                // TestRequest, ResendRequest and SequenceReset; QuickFIX's FIX 4.4 cracker passes
                // those four to onMessage overloads that do nothing by default.
                default: throw new UnsupportedMessageType();
            }
        }
    }
}
