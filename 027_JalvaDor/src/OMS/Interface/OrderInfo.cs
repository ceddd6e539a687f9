/*
 * Holds one order's state as a bindable object whose setters raise PropertyChanged with the
 * property's name only when the stored value actually changes. The first nine setters compare with
 * == and build fresh event args for each change. The rest delegate to
 * ObservableHelper.NotifyIfDifferent with args cached once per instance. Both paths end in
 * InvokePropertyChanged, which fires the event only if someone is subscribed. DataFeedException
 * and OmsHelpers are declared here too; OmsHelpers' properties enumerate every value of the order,
 * trade and expiration enums.
 */
namespace JalvaDor.OMS.Interface
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using JalvaDor.OMS.Common;

    public class OrderInfo : INotifyPropertyChanged
    {
        private string _brokerageName;
        private string _orderNumber;
        private OrderType _orderType;
        private OrderStatus _orderStatus;
        private decimal _stopPrice;
        private decimal _averagePrice;
        private long _quantity;
        private long _totalQuantity;
        private ExpirationType _expirationType;
        private SecurityType _securityType;
        /// <summary>
        /// Built once per instance from a lambda, so the event name comes from the property itself
        /// rather than a string literal. SecurityType is used in an object-returning lambda, so the
        /// body is a conversion that CreateArgs unwraps to reach the member.
        /// </summary>
        private readonly PropertyChangedEventArgs _securityTypeChangedArgs =
            ObservableHelper.CreateArgs<OrderInfo>(x => x.SecurityType);
        private string _symbol;
        private readonly PropertyChangedEventArgs _symbolChangedArgs =
            ObservableHelper.CreateArgs<OrderInfo>(x => x.Symbol);
        private string _message;
        private readonly PropertyChangedEventArgs _messageChangedArgs =
            ObservableHelper.CreateArgs<OrderInfo>(x => x.Message);
        private int _maturityYear;
        private readonly PropertyChangedEventArgs _maturityYearChangedArgs =
            ObservableHelper.CreateArgs<OrderInfo>(x => x.MaturityYear);
        private int _maturityMonth;
        private readonly PropertyChangedEventArgs _maturityMonthChangedArgs =
            ObservableHelper.CreateArgs<OrderInfo>(x => x.MaturityMonth);
        private TradeType _tradeType;
        private readonly PropertyChangedEventArgs _tradeTypeChangedArgs =
            ObservableHelper.CreateArgs<OrderInfo>(x => x.TradeType);
        private string _exchange;
        private readonly PropertyChangedEventArgs _exchangeChangedArgs =
            ObservableHelper.CreateArgs<OrderInfo>(x => x.Exchange);
        private DateTime _execTime;
        /// <summary>
        /// Despite the field's name, these args carry "ExecTime", the member named in the lambda,
        /// so ExecTime listeners receive that name.
        /// </summary>
        private readonly PropertyChangedEventArgs _placedDateTimeChangedArgs =
            ObservableHelper.CreateArgs<OrderInfo>(x => x.ExecTime);
        
        public string BrokerageName
        {
            get { return _brokerageName; }
            set
            {
                // The early return keeps repeated writes of the same value silent. String ==
                // compares contents ordinally, so an equal but distinct string instance raises no
                // event.
                if (_brokerageName == value) { return; }
                _brokerageName = value;
                InvokePropertyChanged("BrokerageName");
            }
        }
        public string OrderNumber
        {
            get { return _orderNumber; }
            set
            {
                if (_orderNumber == value) { return; }
                _orderNumber = value;
                InvokePropertyChanged("OrderNumber");
            }
        }
        public OrderType OrderType
        {
            get { return _orderType; }
            set
            {
                if (_orderType == value) { return; }
                _orderType = value;
                InvokePropertyChanged("OrderType");
            }
        }
        public OrderStatus OrderStatus
        {
            get { return _orderStatus; }
            set
            {
                if (_orderStatus == value) { return; }
                _orderStatus = value;
                InvokePropertyChanged("OrderStatus");
            }
        }
        public decimal StopPrice
        {
            get { return _stopPrice; }
            set
            {
                // Decimal equality ignores scale, so changing 1.0 to 1.00 raises no event and
                // keeps the old representation stored.
                if (_stopPrice == value) { return; }
                _stopPrice = value;
                InvokePropertyChanged("StopPrice");
            }
        }
        public decimal AveragePrice
        {
            get { return _averagePrice; }
            set
            {
                if (_averagePrice == value) { return; }
                _averagePrice = value;
                InvokePropertyChanged("AveragePrice");
            }
        }
        public long Quantity
        {
            get { return _quantity; }
            set
            {
                if (_quantity == value) { return; }
                _quantity = value;
                InvokePropertyChanged("Quantity");
            }
        }
        public long TotalQuantity
        {
            get { return _totalQuantity; }
            set
            {
                if (_totalQuantity == value) { return; }
                _totalQuantity = value;
                InvokePropertyChanged("TotalQuantity");
            }
        }
        public ExpirationType ExpirationType
        {
            get { return _expirationType; }
            set
            {
                if (_expirationType == value) { return; }
                _expirationType = value;
                InvokePropertyChanged("ExpirationType");
            }
        }
        public SecurityType SecurityType
        {
            get { return _securityType; }
            // The method group binds to the PropertyChangedEventArgs overload, matching the Action
            // parameter. The field is updated through ref before the event fires, so handlers that
            // read the property see the new value.
            set { ObservableHelper.NotifyIfDifferent(ref _securityType, value, InvokePropertyChanged, _securityTypeChangedArgs); }
        }
        public string Symbol
        {
            get { return _symbol; }
            set { ObservableHelper.NotifyIfDifferent(ref _symbol, value, InvokePropertyChanged, _symbolChangedArgs); }
        }
        public string Message
        {
            get { return _message; }
            set { ObservableHelper.NotifyIfDifferent(ref _message, value, InvokePropertyChanged, _messageChangedArgs); }
        }
        public int MaturityYear
        {
            get { return _maturityYear; }
            set { ObservableHelper.NotifyIfDifferent(ref _maturityYear, value, InvokePropertyChanged, _maturityYearChangedArgs); }
        }
        public int MaturityMonth
        {
            get { return _maturityMonth; }
            set { ObservableHelper.NotifyIfDifferent(ref _maturityMonth, value, InvokePropertyChanged, _maturityMonthChangedArgs); }
        }
        public TradeType TradeType
        {
            get { return _tradeType; }
            set { ObservableHelper.NotifyIfDifferent(ref _tradeType, value, InvokePropertyChanged, _tradeTypeChangedArgs); }
        }
        public string Exchange
        {
            get { return _exchange; }
            set { ObservableHelper.NotifyIfDifferent(ref _exchange, value, InvokePropertyChanged, _exchangeChangedArgs); }
        }
        public DateTime ExecTime
        {
            get { return _execTime; }
            // DateTime equality compares ticks only, so a value that differs only in Kind counts
            // as equal and is neither stored nor announced.
            set { ObservableHelper.NotifyIfDifferent(ref _execTime, value, InvokePropertyChanged, _placedDateTimeChangedArgs); }
        }
        /// <summary>
        /// Set without notification, so no listener hears when it changes.
        /// </summary>
        public Guid UniqueId { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying the delegate first means a subscriber removed between the null check and the
            // call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
            {
                // Listeners run synchronously on the setter's thread, before the setter returns.
                handler(this, e);
            }
        }

        /// <summary>
        /// Used by the string-based setters; it allocates new args on every raised change, unlike
        /// the cached ones.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Class serves as translucent wrapper for exceptions thrown by external data feeds in external assemblies.
    /// OMS should catch this exception making sure to continue to function regardless of these errors
    /// </summary>
    public class DataFeedException : Exception
    {
        /// <summary>
        /// Only the message is kept; this constructor accepts no inner exception.
        /// </summary>
        public DataFeedException(string message) : base(message) {}
    }

    public static class OmsHelpers
    {
        /// <summary>
        /// This is a lazy iterator. Each enumeration calls Enum.GetValues again and yields the
        /// declared values ordered by their underlying numeric value.
        /// </summary>
        public static IEnumerable<OrderType> OrderTypesCollection
        {
            get
            {
                foreach (var orderType in Enum.GetValues(typeof(OrderType)).Cast<OrderType>().Distinct())
                {
                    // GetValues returns an untyped Array, so each boxed element is cast back to
                    // the enum.
                    yield return (OrderType)orderType;
                }
            }
        }
        public static IEnumerable<TradeType> TradeTypesCollection
        {
            get
            {
                foreach (var tradeType in Enum.GetValues(typeof(TradeType)))
                {
                    yield return (TradeType)tradeType;
                }
            }
        }
        public static IEnumerable<ExpirationType> ExpirationTypesCollection
        {
            get
            {
                foreach (var expirationType in Enum.GetValues(typeof(ExpirationType)).Cast<ExpirationType>().Distinct())
                {
                    yield return (ExpirationType)expirationType;
                }
            }
        }
    }
}
