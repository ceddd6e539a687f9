/*
 * Shared types for a trading module: a plain Order record, a LogonParameter that describes one
 * login input, enums for order, trade, security, expiration and connection states, and the Module
 * interface. Module pairs Init with Free and Login with Logout. It reports capabilities through
 * its Supported lists and returns bool results plus an Error string.
 */
using System;
using System.Collections.Generic;
namespace CynoNo.Trade {
    /// <summary>
    /// Public mutable fields with no constructor or checks, so every field starts at its type
    /// default, such as a null Symbol and the first member of each enum.
    /// </summary>
    public class Order {
        public Guid UniqueId;
        public string OrderNumber;
        public string Symbol;
        public long Quantity;
        public OrderType OrderType;
        public TradeType TradeType;
        public String BrokerageName;
        public OrderStatus OrderStatus;
        public decimal StopPrice;
        public decimal AveragePrice;
        public long TotalQuantity;
        public ExpirationType ExpirationType;
        public SecurityType SecurityType;
        public string Message;
        public int MaturityYear;
        public int MaturityMonth;
        public string Exchange;
        public DateTime ExecTime;
    }
    public class LogonParameter {
        /// <summary>
        /// Leaves Name, ParamType and Default all null.
        /// </summary>
        public LogonParameter() { }
        /// <summary>
        /// Stores the arguments as given; nothing checks that def matches type.
        /// </summary>
        public LogonParameter(string name, Type type, object def) {
            this.Name = name;
            this.ParamType = type;
            this.Default = def;
        }
        public string Name;
        public Type ParamType;
        public object Default;
    }
    public enum ExpirationType { Day, DayExt, GTC, GTCExt, Unknown };    
    public interface Module {
        bool Init();
        bool Free();
        string Error { get; }
        string Name { get; }
        IEnumerable<LogonParameter> LogonParameters { get; }

        IEnumerable<SecurityType> SupportedSecurityTypes { get; }
        IEnumerable<OrderType> SupportedOrderTypes { get; }
        IEnumerable<ExpirationType> SupportedExpirationTypes { get; }
        IEnumerable<string> SupportedExchanges { get; }

        /// <summary>
        /// The params array lets a caller pass extra login values after username and password.
        /// </summary>
        bool Login(string username, string password, params object[] args);
        void Logout();
        Status Status { get; }

        /// <summary>
        /// PlaceOrder takes expiration day, month and year and calls its venue OrderDestination.
        /// EditOrder below takes no expiration date and calls the venue Exchange.
        /// </summary>
        bool PlaceOrder(Guid OrderUniqueId, string OrderNumber, string Symbol, long Quantity, long DisplayQuantity, TradeType TradeTyp, OrderType OrderTyp,
                        SecurityType SecurityTyp, decimal StopPrice, decimal ActivationPrice, string OrderDestination, ExpirationType ExpirationTyp, int ExpirationYear, int ExpirationMonth, int ExpirationDay, int MaturityMonth, int MaturityYear);
        bool EditOrder(Guid OrderUniqueId, string OrderNumber, string Symbol, long Quantity, long DisplayQuantity, TradeType TradeTyp, OrderType OrderTyp, 
                        SecurityType SecurityTyp, decimal StopPrice, decimal ActivationPrice, string Exchange, ExpirationType ExpirationTyp, int MaturityMonth, int MaturityYear);
        /// <summary>
        /// Cancelling needs only the two identifiers, not the order's other details.
        /// </summary>
        bool CancelOrder(Guid OrderUniqueId, string OrderNumber);

        IEnumerable<Order> Orders { get; }
        /// <summary>
        /// Bounds here are ints, while OrdersByDate bounds by DateTime.
        /// </summary>
        IEnumerable<Order> OrdersInRange(int From, int To);
        IEnumerable<Order> OrdersByDate(DateTime From, DateTime To);
    }
    public enum OrderStatus { Open, PartiallyFilled, Filled, Expired, Pending, PendingCancel, Canceled, PendingReplace, Replaced, ReplaceRejected, Received, ReviewRelease,
        Executed, Suspended, GtcHeld, Enter, Rejected, Unknown, Inactive
    };
    public enum OrderType { Limit, Market, StopLimit, StopMarket, Stop, Unknown, LimitOnClose, Limit2 };
    public enum SecurityType { Stock, Option, Future, Spread, Unknown };
    public enum Status { Disconnected, Connecting, Connected, NotLoaded, Error, Ready, Busy, Disconnection, File, Offline, Normal, Confirming };
    public enum TradeType { Buy, Sell, SellShort, Unknown, Exit, Wait };
}
