/*
 * Connects the order management system to a FIX 4.2 session through QuickFIX. PlaceOrder,
 * CancelOrder, EditOrder and RequestOpenOrders build and send outgoing messages. Every session
 * callback passes its message to crack, which dispatches to the typed onMessage overloads. The
 * ExecutionReport overload turns broker replies into OMS events and open-order lists. Three maps
 * link the OMS Guid order ids to broker order numbers, symbol and side, and expire dates. The
 * CompIDs captured in onLogon are used by every send method.
 */
#region

using System;
using System.Collections.Generic;
using JalvaDor.OMS.Common;
using JalvaDor.OMS.Interface;
using QuickFix;
using CharField = QuickFix.CharField;
using Message = QuickFix.Message;
using SecurityExchange = QuickFix.SecurityExchange;
using StringField = QuickFix.StringField;
using Symbol = QuickFix.Symbol;
using SecurityType = JalvaDor.OMS.Interface.SecurityType;

#endregion

namespace JalvaDor.OMS.TT
{
    public class QFApplication : MessageCracker, Application
    {
        /// <summary>
        /// Custom tag read as an int from status execution reports: 0 means no open orders,
        /// otherwise it is compared with the number of orders collected so far.
        /// </summary>
        private const short TotalNumOrdersField = 16728;
        /// <summary>
        /// OMS whose InternalStatus this class sets and whose order events it raises.
        /// </summary>
        private readonly OmsTT _oms;
        /// <summary>
        /// Null until onLogon captures it; PlaceOrder puts it in the header and the other send
        /// methods pass it to sendToTarget.
        /// </summary>
        private string _senderCompId;
        private string _targetCompId;
        /// <summary>
        /// Only one open-orders request is tracked: RequestOpenOrders replaces both this callback
        /// and _openOrders, so an earlier pending request stops receiving results.
        /// </summary>
        private Action<List<OrderInfo>> _openOrdersReqquestCompleted;
        private List<OrderInfo> _openOrders;

        internal string Account { get; set; }

        internal string Password { get; set; }

        /// <summary>
        /// Read in both directions: by Guid ClOrdID when handling reports, and by broker order
        /// number when a cancel or edit must recover the original Guid. PlaceOrder stores the
        /// Guid's own text as the value, and each matching execution report replaces it with the
        /// broker OrderID.
        /// </summary>
        private readonly CrossDictionary<Guid, string> _orderIdToCommandId = new CrossDictionary<Guid, string>();
        /// <summary>
        /// Symbol and side per order Guid; CancelOrder reads them because the cancel message needs
        /// both.
        /// </summary>
        private readonly Dictionary<Guid, OrderInfo> _orderInfos = new Dictionary<Guid, OrderInfo>();
        /// <summary>
        /// Expire date given at placement for good-till-date or good-till-time orders; EditOrder
        /// resends it, keyed by the original order's Guid.
        /// </summary>
        private readonly Dictionary<Guid, string> _expireDates = new Dictionary<Guid, string>();

        public QFApplication(OmsTT oms)
        {
            _oms = oms;
        }

        #region QFApplication Members

        #region Implementation of Application

        public void onCreate(SessionID sessionID)
        {
        }

        /// <summary>
        /// Logon sets the OMS to Connected and records the session's CompIDs for all later sends.
        /// </summary>
        public void onLogon(SessionID sessionID)
        {
            _oms.InternalStatus = OmsStatus.Connected;
            _senderCompId = sessionID.getSenderCompID();
            _targetCompId = sessionID.getTargetCompID();
        }

        /// <summary>
        /// A logout while the OMS is not marked Disconnected is reported as Error; the Logout
        /// onMessage overload applies the same rule.
        /// </summary>
        public void onLogout(SessionID sessionID)
        {
            if (_oms.InternalStatus != OmsStatus.Disconnected)
                _oms.InternalStatus = (OmsStatus.Error);
        }

        /// <summary>
        /// Outgoing admin messages are cracked before they are sent, so the Logon handler below can
        /// add the password and reset flag to the outgoing Logon.
        /// </summary>
        public void toAdmin(Message message, SessionID sessionID)
        {
            crack(message, sessionID);
        }

        /// <summary>
        /// Outgoing application messages such as NewOrderSingle are also cracked; they reach the
        /// empty handlers further down.
        /// </summary>
        public void toApp(Message message, SessionID sessionID)
        {
            crack(message, sessionID);
        }

