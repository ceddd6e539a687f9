// Stand-in for the Trading Technologies FIX 4.2 counterparty the TT module (014) talks to: an acceptor on the
// QuickFix stand-in that acknowledges orders, fills market orders at once (at the last limit price seen for the
// symbol), keeps the others working, replaces and cancels them, and answers an account's order status request
// with an ExecutionReport per working order, each carrying their count in tag 16728 (0 in a single report when
// there are none). Run: mono TTAcceptor.exe [settings file, default ttacceptor.ini beside it].
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuickFix;

namespace TTAcceptor
{
    public class Exchange : MessageCracker, Application
    {
        const int TotalNumOrders = 16728;

        class Order
        {
            public string OrderID, ClOrdID, Account, Symbol, SecurityType, MaturityMonthYear, SecurityExchange;
            public char Side, OrdType, TimeInForce = QuickFix.TimeInForce.DAY;
            public double Qty, Price, StopPx;
        }

        readonly SocketAcceptor acceptor;
        readonly List<Order> working = new List<Order>();
        readonly Dictionary<string, double> lastPrice = new Dictionary<string, double>();
        int orderIds, execIds;

        public Exchange(string settingsFile)
        {
            var settings = new SessionSettings(settingsFile);
            acceptor = new SocketAcceptor(this, new FileStoreFactory(settings), settings, new ScreenLogFactory(settings), new DefaultMessageFactory());
        }

        public void Start() { acceptor.start(); }

        public void Stop() { acceptor.stop(); }

