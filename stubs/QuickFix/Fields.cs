// Stand-in for the old QuickFIX .NET wrapper (quickfix_net.dll): the field classes the code calls,
// each a tag with a typed value kept as FIX text.
using System;
using System.Globalization;

namespace QuickFix
{
    public class FieldNotFound : Exception
    {
        public readonly int field;
        public FieldNotFound(int field) : base("Field not found: " + field) { this.field = field; }
    }

    public class DoNotSend : Exception { }

    public static class SOH { public const char VALUE = '\x01'; }

    public abstract class Field
    {
        readonly int tag;
        protected Field(int tag) { this.tag = tag; }
        public int getField() { return tag; }
        public abstract string getString();
        public abstract void setString(string value);
        public override string ToString() { return tag + "=" + getString(); }
    }

    public class StringField : Field
    {
        string v;
        public StringField(int f) : base(f) { }
        public StringField(int f, string v) : base(f) { this.v = v; }
        public string getValue() { return v; }
        public void setValue(string value) { v = value; }
        public override string getString() { return v; }
        public override void setString(string value) { v = value; }
    }

    public class CharField : Field
    {
        char v;
        public CharField(int f) : base(f) { }
        public CharField(int f, char v) : base(f) { this.v = v; }
        public char getValue() { return v; }
        public void setValue(char value) { v = value; }
        public override string getString() { return v.ToString(); }
        /// <summary>
        /// Only the first character is kept, and extra characters are ignored. QuickFIX's char
        /// conversion throws a FieldConvertError unless the value is exactly one character long.
        /// </summary>
        public override void setString(string value) { v = value[0]; }
    }

    public class IntField : Field
    {
        int v;
        public IntField(int f) : base(f) { }
        public IntField(int f, int v) : base(f) { this.v = v; }
        public int getValue() { return v; }
        public void setValue(int value) { v = value; }
        public override string getString() { return v.ToString(CultureInfo.InvariantCulture); }
        public override void setString(string value) { v = int.Parse(value, CultureInfo.InvariantCulture); }
    }

    public class DoubleField : Field
    {
        double v;
        public DoubleField(int f) : base(f) { }
        public DoubleField(int f, double v) : base(f) { this.v = v; }
        public double getValue() { return v; }
        public void setValue(double value) { v = value; }
        public override string getString() { return v.ToString("0.##########", CultureInfo.InvariantCulture); }
        public override void setString(string value) { v = double.Parse(value, CultureInfo.InvariantCulture); }
    }

    public class BooleanField : Field
    {
        bool v;
        public BooleanField(int f) : base(f) { }
        public BooleanField(int f, bool v) : base(f) { this.v = v; }
        public bool getValue() { return v; }
        public void setValue(bool value) { v = value; }
        public override string getString() { return v ? "Y" : "N"; }
        /// <summary>
        /// Any text other than "Y" reads as false here. QuickFIX's boolean conversion accepts only
        /// "Y" or "N" and throws a FieldConvertError for anything else.
        /// </summary>
        public override void setString(string value) { v = value == "Y"; }
    }

