// Stand-in gateway: the broker in memory behind it, and the server API each caller's session answers (the method
// names and parameters are those ServerAPI registers; 028's Invoker calls them by reflection).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using common.util.rif;
using solbenia.api;
using solbenia.api.impl;
using Order = solbenia.api.Order;

namespace SolbeniaGateway
{
	internal sealed class Broker
	{
		internal readonly Dictionary<string, (string password, int account, double deposit)> users = new Dictionary<string, (string, int, double)>();
		internal readonly List<Instrument2> instruments = new List<Instrument2>();
		internal readonly Dictionary<int, Quote> quotes = new Dictionary<int, Quote>();
		internal readonly List<Candle> candles = new List<Candle>();
		internal readonly List<solbenia.api.Message> messages = new List<solbenia.api.Message>();
		internal readonly Dictionary<long, Order> orders = new Dictionary<long, Order>();
		internal readonly Dictionary<(int, int), (double amount, double cost)> positions = new Dictionary<(int, int), (double, double)>();
		internal readonly List<Session> sessions = new List<Session>();
		private long nextOrderId = 1;

		public Broker(string dataFile)
		{
			foreach (string raw in File.ReadAllLines(dataFile))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == '#') continue;
				string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				Func<int, double> d = i => double.Parse(f[i], CultureInfo.InvariantCulture);
				switch (f[0])
				{
				case "user":
					users[f[1]] = (f[2], int.Parse(f[3]), d(4));
					break;
				case "instrument":
					int id = int.Parse(f[1]);
					instruments.Add(new Instrument2(id, f[2], f[2], f[2], int.Parse(f[4]), int.Parse(f[5]), int.Parse(f[3]), Instrument.Type.FX, Instrument.SubType.FX,
						1, 1, 0, 0, Instrument.ValuedateType.SPOT, false, 0, Instrument.CommissionType.SPREAD, 1));
					// Quotes are set once here, when the data file is loaded, and nothing changes
					// them afterwards, unlike a live broker's price feed. A working limit or stop
					// order therefore fills only if Issue or Modify finds that its price is
					// already reached.
					quotes[id] = new Quote(id, d(6), d(7), java.lang.System.currentTimeMillis());
					break;
				case "candle":
					long start = (long)(DateTime.ParseExact(f[3], "yyyy-MM-dd", CultureInfo.InvariantCulture) - new DateTime(1970, 1, 1)).TotalMilliseconds;
					candles.Add(new Candle(int.Parse(f[1]), Candle.Type.find(int.Parse(f[2])), start, d(4), d(5), d(6), d(7)));
					break;
				case "message":
					string[] parts = line.Substring(line.IndexOf(f[2], StringComparison.Ordinal)).Split('|');
					messages.Add(new solbenia.api.Message(messages.Count + 1, int.Parse(f[1]), java.lang.System.currentTimeMillis(), parts[0].Trim(), parts[1].Trim()));
					break;
				}
			}
		}

		/// <summary>Books a new order: a market order fills at once, a limit or stop order waits for its price.</summary>
		internal long Issue(int account, Order order)
		{
			lock (this)
			{
				long id = nextOrderId++;
				Order placed = Copy(order, id, account, Order.State.WORKING, order.getPrice());
				orders[id] = placed;
				Tell(s => s.issued.Add(placed));
				TryFill(placed);
				return id;
			}
		}

		private static Order Copy(Order o, long id, int account, Order.State state, double price)
		{
			return new SpotOrder(id, o.getOperation(), account, state, o.getType(), o.getInstrumentId(), o.getVolume(), price, 0, 0, Order.CloseOf.NEW_YORK,
				o.getIssueDate() != 0 ? o.getIssueDate() : java.lang.System.currentTimeMillis(), state == Order.State.COMPLETED ? java.lang.System.currentTimeMillis() : 0, 0);
		}

		private void TryFill(Order o)
		{
			Quote q = quotes[o.getInstrumentId()];
			bool buy = o.getOperation() == Order.Operation.BUY;
			double market = buy ? q.getAsk() : q.getBid();
			bool fills = o.getType() == Order.Type.LIMIT ? (buy ? market <= o.getPrice() : market >= o.getPrice())
				: o.getType() == Order.Type.STOP ? (buy ? market >= o.getPrice() : market <= o.getPrice()) : true;
			if (!fills) return;
			Order filled = Copy(o, o.getOrderId(), o.getAccountId(), Order.State.COMPLETED, market);
			orders[o.getOrderId()] = filled;
			var key = (o.getAccountId(), o.getInstrumentId());
			positions.TryGetValue(key, out var held);
			double volume = buy ? o.getVolume() : -o.getVolume();
			positions[key] = (held.amount + volume, held.cost + volume * market);
			Position position = PositionOf(key);
			Tell(s => { s.filled.Add(filled); s.positions.Add(position); });
		}

		internal Position PositionOf((int account, int instrument) key)
		{
			var (amount, cost) = positions[key];
			return new Position(key.account, key.instrument, amount, -cost, 0, 0);
		}

		/// <summary>The account's positions, its deposit, what its fills cost and its floating profit against the quotes.</summary>
		internal (Position[] positions, double deposit, double cost, double pl) Balance(int account)
		{
			Position[] held = positions.Keys.Where(k => k.Item1 == account).Select(PositionOf).ToArray();
			return (held, users.Values.First(u => u.account == account).deposit, -held.Sum(p => p.getSecondCurrencyAmount()), held.Sum(FloatingPL));
		}

		internal double FloatingPL(Position p)
		{
			Quote q = quotes[p.getInstrumentId()];
			return p.getFloatingPL(q.getBid(), q.getAsk());
		}

		internal void Modify(long id, double price)
		{
			lock (this)
			{
				Order o = Working(id);
				Order changed = Copy(o, id, o.getAccountId(), Order.State.WORKING, price);
				orders[id] = changed;
				Tell(s => s.changed.Add(changed));
				TryFill(changed);
			}
		}

		internal void Cancel(long id)
		{
			lock (this)
			{
				Order o = Working(id);
				orders[id] = Copy(o, id, o.getAccountId(), Order.State.CANCELLED, o.getPrice());
				Tell(s => s.cancelled.Add(id));
			}
		}

		private Order Working(long id)
		{
			if (!orders.TryGetValue(id, out Order o) || o.getState() != Order.State.WORKING)
				throw new OrderException(OrderException.Error.UNSPECIFIED_ORDER_ERROR);
			return o;
		}

		private void Tell(Action<Session> change)
		{
			lock (sessions) foreach (Session s in sessions) lock (s) change(s);
		}
	}

	/// <summary>The server API as one caller's session answers it.</summary>
	public sealed class Session : java.lang.Object, InvocationTarget
	{
		private readonly Broker broker;
		private int account;
		internal readonly List<Order> issued = new List<Order>(), changed = new List<Order>(), filled = new List<Order>();
		internal readonly List<long> cancelled = new List<long>();
		internal readonly List<Position> positions = new List<Position>();

		internal Session(Broker broker) { this.broker = broker; }

		public void cleanup() { }
		public void invocationFinished() { }
		public void setRemoteRequestor(RemoteRequestor rr) { }
		public void hello(string name) { }
		public void setInvocationEventsProvider(InvocationEventsProvider iep) { }

		public LoginContext login(LoginRequest request)
		{
			if (!broker.users.TryGetValue(request.getLogin() ?? "", out var user) || user.password != request.getPassword())
				throw new LoginException(LoginException.Error.INVALID_CREDENTIALS);
			account = user.account;
			lock (broker.sessions) broker.sessions.Add(this);
			return new LoginContext(account, account, User.Type.CLIENT, request.getPermissions());
		}

		public void logout()
		{
			lock (broker.sessions) broker.sessions.Remove(this);
		}

		private void EnsureLoggedIn()
		{
			if (account == 0) throw new LoginException(LoginException.Error.ACCESS_DENIED);
		}

		public Instrument2[] listAvailableInstruments2() { return broker.instruments.ToArray(); }

		public Quote[] listQuotes() { EnsureLoggedIn(); lock (broker) return broker.quotes.Values.ToArray(); }

		public Candle[] listCandleHistory(int instrumentId, int type, long from, long to, int count)
		{
			EnsureLoggedIn();
			Candle[] found = broker.candles.Where(c => c.getInstrumentId() == instrumentId && c.getType().code() == type
				&& c.getStartTimestamp() >= from && c.getStartTimestamp() <= to).ToArray();
			return found.Skip(Math.Max(0, found.Length - count)).ToArray();
		}

		public int issueOrder(Order order, string c1, double p1, string c2, double p2, bool counterTrade)
		{
			EnsureLoggedIn();
			return (int)broker.Issue(account, order);
		}

		public void modifyOrder(long id, double price, long expiry) { EnsureLoggedIn(); broker.Modify(id, price); }

		public void cancelOrder(long id) { EnsureLoggedIn(); broker.Cancel(id); }

		public PositionView[] listPositionViews(int accountId)
		{
			EnsureLoggedIn();
			lock (broker)
				return broker.Balance(accountId).positions.Select(p =>
					new PositionView(accountId, p.getInstrumentId(), p.getFirstCurrencyAmount(), 0, 0, broker.FloatingPL(p), p.getTradedPrice())).ToArray();
		}

		public AccountSummary getAccountSummary(int accountId)
		{
			EnsureLoggedIn();
			lock (broker)
			{
				var (_, deposit, cost, pl) = broker.Balance(accountId);
				return new AccountSummary(accountId, Currency.USD.code(), deposit + pl, 0, 0, pl, deposit - cost, pl);
			}
		}

		public Account[] listAccounts() { EnsureLoggedIn(); return new[] { new Account(account, account, account, false, false, 0, 0, 0, Currency.USD.code(), 1, 0) }; }

		public AccountDetails[] listAccountDetails()
		{
			EnsureLoggedIn();
			lock (broker)
			{
				var (held, deposit, cost, pl) = broker.Balance(account);
				return new[] { new AccountDetails(listAccounts()[0], new[] { new CashBalance(account, Currency.USD.code(), deposit - cost, pl) }, held, new java.util.Hashtable()) };
			}
		}

		public Order[] listIncompleteOrders(int accountId, int maxCount)
		{
			EnsureLoggedIn();
			lock (broker) return broker.orders.Values.Where(o => o.getAccountId() == accountId && o.getState() == Order.State.WORKING).Take(maxCount).ToArray();
		}

		public solbenia.api.Message[] listMessages(int type) { EnsureLoggedIn(); return broker.messages.Where(m => m.getType() == type).ToArray(); }

		public solbenia.api.Message[] listNews() { EnsureLoggedIn(); return broker.messages.ToArray(); }

		public StateUpdates getStateUpdates()
		{
			EnsureLoggedIn();
			lock (this)
			{
				var updates = new StateUpdates(new Account[0], new CashBalance[0], positions.ToArray(), new Position[0], new Quote[0],
					issued.ToArray(), changed.ToArray(), filled.ToArray(), new Order[0], new Order[0], new long[0], cancelled.ToArray());
				issued.Clear(); changed.Clear(); filled.Clear(); cancelled.Clear(); positions.Clear();
				return updates;
			}
		}
	}
}
