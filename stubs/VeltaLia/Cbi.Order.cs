// Stand-in for the "VeltaLia" host SDK: an order as the host keeps it; the adapter's order status
// updates (through the connection) set its native id, prices, fills and state.
using System;
using System.Collections;

namespace VeltaLia.Cbi
{
    public class Order
    {
        public readonly Connection Connection;
        public readonly Account Account;
        public readonly Instrument Instrument;
        public Action Action;
        public OrderType OrderType;
        public TimeInForce TimeInForce;
        public int Quantity;
        public double LimitPrice;
        public double StopPrice;
        public string OrderId = "";
        public readonly string Token = Guid.NewGuid().ToString("N");
        public OrderState OrderState = OrderState.Initialized;
        public int Filled;
        public double AvgFillPrice;
        public ErrorCode Error;
        public string NativeError = "";
        public DateTime Time;
        // Values the adapter keeps with the order (by name).
        public readonly Hashtable Values = new Hashtable();

        public Order(Connection connection, Account account, Instrument instrument, Action action, OrderType orderType, TimeInForce timeInForce, int quantity, double limitPrice, double stopPrice)
        {
            Connection = connection; Account = account; Instrument = instrument; Action = action; OrderType = orderType;
            TimeInForce = timeInForce; Quantity = quantity; LimitPrice = limitPrice; StopPrice = stopPrice;
        }

        public override string ToString() { return Action + " " + Quantity + " " + Instrument + " " + OrderType + " " + OrderState; }
    }
}
