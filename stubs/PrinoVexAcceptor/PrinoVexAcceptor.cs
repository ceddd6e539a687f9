// Stand-in for the PrinoVex FIX 4.4 counterparty of the 044 adapter: an acceptor on the QuickFix stand-in with an
// order session and a price session. Orders are acknowledged; a market order fills at once at the symbol's last price,
// a limit order when the last price reaches it (at once or on a later Quote); others are kept working, replaced and
// cancelled on request, and fills make positions. Prices are the ones given to Quote (or typed on standard input:
// "SYMBOL bid ask last size"): subscribers get a snapshot, then each quote as an incremental refresh. It answers
// security definitions and lists for quoted symbols, order mass status, positions and a collateral report.
// Run: mono PrinoVexAcceptor.exe [settings file, default prinovexacceptor.ini beside it].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using QuickFix;

namespace PrinoVexAcceptor
{
    public class Exchange : Application
    {
        class Order
        {
            public string OrderID, ClOrdID, Account, Symbol;
            public char Side, OrdType, TimeInForce = QuickFix.TimeInForce.DAY;
            public double Qty, Price, StopPx, CumQty, AvgPx;
            public SessionID Session;
        }

        class Prices { public double Bid, Ask, Last, Size; }

        readonly SocketAcceptor acceptor;
        readonly List<Order> working = new List<Order>();
        readonly Dictionary<string, Prices> quotes = new Dictionary<string, Prices>();
        readonly Dictionary<string, double> positions = new Dictionary<string, double>();
        readonly List<Tuple<SessionID, string, string, bool>> subscribers = new List<Tuple<SessionID, string, string, bool>>();
        readonly object sync = new object();
        int orderIds, execIds;

        public Exchange(string settingsFile)
        {
            var settings = new SessionSettings(settingsFile);
            acceptor = new SocketAcceptor(this, new FileStoreFactory(settings), settings, null, new DefaultMessageFactory());
        }

        public void Start() { acceptor.start(); }

        public void Stop() { acceptor.stop(); }

        public static void Main(string[] args)
        {
            var exchange = new Exchange(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "prinovexacceptor.ini"));
            exchange.Start();
            Console.WriteLine("PrinoVex acceptor running; type \"SYMBOL bid ask last size\" to quote, an empty line stops it.");
            string line;
            while (!string.IsNullOrEmpty(line = Console.ReadLine()))
            {
                var p = line.Split(' ');
                if (p.Length == 5) exchange.Quote(p[0], num(p[1]), num(p[2]), num(p[3]), num(p[4]));
            }
            exchange.Stop();
        }

        static double num(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }
        static string get(QuickFix.Message m, int tag, string otherwise = "") { return m.isSetField(tag) ? m.getField(tag) : otherwise; }
        static double number(QuickFix.Message m, int tag) { return m.isSetField(tag) ? num(m.getField(tag)) : 0; }

        public void onCreate(SessionID sessionID) { }
        public void onLogon(SessionID sessionID) { }
        public void onLogout(SessionID sessionID) { lock (sync) subscribers.RemoveAll(s => s.Item1.Equals(sessionID)); }
        public void toAdmin(QuickFix.Message message, SessionID sessionID) { }
        public void toApp(QuickFix.Message message, SessionID sessionID) { }
        public void fromAdmin(QuickFix.Message message, SessionID sessionID) { }

        public void fromApp(QuickFix.Message m, SessionID session)
        {
            lock (sync)
                switch (m.getHeader().getField(MsgType.FIELD))
                {
                    case "D": newOrder(m, session); break;
                    case "G": replace(m, session); break;
                    case "F": cancel(m, session); break;
                    case "V": marketData(m, session); break;
                    case "c": definition(m, session); break;
                    case "x": list(m, session); break;
                    case "AF": massStatus(m, session); break;
                    case "AN": positionReports(m, session); break;
                    case "BB": collateral(m, session); break;
                }
        }