        /// <summary>
        /// Incoming session-level messages such as Logout go through the same dispatch.
        /// </summary>
        public void fromAdmin(Message message, SessionID sessionID)
        {
            crack(message, sessionID);
        }

        /// <summary>
        /// Incoming application messages, mainly execution reports and cancel rejects, are
        /// dispatched to their onMessage overloads.
        /// </summary>
        public void fromApp(Message message, SessionID sessionID)
        {
            crack(message, sessionID);
        }

        #endregion

        /// <summary>
        /// Builds a NewOrderSingle whose ClOrdID is the command's Guid. It registers the order in
        /// the maps and sends it.
        /// </summary>
        internal void PlaceOrder(OrderPlaceCommand orderPlaceCommand)
        {
            QuickFix42.NewOrderSingle message = new QuickFix42.NewOrderSingle();

            message.set(new QuickFix.ClOrdID(orderPlaceCommand.OrderUniqueId.ToString()));
            message.set(new Symbol(orderPlaceCommand.Symbol));
            message.set(Convert.ToSide(orderPlaceCommand.TradeType));
            message.set(new TransactTime());
            message.set(Convert.ToOrdType(orderPlaceCommand.OrderType));
            message.set(new OrderQty(orderPlaceCommand.Quantity));
            message.set(Convert.ToTimeInForce(orderPlaceCommand.ExpirationType));

            //Price
            if (orderPlaceCommand.OrderType == OrderType.Limit || orderPlaceCommand.OrderType == OrderType.LimitStopLimit)
            {
                // For limit and stop-limit orders the FIX Price field is filled from the command's
                // StopPrice value.
                message.set(new Price((double)orderPlaceCommand.StopPrice));
            }

            //StopPx
            if (orderPlaceCommand.OrderType == OrderType.Stop || orderPlaceCommand.OrderType == OrderType.LimitStopLimit)
            {
                // For stop and stop-limit orders StopPx is filled from ActivationPrice, so a
                // stop-limit order carries both fields.
                message.set(new StopPx((double)orderPlaceCommand.ActivationPrice));
            }

            //Exchange
            message.set(new SecurityExchange(orderPlaceCommand.OrderDestination));

            // Only futures and options carry MaturityMonthYear.
            if (orderPlaceCommand.SecurityType == SecurityType.Future || orderPlaceCommand.SecurityType == SecurityType.Option)
            {
                message.set(new MaturityMonthYear(orderPlaceCommand.MaturityMonthYear));
            }

            //ExpireTime
            if (orderPlaceCommand.ExpirationType == ExpirationType.GoodTillDate || orderPlaceCommand.ExpirationType == ExpirationType.GoodTillTime)
            {
                message.set(new ExpireDate(orderPlaceCommand.ExpirationDate));
                // Kept so that a later edit can resend the same ExpireDate.
                _expireDates[orderPlaceCommand.OrderUniqueId] = orderPlaceCommand.ExpirationDate;

            }

            message.set(Convert.ToSecurityType(orderPlaceCommand.SecurityType));

            message.set(new Account(Account));
            Message.Header header = message.getHeader();
            header.setField(new SenderCompID(_senderCompId));
            header.setField(new TargetCompID(_targetCompId));
            // Registered before sending, so that a report for this ClOrdID is recognised; the
            // value starts as the Guid text.
            _orderIdToCommandId.Add(orderPlaceCommand.OrderUniqueId, orderPlaceCommand.OrderUniqueId.ToString());

            // The single-argument overload routes by the SenderCompID and TargetCompID set in the
            // header above.
            Session.sendToTarget(message);
            // Symbol and side are stored after sending; CancelOrder needs them to build its
            // request.
            _orderInfos[orderPlaceCommand.OrderUniqueId] = new OrderInfo { Symbol = orderPlaceCommand.Symbol, TradeType = orderPlaceCommand.TradeType };
        }

