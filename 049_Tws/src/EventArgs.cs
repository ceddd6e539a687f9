/*
 * Defines the data objects passed with events, one class per kind of message, each deriving from
 * EventArgs. Every class sets its public readonly fields once in its constructor and has no
 * members that change them later, so the same record can go to several handlers unchanged. Every
 * string argument that arrives as null is stored as String.Empty. Object references such as
 * Contract, Order, ContractDetails or Exception are stored exactly as given and may be null. Only
 * updatePortfolioEventArgs overrides Equals and GetHashCode; every other class keeps reference
 * equality.
 */
using System;

namespace Tws {

    /// <summary>
    /// Has no fields, so handlers learn only that the event was raised.
    /// </summary>
    public class connectionClosedEventArgs : EventArgs { }
    
    /// <summary>
    /// Pairs a numeric error report with an optional exception. errorMsg is never null, but
    /// exception stays null unless a caller supplied one, so handlers must test it before use. id
    /// and errorCode are stored with no range check.
    /// </summary>
    public class errMsgEventArgs : EventArgs {
        public readonly int id;
        public readonly int errorCode;
        public readonly string errorMsg;
        public readonly Exception exception;

        public errMsgEventArgs(int id, int errorCode, string errorMsg, Exception exception) {
            this.id = id;
            this.errorCode = errorCode;
            // Because of the ?? substitution, a handler can read errorMsg.Length or compare it
            // without a null test. Every string field in the classes below follows the same rule.
            this.errorMsg = errorMsg ?? String.Empty;
            this.exception = exception;
        }
    }

    /// <summary>
    /// Holds one CommissionReport reference as given. readonly fixes only which object is held, so
    /// a handler that changes the report's members changes it for every later handler of the same
    /// raise.
    /// </summary>
    public class commissionReportEventArgs : EventArgs {
        public readonly CommissionReport commissionReport;

        public commissionReportEventArgs(CommissionReport commissionReport) {
            this.commissionReport = commissionReport;
        }
    }
    
    /// <summary>
    /// Both ints are stored raw; nothing here maps marketDataType to a named value or rejects
    /// unknown numbers.
    /// </summary>
    public class marketDataTypeEventArgs : EventArgs {
        public readonly int reqId;
        public readonly int marketDataType;

        public marketDataTypeEventArgs(int reqId, int marketDataType) {
            this.reqId = reqId;
            this.marketDataType = marketDataType;
        }
    }

    /// <summary>
    /// Holds only reqId, so a handler can match it against the id it used for the request.
    /// </summary>
    public class tickSnapshotEndEventArgs : EventArgs {
        public readonly int reqId;

        public tickSnapshotEndEventArgs(int reqId) {
            this.reqId = reqId;
        }
    }

    /// <summary>
    /// underComp is not checked, so it can be null.
    /// </summary>
    public class deltaNeutralValidationEventArgs : EventArgs {
        public readonly int reqId;
        public readonly UnderComp underComp;

        public deltaNeutralValidationEventArgs(int reqId, UnderComp underComp) {
            this.reqId = reqId;
            this.underComp = underComp;
        }
    }

    /// <summary>
    /// data is kept as one text value; nothing here parses it, and a null argument becomes an empty
    /// string.
    /// </summary>
    public class fundamentalDataEventArgs : EventArgs {
        public readonly int reqId;
        public readonly string data;

        public fundamentalDataEventArgs(int reqId, string data) {
            this.reqId = reqId;
            this.data = data ?? String.Empty;
        }
    }

    /// <summary>
    /// time is a long kept exactly as given, with no conversion to DateTime.
    /// </summary>
    public class currentTimeEventArgs : EventArgs {
        public readonly long time;

        public currentTimeEventArgs(long time) {
            this.time = time;
        }
    }
    /// <summary>
    /// Holds only reqId, the same kind of key that scannerDataEventArgs carries.
    /// </summary>
    public class scannerDataEndEventArgs : EventArgs {
        public readonly int reqId;

        public scannerDataEndEventArgs(int reqId) {
            this.reqId = reqId;
        }
    }
    /// <summary>
    /// rank is stored without any range check. contractDetails may be null, while the four text
    /// fields are empty rather than null.
    /// </summary>
    public class scannerDataEventArgs : EventArgs {
        public readonly int reqId;
        public readonly int rank;
        public readonly ContractDetails contractDetails;
        public readonly string distance;
        public readonly string benchmark;
        public readonly string projection;
        public readonly string legsStr;

