// Stand-in for the workstation's TWSLib types that 009 calls: the contract and order objects the control creates.
namespace TWSLib
{
    public interface IContract
    {
        string symbol { get; set; }
        string secType { get; set; }
        string expiry { get; set; }
        double strike { get; set; }
        string right { get; set; }
        string multiplier { get; set; }
        string exchange { get; set; }
        string primaryExchange { get; set; }
        string currency { get; set; }
        string localSymbol { get; set; }
        int includeExpired { get; set; }
    }

    /// <summary>
    /// This stub's order carries only these eleven fields; the real TWSLib order has many more,
    /// such as account, ocaGroup and parentId.
    /// </summary>
    public interface IOrder
    {
        string action { get; set; }
        int clientId { get; set; }
        int totalQuantity { get; set; }
        string orderType { get; set; }
        double lmtPrice { get; set; }
        double auxPrice { get; set; }
        string timeInForce { get; set; }
        string rule80A { get; set; }
        string clearingIntent { get; set; }
        int outsideRth { get; set; }
        int transmit { get; set; }
    }

    class Contract : IContract
    {
        public string symbol { get; set; }
        public string secType { get; set; }
        public string expiry { get; set; }
        public double strike { get; set; }
        public string right { get; set; }
        public string multiplier { get; set; }
        public string exchange { get; set; }
        public string primaryExchange { get; set; }
        public string currency { get; set; }
        public string localSymbol { get; set; }
        public int includeExpired { get; set; }
    }

    class Order : IOrder
    {
        public string action { get; set; }
        public int clientId { get; set; }
        public int totalQuantity { get; set; }
        public string orderType { get; set; }
        public double lmtPrice { get; set; }
        public double auxPrice { get; set; }
        public string timeInForce { get; set; }
        public string rule80A { get; set; }
        public string clearingIntent { get; set; }
        public int outsideRth { get; set; }
        public int transmit { get; set; }
    }
}
