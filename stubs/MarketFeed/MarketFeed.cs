// Stand-in for the market-data feed server and the broker's web service (webservice.marketfeed.example/WsFeed/Feed.asmx)
// that 016's FeedPluginTest asks, on loopback: the web service answers as its proxy (the host's .config sets it) and
// names the feed, a TCP server speaking the feed's line protocol, as its server. Data from an XML file; trades given
// on standard input ("SYMBOL price quantity buyer seller") go to the sessions subscribed to the symbol.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MarketFeed
{
    public static class FeedServer
    {
        const string Service = "webservice.marketfeed.example/WsFeed/Feed.asmx/";
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        static readonly object sync = new object();
        static readonly List<Session> sessions = new List<Session>();
        static DataSet data;
        static int feedPort;

        class Session
        {
            public StreamWriter Out;
            public string Login;
            public readonly HashSet<string> Quotes = new HashSet<string>(), Books = new HashSet<string>();
        }

        // MarketFeedServer.exe [port] [data file]
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8643;
            string file = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MarketFeed", "feed.xml"));
            data = new DataSet();
            data.ReadXml(file);

            TcpListener feed = new TcpListener(IPAddress.Loopback, 0);
            feed.Start();
            feedPort = ((IPEndPoint)feed.LocalEndpoint).Port;
            Start(() => { while (true) { TcpClient client = feed.AcceptTcpClient(); Start(() => Serve(client)); } });
            Start(ReadTrades);

            HttpListener web = new HttpListener();
            web.Prefixes.Add("http://+:" + port + "/");
            web.Start();
            Console.WriteLine("Listening on http://localhost:{0}/ (feed on 127.0.0.1:{1}), data from {2}", port, feedPort, file);
            while (true)
                Answer(web.GetContext());
        }

        static void Start(ThreadStart work) { new Thread(work) { IsBackground = true }.Start(); }

        // The web service: the methods the plug-in calls, by HTTP GET, each a DataSet (with its schema) or a string.
        static void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string page = context.Request.Url.Host + context.Request.Url.AbsolutePath;
                NameValueCollection q = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
                foreach (string pair in context.Request.Url.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                    q[Uri.UnescapeDataString(pair.Split('=')[0])] = Uri.UnescapeDataString(pair.Substring(pair.IndexOf('=') + 1).Replace('+', ' '));
                string answer = null;
                if (IPAddress.IsLoopback(context.Request.RemoteEndPoint.Address) && page.StartsWith(Service, StringComparison.OrdinalIgnoreCase))
                    lock (sync)
                        answer = Method(page.Substring(Service.Length).ToLowerInvariant(), q, Known(q["login"], q["senha"]));
                byte[] body = Encoding.UTF8.GetBytes(answer ?? "Not served here: " + context.Request.Url);
                response.StatusCode = answer == null ? 404 : 200;
                response.ContentType = "text/xml; charset=utf-8";
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                response.StatusCode = 500;
            }
            response.Close();
        }

        static string Method(string method, NameValueCollection q, bool known)
        {
            switch (method)
            {
                case "listacorretoras": return Table("Corretora", r => known);
                case "listaservidores":
                    DataTable servers = new DataTable("Servidor");
                    servers.Columns.Add("ip");
                    servers.Columns.Add("porta");
                    if (known) servers.Rows.Add("127.0.0.1", feedPort);
                    return Xml(servers);
                case "buscaporativo": return Table("Papel", r => known && Same(r["codAtivo"], q["codativo"]));
                case "buscaativoespecifico":
                    return Table("Papel", r => known && (Has(r["codAtivo"], q["nome"]) || Has(r["Ativo"], q["nome"])));
                case "json_lp": return Candles(known, q["codigo"], q["periodo"], Date(q["datainicial"]), DateTime.MaxValue);
                case "json_sid2": return Candles(known, q["codigo"], q["minutos"], Date(q["datainicial"]), Date(q["datafinal"]).AddDays(1));
            }
            return null;
        }

        static bool Known(string login, string senha)
        {
            return Rows("Usuario").Any(r => Same(r["login"], login) && Same(r["senha"], senha));
        }

        static bool Same(object a, string b) { return string.Equals(a.ToString().Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase); }
        static bool Has(object a, string b) { return b != null && a.ToString().IndexOf(b.Trim(), StringComparison.OrdinalIgnoreCase) >= 0; }
        static DateTime Date(string s) { return DateTime.ParseExact(s.Trim(), new[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm" }, Invariant, DateTimeStyles.None); }
        static decimal Number(object o) { return decimal.Parse(o.ToString(), Invariant); }
        static string Text(decimal d) { return d.ToString(Invariant); }

        static IEnumerable<DataRow> Rows(string table)
        {
            return data.Tables.Contains(table) ? data.Tables[table].Rows.Cast<DataRow>() : Enumerable.Empty<DataRow>();
        }

        static IEnumerable<DataRow> Rows(string table, string symbol) { return Rows(table).Where(r => Same(r["codAtivo"], symbol)); }

        static string Table(string name, Func<DataRow, bool> match)
        {
            DataTable table = data.Tables[name].Clone();
            foreach (DataRow row in Rows(name).Where(match))
                table.ImportRow(row);
            return Xml(table);
        }

        static string Xml(DataTable table)
        {
            DataSet set = new DataSet("NewDataSet");
            set.Tables.Add(table);
            StringWriter writer = new StringWriter();
            set.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }

        // Candles as the plug-in reads them: a table whose one value is [[date,open,high,low,close,quantity],...], the date in
        // milliseconds since 1970 (daily) or as a date and time (intraday).
        static string Candles(bool known, string symbol, string period, DateTime from, DateTime to)
        {
            IEnumerable<string> candles = Rows("Candle", symbol)
                .Where(r => known && Same(r["periodo"], period) && Date(r["data"].ToString()) >= from && Date(r["data"].ToString()) < to)
                .Select(r => "[" + (period == "D" ? (Date(r["data"].ToString()) - new DateTime(1970, 1, 1)).TotalMilliseconds.ToString(Invariant)
                                                  : Date(r["data"].ToString()).ToString("yyyy-MM-dd HH:mm:ss", Invariant))
                             + "," + string.Join(",", new[] { "Abe", "Max", "Min", "Fec", "QTot" }.Select(c => Text(Number(r[c])))) + "]");
            DataTable table = new DataTable("Cotacao");
            table.Columns.Add("json");
            table.Rows.Add("[" + string.Join(",", candles) + "]");
            return Xml(table);
        }

        // One feed session: the login line, then subscriptions; every line ends with a newline.
        static void Serve(TcpClient client)
        {
            Session session = new Session();
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    session.Out = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = Environment.NewLine };
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        lock (sync)
                            Command(session, line.Trim());
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
            lock (sync)
                sessions.Remove(session);
        }

        static void Command(Session session, string line)
        {
            string[] f = line.Split(':');
            if (f[0] == "L" && f.Length >= 3)
            {
                if (!Known(f[1], f[2]))
                {
                    session.Out.BaseStream.Close();
                    return;
                }
                // Another session of the same login is told so and no longer served.
                foreach (Session other in sessions.Where(s => Same(s.Login, f[1])).ToList())
                {
                    Send(other, "E:erro:0");
                    sessions.Remove(other);
                }
                session.Login = f[1];
                sessions.Add(session);
                Send(session, "M:Bem-vindo ao servidor, " + session.Login);
                return;
            }
            if (!sessions.Contains(session) || f.Length < 2 && f[0] != "C")
                return;
            string symbol = f[f.Length - 1].Trim().ToUpperInvariant();
            switch (f[0])
            {
                case "S":
                    session.Quotes.Add(symbol);
                    Send(session, Tick(symbol));
                    foreach (DataRow trade in Rows("Negocio", symbol))
                        Send(session, Trade(trade));
                    break;
                case "U":
                    session.Quotes.Remove(symbol);
                    break;
                case "D":
                    if (f.Length == 3 && f[1] == "U")
                        session.Books.Remove(symbol);
                    else if (session.Books.Add(symbol))
                        SendBook(session, symbol);
                    break;
                case "C":
                    session.Quotes.Clear();
                    session.Books.Clear();
                    break;
            }
        }

        static void Send(Session session, string line)
        {
            try { if (line != null) session.Out.WriteLine(line); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }

        // The symbol's tick from the day's trades: last, time, change on the previous close, high, low, open, best
        // bid and ask, trade count, last quantity, average price, book quantities and total quantity.
        static string Tick(string symbol)
        {
            DataRow[] trades = Rows("Negocio", symbol).ToArray();
            DataRow paper = Rows("Papel", symbol).FirstOrDefault();
            if (trades.Length == 0 || paper == null)
                return null;
            decimal[] prices = trades.Select(t => Number(t["preco"])).ToArray();
            decimal[] quantities = trades.Select(t => Number(t["quantidade"])).ToArray();
            decimal last = prices.Last(), previous = Number(paper["FechamentoAnterior"]);
            DataRow[] offers = Rows("Oferta", symbol).ToArray();
            Func<string, IEnumerable<DataRow>> side = s => offers.Where(o => Same(o["sentido"], s));
            decimal bid = side("C").Select(o => Number(o["preco"])).DefaultIfEmpty().Max();
            decimal ask = side("V").Select(o => Number(o["preco"])).DefaultIfEmpty().Min();
            decimal total = quantities.Sum();
            return "T:" + string.Join("\t", symbol, Text(last), trades.Last()["hora"],
                Text(previous == 0 ? 0 : Math.Round((last - previous) * 100 / previous, 2)), Text(prices.Max()), Text(prices.Min()),
                Text(previous), Text(prices[0]), Text(bid), Text(ask), trades.Length, Text(quantities.Last()),
                Text(Math.Round(prices.Zip(quantities, (p, n) => p * n).Sum() / total, 2)),
                Text(side("V").Sum(o => Number(o["quantidade"]))), Text(side("C").Sum(o => Number(o["quantidade"]))), Text(total));
        }

        static string Trade(DataRow t)
        {
            return "N:" + string.Join("\t", t["codAtivo"], t["hora"], Text(Number(t["preco"])), Text(Number(t["quantidade"])),
                Text(Number(t["preco"]) * Number(t["quantidade"])), t["comprador"], t["vendedor"]);
        }

        // The book: the symbol selected, then its offers inserted one by one, best buy first, then best sell.
        static void SendBook(Session session, string symbol)
        {
            Send(session, "D:C:" + symbol);
            IEnumerable<DataRow> offers = Rows("Oferta", symbol);
            foreach (DataRow o in offers.Where(o => Same(o["sentido"], "C")).OrderByDescending(o => Number(o["preco"]))
                                 .Concat(offers.Where(o => Same(o["sentido"], "V")).OrderBy(o => Number(o["preco"]))))
                Send(session, "D:A:" + string.Join(":", o["sentido"], Text(Number(o["preco"])), o["quantidade"], o["corretora"],
                    DateTime.Today.ToString("ddMM", Invariant) + o["hora"], 0));
        }

        // Trades given on standard input, made now: each goes, with the symbol's new tick, to its subscribers.
        static void ReadTrades()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length != 5)
                    continue;
                lock (sync)
                {
                    DataRow trade = data.Tables["Negocio"].Rows.Add();
                    trade["codAtivo"] = f[0].ToUpperInvariant();
                    trade["hora"] = DateTime.Now.ToString("HHmm", Invariant);
                    trade["preco"] = f[1];
                    trade["quantidade"] = f[2];
                    trade["comprador"] = f[3];
                    trade["vendedor"] = f[4];
                    foreach (Session session in sessions.Where(s => s.Quotes.Contains(f[0].ToUpperInvariant())))
                    {
                        Send(session, Trade(trade));
                        Send(session, Tick(f[0].ToUpperInvariant()));
                    }
                }
            }
        }
    }
}