        // Sets the symbol's prices, sends them to its subscribers and fills the limit orders they reach.
        public void Quote(string symbol, double bid, double ask, double last, double size)
        {
            lock (sync)
            {
                quotes[symbol] = new Prices { Bid = bid, Ask = ask, Last = last, Size = size };
                foreach (var s in subscribers.Where(s => s.Item3 == symbol).ToList())
                {
                    var x = new QuickFix44.MarketDataIncrementalRefresh();
                    x.setField(new MDReqID(s.Item2));
                    entries(x, symbol, s.Item4, '1');
                    Session.sendToTarget(x, s.Item1);
                }
                foreach (var o in working.Where(o => o.Symbol == symbol).ToList()) tryFill(o);
            }
        }

        void entries(QuickFix.Message m, string symbol, bool depth, char action)
        {
            var q = quotes[symbol];
            var g = new Group(268, action == 0 ? MDEntryType.FIELD : MDUpdateAction.FIELD);
            foreach (var e in depth ? new[] { Tuple.Create('0', q.Bid), Tuple.Create('1', q.Ask) } : new[] { Tuple.Create('0', q.Bid), Tuple.Create('1', q.Ask), Tuple.Create('2', q.Last) })
            {
                if (action != 0) g.setField(new MDUpdateAction(action));
                g.setField(new MDEntryType(e.Item1));
                g.setField(new MDEntryID(e.Item1.ToString()));
                if (action != 0) g.setField(new QuickFix.Symbol(symbol));
                g.setField(new MDEntryPx(e.Item2));
                g.setField(new MDEntrySize(q.Size));
                m.addGroup(g);
            }
        }

        void marketData(QuickFix.Message m, SessionID session)
        {
            string id = m.getField(MDReqID.FIELD);
            var related = m.getGroup(1, new Group(146, QuickFix.Symbol.FIELD));
            string symbol = related.getField(QuickFix.Symbol.FIELD);
            bool depth = m.getField(QuickFix.MarketDepth.FIELD) != "1";
            subscribers.RemoveAll(s => s.Item2 == id);
            if (m.getField(SubscriptionRequestType.FIELD) == "2") return;
            if (!quotes.ContainsKey(symbol))
            {
                var reject = new QuickFix44.MarketDataRequestReject();
                reject.setField(new MDReqID(id));
                reject.setField(new MDReqRejReason('0'));
                Session.sendToTarget(reject, session);
                return;
            }
            subscribers.Add(Tuple.Create(session, id, symbol, depth));
            var w = new QuickFix44.MarketDataSnapshotFullRefresh();
            w.setField(new MDReqID(id));
            w.setField(new QuickFix.Symbol(symbol));
            entries(w, symbol, depth, '\0');
            Session.sendToTarget(w, session);
        }

        void definition(QuickFix.Message m, SessionID session)
        {
            var d = new QuickFix44.SecurityDefinition();
            d.setField(new SecurityReqID(m.getField(SecurityReqID.FIELD)));
            d.setField(322, "D" + ++execIds);
            string symbol = m.getField(QuickFix.Symbol.FIELD);
            d.setField(new SecurityResponseType(quotes.ContainsKey(symbol) ? 1 : 5));
            d.setField(new QuickFix.Symbol(symbol));
            foreach (int tag in new[] { QuickFix.SecurityType.FIELD, MaturityMonthYear.FIELD, SecurityExchange.FIELD })
                if (m.isSetField(tag)) d.setField(tag, m.getField(tag));
            d.setField(new QuickFix.Currency("USD"));
            Session.sendToTarget(d, session);
        }

        void list(QuickFix.Message m, SessionID session)
        {
            var y = new QuickFix44.SecurityList();
            y.setField(new SecurityReqID(m.getField(SecurityReqID.FIELD)));
            y.setField(322, "L" + ++execIds);
            y.setField(560, "0");
            var g = new Group(146, QuickFix.Symbol.FIELD);
            foreach (var symbol in quotes.Keys) { g.setField(new QuickFix.Symbol(symbol)); y.addGroup(g); }
            Session.sendToTarget(y, session);
        }

        void massStatus(QuickFix.Message m, SessionID session)
        {
            var orders = working.Where(o => o.Account == get(m, QuickFix.Account.FIELD)).ToList();
            for (int i = 0; i < orders.Count; i++) report(orders[i], ExecType.ORDER_STATUS, OrdStatus.NEW, session, 0, 0, orders.Count, i == orders.Count - 1);
            if (orders.Count == 0) report(new Order { OrderID = "NONE", Symbol = "NA", Side = Side.BUY }, ExecType.ORDER_STATUS, OrdStatus.REJECTED, session, 0, 0, 0, true);
        }

