/*
 * Logs in to a local gateway through SessionFactory and checks quotes, candles, a refused
 * password, and a full order cycle. Each test gets its own gateway on a free loopback port, built
 * from gateway.txt in the output folder and stopped by Dispose. The Orders listener records the
 * session's order events under a lock, and its Go gate can hold the issue callback. Holding it
 * lets a test queue a modify and a cancel that must then arrive together, in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using solbenia.api;
using Xunit;

namespace Tests.Solbenia
{
	/// <summary>028's jobs through SessionFactory/Session against the gateway stand-in on an ephemeral loopback port.</summary>
	public class SessionTests : IDisposable
	{
		/// <summary>
		/// A field initializer, so each test instance starts a new gateway on its own port.
		/// </summary>
		private readonly SolbeniaGateway.Gateway gateway = new SolbeniaGateway.Gateway(SolbeniaGateway.Gateway.FreePort(),
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SolbeniaGateway", "gateway.txt"));

		public void Dispose() { gateway.Dispose(); }

		private Session Login(string scheme)
		{
			// The scheme picks the connection kind: the tests use iph for the plain login and iphs
			// for the secure one; both log in as demo/demo.
			Session session = SessionFactory.getSession(scheme + "://127.0.0.1:" + gateway.Port);
			session.start(new LoginRequest("demo", "demo", 0));
			return session;
		}

		/// <summary>
		/// Events is touched only under its own lock, because the callbacks and the test thread
		/// both use it. Go starts set, so issue callbacks return at once until a test resets it;
		/// then the next onOrderIssue blocks for up to 10 seconds.
		/// </summary>
		private sealed class Orders : OrderUpdateAdapter
		{
			public readonly List<string> Events = new List<string>();
			public readonly ManualResetEvent Go = new ManualResetEvent(true);
			public override void onOrderIssue(Order o) { lock (Events) Events.Add("issue " + o.getOrderId()); Go.WaitOne(10000); }
			public override void onOrderFill(Order o) { lock (Events) Events.Add("fill " + o.getOrderId() + " " + o.getInstrumentId() + " " + o.getVolume() + " " + o.getPrice()); }
			public override void onOrderParamsChange(Order o) { lock (Events) Events.Add("change " + o.getOrderId() + " " + o.getPrice() + " " + o.getState()); }
			public override void onOrderCancel(long id) { lock (Events) Events.Add("cancel " + id); }
			/// <summary>
			/// Polls up to 100 times, 100 ms apart (about 10 seconds), checking under the lock;
			/// false means the event never came.
			/// </summary>
			public bool Saw(string e) { for (int i = 0; i < 100; i++) { lock (Events) if (Events.Contains(e)) return true; Thread.Sleep(100); } return false; }
		}

		[Fact]
		public void PlainLoginGivesQuotesAndCandles()
		{
			Session session = Login("iph");
			Quote[] quotes = session.listQuotes();
			Assert.Contains(quotes, q => q.getSymbol() == "EUR/USD" && q.getBid() == 1.105 && q.getAsk() == 1.1052);
			// The test expects exactly two daily candles for instrument 1, closing at 1.1045 and
			// then 1.1052.
			Candle[] candles = session.listCandleHistory(1, Candle.Type.T_DAILY, 0, long.MaxValue, 2);
			Assert.Equal(new[] { 1.1045, 1.1052 }, Array.ConvertAll(candles, c => c.getClose()));
			session.close();
			// After close the session reports itself inactive.
			Assert.False(session.isActive());
		}

		[Fact]
		public void SecureLoginGivesQuotes()
		{
			Session session = Login("iphs");
			Assert.Equal(2, session.listQuotes().Length);
			session.close();
		}

		[Fact]
		public void WrongPasswordIsRefused()
		{
			Session session = SessionFactory.getSession("iph://127.0.0.1:" + gateway.Port);
			// A wrong password makes start throw LoginException instead of returning.
			Assert.Throws<LoginException>(() => session.start(new LoginRequest("demo", "wrong", 0)));
		}

		[Fact]
		public void OrdersFillChangeAndCancelWithTheirEvents()
		{
			Session session = Login("iph");
			var orders = new Orders();
			session.addOrderUpdateListener(orders);
			// The fill event's text carries the order id, instrument 1, volume 10000 and price
			// 1.1052, the ask shown for EUR/USD above.
			long market = session.issueMarketOrder(1, 10000, Order.Operation.BUY, 0, 0);
			Assert.True(orders.Saw("fill " + market + " 1 10000 1.1052"));
			// The gate is closed before the limit order, so that order's issue callback blocks.
			orders.Go.Reset();
			long limit = session.issueLimitOrder(2, 5000, Order.Operation.BUY, 0, 1.2);
			Assert.True(orders.Saw("issue " + limit));
			// The limit buy at 1.2 stays open, so it is the only incomplete order on account 1001.
			Assert.Equal(limit, Assert.Single(session.listIncompleteOrders(1001, 10)).getOrderId());
			// the poller waits in the issue event, so the change and the cancel come in its next poll together
			session.modifyOrder(limit, 1.25, 0);
			session.cancelOrder(limit);
			// Releasing the gate lets the issue callback return, so the next poll delivers the
			// change and the cancel.
			orders.Go.Set();
			Assert.True(orders.Saw("cancel " + limit));
			// The last two events in order: the change shows the new price 1.25 with the order
			// still WORKING, then the cancel.
			Assert.Equal(new[] { "change " + limit + " 1.25 WORKING", "cancel " + limit }, orders.Events.GetRange(orders.Events.Count - 2, 2));
			Assert.Empty(session.listIncompleteOrders(1001, 10));
			// bought 10000 at 1.1052, valued at the bid 1.105: a profit of -2, cash 100000 less 11052
			PositionView position = Assert.Single(session.listPositionViews(1001));
			Assert.Equal(10000, position.getFirstCurrencyAmt());
			Assert.Equal(1.1052, position.getTradedPrice(), 9);
			// (1.105 - 1.1052) × 10000 = -2; nine decimal places absorb double rounding.
			Assert.Equal(-2, position.getFloatPL(), 9);
			AccountSummary summary = session.getAccountSummary(1001);
			// 100000 - 10000 × 1.1052 = 88948.
			Assert.Equal(88948, summary.getCashBalance(), 9);
			Assert.Equal(-2, summary.getFloatingPL(), 9);
			Assert.Equal(1001, Assert.Single(session.listAccounts()).getAccountId());
			AccountDetails details = Assert.Single(session.listAccountDetails());
			Assert.Equal(88948, details.getCash(), 9);
			Assert.Equal(10000, Assert.Single(details.getPositions()).getFirstCurrencyAmount());
			// Listing messages from 0 returns the single "Welcome" message.
			Assert.Equal("Welcome", Assert.Single(session.listMessages(0)).getSubject());
			session.close();
		}
	}
}
