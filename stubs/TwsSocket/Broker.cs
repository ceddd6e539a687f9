// Stand-in for the broker's workstation that the socket client (TwsClient.cs) talks to: a loopback TCP listener on the
// port given (0: a free one, see Port), a connection thread each. It hands out order ids from 1 on ("ID|n" on a
// connection's HELLO), takes orders and reports their status, Submitted, then Filled at the limit unless the last close
// it holds for the symbol is beyond it, a market order at that close; and answers history requests from the bars in
// TWS/<symbol>.csv beside this assembly (the TWS stand-in's files: lines "yyyyMMdd[ HH:mm:ss],open,high,low,close,volume",
// oldest first), merged into the bar size asked, then the "finished" bar. A bad request gets "ERR|id|code|text".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tws.Stub
{
    public class Broker : IDisposable
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        readonly TcpListener listener;
        readonly List<TcpClient> clients = new List<TcpClient>();
        int nextId = 1;

        public Broker(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(accept) { IsBackground = true, Name = "Broker" }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Dispose()
        {
            listener.Stop();
            lock (clients)
                clients.ForEach(c => c.Close());
        }

        void accept()
        {
            try
            {
                for (; ; )
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    new Thread(() => serve(client)) { IsBackground = true, Name = "Broker connection" }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void serve(TcpClient client)
        {
            using (client)
            try
            {
                StreamReader reader = new StreamReader(client.GetStream());
                StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
                Action<object[]> send = fields => writer.WriteLine(String.Join("|", fields.Select(f => Convert.ToString(f, inv))));
                int clientId = 0;
                for (string line; (line = reader.ReadLine()) != null; )
                {
                    string[] f = line.Split('|');
                    lock (this)
                    {
                        // A client id already in use is accepted again; the real workstation
                        // refuses it with error 326.
                        if (f[0] == "HELLO" && int.TryParse(f[1], out clientId))
                            send(new object[] { "ID", nextId });
                        else if (f[0] == "ORDER" && f.Length == 7)
                            order(f, clientId, send);
                        else if (f[0] == "HIST" && f.Length == 9)
                            history(f, send);
                        else
                            send(new object[] { "ERR", f.Length > 1 ? f[1] : "-1", 321, "Error validating request" });
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            lock (clients) clients.Remove(client);
        }

        // ORDER|id|symbol|action|quantity|type|limit
        void order(string[] f, int clientId, Action<object[]> send)
        {
            int id, quantity;
            double limit, price;
            if (!int.TryParse(f[1], out id) || id < nextId || String.IsNullOrEmpty(f[2]) || !new[] { "BUY", "SELL" }.Contains(f[3])
                || !int.TryParse(f[4], out quantity) || quantity <= 0 || !new[] { "MKT", "LMT" }.Contains(f[5])
                || !double.TryParse(f[6], NumberStyles.Float, inv, out limit) || (f[5] == "MKT" && !Held(f[2], out price)))
            {
                send(new object[] { "ERR", f[1], 201, "Order rejected" });
                return;
            }
            nextId = id + 1;
            // Each order reports Submitted and then, at once, Filled in full; the real workstation
            // fills as the market trades, can report partial fills and uses other states such as
            // PreSubmitted.
            send(new object[] { "STATUS", id, "Submitted", 0, quantity, 0, clientId });
            bool held = Held(f[2], out price);
            if (f[5] == "MKT")
                send(new object[] { "STATUS", id, "Filled", quantity, 0, price, clientId });
            else if (!held || (f[3] == "BUY" ? price <= limit : price >= limit))
                send(new object[] { "STATUS", id, "Filled", quantity, 0, limit, clientId });
        }

        // HIST|id|symbol|end (yyyyMMdd HH:mm:ss)|duration (N S|D|W|M|Y)|bar size (N secs|mins|hours|days|weeks)|what|rth|format
        void history(string[] f, Action<object[]> send)
        {
            DateTime end, start;
            string[] duration = f[4].Split(' '), size = f[5].Split(' ');
            int count, n;
            long[] seconds = { 1, 60, 3600, 86400, 604800 };
            int unit = size.Length == 2 ? Array.IndexOf(new[] { "sec", "min", "hour", "day", "week" }, size[1].TrimEnd('s')) : -1;
            // The what, rth and format fields are never read, so bars are neither limited to
            // regular trading hours nor dated in epoch seconds for format 2, as the real
            // workstation does.
            if (!File.Exists(DataFile(f[2])) || !DateTime.TryParseExact(f[3], "yyyyMMdd HH:mm:ss", inv, DateTimeStyles.None, out end)
                || duration.Length != 2 || !int.TryParse(duration[0], out count) || duration[1].Length != 1 || "SDWMY".IndexOf(duration[1]) < 0
                || unit < 0 || !int.TryParse(size[0], out n) || n <= 0)
            {
                send(new object[] { "ERR", f[1], 162, "Historical Market Data Service error message:No data for " + f[2] });
                return;
            }
            int back = "SDW".IndexOf(duration[1]);
            start = back >= 0 ? end.AddSeconds(-count * new[] { 1, 86400, 604800 }[back])
                : duration[1] == "M" ? end.AddMonths(-count) : end.AddYears(-count);
            long ticks = n * seconds[unit] * TimeSpan.TicksPerSecond;
            string format = unit >= 3 ? "yyyyMMdd" : "yyyyMMdd  HH:mm:ss";
            foreach (var bar in Bars(f[2]).Where(b => b.Item1 > start && b.Item1 <= end).GroupBy(b => b.Item1.Ticks / ticks))
            {
                double volume = bar.Sum(b => b.Item2[4]);
                send(new object[] { "BAR", f[1], bar.First().Item1.ToString(format, inv), bar.First().Item2[0], bar.Max(b => b.Item2[1]),
                    bar.Min(b => b.Item2[2]), bar.Last().Item2[3], (int)volume, bar.Count(),
                    volume > 0 ? bar.Sum(b => b.Item2[3] * b.Item2[4]) / volume : bar.Last().Item2[3], 0 });
            }
            send(new object[] { "BAR", f[1], "finished-" + start.ToString("yyyyMMdd  HH:mm:ss", inv) + "-" + end.ToString("yyyyMMdd  HH:mm:ss", inv),
                -1, -1, -1, -1, -1, -1, -1, 0 });
        }

        static string DataFile(string symbol)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(Broker).Assembly.Location), "TWS", symbol + ".csv");
        }

        // The bars of a symbol's file: time, then open, high, low, close, volume.
        static IEnumerable<Tuple<DateTime, double[]>> Bars(string symbol)
        {
            return File.ReadAllLines(DataFile(symbol)).Select(l => l.Split(',')).Where(l => l.Length >= 6).Select(l => Tuple.Create(
                DateTime.ParseExact(l[0].Trim(), new[] { "yyyyMMdd", "yyyyMMdd HH:mm:ss" }, inv, DateTimeStyles.None),
                l.Skip(1).Take(5).Select(v => double.Parse(v, inv)).ToArray()));
        }

        // The price held for a symbol: the last close of its data.
        static bool Held(string symbol, out double price)
        {
            var last = File.Exists(DataFile(symbol)) ? Bars(symbol).LastOrDefault() : null;
            price = last == null ? 0 : last.Item2[3];
            return last != null;
        }
    }
}