    public class UtcTimeStampField : Field
    {
        const string Format = "yyyyMMdd-HH:mm:ss.fff";
        DateTime v;
        public UtcTimeStampField(int f) : this(f, DateTime.UtcNow) { }
        public UtcTimeStampField(int f, DateTime v) : base(f) { this.v = v; }
        public DateTime getValue() { return v; }
        public void setValue(DateTime value) { v = value; }
        public override string getString() { return v.ToString(Format, CultureInfo.InvariantCulture); }
        public override void setString(string value)
        {
            v = DateTime.ParseExact(value, new[] { Format, "yyyyMMdd-HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }
    }

    // Session level
    public class BeginString : StringField { public const int FIELD = 8; public BeginString() : base(FIELD) { } public BeginString(string v) : base(FIELD, v) { } }
    public class MsgType : StringField
    {
        public const int FIELD = 35;
        /// <summary>
        /// Only the session-level message types have constants in this stub. QuickFIX's field class
        /// also names a constant for each application message type.
        /// </summary>
        public const string HEARTBEAT = "0", TEST_REQUEST = "1", RESEND_REQUEST = "2", REJECT = "3", SEQUENCE_RESET = "4", LOGOUT = "5", LOGON = "A";
        public MsgType() : base(FIELD) { } public MsgType(string v) : base(FIELD, v) { }
    }
    public class SenderCompID : StringField { public const int FIELD = 49; public SenderCompID() : base(FIELD) { } public SenderCompID(string v) : base(FIELD, v) { } }
    public class TargetCompID : StringField { public const int FIELD = 56; public TargetCompID() : base(FIELD) { } public TargetCompID(string v) : base(FIELD, v) { } }
    public class DeliverToCompID : StringField { public const int FIELD = 128; public DeliverToCompID() : base(FIELD) { } public DeliverToCompID(string v) : base(FIELD, v) { } }
    public class OnBehalfOfCompID : StringField { public const int FIELD = 115; public OnBehalfOfCompID() : base(FIELD) { } public OnBehalfOfCompID(string v) : base(FIELD, v) { } }
    public class MsgSeqNum : IntField { public const int FIELD = 34; public MsgSeqNum() : base(FIELD) { } public MsgSeqNum(int v) : base(FIELD, v) { } }
    public class SendingTime : UtcTimeStampField { public const int FIELD = 52; public SendingTime() : base(FIELD) { } public SendingTime(DateTime v) : base(FIELD, v) { } }
    public class OrigSendingTime : UtcTimeStampField { public const int FIELD = 122; public OrigSendingTime() : base(FIELD) { } public OrigSendingTime(DateTime v) : base(FIELD, v) { } }
    public class OnBehalfOfSendingTime : UtcTimeStampField { public const int FIELD = 370; public OnBehalfOfSendingTime() : base(FIELD) { } public OnBehalfOfSendingTime(DateTime v) : base(FIELD, v) { } }
    public class PossDupFlag : BooleanField { public const int FIELD = 43; public PossDupFlag() : base(FIELD) { } public PossDupFlag(bool v) : base(FIELD, v) { } }
    public class RefSeqNum : IntField { public const int FIELD = 45; public RefSeqNum() : base(FIELD) { } public RefSeqNum(int v) : base(FIELD, v) { } }
    public class RefMsgType : StringField { public const int FIELD = 372; public RefMsgType() : base(FIELD) { } public RefMsgType(string v) : base(FIELD, v) { } }
    public class BusinessRejectReason : IntField { public const int FIELD = 380; public const int OTHER = 0; public BusinessRejectReason() : base(FIELD) { } public BusinessRejectReason(int v) : base(FIELD, v) { } }
    public class Text : StringField { public const int FIELD = 58; public Text() : base(FIELD) { } public Text(string v) : base(FIELD, v) { } }
    public class RawData : StringField { public const int FIELD = 96; public RawData() : base(FIELD) { } public RawData(string v) : base(FIELD, v) { } }
    public class ResetSeqNumFlag : BooleanField { public const int FIELD = 141; public ResetSeqNumFlag() : base(FIELD) { } public ResetSeqNumFlag(bool v) : base(FIELD, v) { } }
    public class HeartBtInt : IntField { public const int FIELD = 108; public HeartBtInt() : base(FIELD) { } public HeartBtInt(int v) : base(FIELD, v) { } }
    public class TestReqID : StringField { public const int FIELD = 112; public TestReqID() : base(FIELD) { } public TestReqID(string v) : base(FIELD, v) { } }

    // Orders
    public class Account : StringField { public const int FIELD = 1; public Account() : base(FIELD) { } public Account(string v) : base(FIELD, v) { } }
    public class ClOrdID : StringField { public const int FIELD = 11; public ClOrdID() : base(FIELD) { } public ClOrdID(string v) : base(FIELD, v) { } }
    public class OrigClOrdID : StringField { public const int FIELD = 41; public OrigClOrdID() : base(FIELD) { } public OrigClOrdID(string v) : base(FIELD, v) { } }
    public class OrderID : StringField { public const int FIELD = 37; public OrderID() : base(FIELD) { } public OrderID(string v) : base(FIELD, v) { } }
    public class ExecID : StringField { public const int FIELD = 17; public ExecID() : base(FIELD) { } public ExecID(string v) : base(FIELD, v) { } }
    public class Symbol : StringField { public const int FIELD = 55; public Symbol() : base(FIELD) { } public Symbol(string v) : base(FIELD, v) { } }
    public class Currency : StringField { public const int FIELD = 15; public Currency() : base(FIELD) { } public Currency(string v) : base(FIELD, v) { } }
    public class SecurityExchange : StringField { public const int FIELD = 207; public SecurityExchange() : base(FIELD) { } public SecurityExchange(string v) : base(FIELD, v) { } }
    public class MaturityMonthYear : StringField { public const int FIELD = 200; public MaturityMonthYear() : base(FIELD) { } public MaturityMonthYear(string v) : base(FIELD, v) { } }
    public class ExpireDate : StringField { public const int FIELD = 432; public ExpireDate() : base(FIELD) { } public ExpireDate(string v) : base(FIELD, v) { } }
    public class TransactTime : UtcTimeStampField { public const int FIELD = 60; public TransactTime() : base(FIELD) { } public TransactTime(DateTime v) : base(FIELD, v) { } }
    public class OrderQty : DoubleField { public const int FIELD = 38; public OrderQty() : base(FIELD) { } public OrderQty(double v) : base(FIELD, v) { } }
    public class Price : DoubleField { public const int FIELD = 44; public Price() : base(FIELD) { } public Price(double v) : base(FIELD, v) { } }
    public class StopPx : DoubleField { public const int FIELD = 99; public StopPx() : base(FIELD) { } public StopPx(double v) : base(FIELD, v) { } }
    public class AvgPx : DoubleField { public const int FIELD = 6; public AvgPx() : base(FIELD) { } public AvgPx(double v) : base(FIELD, v) { } }
    public class CumQty : DoubleField { public const int FIELD = 14; public CumQty() : base(FIELD) { } public CumQty(double v) : base(FIELD, v) { } }
    public class LeavesQty : DoubleField { public const int FIELD = 151; public LeavesQty() : base(FIELD) { } public LeavesQty(double v) : base(FIELD, v) { } }
    public class LastShares : DoubleField { public const int FIELD = 32; public LastShares() : base(FIELD) { } public LastShares(double v) : base(FIELD, v) { } }
    public class LastPx : DoubleField { public const int FIELD = 31; public LastPx() : base(FIELD) { } public LastPx(double v) : base(FIELD, v) { } }
    public class MaturityDate : StringField { public const int FIELD = 541; public MaturityDate() : base(FIELD) { } public MaturityDate(string v) : base(FIELD, v) { } }
    public class CxlRejReason : IntField { public const int FIELD = 102; public CxlRejReason() : base(FIELD) { } public CxlRejReason(int v) : base(FIELD, v) { } }

    // Market data
    public class MDReqID : StringField { public const int FIELD = 262; public MDReqID() : base(FIELD) { } public MDReqID(string v) : base(FIELD, v) { } }
    public class MDReqRejReason : CharField { public const int FIELD = 281; public MDReqRejReason() : base(FIELD) { } public MDReqRejReason(char v) : base(FIELD, v) { } }
    public class MDEntryType : CharField { public const int FIELD = 269; public MDEntryType() : base(FIELD) { } public MDEntryType(char v) : base(FIELD, v) { } }
    public class MDUpdateAction : CharField { public const int FIELD = 279; public MDUpdateAction() : base(FIELD) { } public MDUpdateAction(char v) : base(FIELD, v) { } }

    public class Side : CharField
    {
        /// <summary>
        /// Only three Side values have constants here. QuickFIX's generated field class names every
        /// value that the FIX specification defines for tag 54.
        /// </summary>
        public const int FIELD = 54; public const char BUY = '1', SELL = '2', SELL_SHORT = '5';
        public Side() : base(FIELD) { } public Side(char v) : base(FIELD, v) { }
    }
    public class OrdType : CharField
    {
        /// <summary>
        /// Only four OrdType values have constants here. QuickFIX's generated class also names the
        /// other FIX order types, such as market on close.
        /// </summary>
        public const int FIELD = 40; public const char MARKET = '1', LIMIT = '2', STOP_STOP_LOSS = '3', STOP_LIMIT = '4';
        public OrdType() : base(FIELD) { } public OrdType(char v) : base(FIELD, v) { }
    }
    public class TimeInForce : CharField
    {
        public const int FIELD = 59; public const char DAY = '0', GOOD_TILL_CANCEL = '1', AT_THE_OPENING = '2', IMMEDIATE_OR_CANCEL = '3', FILL_OR_KILL = '4', GOOD_TILL_CROSSING = '5', GOOD_TILL_DATE = '6', AT_THE_CLOSE = '7';
        public TimeInForce() : base(FIELD) { } public TimeInForce(char v) : base(FIELD, v) { }
    }
    public class SecurityType : StringField
    {
        public const int FIELD = 167; public const string FUTURE = "FUT", OPTION = "OPT";
        public SecurityType() : base(FIELD) { } public SecurityType(string v) : base(FIELD, v) { }
    }
    public class OrdStatus : CharField
    {
        public const int FIELD = 39;
        public const char NEW = '0', PARTIALLY_FILLED = '1', FILLED = '2', DONE_FOR_DAY = '3', CANCELED = '4', REPLACED = '5', PENDING_CANCEL = '6',
            STOPPED = '7', REJECTED = '8', SUSPENDED = '9', PENDING_NEW = 'A', CALCULATED = 'B', EXPIRED = 'C', PENDING_REPLACE = 'E';
        public OrdStatus() : base(FIELD) { } public OrdStatus(char v) : base(FIELD, v) { }
    }
    public class ExecType : CharField
    {
        public const int FIELD = 150;
        /// <summary>
        /// Only seven ExecType values have constants here. QuickFIX's generated class also names
        /// the other FIX 4.4 values, such as done for day, pending cancel and expired.
        /// </summary>
        public const char NEW = '0', PARTIAL_FILL = '1', FILL = '2', CANCELED = '4', REPLACE = '5', REJECTED = '8', ORDER_STATUS = 'I';
        public ExecType() : base(FIELD) { } public ExecType(char v) : base(FIELD, v) { }
    }
    public class ExecTransType : CharField
    {
        public const int FIELD = 20; public const char NEW = '0', CANCEL = '1', CORRECT = '2', STATUS = '3';
        public ExecTransType() : base(FIELD) { } public ExecTransType(char v) : base(FIELD, v) { }
    }

    // FIX 4.4 (044): security definitions and lists, market data entries, mass status, positions, collateral, logon
    public class SecurityDesc : StringField { public const int FIELD = 107; public SecurityDesc() : base(FIELD) { } public SecurityDesc(string v) : base(FIELD, v) { } }
    public class SecurityReqID : StringField { public const int FIELD = 320; public SecurityReqID() : base(FIELD) { } public SecurityReqID(string v) : base(FIELD, v) { } }
    public class SecurityRequestType : IntField { public const int FIELD = 321; public SecurityRequestType() : base(FIELD) { } public SecurityRequestType(int v) : base(FIELD, v) { } }
    public class SecurityResponseType : IntField { public const int FIELD = 323; public SecurityResponseType() : base(FIELD) { } public SecurityResponseType(int v) : base(FIELD, v) { } }
    public class SecurityListRequestType : IntField { public const int FIELD = 559; public SecurityListRequestType() : base(FIELD) { } public SecurityListRequestType(int v) : base(FIELD, v) { } }
    public class SubscriptionRequestType : CharField { public const int FIELD = 263; public SubscriptionRequestType() : base(FIELD) { } public SubscriptionRequestType(char v) : base(FIELD, v) { } }
    public class MarketDepth : IntField { public const int FIELD = 264; public MarketDepth() : base(FIELD) { } public MarketDepth(int v) : base(FIELD, v) { } }
    public class MDUpdateType : IntField { public const int FIELD = 265; public MDUpdateType() : base(FIELD) { } public MDUpdateType(int v) : base(FIELD, v) { } }
    public class MDEntryPx : DoubleField { public const int FIELD = 270; public MDEntryPx() : base(FIELD) { } public MDEntryPx(double v) : base(FIELD, v) { } }
    public class MDEntrySize : DoubleField { public const int FIELD = 271; public MDEntrySize() : base(FIELD) { } public MDEntrySize(double v) : base(FIELD, v) { } }
    public class MDEntryID : StringField { public const int FIELD = 278; public MDEntryID() : base(FIELD) { } public MDEntryID(string v) : base(FIELD, v) { } }
    public class StrikePrice : DoubleField { public const int FIELD = 202; public StrikePrice() : base(FIELD) { } public StrikePrice(double v) : base(FIELD, v) { } }
    public class PutOrCall : IntField { public const int FIELD = 201; public PutOrCall() : base(FIELD) { } public PutOrCall(int v) : base(FIELD, v) { } }
    public class MassStatusReqID : StringField { public const int FIELD = 584; public MassStatusReqID() : base(FIELD) { } public MassStatusReqID(string v) : base(FIELD, v) { } }
    public class MassStatusReqType : IntField { public const int FIELD = 585; public MassStatusReqType() : base(FIELD) { } public MassStatusReqType(int v) : base(FIELD, v) { } }
    public class TotNumReports : IntField { public const int FIELD = 911; public TotNumReports() : base(FIELD) { } public TotNumReports(int v) : base(FIELD, v) { } }
    public class LastRptRequested : BooleanField { public const int FIELD = 912; public LastRptRequested() : base(FIELD) { } public LastRptRequested(bool v) : base(FIELD, v) { } }
    public class PosReqID : StringField { public const int FIELD = 710; public PosReqID() : base(FIELD) { } public PosReqID(string v) : base(FIELD, v) { } }
    public class PosReqType : IntField { public const int FIELD = 724; public PosReqType() : base(FIELD) { } public PosReqType(int v) : base(FIELD, v) { } }
    public class TotalNumPosReports : IntField { public const int FIELD = 727; public TotalNumPosReports() : base(FIELD) { } public TotalNumPosReports(int v) : base(FIELD, v) { } }
    public class LongQty : DoubleField { public const int FIELD = 704; public LongQty() : base(FIELD) { } public LongQty(double v) : base(FIELD, v) { } }
    public class ShortQty : DoubleField { public const int FIELD = 705; public ShortQty() : base(FIELD) { } public ShortQty(double v) : base(FIELD, v) { } }
    public class SettlPrice : DoubleField { public const int FIELD = 730; public SettlPrice() : base(FIELD) { } public SettlPrice(double v) : base(FIELD, v) { } }
    public class CollInquiryID : StringField { public const int FIELD = 909; public CollInquiryID() : base(FIELD) { } public CollInquiryID(string v) : base(FIELD, v) { } }
    public class CashOutstanding : DoubleField { public const int FIELD = 901; public CashOutstanding() : base(FIELD) { } public CashOutstanding(double v) : base(FIELD, v) { } }
    public class CxlRejResponseTo : CharField { public const int FIELD = 434; public CxlRejResponseTo() : base(FIELD) { } public CxlRejResponseTo(char v) : base(FIELD, v) { } }
    public class Username : StringField { public const int FIELD = 553; public Username() : base(FIELD) { } public Username(string v) : base(FIELD, v) { } }
    public class Password : StringField { public const int FIELD = 554; public Password() : base(FIELD) { } public Password(string v) : base(FIELD, v) { } }
    public class ClearingBusinessDate : StringField { public const int FIELD = 715; public ClearingBusinessDate() : base(FIELD) { } public ClearingBusinessDate(string v) : base(FIELD, v) { } }
    public class AccountType : IntField { public const int FIELD = 581; public AccountType() : base(FIELD) { } public AccountType(int v) : base(FIELD, v) { } }
}
