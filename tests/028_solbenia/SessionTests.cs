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
		private readonly SolbeniaGateway.Gateway gateway = new SolbeniaGateway.Gateway(SolbeniaGateway.Gateway.FreePort(),
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SolbeniaGateway", "gateway.txt"));

		public void Dispose() { gateway.Dispose(); }

		private Session Login(string scheme)
		{
			Session session = SessionFactory.getSession(scheme + "://127.0.0.1:" + gateway.Port);
			session.start(new LoginRequest("demo", "demo", 0));
			return session;
		}

		private sealed class Orders : OrderUpdateAdapter
		{
			public readonly List<string> Events = new List<string>();
			public override void onOrderIssue(Order o) { lock (Events) Events.Add("issue " + o.getOrderId()); }
			public override void onOrderFill(Order o) { lock (Events) Events.Add("fill " + o.getOrderId() + " " + o.getInstrumentId() + " " + o.getVolume() + " " + o.getPrice()); }
			public override void onOrderParamsChange(Order o) { lock (Events) Events.Add("change " + o.getOrderId() + " " + o.getPrice()); }
			public override void onOrderCancel(long id) { lock (Events) Events.Add("cancel " + id); }
			public bool Saw(string e) { for (int i = 0; i < 100; i++) { lock (Events) if (Events.Contains(e)) return true; Thread.Sleep(100); } return false; }
		}

		[Fact]
		public void PlainLoginGivesQuotesAndCandles()
		{
			Session session = Login("iph");
			Quote[] quotes = session.listQuotes();
			Assert.Contains(quotes, q => q.getSymbol() == "EUR/USD" && q.getBid() == 1.105 && q.getAsk() == 1.1052);
			Candle[] candles = session.listCandleHistory(1, Candle.Type.T_DAILY, 0, long.MaxValue, 2);
			Assert.Equal(new[] { 1.1045, 1.1052 }, Array.ConvertAll(candles, c => c.getClose()));
			session.close();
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
			Assert.Throws<LoginException>(() => session.start(new LoginRequest("demo", "wrong", 0)));
		}

		[Fact]
		public void OrdersFillChangeAndCancelWithTheirEvents()
		{
			Session session = Login("iph");
			var orders = new Orders();
			session.addOrderUpdateListener(orders);
			long market = session.issueMarketOrder(1, 10000, Order.Operation.BUY, 0, 0);
			Assert.True(orders.Saw("fill " + market + " 1 10000 1.1052"));
			long limit = session.issueLimitOrder(2, 5000, Order.Operation.BUY, 0, 1.2);
			Assert.True(orders.Saw("issue " + limit));
			session.modifyOrder(limit, 1.25, 0);
			Assert.True(orders.Saw("change " + limit + " 1.25"));
			session.cancelOrder(limit);
			Assert.True(orders.Saw("cancel " + limit));
			PositionView[] positions = session.listPositionViews(1001);
			Assert.Equal(10000, Assert.Single(positions).getFirstCurrencyAmt());
			Assert.Equal(1001, session.getAccountSummary(1001).getAccountId());
			Assert.Equal("Welcome", Assert.Single(session.listMessages(0)).getSubject());
			session.close();
		}
	}
}
