/*
 * Pairs a placed IB order with its reported result object.
 */
using JalvaDor.OMS.Interface;

namespace JalvaDor.OMS.IB
{
    class OrderAndResult
    {
        public OrderPlaceCommandIB O;
        public OrderCommandResult R;
    }
}
