/*
 * Adapts the OmsBase order-management contract to one AmeritradeBrokerAPI instance. Login stores
 * the credentials and source id that each later broker call passes again. Place, Edit and Cancel
 * each build a '~'-separated key=value order string, send it through the broker, then raise the
 * matching event through InvokeAsync with the broker's reply message and order number.
 * OrdersCollection queries the full order history and maps the broker's text fields back to enums,
 * partly through the same lookup tables used to build orders. Logout and DisposeManagedResources
 * close any open broker streams.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AMTD_Test_API;
using JalvaDor.OMS.Interface;

namespace JalvaDor.OMS.TDAmeritrade
{
    public class OmsTDAmeritrade : OmsBase
    {
        /// <summary>
        /// Sent as the version argument on login and on every order call.
        /// </summary>
        private const string BrokerVersion = "1";

        /// <summary>
        /// Supplies the broker's 'action' value; a TradeType missing from this table makes
        /// PlaceOrder throw KeyNotFoundException at the indexer.
        /// </summary>
        private readonly Dictionary<TradeType, string> _tradeTypeToString = new Dictionary<TradeType, string>
                                                                                {
                                                                                    {TradeType.Buy, "buy"},
                                                                                    {TradeType.Sell, "sell"},
                                                                                    {TradeType.SellShort, "sellshort"},
                                                                                };

        /// <summary>
        /// Used in both directions: forward to build 'ordtype', and in reverse by
        /// OrderTypeFromString when reading history, so an entry added here is accepted both ways.
        /// </summary>
        private readonly Dictionary<OrderType, string> _orderTypesToString = new Dictionary<OrderType, string>
                                                                                 {
                                                                                     {OrderType.Limit, "limit"},
                                                                                     {OrderType.Market, "market"},
                                                                                     {OrderType.StopLimit, "stop_limit"},
                                                                                     {OrderType.StopMarket, "stop_market"},
                                                                                     {OrderType.Stop, "stop"},
                                                                                 };

        /// <summary>
        /// Forward only; reading history goes through ExpirationTypeFromString and its separate
        /// one- and two-letter codes, not through this table.
        /// </summary>
        private readonly Dictionary<ExpirationType, string> _expirationTypeToString = new Dictionary<ExpirationType, string>
                                                                                          {
                                                                                              {ExpirationType.Day, "day"},
                                                                                              {ExpirationType.DayExt, "day_ext"},
                                                                                              {ExpirationType.GoodTillCancel, "gtc"},
                                                                                              {ExpirationType.GoodTillCancelExt, "gtc_ext"},
                                                                                          };

        /// <summary>
        /// Single broker session created in the constructor; its login flag, account id and stream
        /// fields are read by Login, the order methods and DisposeManagedResources.
        /// </summary>
        private readonly AmeritradeBrokerAPI _broker;
        /// <summary>
        /// Taken from the first extra Login argument and resent with each order call.
        /// </summary>
        private string _sourceId;

        /// <summary>
        /// Starts disconnected; no broker call happens until Login.
        /// </summary>
        public OmsTDAmeritrade()
        {
            _broker = new AmeritradeBrokerAPI();
            Status = OmsStatus.Disconnected;
        }

        public override string Name
        {
            get { return "TD Ameritrade"; }
        }

        /// <summary>
        /// If the broker already reports a session, returns true at once, skipping validation and
        /// keeping the earlier credentials; otherwise it validates, stores the credentials and
        /// moves Status from Connecting to Connected or Disconnected according to the broker's
        /// result.
        /// </summary>
        public override bool Login(string username, string password, params object[] args)
        {
            if (_broker.TD_loginStatus)
            {
                return true;
            }
            if (string.IsNullOrEmpty(username))
            {
                throw new ArgumentException(@"Username can't be empty.", "username");
            }
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentException(@"Password can't be empty.", "password");
            }
            if (args == null || args.Length == 0)
            {
                throw new ArgumentException(@"SourceId required.", "args");
            }
            _username = username;
            _password = password;
            // Only args[0] is used, turned into text with ToString, so an int 1234 becomes "1234";
            // a null first element throws NullReferenceException here.
            _sourceId = args[0].ToString();

            Status = OmsStatus.Connecting;
            // Status reads Connecting only while this call runs.
            bool connectionResult = _broker.TD_brokerLogin(_username, _password, _sourceId, BrokerVersion);
            Status = connectionResult ? OmsStatus.Connected : OmsStatus.Disconnected;
            return connectionResult;
        }

        public override void Logout()
        {
            // Streams are closed first because DisposeManagedResources acts only while
            // TD_loginStatus is still true; clearing the flag before this call would skip the
            // stream cleanup.
            DisposeManagedResources();
            // Clearing the flag also makes the next Login do a full login instead of returning
            // early.
            _broker.TD_loginStatus = false;
            Status = OmsStatus.Disconnected;
        }

        /// <summary>
        /// The OrderSubmited event is raised whatever results code the broker returns, so handlers
        /// learn the outcome from the message and order number.
        /// </summary>
        public override void PlaceOrder(OrderPlaceCommand orderInfo)
        {
            CheckCommandId(orderInfo);

            var result = new AmeritradeBrokerAPI.ATradeArgument();
            var returnMessage = string.Empty;
            var orderNumber = string.Empty;
            // Fields are joined as key=value pairs with '~' between them, e.g.
            // action=buy~clientorderid=~accountid=..., each value passed through
            // StringUtils.Encode_URL by AppendKeyValue.
            var orderDetails = new StringBuilder();
            AppendKeyValue(orderDetails, "action", _tradeTypeToString[orderInfo.TradeType]);
            AppendKeyValue(orderDetails, "clientorderid", string.Empty);
            AppendKeyValue(orderDetails, "accountid", _broker._accountid);
            AppendKeyValue(orderDetails, "expire", _expirationTypeToString[orderInfo.ExpirationType]);
            AppendKeyValue(orderDetails, "ordtype", _orderTypesToString[orderInfo.OrderType]);
            AppendKeyValue(orderDetails, "quantity", orderInfo.Quantity);
            AppendKeyValue(orderDetails, "spinstructions", @"none");
            AppendKeyValue(orderDetails, "symbol", orderInfo.Symbol);
            AppendKeyValue(orderDetails, "routing", @"auto");
            AppendKeyValue(orderDetails, "tsparam", string.Empty);
            // Every order type except Market also carries the month, day and year fields from the
            // command.
            if (orderInfo.OrderType != OrderType.Market)
            {
                AppendKeyValue(orderDetails, "exmonth", orderInfo.ExpirationMonth);
                AppendKeyValue(orderDetails, "exday", orderInfo.ExpirationDay);
                AppendKeyValue(orderDetails, "exyear", orderInfo.ExpirationYear);
            }
            AppendKeyValue(orderDetails, "displaysize", orderInfo.DisplayQuantity);
            // Limit and stop-limit orders add a 'price' field taken from StopPrice.
            if (orderInfo.OrderType == OrderType.Limit || orderInfo.OrderType == OrderType.StopLimit)
            {
                AppendKeyValue(orderDetails, "price", orderInfo.StopPrice);
            }
            // Stop-market and stop-limit orders add 'actprice' from ActivationPrice, so a
            // stop-limit order carries both price and actprice, while a plain Stop order carries
            // neither.
            if (orderInfo.OrderType == OrderType.StopMarket ||  orderInfo.OrderType == OrderType.StopLimit)
            {
                AppendKeyValue(orderDetails, "actprice", orderInfo.ActivationPrice);
            }

            // The broker fills returnMessage and orderNumber by reference, and the event passes
            // them on as returned.
            result.ResultsCode = _broker.TD_sendOrder(_username, _password, _sourceId, BrokerVersion, orderDetails.ToString(), ref returnMessage, ref orderNumber);
            InvokeOrderSubmited(this, orderInfo.OrderUniqueId, new OrderCommandResult {OrderNumber = orderNumber, Message = returnMessage, });
        }

        /// <summary>
        /// Follows the same build, send and notify steps as PlaceOrder, but targets an existing
        /// order by its number and raises OrderEdited.
        /// </summary>
        public override void EditOrder(OrderEditCommand orderEditCommand)
        {
            CheckCommandId(orderEditCommand);

            var result = new AmeritradeBrokerAPI.ATradeArgument();
            var returnMessage = string.Empty;
            var orderNumber = string.Empty;
            var orderDetails = new StringBuilder();
            AppendKeyValue(orderDetails, "orderid", orderEditCommand.OrderNumber);
            AppendKeyValue(orderDetails, "accountid", _broker._accountid);
            // actprice is written empty here; for stop-market and stop-limit orders a second
            // actprice pair is appended further down, so the string then holds that key twice.
            AppendKeyValue(orderDetails, "actprice", string.Empty);
            AppendKeyValue(orderDetails, "expire", _expirationTypeToString[orderEditCommand.ExpirationType]);
            AppendKeyValue(orderDetails, "ordtype", _orderTypesToString[orderEditCommand.OrderType]);
            AppendKeyValue(orderDetails, "quantity", orderEditCommand.Quantity);
            AppendKeyValue(orderDetails, "symbol", orderEditCommand.Symbol);
            // The date fields are always sent empty on edit, whatever the order type.
            AppendKeyValue(orderDetails, "exmonth", string.Empty);
            AppendKeyValue(orderDetails, "exday", string.Empty);
            AppendKeyValue(orderDetails, "exyear", string.Empty);
            if (orderEditCommand.OrderType == OrderType.Limit || orderEditCommand.OrderType == OrderType.StopLimit)
            {
                AppendKeyValue(orderDetails, "price", orderEditCommand.StopPrice);
            }
            if (orderEditCommand.OrderType == OrderType.StopMarket || orderEditCommand.OrderType == OrderType.StopLimit)
            {
                AppendKeyValue(orderDetails, "actprice", orderEditCommand.ActivationPrice);
            }

            // Whatever order number the broker writes back is the one OrderEdited reports.
            result.ResultsCode = _broker.TD_ModifyOrder(_username, _password, _sourceId, BrokerVersion, orderDetails.ToString(), ref returnMessage, ref orderNumber);
            InvokeOrderEdited(this, orderEditCommand.OrderUniqueId, new OrderCommandResult{Message = returnMessage, OrderNumber = orderNumber});
        }

        public override void CancelOrder(OrderCancelCommand orderCancelCommand)
        {
            var result = new AmeritradeBrokerAPI.ATradeArgument();
            var returnMessage = string.Empty;
            // The cancel call returns only a message, so the event reports the command's own order
            // number.
            result.ResultsCode = _broker.TD_CancelOrder(_broker._accountid, orderCancelCommand.OrderNumber, _username, _password, _sourceId, BrokerVersion, ref returnMessage);
            InvokeOrderCanceled(this, orderCancelCommand.OrderUniqueId, new OrderCommandResult { Message = returnMessage, OrderNumber = orderCancelCommand.OrderNumber });
        }

        /// <summary>
        /// Lazy iterator: the history query runs only when enumeration starts, and runs again for
        /// each new enumeration. Unrecognized type, status or session text throws from the
        /// *FromString helpers and ends the enumeration; long.Parse throws on non-numeric share
        /// counts, while unparseable prices become 0.
        /// </summary>
        public override IEnumerable<OrderInfo> OrdersCollection
        {
            get
            {
                // The list is created first because it is passed by ref for the broker to fill.
                var result = new AmeritradeBrokerAPI.ATradeArgument { oTradeHistory = new List<AmeritradeBrokerAPI.ATradeArgument.tradeReplyDetails>() };
                _broker.TD_getOrderStatusAndHistory(_username, _password, _sourceId, BrokerVersion, string.Empty, AmeritradeBrokerAPI.orderHistoryType.ALL_ORDERS, ref result.oTradeHistory, "", "");
                foreach (var orderData in result.oTradeHistory)
                {
                    // Quantity comes from OrderShares and TotalQuantity from OrderQuantityFilled;
                    // expiration comes from the Session code, e.g. 'gx' becomes GoodTillCancelExt.
                    yield return new OrderInfo
                                     {
                                         OrderNumber = orderData.OrderNumber,
                                         OrderType = OrderTypeFromString(orderData.OrderType),
                                         OrderStatus = OrderStatusFromString(orderData.DisplayStatus),
                                         StopPrice = ParsePrice(orderData.OrderPrice),
                                         AveragePrice = ParsePrice(orderData.OrderPriceFilled),
                                         Quantity = long.Parse(orderData.OrderShares),
                                         TotalQuantity = long.Parse(orderData.OrderQuantityFilled),
                                         ExpirationType = ExpirationTypeFromString(orderData.Session),
                                     };
                }
            }
        }

        public override event Action<IOms, Guid, OrderCommandResult> OrderEdited;

        /// <summary>
        /// Hands the raise to InvokeAsync; the delegate is copied to a local inside the callback,
        /// so a handler removed between the null check and the call cannot leave a null to invoke.
        /// </summary>
        private void InvokeOrderEdited(IOms sender, Guid guid, OrderCommandResult commandResult)
        {
            InvokeAsync(() =>
                            {
                                var orderEditedEvent = OrderEdited;
                                if (orderEditedEvent != null)
                                {
                                    orderEditedEvent(sender, guid, commandResult);
                                }
                            });
        }

        public override event Action<IOms, Guid, OrderCommandResult> OrderCanceled;

        public override event Action<IOms, Guid, OrderCommandResult> OrderStatusChanged;

        /// <summary>
        /// Same pattern as InvokeOrderEdited, applied to OrderCanceled.
        /// </summary>
        private void InvokeOrderCanceled(IOms sender, Guid guid, OrderCommandResult commandResult)
        {
            InvokeAsync(() =>
                            {
                                var orderCanceledEvent = OrderCanceled;
                                if (orderCanceledEvent != null)
                                {
                                    orderCanceledEvent(sender, guid, commandResult);
                                }
                            });
        }
        /// <summary>
        /// Yields one routing value, matching the fixed 'routing=auto' sent with every placed
        /// order.
        /// </summary>
        public override IEnumerable<string> SupportedExchanges
        {
            get { yield return "auto"; }
        }

        public override event Action<IOms, Guid, OrderCommandResult> OrderSubmited;

        /// <summary>
        /// Same pattern as InvokeOrderEdited, applied to OrderSubmited.
        /// </summary>
        private void InvokeOrderSubmited(IOms sender, Guid guid, OrderCommandResult commandResult)
        {
            InvokeAsync(() =>
            {
                var orderSubmittedEvent = OrderSubmited;
                if (orderSubmittedEvent != null)
                {
                    orderSubmittedEvent(sender, guid, commandResult);
                }
            });
        }

        /// <summary>
        /// Acts only while logged in. It closes each of the five broker streams that exists, has a
        /// request, and whose service point shows at least one current connection; a stream failing
        /// any check is left alone.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if (_broker != null && _broker.TD_loginStatus)
            {
                // The && checks stop at the first null, so Request is read only on an existing
                // stream and ServicePoint only on an existing request.
                if (_broker.rs_LevelTwoStreaming != null && _broker.rs_LevelTwoStreaming.Request != null && _broker.rs_LevelTwoStreaming.Request.ServicePoint.CurrentConnections > 0)
                    _broker.rs_LevelTwoStreaming.CloseStream(_broker.rs_LevelTwoStreaming);

                if (_broker.rs_LevelOneSnapshot != null && _broker.rs_LevelOneSnapshot.Request != null && _broker.rs_LevelOneSnapshot.Request.ServicePoint.CurrentConnections > 0)
                    _broker.rs_LevelOneSnapshot.CloseStream(_broker.rs_LevelOneSnapshot);

                if (_broker.rs_LevelOneStreaming != null && _broker.rs_LevelOneStreaming.Request != null && _broker.rs_LevelOneStreaming.Request.ServicePoint.CurrentConnections > 0)
                    _broker.rs_LevelOneStreaming.CloseStream(_broker.rs_LevelOneStreaming);

                if (_broker.rs_ChartSnapShot != null && _broker.rs_ChartSnapShot.Request != null && _broker.rs_ChartSnapShot.Request.ServicePoint.CurrentConnections > 0)
                    _broker.rs_ChartSnapShot.CloseStream(_broker.rs_ChartSnapShot);

                if (_broker.rs_ChartStreaming != null && _broker.rs_ChartStreaming.Request != null && _broker.rs_ChartStreaming.Request.ServicePoint.CurrentConnections > 0)
                    _broker.rs_ChartStreaming.CloseStream(_broker.rs_ChartStreaming);
            }
        }

        protected override void DisposeUnManagedResources()
        {
        }

        /// <summary>
        /// Returns 0 for null, empty or unparseable text instead of throwing, e.g. "12.50" gives
        /// 12.50 and "n/a" gives 0; parsing follows the current culture.
        /// </summary>
        private static decimal ParsePrice(string value)
        {
            decimal price;
            return decimal.TryParse(value, out price) ? price : 0m;
        }

        /// <summary>
        /// An empty builder marks the first pair, so the first call writes key=value and each later
        /// call writes ~key=value.
        /// </summary>
        private static void AppendKeyValue<T>(StringBuilder sb, string key, T value)
        {
            if (sb.Length > 0)
            {
                sb.Append(@"~");
            }
            sb.Append(key);
            sb.Append(@"=");
            // ToString runs on any T, so a null value throws NullReferenceException here.
            sb.Append(StringUtils.Encode_URL(value.ToString()));
        }

        /// <summary>
        /// Linear, case-insensitive reverse lookup, e.g. 'STOP_LIMIT' returns StopLimit; text not
        /// in the table throws ArgumentException.
        /// </summary>
        private OrderType OrderTypeFromString(string orderType)
        {
            foreach (var orderTypesToString in _orderTypesToString)
            {
                if (orderTypesToString.Value.Equals(orderType, StringComparison.InvariantCultureIgnoreCase))
                {
                    return orderTypesToString.Key;
                }
            }
            throw new ArgumentException(@"Unknown order type: "+orderType, "orderType");
        }

        /// <summary>
        /// Lower-cases the text before matching, so 'Pending Cancel' maps to PendingCancel; null
        /// throws NullReferenceException and unmatched text throws ArgumentException, either of
        /// which aborts OrdersCollection enumeration.
        /// </summary>
        private static OrderStatus OrderStatusFromString(string orderStatus)
        {
            switch (orderStatus.ToLower())
            {
                case "open":
                    return OrderStatus.Open;

                case "filled":
                    return OrderStatus.Filled;

                case "expired":
                    return OrderStatus.Expired;

                case "pending":
                    return OrderStatus.Pending;

                case "pending cancel":
                    return OrderStatus.PendingCancel;

                case "canceled":
                    return OrderStatus.Canceled;

                case "pending replace":
                    return OrderStatus.PendingReplace;

                case "replaced":
                    return OrderStatus.Replaced;

                case "received":
                    return OrderStatus.Received;

                // The combined 'review/release' text maps to Review.
                case "review/release":
                    return OrderStatus.Review;

                default:
                    throw new ArgumentException(@"Unknown order status: " + orderStatus, "orderStatus");
            }
        }

        /// <summary>
        /// Reads the one- and two-letter session codes from history, where a trailing 'x' marks the
        /// extended variant: 'd' is Day and 'dx' is DayExt; other text throws ArgumentException.
        /// </summary>
        private static ExpirationType ExpirationTypeFromString(string expirationType)
        {
            switch (expirationType.ToLower())
            {
                case "d":
                    return ExpirationType.Day;

                case "g":
                    return ExpirationType.GoodTillCancel;

                case "dx":
                    return ExpirationType.DayExt;

                case "gx":
                    return ExpirationType.GoodTillCancelExt;

                default:
                    throw new ArgumentException(@"Unknown expiration type: " + expirationType, "expirationType");
            }
        }
    }
}
