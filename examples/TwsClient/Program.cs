using System;
using System.Windows.Forms;
using Tws;
using Tws.Stub;

namespace TwsClientExample
{
    // Connects a TwsClientEx on a form to a loopback broker stand-in started here, buys 100 of the symbol at the
    // limit given, asks for its daily bars of the last week, and shows each event in the form's list (and on the
    // console) as the wrapper raises it on the form's thread; the window closes once the connection is closed.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string symbol = args.Length > 0 ? args[0] : "IBM";
            double limit = args.Length > 1 ? double.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture) : 100;
            using (Broker broker = new Broker(0))
            using (Form form = new Form { Text = "TwsClientEx on " + symbol, Width = 640, Height = 400 })
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill };
                form.Controls.Add(list);
                Action<string> show = line => { Console.WriteLine(line); list.Items.Add(line); };
                TwsClientEx client = new TwsClientEx(form);
                client.nextValidId += (s, e) =>
                {
                    show("nextValidId " + e.orderId);
                    client.placeOrder(e.orderId, new Contract { symbol = symbol }, new Order { action = "BUY", totalQuantity = 100, orderType = "LMT", lmtPrice = limit });
                    client.reqHistoricalData(1, new Contract { symbol = symbol }, DateTime.Now.ToString("yyyyMMdd HH:mm:ss"), "1 W", "1 day", "TRADES", 1, 1);
                };
                client.orderStatus += (s, e) => show($"orderStatus {e.orderId} {e.status} filled {e.filled} remaining {e.remaining} at {e.avgFillPrice}");
                client.historicalData += (s, e) =>
                {
                    show($"historicalData {e.reqId} {e.date} {e.open} {e.high} {e.low} {e.close} {e.volume}");
                    if (e.date.StartsWith("finished")) client.disconnect();
                };
                client.errMsg += (s, e) => { show($"errMsg {e.id} {e.errorCode} {e.errorMsg}"); if (e.id == 1) client.disconnect(); };
                client.connectionClosed += (s, e) => { show("connectionClosed"); form.Close(); };
                form.Shown += (s, e) => client.connect("", broker.Port, 0);
                Application.Run(form);
            }
        }
    }
}
