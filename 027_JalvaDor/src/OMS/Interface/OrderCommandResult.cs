/*
 * Reports the outcome of an order command, including any changed quantity, order type and prices.
 */
namespace JalvaDor.OMS.Interface
{
    public class OrderCommandResult
    {
        public string OrderNumber { get; set; }
        public string Message { get; set; }
        public OrderStatus OrderStatus { get; set; }
        public long NewQuantity { get; set; }
        public OrderType NewOrderType { get; set; }
        public decimal NewStopPrice { get; set; }
        public decimal NewLimitPrice { get; set; }
        public SecurityType SecurityType { get; set; }

        /// <summary>
        /// Starts with an empty order number and Unknown status, so an untouched result never
        /// carries a null number.
        /// </summary>
        public OrderCommandResult ()
	    {
            OrderNumber = string.Empty;
            OrderStatus = OrderStatus.Unknown;
	    }
    }
}