        public static void Main(string[] args)
        {
            var exchange = new Exchange(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ttacceptor.ini"));
            exchange.Start();
            Console.WriteLine("TT acceptor running; Enter stops it.");
            Console.ReadLine();
            exchange.Stop();
        }

        public void onCreate(SessionID sessionID) { }
        public void onLogon(SessionID sessionID) { }
        public void onLogout(SessionID sessionID) { }
        public void toAdmin(QuickFix.Message message, SessionID sessionID) { }
        public void toApp(QuickFix.Message message, SessionID sessionID) { }
        public void fromAdmin(QuickFix.Message message, SessionID sessionID) { }
        public void fromApp(QuickFix.Message message, SessionID sessionID) { crack(message, sessionID); }

        static string get(QuickFix.Message m, int tag, string otherwise = null) { return m.isSetField(tag) ? m.getField(tag) : otherwise; }
        static double number(QuickFix.Message m, int tag) { return m.isSetField(tag) ? double.Parse(m.getField(tag), System.Globalization.CultureInfo.InvariantCulture) : 0; }

        public override void onMessage(QuickFix42.NewOrderSingle message, SessionID session)
        {
            var o = new Order
            {
                OrderID = "TT" + ++orderIds, ClOrdID = message.getField(ClOrdID.FIELD), Account = get(message, Account.FIELD, ""),
                Symbol = message.getField(Symbol.FIELD), SecurityType = get(message, QuickFix.SecurityType.FIELD, ""),
                MaturityMonthYear = get(message, MaturityMonthYear.FIELD, ""), SecurityExchange = get(message, SecurityExchange.FIELD, ""),
                Side = message.getField(Side.FIELD)[0], OrdType = message.getField(OrdType.FIELD)[0], Qty = number(message, OrderQty.FIELD),
                Price = number(message, Price.FIELD), StopPx = number(message, StopPx.FIELD)
            };
            if (message.isSetField(QuickFix.TimeInForce.FIELD)) o.TimeInForce = message.getField(QuickFix.TimeInForce.FIELD)[0];
            if (o.OrdType == OrdType.LIMIT || o.OrdType == OrdType.STOP_LIMIT) lastPrice[o.Symbol] = o.Price;
            report(o, ExecType.NEW, OrdStatus.NEW, session);
            // Limit, stop and other non-market orders stay in the working list for good in this
            // stub, unlike a live exchange, where they can trade once the market reaches them.
            // Only a cancel removes them.
            if (o.OrdType != OrdType.MARKET) { working.Add(o); return; }
            double px;
            lastPrice.TryGetValue(o.Symbol, out px);
            // A market order fills in full at once, at the last limit or stop-limit price seen for
            // its symbol, or at 0 if there was none. A real venue would instead fill it against
            // resting orders at market prices.
            report(o, ExecType.FILL, OrdStatus.FILLED, session, o.Qty, px);
        }

        Order find(QuickFix.Message message)
        {
            string orig = get(message, OrigClOrdID.FIELD), id = get(message, OrderID.FIELD);
            return working.FirstOrDefault(o => o.ClOrdID == orig || o.OrderID == id);
        }

        public override void onMessage(QuickFix42.OrderCancelReplaceRequest message, SessionID session)
        {
            var o = find(message);
            if (o == null) { reject(message, '2', session); return; }
            o.ClOrdID = message.getField(ClOrdID.FIELD);
            o.Qty = number(message, OrderQty.FIELD);
            o.OrdType = message.getField(OrdType.FIELD)[0];
            o.Price = number(message, Price.FIELD);
            o.StopPx = number(message, StopPx.FIELD);
            if (message.isSetField(QuickFix.TimeInForce.FIELD)) o.TimeInForce = message.getField(QuickFix.TimeInForce.FIELD)[0];
            report(o, ExecType.REPLACE, OrdStatus.REPLACED, session);
        }

        public override void onMessage(QuickFix42.OrderCancelRequest message, SessionID session)
        {
            var o = find(message);
            if (o == null) { reject(message, '1', session); return; }
            working.Remove(o);
            o.ClOrdID = message.getField(ClOrdID.FIELD);
            report(o, ExecType.CANCELED, OrdStatus.CANCELED, session);
        }

        public override void onMessage(QuickFix42.OrderStatusRequest message, SessionID session)
        {
            string account = get(message, Account.FIELD);
            var orders = working.Where(o => account == null || o.Account == account).ToList();
            foreach (var o in orders)
                report(o, OrdStatus.NEW, OrdStatus.NEW, session, 0, 0, orders.Count);
            if (orders.Count == 0)
                report(new Order { OrderID = "NONE", Symbol = "NA", Side = Side.BUY }, OrdStatus.NEW, OrdStatus.NEW, session, 0, 0, 0);
        }

        void report(Order o, char execType, char ordStatus, SessionID session, double lastQty = 0, double lastPx = 0, int total = -1)
        {
            var r = new QuickFix42.ExecutionReport();
            r.set(new OrderID(o.OrderID));
            if (o.ClOrdID != null) r.set(new ClOrdID(o.ClOrdID));
            r.set(new ExecID("E" + ++execIds));
            r.set(new ExecTransType(total >= 0 ? ExecTransType.STATUS : ExecTransType.NEW));
            r.set(new ExecType(execType));
            r.set(new OrdStatus(ordStatus));
            if (!string.IsNullOrEmpty(o.Account)) r.set(new Account(o.Account));
            r.set(new Symbol(o.Symbol));
            if (!string.IsNullOrEmpty(o.SecurityType)) r.set(new QuickFix.SecurityType(o.SecurityType));
            if (!string.IsNullOrEmpty(o.MaturityMonthYear)) r.set(new MaturityMonthYear(o.MaturityMonthYear));
            if (!string.IsNullOrEmpty(o.SecurityExchange)) r.set(new SecurityExchange(o.SecurityExchange));
            r.set(new Side(o.Side));
            r.set(new OrderQty(o.Qty));
            if (o.OrdType != 0) r.set(new OrdType(o.OrdType));
            if (o.OrdType == OrdType.LIMIT || o.OrdType == OrdType.STOP_LIMIT) r.set(new Price(o.Price));
            if (o.OrdType == OrdType.STOP_STOP_LOSS || o.OrdType == OrdType.STOP_LIMIT) r.set(new StopPx(o.StopPx));
            r.set(new QuickFix.TimeInForce(o.TimeInForce));
            r.set(new LastShares(lastQty));
            r.set(new LastPx(lastPx));
            r.set(new LeavesQty(ordStatus == OrdStatus.FILLED || ordStatus == OrdStatus.CANCELED ? 0 : o.Qty - lastQty));
            r.set(new CumQty(lastQty));
            r.set(new AvgPx(lastPx));
            r.set(new TransactTime());
            if (total >= 0) r.setField(TotalNumOrders, total.ToString());
            Session.sendToTarget(r, session);
        }

        void reject(QuickFix.Message request, char responseTo, SessionID session)
        {
            var r = new QuickFix42.OrderCancelReject();
            r.set(new OrderID(get(request, OrderID.FIELD, "NONE")));
            r.set(new ClOrdID(request.getField(ClOrdID.FIELD)));
            r.set(new OrigClOrdID(get(request, OrigClOrdID.FIELD, "")));
            r.set(new OrdStatus(OrdStatus.REJECTED));
            r.setField(434, responseTo.ToString());
            r.set(new Text("Unknown order"));
            Session.sendToTarget(r, session);
        }
    }
}