        void positionReports(QuickFix.Message m, SessionID session)
        {
            string account = get(m, QuickFix.Account.FIELD), prefix = account + "\t";
            var held = positions.Where(p => p.Key.StartsWith(prefix) && p.Value != 0).ToList();
            var ack = new QuickFix44.RequestForPositionsAck();
            ack.setField(new PosReqID(m.getField(PosReqID.FIELD)));
            ack.setField(new TotalNumPosReports(held.Count));
            Session.sendToTarget(ack, session);
            foreach (var p in held)
            {
                var r = new QuickFix44.PositionReport();
                r.setField(721, "P" + ++execIds);
                r.setField(new QuickFix.Account(account));
                r.setField(new QuickFix.Symbol(p.Key.Substring(prefix.Length)));
                r.setField(new SettlPrice(quotes.ContainsKey(p.Key.Substring(prefix.Length)) ? quotes[p.Key.Substring(prefix.Length)].Last : 0));
                var g = new Group(702, 703);
                g.setField(703, "TQ"); g.setField(new LongQty(Math.Max(p.Value, 0))); g.setField(new ShortQty(Math.Max(-p.Value, 0)));
                r.addGroup(g);
                Session.sendToTarget(r, session);
            }
        }

        void collateral(QuickFix.Message m, SessionID session)
        {
            var ack = new QuickFix44.CollateralInquiryAck();
            ack.setField(new CollInquiryID(m.getField(CollInquiryID.FIELD)));
            ack.setField(new TotNumReports(1));
            Session.sendToTarget(ack, session);
            var r = new QuickFix44.CollateralReport();
            r.setField(908, "C" + ++execIds);
            r.setField(new QuickFix.Account(get(m, QuickFix.Account.FIELD)));
            r.setField(new QuickFix.Currency("USD"));
            // Cash is a fixed 100000 less the account's positions valued at each symbol's last
            // price; a symbol with no quote counts as 0. For example, a long position of 10 at a
            // last price of 50 reports 99500. A real counterparty reports the account's actual
            // collateral.
            r.setField(new CashOutstanding(100000 - positions.Where(p => p.Key.StartsWith(get(m, QuickFix.Account.FIELD) + "\t")).Sum(p => p.Value * (quotes.ContainsKey(p.Key.Split('\t')[1]) ? quotes[p.Key.Split('\t')[1]].Last : 0))));
            Session.sendToTarget(r, session);
        }

        void newOrder(QuickFix.Message m, SessionID session)
        {
            var o = new Order
            {
                OrderID = "PV" + ++orderIds, Session = session, ClOrdID = m.getField(ClOrdID.FIELD), Account = get(m, QuickFix.Account.FIELD), Symbol = m.getField(QuickFix.Symbol.FIELD),
                Side = m.getField(Side.FIELD)[0], OrdType = m.getField(OrdType.FIELD)[0], Qty = number(m, OrderQty.FIELD), Price = number(m, QuickFix.Price.FIELD), StopPx = number(m, StopPx.FIELD)
            };
            if (m.isSetField(QuickFix.TimeInForce.FIELD)) o.TimeInForce = m.getField(QuickFix.TimeInForce.FIELD)[0];
            if (!quotes.ContainsKey(o.Symbol)) { report(o, ExecType.REJECTED, OrdStatus.REJECTED, session, text: "Unknown symbol"); return; }
            report(o, ExecType.NEW, OrdStatus.NEW, session);
            working.Add(o);
            tryFill(o);
        }

        // Fills the order when the last price reaches its limit (a market order at once, a stop order once touched).
        void tryFill(Order o)
        {
            double last = quotes[o.Symbol].Last;
            bool buy = o.Side == Side.BUY;
            // Only market, limit and plain stop orders can fill here: a stop-limit order is
            // acknowledged and reported with its stop price, but it stays working until it is
            // cancelled or replaced, whereas a real venue that accepts stop-limit orders triggers
            // them. The time in force is stored and echoed but never acted on, so an
            // immediate-or-cancel order that does not fill also stays working.
            bool fill = o.OrdType == OrdType.MARKET || o.OrdType == OrdType.LIMIT && (buy ? last <= o.Price : last >= o.Price)
                || o.OrdType == OrdType.STOP_STOP_LOSS && (buy ? last >= o.StopPx : last <= o.StopPx);
            if (!fill) return;
            working.Remove(o);
            double qty = o.Qty - o.CumQty;
            o.AvgPx = (o.AvgPx * o.CumQty + last * qty) / o.Qty; o.CumQty = o.Qty;
            string key = o.Account + "\t" + o.Symbol;
            double held;
            positions.TryGetValue(key, out held);
            positions[key] = held + (buy ? qty : -qty);
            report(o, ExecType.FILL, OrdStatus.FILLED, o.Session, qty, last);
        }

