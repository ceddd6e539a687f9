/*
 * Drives the PrinoVex connection end to end against a loopback FIX acceptor. The acceptor is
 * seeded with an ES quote and started before the connection logs in. Each test then sends orders
 * or subscriptions through the connection and polls its state with WaitFor until the acceptor's
 * answers arrive. The seeded quote sets the prices: the market buy fills at its last price of 100,
 * and resting limits fill only after a later quote reaches them. xUnit builds a new instance for
 * each test, so every test gets its own acceptor and connection, and Dispose tears them down.
 */
using System;
using System.IO;
using VeltaLia.Cbi;
using VeltaLia.Data;
using VeltaLia.PrinoVex;
using Xunit;

namespace Tests.PrinoVex
{
    // The PrinoVex adapter (044) on the host stand-in, against the FIX 4.4 counterparty stand-in on loopback.
    public class PrinoVexJobTests : IDisposable
    {
        /// <summary>
        /// The acceptor reads its settings from prinovexacceptor.ini, which must sit beside the
        /// assembly that holds Loader.
        /// </summary>
        readonly PrinoVexAcceptor.Exchange exchange = new PrinoVexAcceptor.Exchange(Path.Combine(Path.GetDirectoryName(typeof(Loader).Assembly.Location), "prinovexacceptor.ini"));
        /// <summary>
        /// User ACC1 is also the account that GetAccount fetches in the order test.
        /// </summary>
        readonly Connection connection = new Connection(new Loader(), new PrinoVexOptions
        {
            Name = "Test", User = "ACC1", Password = "secret", Port = 10644, SenderCompId = "CLIENT", TargetCompId = "PRINOVEX", PriceTargetCompId = "PRINOVEXMD"
        });
        /// <summary>
        /// The instrument's expiry gives it the FullName ES 03-27, which the lookup test checks.
        /// </summary>
        readonly Instrument es = new Instrument("ES", InstrumentType.Future, VeltaLia.Cbi.Exchange.Cme, new DateTime(2027, 3, 1), 0, Right.Unknown);

        public PrinoVexJobTests()
        {
            // The quote is set before Start, so the first subscription and the first market order
            // already see bid 99.75, ask 100.25 and last 100.
            exchange.Quote("ES", 99.75, 100.25, 100, 10);
            exchange.Start();
            connection.Connect();
            // Waits up to 20 seconds for the logon; if it times out, the connection's ErrorMessage
            // becomes the failure text.
            Assert.True(connection.WaitFor(() => connection.Status == ConnectionStatus.Connected, 20000), connection.ErrorMessage);
        }

        public void Dispose()
        {
            // The connection disconnects while the acceptor is still running to answer.
            connection.Disconnect();
            exchange.Stop();
        }

        [Fact]
        public void SubmitsChangesAndCancelsOrdersAndReportsFills()
        {
            var account = connection.GetAccount("ACC1");
            var market = connection.CreateOrder(account, es, VeltaLia.Cbi.Action.Buy, OrderType.Market, TimeInForce.Day, 2, 0, 0);
            connection.Submit(market);
            // Waits for the position as well as the Filled state, so the position assertions below
            // do not race the position update.
            Assert.True(connection.WaitFor(() => market.OrderState == OrderState.Filled && account.GetPosition(es) != null, 10000), market.ToString());
            Assert.Equal(100, market.AvgFillPrice);
            // Assert.Single requires both lots to arrive as one execution rather than as partial
            // fills.
            var fill = Assert.Single(account.Executions);
            Assert.Equal(2, fill.Quantity);
            Assert.Equal(MarketPosition.Long, account.GetPosition(es).MarketPosition);

            // Sell 1 GTC at 105, which is above the 100.25 ask, so the order rests as Working
            // instead of filling. The 105 is the limit-price argument, as the later LimitPrice
            // change shows.
            var limit = connection.CreateOrder(account, es, VeltaLia.Cbi.Action.Sell, OrderType.Limit, TimeInForce.Gtc, 1, 105, 0);
            connection.Submit(limit);
            Assert.True(connection.WaitFor(() => limit.OrderState == OrderState.Working, 10000), limit.ToString());
            limit.LimitPrice = 104;
            connection.Change(limit);
            Assert.True(connection.WaitFor(() => limit.OrderState == OrderState.Working, 10000), limit.ToString());
            connection.Cancel(limit);
            Assert.True(connection.WaitFor(() => limit.OrderState == OrderState.Cancelled, 10000), limit.ToString());
            // After the cancel, the order keeps the changed price of 104, not the original 105.
            Assert.Equal(104, limit.LimitPrice);

            // Rests at 110 until the next quote moves the last price to 110. That fill leaves a
            // net long of 1 from the earlier 2.
            var late = connection.CreateOrder(account, es, VeltaLia.Cbi.Action.Sell, OrderType.Limit, TimeInForce.Day, 1, 110, 0);
            connection.Submit(late);
            Assert.True(connection.WaitFor(() => late.OrderState == OrderState.Working, 10000));
            exchange.Quote("ES", 109.75, 110.25, 110, 5);
            Assert.True(connection.WaitFor(() => late.OrderState == OrderState.Filled && account.GetPosition(es).Quantity == 1, 10000), late.ToString());
        }

        [Fact]
        public void SubscribesToMarketDataAndDepthAndLooksUpSymbols()
        {
            var data = connection.Subscribe(es);
            var depth = connection.SubscribeDepth(es);
            // Both feeds start from the seeded quote: last 100, bid 99.75 and a single ask level.
            Assert.True(connection.WaitFor(() => data.Last == 100 && data.Bid == 99.75 && depth.Asks.Count == 1, 10000));
            exchange.Quote("ES", 100.75, 101.25, 101, 7);
            // The new quote must update the level-one fields and also turn the single bid level
            // into 100.75.
            Assert.True(connection.WaitFor(() => data.Last == 101 && data.Ask == 101.25 && depth.Bids.Count == 1 && depth.Bids[0].Price == 100.75, 10000));

            // The lookup takes a template instrument and adds matches to connection.Instruments.
            // The wait checks the resolved name and that the master instrument carries US dollars.
            connection.InstrumentLookup(new Instrument("ES", InstrumentType.Future, VeltaLia.Cbi.Exchange.Cme, new DateTime(2027, 3, 1), 0, Right.Unknown));
            Assert.True(connection.WaitFor(() => connection.Instruments.Exists(i => i.FullName == "ES 03-27" && i.MasterInstrument.Currency == Currency.UsDollar), 5000));
        }
    }
}
