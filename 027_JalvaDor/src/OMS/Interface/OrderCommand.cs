/*
 * Plain data objects describing order requests. Cancel carries only the order's identity, while
 * place and edit add symbol, quantities, order and expiration kinds and prices through a shared
 * base. Place and edit each format maturity year and month into one string, and place also builds
 * a full expiration date. OmsException carries a message only.
 */
namespace JalvaDor.OMS.Interface
{
    using System;

    /// <summary>
    /// Identifies an order both by its Guid and by its order number; nothing here validates either
    /// or requires both.
    /// </summary>
    public class OrderCommandBaseWithId
    {
        public Guid OrderUniqueId { get; set; }
        public string OrderNumber { get; set; }
    }

    public class OrderCommandBase : OrderCommandBaseWithId
    {
        public string Symbol { get; set; }
        public long Quantity { get; set; }
        public long DisplayQuantity { get; set; }
        public OrderType OrderType { get; set; }
        public ExpirationType ExpirationType { get; set; }
        public decimal StopPrice { get; set; }
        public decimal ActivationPrice { get; set; }
    }

    public class OrderPlaceCommand : OrderCommandBase
    {
        public TradeType TradeType { get; set; }

        public string OrderDestination { get; set; }

        /// <summary>
        /// Month component of the expiration date 
        /// </summary>
        public int ExpirationMonth { get; set; }

        /// <summary>
        /// Year component of the expiration date 
        /// </summary>
        public int ExpirationYear { get; set; }

        /// <summary>
        /// Day component of the expiration date 
        /// </summary>
        public int ExpirationDay { get; set; }

        /// <summary>
        /// Expiration date string in the format YYYYMMDD 
        /// </summary>
        public string ExpirationDate
        {
            // The year is padded to four digits and the month and day to two, with no separators.
            // Unset parts give "00000000", and a part wider than its pad is not truncated, so a
            // month of 123 yields nine characters.
            get { return string.Format("{0:0000}{1:00}{2:00}", ExpirationYear, ExpirationMonth, ExpirationDay); }
        }

        /// <summary>
        /// Expiration month component of the futures symbol 
        /// </summary>
        public int MaturityMonth { get; set; }

        /// <summary>
        /// Expiration year component of the futures symbol 
        /// </summary>
        public int MaturityYear { get; set; }

        /// <summary>
        /// Futures month and year of the future symbol in format YYYYMM 
        /// </summary>
        public string MaturityMonthYear
        {
            // Zero-padded year then month: year 5 and month 7 give "000507".
            get { return string.Format("{0:0000}{1:00}", MaturityYear, MaturityMonth); }
        }

        public SecurityType SecurityType { get; set; }

        /// <summary>
        /// What is to be placed: the command itself
        /// </summary>
        public OrderPlaceCommand PlaceInfo { get { return this; } }

        /// <summary>
        /// The result of this command once placed under the broker's order number
        /// </summary>
        public OrderCommandResult Placed(string orderNumber)
        {
            return new OrderCommandResult { OrderNumber = orderNumber, OrderStatus = OrderStatus.Placed, NewQuantity = Quantity,
                                            NewOrderType = OrderType, NewStopPrice = StopPrice, SecurityType = SecurityType };
        }
    }

    /// <summary>
    /// Only identity is needed to cancel, so it adds nothing to the base.
    /// </summary>
    public class OrderCancelCommand : OrderCommandBaseWithId { }

    /// <summary>
    /// Unlike the place command, it names an Exchange instead of an OrderDestination and has no
    /// expiration date parts.
    /// </summary>
    public class OrderEditCommand : OrderCommandBase
    {
        public TradeType TradeType { get; set; }
        public string Exchange { get; set; }

        /// <summary>
        /// Expiration month component of the futures symbol 
        /// </summary>
        public int MaturityMonth { get; set; }

        /// <summary>
        /// Expiration year component of the futures symbol 
        /// </summary>
        public int MaturityYear { get; set; }

        /// <summary>
        /// Futures month and year of the future symbol in format YYYYMM 
        /// </summary>
        public string MaturityMonthYear
        {
            // Same formatting as the place command's MaturityMonthYear; unset values give
            // "000000".
            get { return string.Format("{0:0000}{1:00}", MaturityYear, MaturityMonth); }
        }

        public SecurityType SecurityType { get; set; }
    }

    public class OmsException : Exception
    {
        public OmsException(string message) : base(message) {}
    }
}