        /// <summary>
        /// Sends a cancel whose OrigClOrdID is the original order's Guid and whose ClOrdID is the
        /// cancel command's own Guid.
        /// </summary>
        internal void CancelOrder(OrderCancelCommand cancelCommand)
        {
            QuickFix42.OrderCancelRequest message = new QuickFix42.OrderCancelRequest();

            // Resolves the broker order number back to the Guid under which the order was placed
            // or learned.
            Guid origOrderId = _orderIdToCommandId[cancelCommand.OrderNumber];

            message.set(new OrigClOrdID(origOrderId.ToString()));
            message.set(new ClOrdID(cancelCommand.OrderUniqueId.ToString()));
            message.set(new OrderID(cancelCommand.OrderNumber));
            // The Dictionary indexer throws KeyNotFoundException if this Guid was never placed
            // here or seen in a status reply.
            OrderInfo order = _orderInfos[origOrderId];
            message.set(new Symbol(order.Symbol));
            message.set(Convert.ToSide(order.TradeType));
            message.set(new TransactTime());

            Session.sendToTarget(message, _senderCompId, _targetCompId);
        }

        /// <summary>
        /// Sends a cancel/replace that links to the original order through OrigClOrdID and a new
        /// ClOrdID. Price, quantity, type, symbol and exchange come from the edit command, not from
        /// stored order data.
        /// </summary>
        internal void EditOrder(OrderEditCommand editCommand)
        {
            QuickFix42.OrderCancelReplaceRequest message = new QuickFix42.OrderCancelReplaceRequest();

            Guid origOrderId = _orderIdToCommandId[editCommand.OrderNumber];

            message.set(new OrigClOrdID(origOrderId.ToString()));
            message.set(new ClOrdID(editCommand.OrderUniqueId.ToString()));
            message.set(new OrderID(editCommand.OrderNumber));
            // Unlike the other senders, this one sets the transact time explicitly as the current
            // UTC time.
            message.set(new TransactTime(DateTime.Now.ToUniversalTime()));
            message.set(Convert.ToSide(editCommand.TradeType));

            //Price
            if (editCommand.OrderType == OrderType.Limit || editCommand.OrderType == OrderType.LimitStopLimit)
            {
                message.set(new Price((double)editCommand.StopPrice));
            }

            //StopPx
            if (editCommand.OrderType == OrderType.Stop || editCommand.OrderType == OrderType.LimitStopLimit)
            {
                message.set(new StopPx((double)editCommand.ActivationPrice));
            }

            message.set(new OrderQty(editCommand.Quantity));
            message.set(Convert.ToOrdType(editCommand.OrderType));
            message.set(Convert.ToTimeInForce(editCommand.ExpirationType));
            string expireDate;
            // ExpireDate is added only when the new expiration type needs one and PlaceOrder
            // stored a date for the original order. Orders learned only from status replies have
            // no stored date.
            if ((editCommand.ExpirationType == ExpirationType.GoodTillDate || editCommand.ExpirationType == ExpirationType.GoodTillTime)
                && _expireDates.TryGetValue(origOrderId, out expireDate))
            {
                message.set(new ExpireDate(expireDate));
            }
            message.set(new Symbol(editCommand.Symbol));
            message.set(new SecurityExchange(editCommand.Exchange));
            if (editCommand.SecurityType == SecurityType.Future || editCommand.SecurityType == SecurityType.Option)
            {
                message.set(new MaturityMonthYear(editCommand.MaturityMonthYear));
            }
            message.set(Convert.ToSecurityType(editCommand.SecurityType));
            Session.sendToTarget(message, _senderCompId, _targetCompId);
        }

        /// <summary>
        /// Starts an open-orders query for the account. The callback fires from the ExecutionReport
        /// handler once all status reports have arrived.
        /// </summary>
        internal void RequestOpenOrders(Action<List<OrderInfo>> requestCompleted)
        {
            QuickFix42.OrderStatusRequest message = new QuickFix42.OrderStatusRequest();

            message.set(new Account(Account));
            // A fresh list per request keeps orders from an earlier request out of this result.
            _openOrders = new List<OrderInfo>();
            _openOrdersReqquestCompleted = requestCompleted;

            Session.sendToTarget(message, _senderCompId, _targetCompId);
        }

        #endregion

        #region Implementation of MessageCracker

