// Stand-in for the broker workstation's ActiveX control (AxTWSLib.AxTws) as 009 calls it: a broker in memory, one
// for the process, that every control reaches. It listens on the port in TWS_PORT (else 7496, the workstation's
// default) on this machine, hands out order ids, keeps orders and reports their status: Submitted, then Filled at the
// limit or at the price it holds for the symbol (market orders), Cancelled; it lists open orders and returns history
// bars from TWS/<symbol>.csv beside this assembly (lines "yyyyMMdd[ HH:mm:ss],open,high,low,close,volume", oldest
// first; the last close is the symbol's price). Events run on the caller's thread one at a time, as the control
// raises them on its window's thread; a bad request gets errMsg with its id.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWSLib;

namespace AxTWSLib
{
    public delegate void _DTwsEvents_nextValidIdEventHandler(object sender, _DTwsEvents_nextValidIdEvent e);
    public delegate void _DTwsEvents_orderStatusEventHandler(object sender, _DTwsEvents_orderStatusEvent e);
    public delegate void _DTwsEvents_historicalDataEventHandler(object sender, _DTwsEvents_historicalDataEvent e);
    public delegate void _DTwsEvents_errMsgEventHandler(object sender, _DTwsEvents_errMsgEvent e);

    public class _DTwsEvents_nextValidIdEvent
    {
        public int id;
        public _DTwsEvents_nextValidIdEvent(int id) { this.id = id; }
    }

    /// <summary>
    /// The real control's orderStatus event also carries remaining, permId, parentId,
    /// lastFillPrice, clientId and whyHeld; this stub gives only these four fields.
    /// </summary>
    public class _DTwsEvents_orderStatusEvent
    {
        public int id;
        public string status;
        public int filled;
        public double avgFillPrice;
        public _DTwsEvents_orderStatusEvent(int id, string status, int filled, double avgFillPrice)
        {
            this.id = id; this.status = status; this.filled = filled; this.avgFillPrice = avgFillPrice;
        }
    }

    /// <summary>
    /// The real historicalData event also carries barCount, WAP and hasGaps, which this stub leaves
    /// out.
    /// </summary>
    public class _DTwsEvents_historicalDataEvent
    {
        public int reqId;
        public string date;
        public double open, high, low, close;
        public int volume;
        public _DTwsEvents_historicalDataEvent(int reqId, string date, double open, double high, double low, double close, int volume)
        {
            this.reqId = reqId; this.date = date; this.open = open; this.high = high; this.low = low; this.close = close; this.volume = volume;
        }
    }

    /// <summary>
    /// The real errMsg event also gives errorCode and errorMsg, so here handlers get the id but no
    /// reason.
    /// </summary>
    public class _DTwsEvents_errMsgEvent
    {
        public int id;
        public _DTwsEvents_errMsgEvent(int id) { this.id = id; }
    }

    public class AxTws : Control
    {
        class Placed { public IContract Contract; public IOrder Order; public string Status = "Submitted"; public int Filled; public double Price; }

        // The workstation: its lock (held while events run), its next order id and its orders.
        static readonly object tws = new object();
        static readonly SortedDictionary<int, Placed> orders = new SortedDictionary<int, Placed>();
        static int nextId = 1;
        static readonly string[] orderTypes = { "MKT", "LMT", "STP", "STPLMT" };
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        public event _DTwsEvents_nextValidIdEventHandler nextValidId;
        public event _DTwsEvents_orderStatusEventHandler orderStatus;
        public event _DTwsEvents_historicalDataEventHandler historicalData;
        public event _DTwsEvents_errMsgEventHandler errMsg;
        /// <summary>
        /// Never raised in this stub; the real control raises it when the connection to the
        /// workstation is lost.
        /// </summary>
        public event EventHandler connectionClosed;

        public AxTws()
        {
            Visible = false;
            Size = System.Drawing.Size.Empty;
            TwsConnectionTime = "";
        }