        public scannerDataEventArgs(int reqId, int rank, ContractDetails contractDetails, string distance, string benchmark, string projection, string legsStr) {
            this.reqId = reqId;
            this.rank = rank;
            this.contractDetails = contractDetails;
            this.distance = distance ?? String.Empty;
            this.benchmark = benchmark ?? String.Empty;
            this.projection = projection ?? String.Empty;
            this.legsStr = legsStr ?? String.Empty;
        }
    }
    /// <summary>
    /// xml is raw text; nothing here parses or validates it, so malformed content reaches handlers
    /// unchanged.
    /// </summary>
    public class scannerParametersEventArgs : EventArgs {
        public readonly string xml;

        public scannerParametersEventArgs(string xml) {
            this.xml = xml ?? String.Empty;
        }
    }
    /// <summary>
    /// faDataType is a plain int and xml is unparsed text; a null xml becomes an empty string.
    /// </summary>
    public class receiveFAEventArgs : EventArgs {
        public readonly int faDataType;
        public readonly string xml;

        public receiveFAEventArgs(int faDataType, string xml) {
            this.faDataType = faDataType;
            this.xml = xml ?? String.Empty;
        }
    }
    /// <summary>
    /// accountsList is one string as received; splitting it into separate accounts is left to
    /// handlers.
    /// </summary>
    public class managedAccountsEventArgs : EventArgs {
        public readonly string accountsList;

        public managedAccountsEventArgs(string accountsList) {
            this.accountsList = accountsList ?? String.Empty;
        }
    }
    
    /// <summary>
    /// msgId and msgType are stored raw. message and origExchange are empty rather than null.
    /// </summary>
    public class updateNewsBulletinEventArgs : EventArgs {
        public readonly int msgId;
        public readonly int msgType;
        public readonly string message;
        public readonly string origExchange;

        public updateNewsBulletinEventArgs(int msgId, int msgType, string message, string origExchange) {
            this.msgId = msgId;
            this.msgType = msgType;
            this.message = message ?? String.Empty;
            this.origExchange = origExchange ?? String.Empty;
        }
    }
    
    /// <summary>
    /// Has the same fields as updateMktDepthEventArgs plus marketMaker. marketMaker sits between
    /// position and operation in the constructor, so positional calls to the two constructors do
    /// not line up argument by argument.
    /// </summary>
    public class updateMktDepthL2EventArgs : EventArgs {
        public readonly int tickerId;
        public readonly int position;
        public readonly string marketMaker;
        public readonly int operation;
        public readonly int side;
        public readonly double price;
        public readonly int size;

        public updateMktDepthL2EventArgs(int tickerId, int position, string marketMaker, int operation, int side, double price, int size) {
            this.tickerId = tickerId;
            this.position = position;
            this.marketMaker = marketMaker ?? String.Empty;
            this.operation = operation;
            this.side = side;
            this.price = price;
            this.size = size;
        }
    }
    /// <summary>
    /// position, operation and side are plain ints with no validation. size is an int, so
    /// fractional sizes cannot be held here.
    /// </summary>
    public class updateMktDepthEventArgs : EventArgs {
        public readonly int tickerId;
        public readonly int position;
        public readonly int operation;
        public readonly int side;
        public readonly double price;
        public readonly int size;

        public updateMktDepthEventArgs(int tickerId, int position, int operation, int side, double price, int size) {
            this.tickerId = tickerId;
            this.position = position;
            this.operation = operation;
            this.side = side;
            this.price = price;
            this.size = size;
        }
    }

    /// <summary>
    /// Holds only reqId, the key that execDetailsEventArgs records also carry.
    /// </summary>
    public class execDetailsEndEventArgs : EventArgs {
        public readonly int reqId;

        public execDetailsEndEventArgs(int reqId) {
            this.reqId = reqId;
        }
    }
    /// <summary>
    /// contract and execution are stored as given and are not checked for null.
    /// </summary>
    public class execDetailsEventArgs : EventArgs {
        public readonly int reqId;
        public readonly Contract contract;
        public readonly Execution execution;

        public execDetailsEventArgs(int reqId, Contract contract, Execution execution) {
            this.reqId = reqId;
            this.contract = contract;
            this.execution = execution;
        }
    }
    
    /// <summary>
    /// Holds only reqId, the key shared with contractDetailsEventArgs and
    /// bondContractDetailsEventArgs.
    /// </summary>
    public class contractDetailsEndEventArgs : EventArgs {
        public readonly int reqId;

