/*
 * Wraps a placement command with the TWS contract and order objects that CreateIBOrder fills in.
 */
using TWSLib;
using JalvaDor.OMS.Interface;


namespace JalvaDor.OMS.IB
{
    class OrderPlaceCommandIB
    {
        public OrderPlaceCommand PlaceInfo { get; private set; }
        public IContract _contractIB;
        public IOrder _orderIB;

        public OrderPlaceCommandIB(OrderPlaceCommand placeInfo)
        {
            PlaceInfo = placeInfo;
        }
    }
}