        /// <summary>
        /// Handles three kinds of report in order: a cancel confirmation, a status reply to
        /// RequestOpenOrders, and any other report whose ClOrdID is a known order.
        /// </summary>
        public override void onMessage(QuickFix42.ExecutionReport message, SessionID session)
        {
            // The cancel event receives the Guid parsed from the report's ClOrdID; a ClOrdID that
            // is not a Guid makes the handler return with no event.
            if (message.isSetExecType() && message.getExecType().getValue() == ExecType.CANCELED)
            {
                Guid id;
                if (!Guid.TryParse(message.getClOrdID().getValue(), out id))
                    return;
                _oms.InvokeOrderCanceled(id, new OrderCommandResult
                {
                    OrderStatus = OrderStatus.Cancelled
                });
            }
            else if (message.isSetExecTransType() && message.getExecTransType().getValue() == ExecTransType.STATUS)
            {
                // A total of 0 completes the request at once with an empty list.
                if (message.getInt(TotalNumOrdersField) == 0)
                {
                    _openOrdersReqquestCompleted.Invoke(_openOrders);
                }
                else
                {
                    Guid uid;
                    // Orders whose ClOrdID is not a Guid are still listed, with UniqueId left as
                    // Guid.Empty, but they are not recorded in the maps.
                    bool ours = Guid.TryParse(message.getClOrdID().getValue(), out uid);
                    // The maturity text is split as four leading year digits and the rest as
                    // month, so a six-digit value gives the last two digits as the month.
                    string myt = message.isSetMaturityMonthYear() ? message.getMaturityMonthYear().getValue() : null;
                    OrderInfo orderInfo = new OrderInfo
                     {
                         OrderStatus = Convert.FromOrdStatus(message.getOrdStatus()),
                         OrderType = Convert.FromOrdType(message.getOrdType()),
                         UniqueId = uid,
                         OrderNumber = message.getOrderID().getValue(),
                         ExpirationType = Convert.FromTimeInForce(message.getTimeInForce()),
                         BrokerageName = _oms.Name,
                         Quantity = (long)message.getOrderQty().getValue(),
                         StopPrice = message.isSetPrice() ? (decimal)message.getPrice().getValue() : 0.0m,
                         AveragePrice = (decimal)message.getAvgPx().getValue(),
                         TotalQuantity = (long)message.getCumQty().getValue(),
                         Symbol = message.getSymbol().getValue(),
                         SecurityType = Convert.FromSecurityType(message.getSecurityType()),
                         MaturityYear = myt != null ? System.Convert.ToInt32(myt.Substring(0, 4)) : 0,
                         MaturityMonth = myt != null ? System.Convert.ToInt32(myt.Substring(4)) : 0,
                         TradeType = Convert.FromSide(message.getSide()),
                         Exchange = message.getSecurityExchange().getValue()
                     };
                    // With a total of 3, the callback fires on the third status report, when the
                    // count reaches 3.
                    _openOrders.Add(orderInfo);
                    if (ours)
                    {
                        // Recording the order lets a later CancelOrder find its symbol and side.
                        _orderInfos[orderInfo.UniqueId] = orderInfo;

                        // An order that was already known keeps its current order number mapping.
                        if (!_orderIdToCommandId.ContainsKey(orderInfo.UniqueId))
                        {
                            _orderIdToCommandId.Add(orderInfo.UniqueId, orderInfo.OrderNumber);
                        }
                    }

                    // Completion relies on the list count reaching the total exactly; if any
                    // report never arrives, the callback is never invoked.
                    if (message.getInt(TotalNumOrdersField) == _openOrders.Count)
                    {
                        _openOrdersReqquestCompleted.Invoke(_openOrders);
                    }
                }
            }
            else if (message.isSetClOrdID())
            {
                Guid id;
                if (!Guid.TryParse(message.getClOrdID().getValue(), out id))
                    return;
                // Reports for ClOrdIDs that this class never registered raise no event.
                if (_orderIdToCommandId.ContainsKey(id))
                {
                    // Fields are read as written here: NewLimitPrice comes from StopPx and
                    // NewStopPrice comes from Price, each 0 when the field is absent.
                    OrderCommandResult orderCommandResult = new OrderCommandResult
                     {
                         OrderNumber = message.getOrderID().getValue(),
                         OrderStatus = Convert.FromOrdStatus(message.getOrdStatus()),
                         Message = message.isSetText() ? message.getText().getValue() : string.Empty,
                         NewOrderType = Convert.FromOrdType(message.getOrdType()),
                         NewLimitPrice = (decimal)(message.isSetStopPx() ? message.getStopPx().getValue() : 0.0),
                         NewQuantity = (long)message.getOrderQty().getValue(),
                         NewStopPrice = (decimal)(message.isSetPrice() ? message.getPrice().getValue() : 0.0),
                         SecurityType = Convert.FromSecurityType(message.getSecurityType())
                     };
                    _oms.InvokeOrderStatusChanged(id, orderCommandResult);

                    // Replaces the stored value with the broker OrderID, so cancel and edit
                    // commands that carry that number resolve to this Guid.
                    _orderIdToCommandId[id] = orderCommandResult.OrderNumber;
                }

            }

        }

