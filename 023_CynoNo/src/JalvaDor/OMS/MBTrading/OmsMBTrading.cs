/*
 * Adapts the MiroliaComMgr COM order client to the OmsBase interface: Login attaches the client's
 * event handlers, logs in and blocks until the default account loads, and after that orders can be
 * placed, edited and cancelled. The synchronous Submit, Replace and Cancel calls report only
 * immediate failures; the server's outcome arrives later through history and cancel events. Two
 * dictionaries link calls to results: a submit's local token points to its command until the first
 * history record, which then maps the server order number to the command Guid used by later edit
 * and cancel reports. All results reach subscribers through InvokeAsync.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using MBTCOMLib;
using JalvaDor.OMS.Interface;
using TordeRex;

namespace JalvaDor.OMS.MBTrading
{
    public class OmsMBTrading : OmsBase
    {
        /// <summary>
        /// A submit waiting for its first history record, keyed by local token in _clientTokens;
        /// PlaceOrder sets only CommandGuid and CommandType.
        /// </summary>
        private class OrderCommand
        {
            public OrderCommandType CommandType;
            public Guid CommandGuid;
            public int Steps;
            public int Step;

            public OrderCommand()
            {
                Steps = 1;
                Step = 0;
            }
        }

        /// <summary>
        /// Integer codes passed to and read back from the COM client; the converters below use only
        /// some of them, and any code they don't list maps to Unknown or throws.
        /// </summary>
        public static class Constants
        {
            public const int VALUE_BUY=10000;
            public const int VALUE_SELL=10001;
            public const int VALUE_SELLSHT=10002;
            public const int VALUE_DAY=10011;
            public const int VALUE_DAYNB=10013;
            public const int VALUE_DAYPLUS=10009;
            public const int VALUE_GTC=10008;
            public const int VALUE_IOC=10010;
            public const int VALUE_AGENCY=10020;
            public const int VALUE_PRINCIPAL=10021;
            public const int VALUE_DISCRETIONARY=10043;
            public const int VALUE_LIMIT=10030;
            public const int VALUE_LIMIT_CLOSE=10057;
            public const int VALUE_LIMIT_OPEN=10056;
            public const int VALUE_LIMIT_STOPMKT=10064;
            public const int VALUE_LIMIT_TRAIL=10054;
            public const int VALUE_LIMIT_TTO=10050;
            public const int VALUE_MARKET=10031;
            public const int VALUE_MARKET_CLOSE=10039;
            public const int VALUE_MARKET_OPEN=10038;
            public const int VALUE_MARKET_STOP=10069;
            public const int VALUE_MARKET_TRAIL=10055;
            public const int VALUE_MARKET_TTO=10051;
            public const int VALUE_PEGGED=10062;
            public const int VALUE_RESERVE=10040;
            public const int VALUE_RSV_DISC=10044;
            public const int VALUE_RSV_PEGGED=10066;
            public const int VALUE_RSV_TTO=10052;
            public const int VALUE_STOPLMT_STOP=10072;
            public const int VALUE_STOPLMT_TRAIL=10068;
            public const int VALUE_STOPLMT_TTO=10067;
            public const int VALUE_STOP_LIMIT=10033;
            public const int VALUE_STOP_MARKET=10032;
            public const int VALUE_STOP_TRAIL=10065;
            public const int VALUE_STOP_TTO=10053;
            public const int VALUE_TRAILINmSTOP=10034;
            public const int VALUE_TTO_ORDER=10037;
            public const int VALUE_VWAP=10063;
            public const int VALUE_NORMAL=10042;
            public const int VALUE_PART=10046;

        }

		/// <summary>
		/// COM objects created in Login; _miroliaAcct is the default account, set by either
		/// logon-succeed handler and passed to every Submit.
		/// </summary>
		private MiroliaComMgr _miroliaComMgr;
        private MiroliaOrderClient _miroliaOrderClient;
        private MiroliaAccount _miroliaAcct;
        private int _hostId;
        private string _hostVersion;
        /// <summary>
        /// Set by the account-loaded handler; Login waits on it with a 30 second limit and
        /// PlaceOrder waits with none, so orders block until the account is loaded. It is created
        /// in Login, so Login must run before PlaceOrder.
        /// </summary>
        private ManualResetEvent _evLoadAccount;
        /// <summary>
        /// Single market code, sent as the market argument of Submit.
        /// </summary>
        private readonly string[] Markets = new[] {"MBTX"};        

        public OmsMBTrading()
        {
            Status = OmsStatus.Disconnected;
        }

        /// <summary>
        /// Loads the default account after the manager's logon; the order client's own logon
        /// handler does the same, so either event alone leads to Load and, through OnAccountLoaded,
        /// to Connected.
        /// </summary>
        private void MiroliaComMgrOnLogonSucceed()
        {

            _miroliaAcct = _miroliaOrderClient.Accounts.DefaultAccount;
            _miroliaAcct.Load();
        }

        public override string Name
        {
            get { return "MB Trading"; }
        }

        // args: the host id and host version of Fusion's logon parameters.
        public override bool Login(string username, string password, params object[] args)
        {
            // Convert.ToInt32 throws if args[0] is not numeric, and fewer than two args gives an
            // index error.
            _hostId = Convert.ToInt32(args[0]);
            _hostVersion = Convert.ToString(args[1]);
            // A new unsignaled event for each login, so a signal from an earlier session cannot
            // satisfy the wait below.
            _evLoadAccount = new ManualResetEvent(false);
            Status = OmsStatus.Connecting;
            _miroliaComMgr = new MiroliaComMgr();
            _miroliaOrderClient = _miroliaComMgr.OrderClient;
            // Handlers are attached before DoLogin so they are in place for events raised while
            // the login runs.
            _miroliaComMgr.OnLogonSucceed += MiroliaComMgrOnLogonSucceed;
            _miroliaOrderClient.OnLogonSucceed += MiroliaOrderClientOnOnLogonSucceed;
            _miroliaOrderClient.OnAccountLoaded += MiroliaOrderClientOnOnAccountLoaded;
            _miroliaOrderClient.OnHistoryAdded += MiroliaOrderClientOnHistoryAdded;
            _miroliaOrderClient.OnCancelPlaced += MiroliaOrderClientOnCancelPlaced;
            _miroliaOrderClient.OnCancelRejected += MiroliaOrderClientOnCancelRejected;
            // Succeeds only if DoLogin returns true and the account loads within 30000 ms; a false
            // DoLogin short-circuits and skips the wait. Either failure resets Status from
            // Connecting to Disconnected.
            if (_miroliaComMgr.DoLogin(_hostId, username, password, _hostVersion) && _evLoadAccount.WaitOne(30000))
                return true;
            Status = OmsStatus.Disconnected;
            return false;
        }

        /// <summary>
        /// Releases Login's wait and any PlaceOrder calls blocked on the event, then marks the
        /// connection Connected.
        /// </summary>
        private void MiroliaOrderClientOnOnAccountLoaded(MiroliaAccount account)
        {
            _evLoadAccount.Set();
            Status = OmsStatus.Connected;
        }

        /// <summary>
        /// _clientTokens maps a submit's local token to its command until its first history record;
        /// _orderIdsCommandIds maps a server order number to the Guid of the latest command on that
        /// order, so a later edit or cancel replaces the submit's Guid.
        /// </summary>
        private readonly Dictionary<string, OrderCommand> _clientTokens = new Dictionary<string, OrderCommand>();
		private readonly Dictionary<string, Guid> _orderIdsCommandIds =new Dictionary<string, Guid>();
        

        private void MiroliaOrderClientOnOnLogonSucceed()
        {
            _miroliaAcct = _miroliaOrderClient.Accounts.DefaultAccount;
            _miroliaAcct.Load();
        }

        /// <summary>
        /// Reports the reject under the Guid that CancelOrder stored for the order number; the
        /// dictionary indexer throws KeyNotFoundException if there is no entry.
        /// </summary>
        private void MiroliaOrderClientOnCancelRejected(MiroliaOpenOrder order)
        {
            InvokeOrderCanceled(this, _orderIdsCommandIds[order.OrderNumber], new OrderCommandResult
            {
                Message = "Cancel order rejected",
                OrderNumber = order.OrderNumber,
                OrderStatus = StringToOrderStatus(order.CurrentEvent)
            });
        }

        /// <summary>
        /// Same lookup as the reject handler; the status comes from the order's current event text.
        /// </summary>
        private void MiroliaOrderClientOnCancelPlaced(MiroliaOpenOrder order)
        {
            InvokeOrderCanceled(this, _orderIdsCommandIds[order.OrderNumber], new OrderCommandResult
            {
                Message = "Cancel order succesfully placed",
                OrderNumber = order.OrderNumber,
                OrderStatus = StringToOrderStatus(order.CurrentEvent)
            });
        }

        /// <summary>
        /// Routes each history record to a command. Example: PlaceOrder stores token T for Guid G;
        /// the first history with Token T raises OrderSubmited for G, drops T and records its
        /// OrderNumber N as G. Later records carry N but not T, fall to the second branch, and
        /// raise OrderEdited for whatever Guid N maps to. Records that match neither are ignored.
        /// </summary>
        private void MiroliaOrderClientOnHistoryAdded(MiroliaOrderHistory history)
        {
            OrderCommand orderCommand;
            // Shares the lock that PlaceOrder holds around Submit, so a record arriving on another
            // thread waits until the token has been stored.
            lock (_clientTokens)
            {
                if (_clientTokens.ContainsKey(history.Token))
                {
                    orderCommand = _clientTokens[history.Token];
                    InvokeOrderSubmited(this, orderCommand.CommandGuid, new OrderCommandResult
                    {
                        Message = history.Message,
                        OrderNumber = history.OrderNumber,
                        OrderStatus = StringToOrderStatus(history.Event)
                    });
                    _clientTokens.Remove(history.Token);
                    _orderIdsCommandIds[history.OrderNumber] = orderCommand.CommandGuid;
                }
                else if (!string.IsNullOrEmpty(history.OrderNumber) && _orderIdsCommandIds.ContainsKey(history.OrderNumber))
                {
                    // The history's Price is reported as NewStopPrice, and its order type is
                    // mapped back, giving Unknown for codes that IntToOrderType does not list.
                    InvokeOrderEdited(this, _orderIdsCommandIds[history.OrderNumber], new OrderCommandResult
                    {
                        Message = history.Message,
                        OrderNumber = history.OrderNumber,
                        OrderStatus = StringToOrderStatus(history.Event),
                        NewQuantity = history.Quantity,
                        NewOrderType = IntToOrderType(history.OrderType),
                        NewStopPrice = (decimal) history.Price,
                    });
                }
            }
        }

        /// <summary>
        /// Only the manager reference is cleared; the order client, account and event fields keep
        /// their values.
        /// </summary>
        public override void Logout()
        {
            _miroliaComMgr = null;
            Status = OmsStatus.Disconnected;            
        }

        public override void PlaceOrder(OrderPlaceCommand orderInfo)
        {
            // Blocks without a timeout until the account-loaded handler has signaled.
            _evLoadAccount.WaitOne();

            CheckCommandId(orderInfo);

            // Submit writes localToken through ref: on success it becomes the key stored below,
            // and on failure it is passed on as the result message.
            string localToken=string.Empty;

            // The default DateTime value, passed for both date arguments of Submit.
            var cDT = new DateTime();

            // the server may add the order's history, which looks for its token, before Submit returns
            lock (_clientTokens)
            {
                // The converters throw ArgumentException for an unmapped trade, expiration or
                // order type before anything is sent; quantities are cast to int, which truncates
                // a fraction, e.g. 10.7 becomes 10.
                bool submitted = _miroliaOrderClient.Submit(
                    TradeTypeToInt(orderInfo.TradeType), 
                    (int) orderInfo.Quantity, orderInfo.Symbol, (double) orderInfo.StopPrice,
                    (double) orderInfo.ActivationPrice, ExpirationTypeToInt(orderInfo.ExpirationType),
                    Constants.VALUE_AGENCY, OrderTypeToInt(orderInfo.OrderType), Constants.VALUE_NORMAL,
                    (int) orderInfo.DisplayQuantity, _miroliaAcct, Markets[0], String.Empty, 0,0,cDT,cDT,0,0,
                    0,String.Empty,0,0,-1,String.Empty,false, ref localToken);

                // Because the token is stored before the lock is released, no history handler can
                // look for it first; success is reported later from the history event.
                if (submitted)
                {
                    _clientTokens[localToken] = new OrderCommand { 
                        CommandGuid = orderInfo.OrderUniqueId,
                        CommandType = OrderCommandType.Submit};
                    return;
                }
            }

            // Failure is reported at once, with an empty order number and no status set.
            InvokeOrderSubmited(this, orderInfo.OrderUniqueId, new OrderCommandResult
            {
                OrderNumber = string.Empty,
                Message = localToken
            });
        }

        /// <summary>
        /// Sends a replace synchronously; the server's outcome arrives as a history record, which
        /// the second branch of the history handler reports as OrderEdited.
        /// </summary>
        public override void EditOrder(OrderEditCommand orderEditCommand)
        {
            CheckCommandId(orderEditCommand);
            string localToken=String.Empty;

            bool replaced = _miroliaOrderClient.Replace(orderEditCommand.OrderNumber,
                (int)orderEditCommand.Quantity, (int)orderEditCommand.DisplayQuantity,
                OrderTypeToInt(orderEditCommand.OrderType),
                ExpirationTypeToInt(orderEditCommand.ExpirationType),
                (double)orderEditCommand.StopPrice, (double)orderEditCommand.ActivationPrice,
                0,0,0,0,false,ref localToken);

            if (replaced)
            {
                // Points the order number at this edit's Guid, so the history records that follow
                // are reported to the edit command rather than the original submit.
                _orderIdsCommandIds[orderEditCommand.OrderNumber] = orderEditCommand.OrderUniqueId;
                return;
            }

            InvokeOrderEdited(this, orderEditCommand.OrderUniqueId, new OrderCommandResult { Message = localToken });
        }

        /// <summary>
        /// Cancels by order number; as with an edit, success only records the Guid, and the result
        /// comes later from the cancel-placed or cancel-rejected handler.
        /// </summary>
        public override void CancelOrder(OrderCancelCommand orderCancelCommand)
        {
            string localToken=String.Empty;

            bool canceled = _miroliaOrderClient.Cancel(orderCancelCommand.OrderNumber, ref localToken);

            if (canceled)
            {
                _orderIdsCommandIds[orderCancelCommand.OrderNumber] = orderCancelCommand.OrderUniqueId;
                return;
            }

            InvokeOrderCanceled(this, orderCancelCommand.OrderUniqueId, new OrderCommandResult { Message = localToken });
        }

        /// <summary>
        /// Maps the client's open orders lazily each time it is enumerated; each one is reported as
        /// Accepted whatever its current event, with SharesFilled as TotalQuantity and DiscPrice as
        /// AveragePrice.
        /// </summary>
        public override IEnumerable<OrderInfo> OrdersCollection
        {
            get
            {                
                foreach(MiroliaOpenOrder order in _miroliaOrderClient.OpenOrders){
                    yield return new OrderInfo{
                        OrderNumber = order.OrderNumber,
                        OrderStatus = OrderStatus.Accepted,
                        OrderType = IntToOrderType(order.OrderType),
                        StopPrice = (decimal)order.Price,
                        Quantity = order.Quantity,
                        TotalQuantity = order.SharesFilled,
                        ExpirationType = IntToExpirationType(order.TimeInForce),
                        AveragePrice = (decimal)order.DiscPrice
                    };
                }                
            }
        }

        /// <summary>
        /// Maps the three trade directions to client codes; any other value throws
        /// ArgumentException naming it.
        /// </summary>
        public static int TradeTypeToInt(TradeType tradeType)
        {
            switch (tradeType)
            {
                case TradeType.Buy:
                    return Constants.VALUE_BUY;

                case TradeType.Sell:
                    return Constants.VALUE_SELL;

                case TradeType.SellShort:
                    return Constants.VALUE_SELLSHT;
            }
            throw new ArgumentException("Invalid tradetype value: " + tradeType);
        }

        /// <summary>
        /// Only Day, ExtendedDay and GoodTillCancel can be sent; other values such as Unknown
        /// throw.
        /// </summary>
        public static int ExpirationTypeToInt(ExpirationType expirationType)
        {
            switch (expirationType)
            {
                case ExpirationType.Day:
                    return Constants.VALUE_DAY;

                case ExpirationType.ExtendedDay:
                    return Constants.VALUE_DAYPLUS;

                case ExpirationType.GoodTillCancel:
                    return Constants.VALUE_GTC;
            }
            throw new ArgumentException("Invalid expiration type value: " + expirationType);
        }

        /// <summary>
        /// Reverses ExpirationTypeToInt for its three codes; any other code, e.g. VALUE_IOC
        /// (10010), becomes Unknown instead of throwing.
        /// </summary>
        public static ExpirationType IntToExpirationType(int expirationType)
        {
            switch (expirationType)
            {
                case Constants.VALUE_DAY:
                    return ExpirationType.Day;

                case Constants.VALUE_DAYPLUS:
                    return ExpirationType.ExtendedDay;

                case Constants.VALUE_GTC:
                    return ExpirationType.GoodTillCancel;                

            }

            return ExpirationType.Unknown;
        }

        /// <summary>
        /// Stop is sent as VALUE_STOP_LIMIT and StopMarket as VALUE_STOP_MARKET; IntToOrderType
        /// reverses exactly these four, so a round trip keeps the type.
        /// </summary>
        public static int OrderTypeToInt(OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Limit:
                    return Constants.VALUE_LIMIT;

                case OrderType.Market:
                    return Constants.VALUE_MARKET;

                case OrderType.Stop:
                    return Constants.VALUE_STOP_LIMIT;

                case OrderType.StopMarket:
                    return Constants.VALUE_STOP_MARKET;

            }
            throw new ArgumentException("Invalid order type value: " + orderType);
        }

        /// <summary>
        /// Codes outside the four that are sent, e.g. VALUE_PEGGED (10062), come back as Unknown.
        /// </summary>
        public static OrderType IntToOrderType(int orderType)
        {
            switch (orderType)
            {
                case Constants.VALUE_LIMIT:
                    return OrderType.Limit;

                case Constants.VALUE_MARKET:
                    return OrderType.Market;

                case Constants.VALUE_STOP_LIMIT:
                    return OrderType.Stop;

                case Constants.VALUE_STOP_MARKET:
                    return OrderType.StopMarket;

            }

            return OrderType.Unknown;
        }

        /// <summary>
        /// Compares the lower-cased event text, so "Live" and "LIVE" both give Accepted; unmatched
        /// text gives Unknown, and a null eventName throws NullReferenceException from ToLower.
        /// </summary>
        public static OrderStatus StringToOrderStatus(string eventName)
        {
            switch (eventName.ToLower())
            {
                case "filled":
                    return OrderStatus.Filled;
                case "pending":
                    return OrderStatus.Received;
                case "executed":
                    return OrderStatus.CleanlyCanceled;
                case "live":
                    return OrderStatus.Accepted;
                case "suspended":
                    return OrderStatus.DoneForDay;
                case "cancel":
                    return OrderStatus.PendingCancel;
                case "order cancelled":
                    return OrderStatus.Canceled;
                case "gtc held":
                    return OrderStatus.Suspended;
                case "enter":
                    return OrderStatus.New;
                case "successfully replaced":
                    return OrderStatus.Replaced;
                case "replace":
                    return OrderStatus.PendingReplace;
                case "replace reject":
                    return OrderStatus.Rejected;
            }
            return OrderStatus.Unknown;
        }

        /// <summary>
        /// Each event keeps its handlers in a private delegate through explicit add and remove
        /// accessors, so the matching Invoke method can read it.
        /// </summary>
        private Action<IOms, Guid, OrderCommandResult> _orderSubmited;
        public override event Action<IOms, Guid, OrderCommandResult> OrderSubmited
        {
            add { _orderSubmited += value; }
            remove { _orderSubmited -= value; }
        }

        /// <summary>
        /// Runs the handlers through InvokeAsync; copying the field to a local first means a
        /// handler removed between the null check and the call cannot cause a null invocation.
        /// </summary>
        private void InvokeOrderSubmited(IOms sender, Guid guid, OrderCommandResult commandResult)
        {
            InvokeAsync(() =>
                {
                    var handler = _orderSubmited;
                    if (handler != null)
                        handler(sender, guid, commandResult);
                });
        }
        
        private Action<IOms, Guid, OrderCommandResult> _orderEdited;
        public override event Action<IOms, Guid, OrderCommandResult> OrderEdited
        {
            add { _orderEdited += value; }
            remove { _orderEdited -= value; }
        }
        private void InvokeOrderEdited(IOms sender, Guid guid, OrderCommandResult commandResult)
        {
            InvokeAsync(() =>
                {
                    var handler = _orderEdited;
                    if (handler != null)
                        handler(sender, guid, commandResult);
                });
        }
        private Action<IOms, Guid, OrderCommandResult> _orderCanceled;
        public override event Action<IOms, Guid, OrderCommandResult> OrderCanceled
        {
            add { _orderCanceled += value; }
            remove { _orderCanceled -= value; }
        }
        private void InvokeOrderCanceled(IOms sender, Guid guid, OrderCommandResult commandResult)
        {
            InvokeAsync(() =>
                {
                    var handler = _orderCanceled;
                    if (handler != null)
                        handler(sender, guid, commandResult);
                });
        }

        private Action<IOms, Guid, OrderCommandResult> _orderStatusChanged;
        public override event Action<IOms, Guid, OrderCommandResult> OrderStatusChanged
        {
            add { _orderStatusChanged += value; }
            remove { _orderStatusChanged -= value; }
        }
        private void InvokeOrderStatusChanged(IOms sender, Guid guid, OrderCommandResult commandResult)
        {
            InvokeAsync(() =>
                {
                    var handler = _orderStatusChanged;
                    if (handler != null)
                        handler(sender, guid, commandResult);
                });
        }

        public override IEnumerable<string> SupportedExchanges
        {
            get { yield return "MBTX"; }
        }
        
        /// <summary>
        /// Tags an OrderCommand; PlaceOrder sets Submit.
        /// </summary>
        private enum OrderCommandType
        {
            Submit,
            Edit,
            Cancel
        }

        /// <summary>
        /// Clears the manager reference, as Logout does; nothing else is released.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            _miroliaComMgr = null;
        }

        protected override void DisposeUnManagedResources()
        {
            
        }
	}



}
