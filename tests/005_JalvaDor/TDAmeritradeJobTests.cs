/*
 * Runs broker order jobs against one module that the base constructor logs in with a source id.
 * Each test places an order and may edit or cancel it, then checks the result in the reports Next
 * returns and in the module's Orders list.
 */
using System;
using System.Linq;
using CynoNo.Trade;
using Tests.JalvaDor;
using Xunit;
using Status = CynoNo.Trade.Status;
using OrderType = CynoNo.Trade.OrderType;
using ExpirationType = CynoNo.Trade.ExpirationType;
using OrderStatus = CynoNo.Trade.OrderStatus;

namespace Tests.TDAmeritrade
{
    // The TD Ameritrade module (005) through the engine and Fusion, logged in with a source id, on the TD Ameritrade
    // client stand-in.
    public class TDAmeritradeJobTests : BrokerJobs
    {
        public TDAmeritradeJobTests() : base("TD Ameritrade", e => e.Login(null, "TD Ameritrade", "investor", "secret", "CYNO")) { }

        /// <summary>
        /// Single throws if no listed order, or more than one, carries the number, so a missing or
        /// duplicated order fails the test here.
        /// </summary>
        Order Listed(string number)
        {
            return module.Orders.Single(o => o.OrderNumber == number);
        }

        [Fact]
        public void LogInConnects()
        {
            Assert.Equal(Status.Connected, module.Status);
        }

        [Fact]
        public void PlaceGetsAnOrderNumber()
        {
            Assert.NotEmpty(Place(Guid.NewGuid()).OrderNumber);
        }

        [Fact]
        public void EditReplacesTheOrderByANewOne()
        {
            Guid id = Guid.NewGuid();
            string number = Place(id).OrderNumber;
            Assert.True(Edit(id, number), module.Error);
            // An edit does not change the order in place: the "edited" report brings a new number
            // for the order with quantity 20, stop 26 and GTC, and the old number stays listed.
            Order order = Listed(Next("edited", id).OrderNumber);
            Assert.Equal(new object[] { OrderStatus.Open, 20L, 26m, ExpirationType.GTC }, new object[] { order.OrderStatus, order.Quantity, order.StopPrice, order.ExpirationType });
            Assert.Equal(OrderStatus.Replaced, Listed(number).OrderStatus);
        }

        [Fact]
        public void CancelCancelsTheOrder()
        {
            Guid id = Guid.NewGuid();
            string number = Place(id).OrderNumber;
            // Cancelling keeps the number: the "canceled" report and the listed order both refer
            // to the order that was placed.
            Assert.True(module.CancelOrder(id, number), module.Error);
            Assert.Equal(number, Next("canceled", id).OrderNumber);
            Assert.Equal(OrderStatus.Canceled, Listed(number).OrderStatus);
        }

        [Fact]
        public void OrdersListsTheAccountsOrders()
        {
            Order order = Listed(Place(Guid.NewGuid()).OrderNumber);
            Assert.Equal(new object[] { OrderStatus.Open, 10L, OrderType.Limit, ExpirationType.Day, 25.5m }, new object[] { order.OrderStatus, order.Quantity, order.OrderType, order.ExpirationType, order.StopPrice });
        }

        // Logout left the client logged in, so a later Login returned at once and the module stayed Disconnected.
        [Fact]
        public void LogOutDisconnectsAndLogsInAgain()
        {
            // Logs out by the module's name, then LogIn must reach Connected again, so the second
            // login must not be skipped.
            engine.Logout(module.Name);
            Assert.Equal(Status.Disconnected, module.Status);
            LogIn();
            Assert.Equal(Status.Connected, module.Status);
        }
    }
}