        public contractDetailsEndEventArgs(int reqId) {
            this.reqId = reqId;
        }
    }
    /// <summary>
    /// Has the same shape as contractDetailsEventArgs; the two differ only by type, so a handler
    /// picks one by the event it subscribes to.
    /// </summary>
    public class bondContractDetailsEventArgs : EventArgs {
        public readonly int reqId;
        public readonly ContractDetails contractDetails;

        public bondContractDetailsEventArgs(int reqId, ContractDetails contractDetails) {
            this.reqId = reqId;
            this.contractDetails = contractDetails;
        }
    }
    /// <summary>
    /// contractDetails is stored as given and can be null.
    /// </summary>
    public class contractDetailsEventArgs : EventArgs {
        public readonly int reqId;
        public readonly ContractDetails contractDetails;

        public contractDetailsEventArgs(int reqId, ContractDetails contractDetails) {
            this.reqId = reqId;
            this.contractDetails = contractDetails;
        }
    }
    
    /// <summary>
    /// orderId is stored as given; nothing here reserves or increments it.
    /// </summary>
    public class nextValidIdEventArgs : EventArgs {
        public readonly int orderId;

        public nextValidIdEventArgs(int orderId) {
            this.orderId = orderId;
        }
    }
    
    /// <summary>
    /// accountName is never null; it becomes an empty string when none is given.
    /// </summary>
    public class accountDownloadEndEventArgs : EventArgs {
        public readonly string accountName;

        public accountDownloadEndEventArgs(string accountName) {
            this.accountName = accountName ?? String.Empty;
        }
    }
    /// <summary>
    /// value is kept as text, not parsed into a number, so handlers must convert it themselves. All
    /// four strings are empty rather than null.
    /// </summary>
    public class updateAccountValueEventArgs : EventArgs {
        public readonly string key;
        public readonly string value;
        public readonly string currency;
        public readonly string accountName;

        public updateAccountValueEventArgs(string key, string value, string currency, string accountName) {
            this.key = key ?? String.Empty;
            this.value = value ?? String.Empty;
            this.currency = currency ?? String.Empty;
            this.accountName = accountName ?? String.Empty;
        }
    }
    /// <summary>
    /// timeStamp stays as text and is not parsed into a date.
    /// </summary>
    public class updateAccountTimeEventArgs : EventArgs {
        public readonly string timeStamp;

        public updateAccountTimeEventArgs(string timeStamp) {
            this.timeStamp = timeStamp ?? String.Empty;
        }
    }
    /// <summary>
    /// Stores a quantity, five doubles and an account name. It is the only class here with value
    /// equality, used by Equals and GetHashCode below.
    /// </summary>
    public class updatePortfolioEventArgs : EventArgs {
        public readonly Contract contract;
        public readonly int position;
        public readonly double marketPrice;
        public readonly double marketValue;
        public readonly double averageCost;
        public readonly double unrealizedPnl;
        public readonly double realizedPnl;
        public readonly string accountName;

        public updatePortfolioEventArgs(Contract contract, int position, double marketPrice, double marketValue, double averageCost, double unrealizedPnl, double realizedPnl, string accountName) {
            this.contract = contract;
            this.position = position;
            this.marketPrice = marketPrice;
            this.marketValue = marketValue;
            this.averageCost = averageCost;
            this.unrealizedPnl = unrealizedPnl;
            this.realizedPnl = realizedPnl;
            // The substitution also means accountName is never null when GetHashCode calls
            // accountName.GetHashCode(), so hashing cannot fail on it.
            this.accountName = accountName ?? String.Empty;
        }

        // Equality is tested only on the fields that identify a particular portfolio
        // (Contract, quantity, account name, average cost); market values and
        // unrealized/realized PNL are ignored.
        public override bool Equals(object obj) {
            // This check runs first, so an instance equals itself even when its contract is null.
            // The contract test below would otherwise reject that case.
            if (Object.ReferenceEquals(this, obj)) {
                return true;
            }
            // The `as` cast gives null for a null argument or for any other type, including the
            // other EventArgs classes, so those compare unequal without throwing.
            updatePortfolioEventArgs p = obj as updatePortfolioEventArgs;
            if (p == null) {
                return false;
            }
            // When this record's contract is null, the record is unequal to any other instance.
            // Otherwise the result depends on Contract.Equals.
            if (this.contract == null || !this.contract.Equals(p.contract)) {
                return false;
            }
            // The static String.Equals compares ordinally and case-sensitively, so names that
            // differ only in letter case are unequal.
            if (!String.Equals(this.accountName, p.accountName)) {
                return false;
            }
            // Quantities must match exactly.
            if (this.position != p.position) {
                return false;
            }
            // The tolerance is absolute. For example, 25.0 against 25.0000004 differs by 4e-7 and
            // passes, while 25.0 against 25.00001 differs by 1e-5 and returns false. Large and
            // small costs get the same threshold.
            if (Math.Abs(this.averageCost - p.averageCost) >  0.000001) {
                // allow small rounding error
                return false;
            }
            return true;
        }

