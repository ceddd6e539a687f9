/*
 * Adapts a JalvaDor OMS module, held in oms_module, to the CynoNo.Trade types. Each call is
 * forwarded to that module, and enum values cross between the two type sets by casting through
 * int, so only their numbers have to line up. Login and the three order commands catch any
 * exception, store its message in error and return false; Logout records the message the same way
 * but returns nothing. oms_module is assigned nowhere in this class, so it must be set before any
 * member that reads it, or those members throw NullReferenceException. The order queries are lazy
 * iterators that re-read OrdersCollection on each enumeration and build every Order through
 * OrderInf.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;

namespace CynoNo.Trade
{
    public class Fusion:Module
    {
        /// <summary>
        /// Holds the message of the last caught exception; it starts empty and is never cleared by
        /// a later success, so it only describes the most recent failed call.
        /// </summary>
        protected string error = "";
        /// <summary>
        /// error is exist when method return false
        /// </summary>
        public string Error
        {
            get { return error; }
        }

        /// <summary>
        /// must be called before use other functions
        /// </summary>
        public virtual bool Init()
        {
            // The base version does no setup and always reports success; derived classes override
            // it to do their own.
            return true;
        }

        /// <summary>
        /// free memory and data
        /// </summary>
        public virtual bool Free()
        {
            // Like Init, the base version releases nothing and always reports success.
            return true;
        }

        public virtual IEnumerable<LogonParameter> LogonParameters
        {
            get
            {
                // A new empty list is built on each read, so the base class asks for no logon
                // parameters, and a caller changing the list does not affect later reads.
                return new List<LogonParameter>();
            }
        }

        /// <summary>
        /// special function for load assemblies
        /// </summary>
        private Assembly LoadAssemblies(object sender, ResolveEventArgs args)
        {
            return null;
        }

        /// <summary>
        /// Module Name
        /// </summary>
        public string Name
        {
            get
            {
                // Read straight from the module with no catch, so a failure here throws instead of
                // setting Error.
                return oms_module.Name;
            }
        }

        protected JalvaDor.OMS.Interface.IOms oms_module;

        public IEnumerable<SecurityType> SupportedSecurityTypes
        {
            get
            {
                foreach (JalvaDor.OMS.Interface.SecurityType c_ in oms_module.SupportedSecurityTypes)
                {
                    // The cast goes through int, so each OMS value becomes the SecurityType with
                    // the same number; a number with no named member still casts without error.
                    // Being an iterator, the module's list is only read as the caller enumerates.
                    yield return (SecurityType)(int)c_;
                }
            }
        }

        public IEnumerable<OrderType> SupportedOrderTypes
        {
            get
            {
                foreach (JalvaDor.OMS.Interface.OrderType c_ in oms_module.SupportedOrderTypes)
                {
                    // Same number-for-number cast as SupportedSecurityTypes.
                    yield return (OrderType)(int)c_;
                }
            }
        }

        public IEnumerable<ExpirationType> SupportedExpirationTypes
        {
            get
            {
                foreach (JalvaDor.OMS.Interface.ExpirationType c_ in oms_module.SupportedExpirationTypes)
                {
                    // Same number-for-number cast as SupportedSecurityTypes.
                    yield return (ExpirationType)(int)c_;
                }
            }
        }

        public IEnumerable<string> SupportedExchanges
        {
            get
            {
                // The module's sequence is passed through as is, with no copy or conversion.
                return oms_module.SupportedExchanges;
            }
        }

        /// <summary>
        /// Connect
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="args"> no matter what you put here - it doesn't matter. If you want to parse it as parameters - do it inside Login function</param>
        /// <returns>True/False</returns>
        public virtual bool Login(string username, string password, params object[] args)
        {
            try
            {
                // args goes to the module unchanged, and the module's own bool is returned when it
                // does not throw.
                return oms_module.Login(username, password, args);
            }
            catch (Exception e)
            {
                // A thrown exception becomes false with its message in Error; a plain false from
                // the module leaves Error holding whatever it held before.
                error = e.Message;
                return false;
            }
        }

        public void Logout()
        {
            try
            {
                oms_module.Logout();
            }
            catch (Exception e)
            {
                // Logout has no return value, so a failure can only be seen by reading Error
                // afterwards; the exception is not rethrown.
                error = e.Message;
            }
        }

        /// <summary>
        /// Return connection status
        /// </summary>
        public Status Status
        {
            get
            {
                // Converted by number, e.g. OmsStatus.Connected (2) becomes the Status member
                // whose value is 2.
                return (Status)(int)oms_module.Status;
            }
        }

        public bool PlaceOrder(Guid OrderUniqueId, string OrderNumber, string Symbol, long Quantity, long DisplayQuantity, TradeType TradeTyp, OrderType OrderTyp, SecurityType SecurityTyp, decimal StopPrice, decimal ActivationPrice, string OrderDestination, ExpirationType ExpirationTyp, int ExpirationYear, int ExpirationMonth, int ExpirationDay, int MaturityMonth, int MaturityYear)
        {
            // The arguments are copied one to one into the module's command; the four enums cross
            // by their int values, and the expiration date goes as separate year, month and day
            // numbers with no check here.
            var order_place_cmd = new JalvaDor.OMS.Interface.OrderPlaceCommand()
            {
                OrderUniqueId = OrderUniqueId,
                OrderNumber = OrderNumber,
                Symbol = Symbol,
                Quantity = Quantity,
                DisplayQuantity = DisplayQuantity,
                TradeType = (JalvaDor.OMS.Interface.TradeType)(int)TradeTyp,
                OrderType = (JalvaDor.OMS.Interface.OrderType)(int)OrderTyp,
                SecurityType = (JalvaDor.OMS.Interface.SecurityType)(int)SecurityTyp,
                StopPrice = StopPrice,
                ActivationPrice = ActivationPrice,
                OrderDestination = OrderDestination,
                ExpirationType = (JalvaDor.OMS.Interface.ExpirationType)(int)ExpirationTyp,
                ExpirationDay = ExpirationDay,
                ExpirationMonth = ExpirationMonth,
                ExpirationYear = ExpirationYear,
                MaturityMonth = MaturityMonth,
                MaturityYear = MaturityYear
            };

            try
            {
                oms_module.PlaceOrder(order_place_cmd);
                // The module's PlaceOrder returns nothing, so true only means it did not throw;
                // results of the command are reported through the module's OrderSubmited and
                // related events.
                return true;
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
        }

        public bool EditOrder(Guid OrderUniqueId, string OrderNumber, string Symbol, long Quantity, long DisplayQuantity, TradeType TradeTyp, OrderType OrderTyp, SecurityType SecurityTyp, decimal StopPrice, decimal ActivationPrice, string Exchange, ExpirationType ExpirationTyp, int MaturityMonth, int MaturityYear)
        {
            // Unlike PlaceOrder, the edit command carries Exchange instead of OrderDestination and
            // has no expiration date fields, only the ExpirationType.
            var edit_order_cmd = new JalvaDor.OMS.Interface.OrderEditCommand()
            {
                OrderUniqueId = OrderUniqueId,
                OrderNumber = OrderNumber,
                Symbol = Symbol,
                Quantity = Quantity,
                DisplayQuantity = DisplayQuantity,
                TradeType = (JalvaDor.OMS.Interface.TradeType)(int)TradeTyp,
                OrderType = (JalvaDor.OMS.Interface.OrderType)(int)OrderTyp,
                SecurityType = (JalvaDor.OMS.Interface.SecurityType)(int)SecurityTyp,
                StopPrice = StopPrice,
                ActivationPrice = ActivationPrice,
                Exchange = Exchange,
                ExpirationType = (JalvaDor.OMS.Interface.ExpirationType)(int)ExpirationTyp,
                MaturityMonth = MaturityMonth,
                MaturityYear = MaturityYear
            };

            try
            {
                oms_module.EditOrder(edit_order_cmd);
                // As with PlaceOrder, true only means the module did not throw.
                return true;
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
        }

        public bool CancelOrder(Guid OrderUniqueId, string OrderNumber)
        {
            // Only the two identifiers are sent; which one the module uses to find the order is up
            // to the module.
            var cancel_cmd = new JalvaDor.OMS.Interface.OrderCancelCommand()
            {
                OrderUniqueId = OrderUniqueId,
                OrderNumber = OrderNumber
            };

            try
            {
                oms_module.CancelOrder(cancel_cmd);
                return true;
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
        }

        public IEnumerable<Order> Orders
        {
            get
            {
                // Each enumeration walks OrdersCollection again and yields new Order objects from
                // OrderInf, so changes in the module show up between enumerations.
                foreach (JalvaDor.OMS.Interface.OrderInfo CurrOrder in oms_module.OrdersCollection)
                {
                    yield return OrderInf(CurrOrder);
                }
            }
        }

        public IEnumerable<Order> OrdersInRange(int From, int To)
        {
            // count is the zero-based position in OrdersCollection; both From and To are
            // inclusive.
            int count = 0;
            foreach (JalvaDor.OMS.Interface.OrderInfo CurrOrder in oms_module.OrdersCollection)
            {
                // Stopping once past To spares walking the rest of the collection; e.g. From 2 and
                // To 4 yield positions 2, 3 and 4 and break when count reaches 5. If From is
                // greater than To nothing is yielded, and a negative From starts at position 0.
                if (count > To)
                    break;

                if (count >= From)
                {
                    yield return OrderInf(CurrOrder);
                }
                count++;
            }
        }

        public IEnumerable<Order> OrdersByDate(DateTime From, DateTime To)
        {
            foreach (JalvaDor.OMS.Interface.OrderInfo CurrOrder in oms_module.OrdersCollection)
            {
                DateTime CurrDate = CurrOrder.ExecTime;
                // Breaks at the first order whose ExecTime is after To, so any order after it in
                // the collection is never examined even if its time is in range; the whole window
                // comes back only when the module lists orders by ascending ExecTime.
                if (CurrDate > To)
                    break;
                // Both ends are inclusive, and orders before From are skipped without ending the
                // loop.
                if (CurrDate >= From)
                {
                    yield return OrderInf(CurrOrder);
                }
            }
        }
        private Order OrderInf(JalvaDor.OMS.Interface.OrderInfo Source)
        {
            // Builds a new Order field by field; the five enums are cast through int as elsewhere,
            // so an OMS value with no matching number still converts without error.
            return new Order()
            {
                UniqueId = Source.UniqueId,
                OrderNumber = Source.OrderNumber,
                Symbol = Source.Symbol,
                Quantity = Source.Quantity,
                OrderType = (OrderType)(int)Source.OrderType,
                TradeType = (TradeType)(int)Source.TradeType,
                BrokerageName = Source.BrokerageName,
                OrderStatus = (OrderStatus)(int)Source.OrderStatus,
                StopPrice = Source.StopPrice,
                AveragePrice = Source.AveragePrice,
                TotalQuantity = Source.TotalQuantity,
                ExpirationType = (ExpirationType)(int)Source.ExpirationType,
                SecurityType = (SecurityType)(int)Source.SecurityType,
                Message = Source.Message,
                MaturityYear = Source.MaturityYear,
                MaturityMonth = Source.MaturityMonth,
                Exchange = Source.Exchange,
                ExecTime = Source.ExecTime
            };
        }
    }
}
