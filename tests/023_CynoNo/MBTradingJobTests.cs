/*
 * Exercises a broker module through the shared BrokerJobs base, which this class sets up with the
 * module's name and a login that also passes a host id and a version. Tests use the base's engine,
 * module, Place, Edit and Next. Each order test places its own order first and then checks what
 * the module reports for it.
 */
using System;
using System.Linq;
using System.Threading;
using CynoNo.Trade;
using JalvaDor.OMS.Interface;
using Tests.JalvaDor;
using Xunit;
using Status = CynoNo.Trade.Status;
using OrderType = CynoNo.Trade.OrderType;
using ExpirationType = CynoNo.Trade.ExpirationType;
using OrderStatus = JalvaDor.OMS.Interface.OrderStatus;

namespace Tests.MBTrading
{
    // The MB Trading module (023) through the engine and Fusion, logged in with a host id and version, on the MB Trading
    // COM server stand-in.
    public class MBTradingJobTests : BrokerJobs
    {
        /// <summary>
        /// The login passes two extra arguments, "9" and "1.0", after the user and password.
        /// </summary>
        public MBTradingJobTests() : base("MB Trading", e => e.Login(null, "MB Trading", "trader", "secret", "9", "1.0")) { }

        string Place()
        {
            Guid id = Guid.NewGuid();
            OrderCommandResult placed = Place(id);
            // Only an Accepted placement counts; its order number is what later calls use.
            Assert.Equal(OrderStatus.Accepted, placed.OrderStatus);
            return placed.OrderNumber;
        }

        [Fact]
        public void LogInLoadsTheAccount()
        {
            // Polls for up to 5 seconds for Connected after the base's login.
            Assert.True(SpinWait.SpinUntil(() => module.Status == Status.Connected, 5000));
        }

        [Fact]
        public void PlaceGetsAnOrderNumber()
        {
            Assert.NotEmpty(Place());
        }

        [Fact]
        public void EditReplacesTheOrder()
        {
            Guid id = Guid.NewGuid();
            string number = Place(id).OrderNumber;
            Assert.True(Edit(id, number), module.Error);
            OrderCommandResult edited = Next("edited", id);
            // The replaced order keeps its number and reports quantity 20 and price 26 from the
            // base's edit.
            Assert.Equal(new object[] { number, OrderStatus.Replaced, 20L, 26m }, new object[] { edited.OrderNumber, edited.OrderStatus, edited.NewQuantity, edited.NewStopPrice });
        }

        [Fact]
        public void CancelTakesTheOrderOffTheOpenOrders()
        {
            Guid id = Guid.NewGuid();
            string number = Place(id).OrderNumber;
            Assert.True(module.CancelOrder(id, number), module.Error);
            Assert.Equal(OrderStatus.Canceled, Next("canceled", id).OrderStatus);
            // The cancelled number must be gone from the open orders.
            Assert.DoesNotContain(number, module.Orders.Select(o => o.OrderNumber));
        }

        [Fact]
        public void OrdersListsTheOpenOrders()
        {
            string number = Place();
            Order order = module.Orders.Single(o => o.OrderNumber == number);
            // The listed order shows what the base placed: quantity 10, limit, day, 25.5.
            Assert.Equal(new object[] { 10L, OrderType.Limit, ExpirationType.Day, 25.5m }, new object[] { order.Quantity, order.OrderType, order.ExpirationType, order.StopPrice });
        }

        [Fact]
        public void LogOutDisconnects()
        {
            engine.Logout(module.Name);
            // Checked right after Logout with no wait, so the status must already be Disconnected
            // when Logout returns.
            Assert.Equal(Status.Disconnected, module.Status);
        }
    }
}