        // Built only from fields that Equals compares exactly, so records that compare equal
        // always produce the same hash code.
        public override int GetHashCode() {
            // For example, account "A" with position 3 hashes to "A".GetHashCode() ^ 3. Records
            // that differ only in contract or averageCost share a hash code and are told apart by
            // Equals.
            return accountName.GetHashCode() ^ position;
        }
    }

    /// <summary>
    /// Has no fields; raising the event is the whole message.
    /// </summary>
    public class openOrderEndEventArgs : EventArgs { }
    /// <summary>
    /// orderId is held apart from the order object. order, contract and orderState are stored as
    /// given and may be null.
    /// </summary>
    public class openOrderEventArgs : EventArgs {
        public readonly int orderId;
        public readonly Contract contract;
        public readonly Order order;
        public readonly OrderState orderState;

        public openOrderEventArgs(int orderId, Contract contract, Order order, OrderState orderState) {
            this.orderId = orderId;
            this.contract = contract;
            this.order = order;
            this.orderState = orderState;
        }
    }

    /// <summary>
    /// basisPoints and formattedBasisPoints are stored side by side, and nothing checks that they
    /// agree. futureExpiry stays as text and is not parsed into a date.
    /// </summary>
    public class tickEFPEventArgs : EventArgs {
        public readonly int tickerId;
        public readonly int tickType;
        public readonly double basisPoints;
        public readonly string formattedBasisPoints;
        public readonly double impliedFuture;
        public readonly int holdDays;
        public readonly string futureExpiry;
        public readonly double dividendImpact;
        public readonly double dividendsToExpiry;

        public tickEFPEventArgs(int tickerId, int tickType, double basisPoints, string formattedBasisPoints, double impliedFuture, int holdDays, string futureExpiry, double dividendImpact, double dividendsToExpiry) {
            this.tickerId = tickerId;
            this.tickType = tickType;
            this.basisPoints = basisPoints;
            this.formattedBasisPoints = formattedBasisPoints ?? String.Empty;
            this.impliedFuture = impliedFuture;
            this.holdDays = holdDays;
            this.futureExpiry = futureExpiry ?? String.Empty;
            this.dividendImpact = dividendImpact;
            this.dividendsToExpiry = dividendsToExpiry;
        }
    }

    /// <summary>
    /// value is text, while tickGenericEventArgs carries a double for the same kind of tickerId and
    /// tickType pair; the class used depends on the value's type.
    /// </summary>
    public class tickStringEventArgs : EventArgs {
        public readonly int tickerId;
        public readonly int tickType;
        public readonly string value;

        public tickStringEventArgs(int tickerId, int tickType, string value) {
            this.tickerId = tickerId;
            this.tickType = tickType;
            this.value = value ?? String.Empty;
        }
    }

    /// <summary>
    /// value is stored as passed, without rounding.
    /// </summary>
    public class tickGenericEventArgs : EventArgs {
        public readonly int tickerId;
        public readonly int tickType;
        public readonly double value;

        public tickGenericEventArgs(int tickerId, int tickType, double value) {
            this.tickerId = tickerId;
            this.tickType = tickType;
            this.value = value;
        }
    }

    /// <summary>
    /// No value is computed here; each of the eight doubles is stored exactly as passed, with no
    /// range checks.
    /// </summary>
    public class tickOptionComputationEventArgs : EventArgs {
        public readonly int tickerId;
        public readonly int field;
        public readonly double impliedVol;
        public readonly double delta;
        public readonly double optPrice;
        public readonly double pvDividend;
        public readonly double gamma;
        public readonly double vega;
        public readonly double theta;
        public readonly double undPrice;