        public string TwsConnectionTime { get; private set; }
        public int serverVersion { get; private set; }
        bool Connected { get { return TwsConnectionTime != ""; } }

        public void connect(string host, int port, int clientId)
        {
            lock (tws)
            {
                string listening = Environment.GetEnvironmentVariable("TWS_PORT");
                if (Connected || (host != "" && host != "127.0.0.1" && host != "localhost")
                    || port != (String.IsNullOrEmpty(listening) ? 7496 : int.Parse(listening)))
                {
                    Error(-1);
                    return;
                }
                // This stub sets a fixed version; the real control reports the version of the
                // workstation it reached.
                serverVersion = 76;
                TwsConnectionTime = DateTime.Now.ToString("yyyyMMdd HH:mm:ss", inv);
            }
        }

        public void disconnect()
        {
            TwsConnectionTime = "";
            serverVersion = 0;
        }

        public void reqAccountUpdates(int subscribe, string acctCode)
        {
            // Only checks the call; the real control then sends account and portfolio updates, and
            // none follow here.
            if (!Connected || String.IsNullOrEmpty(acctCode))
                Error(-1);
        }

        public IContract createContract() { return new Contract(); }

        public IOrder createOrder() { return new Order(); }

        public void reqIds(int numIds)
        {
            lock (tws)
            {
                if (!Connected) Error(-1);
                else if (nextValidId != null) nextValidId(this, new _DTwsEvents_nextValidIdEvent(nextId));
            }
        }

        public void placeOrder(int id, IContract contract, IOrder order)
        {
            lock (tws)
            {
                if (!Connected || id < nextId || contract == null || order == null || String.IsNullOrEmpty(contract.symbol)
                    || order.totalQuantity <= 0 || !new[] { "BUY", "SELL", "SSHORT" }.Contains(order.action) || !orderTypes.Contains(order.orderType))
                {
                    Error(id);
                    return;
                }
                nextId = id + 1;
                Placed placed = orders[id] = new Placed { Contract = contract, Order = order };
                Report(id, placed);
                double price;
                bool held = Held(contract.symbol, out price), buy = order.action == "BUY";
                // Stop and stop-limit orders are accepted but stay Submitted, and auxPrice is
                // never read; the real workstation triggers them at the stop price.
                if (order.orderType == "MKT" && held)
                    Fill(id, placed, price);
                else if (order.orderType == "LMT" && (!held || (buy ? price <= order.lmtPrice : price >= order.lmtPrice)))
                    Fill(id, placed, order.lmtPrice);
            }
        }

        public void cancelOrder(int id)
        {
            lock (tws)
            {
                Placed placed;
                if (!Connected || !orders.TryGetValue(id, out placed) || placed.Status != "Submitted")
                {
                    Error(id);
                    return;
                }
                placed.Status = "Cancelled";
                Report(id, placed);
            }
        }

        /// <summary>
        /// Reports only orderStatus for each open order; the real control also raises an open-order
        /// event for each and then an end marker.
        /// </summary>
        public void reqOpenOrders()
        {
            lock (tws)
            {
                if (!Connected) Error(-1);
                else foreach (KeyValuePair<int, Placed> o in orders.Where(o => o.Value.Status == "Submitted").ToList())
                    Report(o.Key, o.Value);
            }
        }

