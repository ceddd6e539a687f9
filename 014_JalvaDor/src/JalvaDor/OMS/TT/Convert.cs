/*
 * Translates between the OMS interface enums and QuickFix FIX field objects for side, time in
 * force, order type, order status and security type. Each To method builds a new QuickFix field
 * from an interface value and throws for any value it does not map. Each From method reads the
 * field's getValue() and switches on it. Side and order status throw on an unmapped value, while
 * order type, time in force and security type fall back to the interface's Unknown member.
 */
using System;
using JalvaDor.OMS.Interface;

namespace JalvaDor.OMS.TT
{
    public static class Convert
    {
        /// <summary>
        /// Buy, Sell and SellShort each map to the matching FIX side; any other TradeType throws
        /// ArgumentException naming the parameter.
        /// </summary>
        public static QuickFix.Side ToSide(TradeType tradeType)
        {
            switch (tradeType)
            {
                case TradeType.Buy:
                    return new QuickFix.Side(QuickFix.Side.BUY);
                case TradeType.Sell:
                    return new QuickFix.Side(QuickFix.Side.SELL);
                case TradeType.SellShort:
                    return new QuickFix.Side(QuickFix.Side.SELL_SHORT);
                default:
                    throw new ArgumentException("tradeType");
            }
        }

        /// <summary>
        /// Inverse of ToSide, so a side built there round-trips, e.g. SELL_SHORT gives back
        /// TradeType.SellShort; any other side char throws.
        /// </summary>
        public static TradeType FromSide(QuickFix.Side side)
        {
            switch (side.getValue())
            {
                case QuickFix.Side.BUY:
                    return TradeType.Buy;
                case QuickFix.Side.SELL:
                    return TradeType.Sell;
                case QuickFix.Side.SELL_SHORT:
                    return TradeType.SellShort;
                default:
                    throw new ArgumentException("side");
            }
        }

        /// <summary>
        /// AtTheClose is sent as GOOD_TILL_DATE, and FromTimeInForce maps GOOD_TILL_DATE back to
        /// AtTheClose, so the two methods must stay paired; other expirations throw.
        /// </summary>
        public static QuickFix.TimeInForce ToTimeInForce(ExpirationType expType)
        {
            switch (expType)
            {
                case ExpirationType.Day:
                    return new QuickFix.TimeInForce(QuickFix.TimeInForce.DAY);
                case ExpirationType.GoodTillCancel:
                    return new QuickFix.TimeInForce(QuickFix.TimeInForce.GOOD_TILL_CANCEL);
                case ExpirationType.AtTheClose:
                    return new QuickFix.TimeInForce(QuickFix.TimeInForce.GOOD_TILL_DATE);
                default:
                    throw new ArgumentException("expType");
            }
        }

        /// <summary>
        /// MarketToLimit is sent as the literal char 'S', which FromOrdType matches by the same
        /// literal, so both places must change together; unmapped order types throw.
        /// </summary>
        public static QuickFix.OrdType ToOrdType(OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Limit: 
                    return new QuickFix.OrdType(QuickFix.OrdType.LIMIT);
                case OrderType.Market: 
                    return new QuickFix.OrdType(QuickFix.OrdType.MARKET);
                case OrderType.Stop: 
                    return new QuickFix.OrdType(QuickFix.OrdType.STOP_STOP_LOSS);
                case OrderType.StopLimit: 
                    return new QuickFix.OrdType(QuickFix.OrdType.STOP_LIMIT);
                case OrderType.MarketToLimit: 
                    return new QuickFix.OrdType('S');
                default: 
                    throw new ArgumentException("orderType");
            }
        }

        /// <summary>
        /// Maps the ten listed FIX statuses one to one onto OrderStatus; a status char outside them
        /// throws ArgumentException instead of returning a default.
        /// </summary>
        public static OrderStatus FromOrdStatus(QuickFix.OrdStatus ordStatus)
        {
            switch (ordStatus.getValue())
            {
                case QuickFix.OrdStatus.NEW:
                    return OrderStatus.New;
                case QuickFix.OrdStatus.PARTIALLY_FILLED:
                    return OrderStatus.PartiallyFilled;
                case QuickFix.OrdStatus.FILLED:
                    return OrderStatus.Filled;
                case QuickFix.OrdStatus.PENDING_CANCEL:
                    return OrderStatus.PendingCancel;
                case QuickFix.OrdStatus.CANCELED:
                    return OrderStatus.Canceled;
                case QuickFix.OrdStatus.REPLACED:
                    return OrderStatus.Replaced;
                case QuickFix.OrdStatus.REJECTED:
                    return OrderStatus.Rejected;
                case QuickFix.OrdStatus.SUSPENDED:
                    return OrderStatus.Suspended; 
                case QuickFix.OrdStatus.PENDING_NEW:
                    return OrderStatus.PendinNew;
                case QuickFix.OrdStatus.PENDING_REPLACE:
                    return OrderStatus.PendingReplace;
                default:
                    throw new ArgumentException("ordStatus");
            }
        }

        /// <summary>
        /// Unlike FromSide, an unrecognised OrdType is not an error here: it becomes
        /// OrderType.Unknown.
        /// </summary>
        public static OrderType FromOrdType(QuickFix.OrdType ordType)
        {
            switch (ordType.getValue())
            {
                case QuickFix.OrdType.MARKET:
                    return OrderType.Market;
                case QuickFix.OrdType.LIMIT:
                    return OrderType.Limit;
                case 'S':
                    return OrderType.MarketToLimit;
                case QuickFix.OrdType.STOP_LIMIT:
                    return OrderType.StopLimit;
                case QuickFix.OrdType.STOP_STOP_LOSS:
                    return OrderType.Stop;
                default:
                    return OrderType.Unknown;
            }
        }

        /// <summary>
        /// Unrecognised TimeInForce values become ExpirationType.Unknown instead of throwing.
        /// </summary>
        public static ExpirationType FromTimeInForce(QuickFix.TimeInForce timeInForce)
        {
            switch (timeInForce.getValue())
            {
                case QuickFix.TimeInForce.DAY:
                    return ExpirationType.Day;
                case QuickFix.TimeInForce.GOOD_TILL_CANCEL:
                    return ExpirationType.GoodTillCancel;
                case QuickFix.TimeInForce.GOOD_TILL_DATE:
                    return ExpirationType.AtTheClose;
                default:
                    return ExpirationType.Unknown;
            }
        }

        /// <summary>
        /// SecurityType carries a string, so it is compared with string equality instead of a
        /// switch; only future and option are recognised, anything else becomes Unknown.
        /// </summary>
        public static SecurityType FromSecurityType(QuickFix.SecurityType securityType)
        {
            string st = securityType.getValue();
            if (st == QuickFix.SecurityType.FUTURE)
                return SecurityType.Future;
            if (st == QuickFix.SecurityType.OPTION)
                return SecurityType.Option;
            
            return SecurityType.Unknown;
        }

        /// <summary>
        /// Only Future and Option can be sent, the same two types OmsTT lists in
        /// SupportedSecurityTypes; other values throw NotSupportedException with the type in the
        /// message.
        /// </summary>
        public static QuickFix.SecurityType ToSecurityType(SecurityType securityType)
        {
            switch(securityType)
            {
                case SecurityType.Future:
                    return new QuickFix.SecurityType(QuickFix.SecurityType.FUTURE);
                case SecurityType.Option:
                    return new QuickFix.SecurityType(QuickFix.SecurityType.OPTION);
                default:
                    throw new NotSupportedException("Secutiry type " + securityType + " not supported");
            }
        }
    }
}
