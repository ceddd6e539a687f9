/*
 * Connects the order-management interface to an Interactive Brokers TWS ActiveX control. Login
 * hosts the control on a caller-supplied form, wires its events and connects synchronously on port
 * 7496. PlaceOrder queues a callback and asks TWS for an order id; when nextValidId arrives, the
 * callback builds the contract and order, records them in _orders and places the order under that
 * id. orderStatus events then update the stored result in place and raise OrderStatusChanged
 * asynchronously. A closed connection and disposal both go through Logout, which discards the
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading;
using AxTWSLib;
using JalvaDor.OMS.Common;
using JalvaDor.OMS.Interface;
using TWSLib;

namespace JalvaDor.OMS.IB
{
    [Export(typeof(IOms))]
    public class OmsIB : OmsBase
    {

        /// <summary>
        /// Null before the first Login and after Logout; Login creates a control only while this is
        /// null.
        /// </summary>
        private AxTws _tws;
        /// <summary>
        /// Keyed by PlaceInfo.OrderUniqueId; Dictionary.Add throws if the same unique id is placed
        /// twice.
        /// </summary>
        readonly Dictionary<Guid, OrderAndResult> _orders;
        /// <summary>
        /// Pending placements waiting for an order id, first in first out; every access locks the
        /// queue itself.
        /// </summary>
        readonly Queue<Action<Int32>> _actionWithIds;
        /// <summary>
        /// Maps TWS status text to OrderStatus, ignoring case.
        /// </summary>
        readonly CrossDictionary<String, OrderStatus> _orderStatusBindings;
        /// <summary>
        /// The id most recently delivered by nextValidId.
        /// </summary>
        private Int32 _clientId;
        private IWinFormAble _winFormAble;

        #region Public Overrides

        public override String Name { get { return "Interactive Brokers"; } }

        /// <summary>
        /// Creates and connects the control only when none exists; a repeated call just reports the
        /// current Status.
        /// </summary>
        public override Boolean Login(String username, String password, params Object[] args)
        {
            if (String.IsNullOrEmpty(username))
                throw new ArgumentException("Username required.", "username");
            if (args == null || args.Length == 0)
                throw new ArgumentNullException("args");
            _winFormAble = args[0] as IWinFormAble;
            if (_winFormAble == null)
                throw new ArgumentNullException("args", "IB datafeed requires a reference to System.Windows.Forms.Control");

            if (_tws == null)
            {
                try
                {
                    _tws = new AxTWSLib.AxTws();
                    _winFormAble.HostControl.Controls.Add(_tws);
                    _tws.nextValidId += TwsOnNextValidID;
                    _tws.orderStatus += TwsOnOrderStatus;
                    _tws.connectionClosed += TwsOnConnectionClosed;
                    // An empty connection time means the control is not connected yet.
                    if (String.IsNullOrEmpty(_tws.TwsConnectionTime))
                    {
                        Status = OmsStatus.ConnectInProgress;
                        // Empty host, port 7496, client id 0; afterwards the connection time tells
                        // whether it succeeded.
                        _tws.connect(String.Empty, 7496, 0);
                        Status = String.IsNullOrEmpty(_tws.TwsConnectionTime) 
                            ? OmsStatus.Disconnected 
                            : OmsStatus.Connected;
                        if (Status == OmsStatus.Connected)
                            _tws.reqAccountUpdates(1, username);
                    }
                }
                catch(Exception)
                {
                    // Any failure yields Error and a false result, and the created control stays
                    // assigned, so a later Login will not build another.
                    Status = OmsStatus.Error;
                }
                
            }
            return Status == OmsStatus.Connected;
        }

        /// <summary>
        /// Disconnects and drops the control, so the next Login hosts a new one.
        /// </summary>
        public override void Logout()
        {
            Status = OmsStatus.Disconnected;
            if (_tws != null)
            {
                _tws.disconnect();
                _tws = null;
            }
            
        }

        /// <summary>
        /// Ignored silently unless connected; the callback is queued before reqIds so that the id
        /// reply finds it.
        /// </summary>
        public override void PlaceOrder(OrderPlaceCommand orderInfo)
        {
            if (Status != OmsStatus.Connected)
                return;
            var lockTaken = false;
            try
            {
                Monitor.Enter(_actionWithIds, ref lockTaken);
                // Runs inside TwsOnNextValidID, under the same lock, with the id TWS granted.
                _actionWithIds.Enqueue((id) =>
                    {
                        var ibInfo = new OrderPlaceCommandIB(orderInfo);
                        CreateIBOrder(ibInfo);
                        _orders.Add(orderInfo.PlaceInfo.OrderUniqueId, new OrderAndResult { O = ibInfo, R = orderInfo.Placed(id.ToString()) });
                        _tws.placeOrder(id, ibInfo._contractIB, ibInfo._orderIB);
                    });
                _tws.reqIds(1);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_actionWithIds);
            }
        }

        public override void EditOrder(OrderEditCommand orderEditCommand)
        {
            throw new NotSupportedException("Edit orders via InteractiuveBrokers not supported");
        }

        public override void CancelOrder(OrderCancelCommand orderCancelCommand)
        {
            // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for null.
            _tws.cancelOrder(Convert.ToInt32(orderCancelCommand.OrderNumber));
        }

        public override IEnumerable<OrderInfo> OrdersCollection
        {
            get
            {
                _tws.reqOpenOrders();
                throw new NotSupportedException("Listing orders via InteractiveBrokers not supported");
            }
        }

        public override IEnumerable<String> SupportedExchanges
        {
            get
            {
                // SMART is the only exchange offered.
                yield return "SMART";
            }
        }

        public override event Action<IOms, Guid, OrderCommandResult> OrderSubmited;
        public override event Action<IOms, Guid, OrderCommandResult> OrderEdited;
        public override event Action<IOms, Guid, OrderCommandResult> OrderCanceled;
        public override event Action<IOms, Guid, OrderCommandResult> OrderStatusChanged;

        /// <summary>
        /// The handler is read inside the async delegate, so it reaches whoever is subscribed when
        /// the delegate actually runs.
        /// </summary>
        private void InvokeOrderStatusChanged(IOms sender, Guid guid, OrderCommandResult commandResult)
        {
            InvokeAsync(() =>
                {
                    var handler = OrderStatusChanged;
                    if (handler != null)
                        handler(sender, guid, commandResult);
                });
        }

        protected override void DisposeManagedResources()
        {
            Logout();
        }

        protected override void DisposeUnManagedResources()
        {
           
        }

        #endregion

        #region Private Overrides

        /// <summary>
        /// Builds a USD stock contract for PlaceInfo.OrderDestination; if createOrder returns null,
        /// the order stays null and no fields are set.
        /// </summary>
        private void CreateIBOrder(OrderPlaceCommandIB order)
        {
            order._contractIB = _tws.createContract();
            order._contractIB.symbol = order.PlaceInfo.Symbol;
            order._contractIB.secType = "STK";
            order._contractIB.exchange = order.PlaceInfo.OrderDestination;
            order._contractIB.currency = "USD";
            order._orderIB = _tws.createOrder();
            if (order._orderIB == null)
                return;

            order._orderIB.action = order.PlaceInfo.TradeType == TradeType.Buy ? "BUY" : "SELL";
            order._orderIB.clientId = _clientId;
            // The quantity is truncated to an int.
            order._orderIB.totalQuantity = (int)order.PlaceInfo.Quantity;
            switch (order.PlaceInfo.OrderType)
            {
                case OrderType.Market:
                    order._orderIB.orderType = "MKT";
                    break;
                case OrderType.Limit:
                    order._orderIB.orderType = "LMT";
                    break;
                case OrderType.StopLimit:
                    order._orderIB.orderType = "STPLMT"; 
                    break;
                case OrderType.Stop:
                    order._orderIB.orderType = "STP"; // Stop for market order type; STPLMT for Stop Limit
                    break;
                default:
                    // Order types not handled above are sent as "UNKNOWN".
                    order._orderIB.orderType = "UNKNOWN";
                    break;
            }
            order._orderIB.rule80A = "Individual";
            // Only GoodTillCancel becomes GTC; every other expiration, the after-hours ones
            // included, becomes DAY.
            order._orderIB.timeInForce = order.PlaceInfo.ExpirationType == ExpirationType.GoodTillCancel ? "GTC" : "DAY";
            order._orderIB.lmtPrice = (double)order.PlaceInfo.StopPrice;
            order._orderIB.auxPrice = (double)order.PlaceInfo.ActivationPrice;
            order._orderIB.clearingIntent = "IB";
            // Either after-hours expiration allows execution outside regular trading hours.
            order._orderIB.outsideRth = order.PlaceInfo.ExpirationType == ExpirationType.AfterHoursClose || order.PlaceInfo.ExpirationType == ExpirationType.AfterHoursOpen ? 1 : 0;
            // Transmit 1 sends the order at once instead of holding it in TWS.
            order._orderIB.transmit = 1;
        }

        /// <summary>
        /// The id is stored before the callback runs, so CreateIBOrder stamps the order's clientId
        /// with the same id it is placed under. Each event runs at most one queued callback; with
        /// an empty queue it only updates _clientId.
        /// </summary>
        private void TwsOnNextValidID(object sender, _DTwsEvents_nextValidIdEvent args)
        {
            _clientId = args.id;
            var lockTaken = false;
            try
            {
                Monitor.Enter(_actionWithIds, ref lockTaken);
                if(_actionWithIds.Count>0)
                    _actionWithIds.Dequeue().Invoke(args.id);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_actionWithIds);
            }
        }

        /// <summary>
        /// Scans every stored order and matches those whose clientId equals the event's id. The
        /// shared result object is updated in place: the filled count goes to NewQuantity and
        /// avgFillPrice to both NewStopPrice and NewLimitPrice.
        /// </summary>
        private void TwsOnOrderStatus(object sender, _DTwsEvents_orderStatusEvent args)
        {
            foreach (var o in _orders)
            {
                if (o.Value.O._orderIB.clientId == args.id)
                {
                    o.Value.R.OrderNumber = args.id.ToString();
                    o.Value.R.OrderStatus = _orderStatusBindings[args.status];
                    o.Value.R.NewQuantity = (Int64)args.filled;
                    o.Value.R.NewStopPrice = (decimal)args.avgFillPrice;
                    o.Value.R.NewLimitPrice = (decimal)args.avgFillPrice;
                    o.Value.R.NewOrderType = o.Value.O.PlaceInfo.OrderType;
                    InvokeOrderStatusChanged(this, o.Key, o.Value.R );
                }
            }
        }

        private void TwsOnConnectionClosed(object sender, EventArgs args)
        {
            // A dropped connection is treated as a logout.
            Logout();
        }

        #endregion

        public OmsIB()
        { 
            _orders = new Dictionary<Guid, OrderAndResult>();
            _actionWithIds = new Queue<Action<int>>();
            // Status text matches without regard to case, so "filled" maps to Executed.
            _orderStatusBindings = new CrossDictionary<string, OrderStatus>(StringComparer.InvariantCultureIgnoreCase, null)
            {
                {"PendingSubmit", OrderStatus.InProgress},
                {"PendingCancel", OrderStatus.AwaitingCancel},
                {"PreSubmitted", OrderStatus.AwaitingAccept},
                {"Submitted", OrderStatus.Placed},
                {"Cancelled", OrderStatus.Disabled},
                {"Filled", OrderStatus.Executed},
                {"Unknown", OrderStatus.Unknown},
                {"Inactive", OrderStatus.Inactive}
            };
        }

    }
}