        // Bars of the file from endDateTime back over the duration ("N S|D|W|M|Y"), merged into bars of barSize
        // ("N secs|min(s)|hour(s)|day(s)|week(s)"), then the "finished" marker; formatDate 1 dates them as the
        // workstation does ("yyyyMMdd" for daily and longer bars, else "yyyyMMdd  HH:mm:ss").
        public void reqHistoricalData(int id, IContract contract, string endDateTime, string durationStr, string barSizeSetting, string whatToShow, int useRTH, int formatDate)
        {
            lock (tws)
            {
                DateTime end, start;
                string[] duration = (durationStr ?? "").Split(' '), size = (barSizeSetting ?? "").Split(' ');
                int count, n;
                long[] seconds = { 1, 60, 3600, 86400, 604800 };
                int unit = size.Length == 2 ? Array.IndexOf(new[] { "sec", "min", "hour", "day", "week" }, size[1].TrimEnd('s')) : -1;
                // Only formatDate 1 is served, and whatToShow and useRTH are never read; the real
                // control also serves formatDate 2 and keeps bars to regular trading hours when
                // useRTH is 1.
                if (!Connected || contract == null || !File.Exists(DataFile(contract.symbol)) || formatDate != 1
                    || !DateTime.TryParseExact(endDateTime, "yyyyMMdd HH:mm:ss", inv, DateTimeStyles.None, out end)
                    || duration.Length != 2 || !int.TryParse(duration[0], out count) || "SDWMY".IndexOf(duration[1]) < 0 || duration[1].Length != 1
                    || unit < 0 || !int.TryParse(size[0], out n) || n <= 0)
                {
                    Error(id);
                    return;
                }
                switch (duration[1])
                {
                    case "S": start = end.AddSeconds(-count); break;
                    case "D": start = end.AddDays(-count); break;
                    case "W": start = end.AddDays(-7 * count); break;
                    case "M": start = end.AddMonths(-count); break;
                    default: start = end.AddYears(-count); break;
                }
                long ticks = n * seconds[unit] * TimeSpan.TicksPerSecond;
                string format = unit >= 3 ? "yyyyMMdd" : "yyyyMMdd  HH:mm:ss";
                foreach (var bar in Bars(contract.symbol).Where(b => b.Time > start && b.Time <= end).GroupBy(b => b.Time.Ticks / ticks))
                {
                    var first = bar.First();
                    if (historicalData != null)
                        historicalData(this, new _DTwsEvents_historicalDataEvent(id, first.Time.ToString(format, inv), first.Open,
                            bar.Max(b => b.High), bar.Min(b => b.Low), bar.Last().Close, (int)bar.Sum(b => b.Volume)));
                }
                if (historicalData != null)
                    historicalData(this, new _DTwsEvents_historicalDataEvent(id, "finished-" + start.ToString("yyyyMMdd  HH:mm:ss", inv)
                        + "-" + end.ToString("yyyyMMdd  HH:mm:ss", inv), -1, -1, -1, -1, -1));
            }
        }

        class Bar { public DateTime Time; public double Open, High, Low, Close, Volume; }

        static string DataFile(string symbol)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(AxTws).Assembly.Location), "TWS", (symbol ?? "") + ".csv");
        }

        static IEnumerable<Bar> Bars(string symbol)
        {
            foreach (string line in File.ReadAllLines(DataFile(symbol)))
            {
                string[] f = line.Split(',');
                if (f.Length < 6) continue;
                yield return new Bar { Time = DateTime.ParseExact(f[0].Trim(), new[] { "yyyyMMdd", "yyyyMMdd HH:mm:ss" }, inv, DateTimeStyles.None),
                    Open = double.Parse(f[1], inv), High = double.Parse(f[2], inv), Low = double.Parse(f[3], inv),
                    Close = double.Parse(f[4], inv), Volume = double.Parse(f[5], inv) };
            }
        }

        // The price held for a symbol: the last close of its data.
        static bool Held(string symbol, out double price)
        {
            Bar last = File.Exists(DataFile(symbol)) ? Bars(symbol).LastOrDefault() : null;
            price = last == null ? 0 : last.Close;
            return last != null;
        }

        void Fill(int id, Placed placed, double price)
        {
            placed.Status = "Filled";
            placed.Filled = placed.Order.totalQuantity;
            placed.Price = price;
            Report(id, placed);
        }

        void Report(int id, Placed placed)
        {
            if (orderStatus != null)
                orderStatus(this, new _DTwsEvents_orderStatusEvent(id, placed.Status, placed.Filled, placed.Price));
        }

        void Error(int id)
        {
            if (errMsg != null)
                errMsg(this, new _DTwsEvents_errMsgEvent(id));
        }
    }
}