        /// <summary>
        /// Reached through toAdmin for the outgoing Logon. It adds the password as RawData, asks
        /// for sequence numbers to reset, and marks the OMS as Authenticating until onLogon sets
        /// Connected.
        /// </summary>
        public override void onMessage(QuickFix42.Logon message, SessionID session)
        {
            message.set(new RawData(Password));
            message.set(new ResetSeqNumFlag(true));
            _oms.InternalStatus = OmsStatus.Authenticating;
        }

        public override void onMessage(QuickFix42.Heartbeat message, SessionID session)
        {

        }

        /// <summary>
        /// Same rule as onLogout: a logout while the OMS is not marked Disconnected becomes Error.
        /// </summary>
        public override void onMessage(QuickFix42.Logout message, SessionID session)
        {
            if (_oms.InternalStatus != OmsStatus.Disconnected)
                _oms.InternalStatus = (OmsStatus.Error);
        }

        /// <summary>
        /// Message types with empty overrides are accepted by crack and ignored.
        /// </summary>
        public override void onMessage(QuickFix42.Advertisement message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.BidRequest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.BidResponse message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.DontKnowTrade message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.NewOrderList message, SessionID session)
        {
        }

        /// <summary>
        /// Outgoing orders from PlaceOrder arrive here through toApp and are ignored.
        /// </summary>
        public override void onMessage(QuickFix42.NewOrderSingle message, SessionID session)
        {
        }

        /// <summary>
        /// A rejected cancel is reported through the cancel event with status Rejected. Here the
        /// Guid constructor throws FormatException if the ClOrdID is not a Guid.
        /// </summary>
        public override void onMessage(QuickFix42.OrderCancelReject message, SessionID session)
        {
            _oms.InvokeOrderCanceled(new Guid(message.getClOrdID().getValue()), new OrderCommandResult
            {
                OrderStatus = OrderStatus.Rejected,
                Message = message.isSetText() ? message.getText().getValue() : string.Empty
            });
        }

        /// <summary>
        /// Outgoing cancel/replace requests from EditOrder pass through here unchanged.
        /// </summary>
        public override void onMessage(QuickFix42.OrderCancelReplaceRequest message, SessionID session)
        {
        }

        /// <summary>
        /// Outgoing cancel requests from CancelOrder pass through here unchanged.
        /// </summary>
        public override void onMessage(QuickFix42.OrderCancelRequest message, SessionID session)
        {
        }

        /// <summary>
        /// Outgoing status requests from RequestOpenOrders pass through here unchanged.
        /// </summary>
        public override void onMessage(QuickFix42.OrderStatusRequest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.Allocation message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.AllocationACK message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.BusinessMessageReject message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.Email message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.IndicationofInterest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.ListCancelRequest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.ListExecute message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.ListStatus message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.ListStatusRequest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.ListStrikePrice message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.MarketDataIncrementalRefresh message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.MarketDataRequest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.MarketDataRequestReject message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.MarketDataSnapshotFullRefresh message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.MassQuote message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.News message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.Quote message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.QuoteAcknowledgement message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.QuoteCancel message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.QuoteRequest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.QuoteStatusRequest message, SessionID session)
        {
        }

        /// <summary>
        /// Session-level rejects are not passed on to the OMS, so a rejected order raises no event.
        /// </summary>
        public override void onMessage(QuickFix42.Reject message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.ResendRequest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.SecurityDefinition message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.SecurityDefinitionRequest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.SecurityStatus message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.SecurityStatusRequest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.SequenceReset message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.SettlementInstructions message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.TestRequest message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.TradingSessionStatus message, SessionID session)
        {
        }

        public override void onMessage(QuickFix42.TradingSessionStatusRequest message, SessionID session)
        {
        }

        #endregion
    }
}