        public tickOptionComputationEventArgs(int tickerId, int field, double impliedVol, double delta, double optPrice, double pvDividend, double gamma, double vega, double theta, double undPrice) {
            this.tickerId = tickerId;
            this.field = field;
            this.impliedVol = impliedVol;
            this.delta = delta;
            this.optPrice = optPrice;
            this.pvDividend = pvDividend;
            this.gamma = gamma;
            this.vega = vega;
            this.theta = theta;
            this.undPrice = undPrice;
        }
    }

    /// <summary>
    /// canAutoExecute is an int rather than a bool, so handlers decide how to read its values.
    /// </summary>
    public class tickPriceEventArgs : EventArgs {
        public readonly int tickerId;
        public readonly int field;
        public readonly double price;
        public readonly int canAutoExecute;

        public tickPriceEventArgs(int tickerId, int field, double price, int canAutoExecute) {
            this.tickerId = tickerId;
            this.field = field;
            this.price = price;
            this.canAutoExecute = canAutoExecute;
        }
    }
    
    /// <summary>
    /// size is an int stored without checks, so it cannot hold fractional amounts.
    /// </summary>
    public class tickSizeEventArgs : EventArgs {
        public readonly int tickerId;
        public readonly int field;
        public readonly int size;

        public tickSizeEventArgs(int tickerId, int field, int size) {
            this.tickerId = tickerId;
            this.field = field;
            this.size = size;
        }
    }

    /// <summary>
    /// One status report of an order. status and whyHeld are empty, never null.
    /// </summary>
    public class orderStatusEventArgs : EventArgs {
        /// <summary>
        /// filled and remaining are stored separately, and nothing checks them against each other.
        /// avgFillPrice and lastFillPrice are kept as given.
        /// </summary>
        public readonly int orderId;
        public readonly string status;
        public readonly int filled;
        public readonly int remaining;
        public readonly double avgFillPrice;
        public readonly int permId;
        public readonly int parentId;
        public readonly double lastFillPrice;
        public readonly int clientId;
        public readonly string whyHeld;

        public orderStatusEventArgs(int orderId, string status, int filled, int remaining, double avgFillPrice, int permId, int parentId, double lastFillPrice, int clientId, string whyHeld) {
            this.orderId = orderId;
            this.status = status ?? String.Empty;
            this.filled = filled;
            this.remaining = remaining;
            this.avgFillPrice = avgFillPrice;
            this.permId = permId;
            this.parentId = parentId;
            this.lastFillPrice = lastFillPrice;
            this.clientId = clientId;
            this.whyHeld = whyHeld ?? String.Empty;
        }
    }

    /// <summary>
    /// One bar of a history request. The bars of a request end with one whose date starts with
    /// "finished". date is kept as text exactly as received, or as an empty string.
    /// </summary>
    public class historicalDataEventArgs : EventArgs {
        /// <summary>
        /// volume is an int here but a long in realtimeBarEventArgs, so very large volumes fit only
        /// in the latter. hasGaps is stored as given.
        /// </summary>
        public readonly int reqId;
        public readonly string date;
        public readonly double open;
        public readonly double high;
        public readonly double low;
        public readonly double close;
        public readonly int volume;
        public readonly int count;
        public readonly double WAP;
        public readonly bool hasGaps;

        public historicalDataEventArgs(int reqId, string date, double open, double high, double low, double close, int volume, int count, double WAP, bool hasGaps) {
            this.reqId = reqId;
            this.date = date ?? String.Empty;
            this.open = open;
            this.high = high;
            this.low = low;
            this.close = close;
            this.volume = volume;
            this.count = count;
            this.WAP = WAP;
            this.hasGaps = hasGaps;
        }
    }

    /// <summary>
    /// One real-time bar; time is kept as the number given, not converted.
    /// </summary>
    public class realtimeBarEventArgs : EventArgs {
        /// <summary>
        /// The constructor takes wap before count, while historicalDataEventArgs takes count before
        /// WAP. Positional calls must follow each class's own order.
        /// </summary>
        public readonly int reqId;
        public readonly long time;
        public readonly double open;
        public readonly double high;
        public readonly double low;
        public readonly double close;
        public readonly long volume;
        public readonly double wap;
        public readonly int count;

        public realtimeBarEventArgs(int reqId, long time, double open, double high, double low, double close, long volume, double wap, int count) {
            this.reqId = reqId;
            this.time = time;
            this.open = open;
            this.high = high;
            this.low = low;
            this.close = close;
            this.volume = volume;
            this.wap = wap;
            this.count = count;
        }
    }
}