        Order find(QuickFix.Message m) { return working.FirstOrDefault(o => o.ClOrdID == get(m, OrigClOrdID.FIELD) || o.OrderID == get(m, OrderID.FIELD)); }

        void replace(QuickFix.Message m, SessionID session)
        {
            var o = find(m);
            if (o == null) { reject(m, '2', session); return; }
            o.ClOrdID = m.getField(ClOrdID.FIELD);
            o.Qty = number(m, OrderQty.FIELD); o.OrdType = m.getField(OrdType.FIELD)[0];
            o.Price = number(m, QuickFix.Price.FIELD); o.StopPx = number(m, StopPx.FIELD);
            report(o, ExecType.REPLACE, OrdStatus.REPLACED, session);
            tryFill(o);
        }

        void cancel(QuickFix.Message m, SessionID session)
        {
            var o = find(m);
            if (o == null) { reject(m, '1', session); return; }
            working.Remove(o);
            o.ClOrdID = m.getField(ClOrdID.FIELD);
            report(o, ExecType.CANCELED, OrdStatus.CANCELED, session);
        }

        void report(Order o, char execType, char ordStatus, SessionID session, double lastQty = 0, double lastPx = 0, int total = -1, bool lastReport = false, string text = null)
        {
            var r = new QuickFix44.ExecutionReport();
            r.setField(new OrderID(o.OrderID));
            if (o.ClOrdID != null) r.setField(new ClOrdID(o.ClOrdID));
            r.setField(new ExecID("E" + ++execIds));
            r.setField(new ExecType(execType));
            r.setField(new OrdStatus(ordStatus));
            if (!string.IsNullOrEmpty(o.Account)) r.setField(new QuickFix.Account(o.Account));
            r.setField(new QuickFix.Symbol(o.Symbol));
            r.setField(new Side(o.Side));
            r.setField(new OrderQty(o.Qty));
            if (o.OrdType != 0) r.setField(new OrdType(o.OrdType));
            if (o.OrdType == OrdType.LIMIT || o.OrdType == OrdType.STOP_LIMIT) r.setField(new QuickFix.Price(o.Price));
            if (o.OrdType == OrdType.STOP_STOP_LOSS || o.OrdType == OrdType.STOP_LIMIT) r.setField(new StopPx(o.StopPx));
            r.setField(new QuickFix.TimeInForce(o.TimeInForce));
            r.setField(new LastShares(lastQty));
            r.setField(new LastPx(lastPx));
            r.setField(new LeavesQty(ordStatus == OrdStatus.NEW || ordStatus == OrdStatus.REPLACED ? o.Qty - o.CumQty : 0));
            r.setField(new CumQty(o.CumQty));
            r.setField(new AvgPx(o.AvgPx));
            r.setField(new TransactTime());
            if (text != null) r.setField(new Text(text));
            if (total >= 0) { r.setField(new TotNumReports(total)); r.setField(new LastRptRequested(lastReport)); }
            Session.sendToTarget(r, session);
        }

        void reject(QuickFix.Message request, char responseTo, SessionID session)
        {
            var r = new QuickFix44.OrderCancelReject();
            r.setField(new OrderID(get(request, OrderID.FIELD, "NONE")));
            r.setField(new ClOrdID(request.getField(ClOrdID.FIELD)));
            r.setField(new OrigClOrdID(get(request, OrigClOrdID.FIELD)));
            r.setField(new OrdStatus(OrdStatus.REJECTED));
            r.setField(new CxlRejResponseTo(responseTo));
            r.setField(new CxlRejReason(1));
            r.setField(new Text("Unknown order"));
            Session.sendToTarget(r, session);
        }
    }
}
