/*
 * These tests drive a TwsClientEx hosted on a live Form against a Broker on the loopback port, all
 * inside UiThread.Run. Connected builds the client and routes five of its events into one shared
 * list. It waits for nextValidId, runs the test body, then disconnects and waits for
 * connectionClosed. Each test's body checks only the events after that first one, and some tests
 * seed bars with IBModuleTests.WriteBars beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Tests.JalvaDor;
using Tests.Studio;
using Tws;
using Tws.Stub;
using Xunit;

namespace Tests.TwsSocket
{
    // 049's wrapper as a program joins it: a TwsClientEx on a form, connected to the loopback broker stand-in; each
    // callback of the client's reader thread must come out as the wrapper's event, sent by it, on the form's thread.
    [Collection("Studio")]
    public class TwsClientExTests
    {
        // Connected on the UI thread: the events seen (name, arguments), each checked to run on the form's thread.
        static void Connected(Action<TwsClientEx, List<Tuple<string, EventArgs>>> test)
        {
            UiThread.Run(() =>
            {
                using (Broker broker = new Broker(0))
                using (Form form = new Form())
                {
                    IntPtr handle = form.Handle;     // a form that is up, as the wrapper's synchroniser
                    var seen = new List<Tuple<string, EventArgs>>();
                    Thread ui = Thread.CurrentThread;
                    // The form's handle is created before the client is built, and every handler
                    // is attached before connect, so the first callback cannot be missed.
                    TwsClientEx client = new TwsClientEx(form);
                    // A wrong thread or a wrong sender is appended to the recorded name, so it
                    // shows up as a mismatch in the tests' name assertions. For example, a status
                    // on the reader thread is recorded as "orderStatus off the form's thread".
                    EventHandler<T> on<T>(string name) where T : EventArgs => (s, e) => seen.Add(Tuple.Create(
                        name + (Thread.CurrentThread == ui ? "" : " off the form's thread") + (s == client ? "" : " from another sender"), (EventArgs)e));
                    client.nextValidId += on<nextValidIdEventArgs>("nextValidId");
                    client.orderStatus += on<orderStatusEventArgs>("orderStatus");
                    client.historicalData += on<historicalDataEventArgs>("historicalData");
                    client.errMsg += on<errMsgEventArgs>("errMsg");
                    client.connectionClosed += on<connectionClosedEventArgs>("connectionClosed");
                    // The broker is built with 0 and its chosen Port is read back. Client id 7
                    // comes back later as clientId in the orderStatus events.
                    client.connect("", broker.Port, 7);
                    UiThread.WaitFor(() => seen.Count > 0);
                    Assert.Equal("nextValidId", seen[0].Item1);
                    // Order id 1 from here is the id the order test places its order under.
                    Assert.Equal(1, ((nextValidIdEventArgs)seen[0].Item2).orderId);
                    test(client, seen);
                    client.disconnect();
                    // Disconnecting must end the list with connectionClosed, after every event the
                    // test body waited for.
                    UiThread.WaitFor(() => seen.Last().Item1 == "connectionClosed");
                    Assert.Equal("connectionClosed", seen.Last().Item1);
                }
            });
        }

        [Fact]
        public void ConnectingGivesTheNextValidIdAndDisconnectingClosesTheConnection()
        {
            // Between connecting and the test body only nextValidId arrives, so the list holds
            // exactly that one event.
            Connected((client, seen) => Assert.Single(seen));
        }

        [Fact]
        public void AnOrdersStatusComesAsOrderStatusEvents()
        {
            IBModuleTests.WriteBars("IBM", 5, 118);
            Connected((client, seen) =>
            {
                client.placeOrder(1, new Contract { symbol = "IBM" }, new Order { action = "BUY", totalQuantity = 100, orderType = "LMT", lmtPrice = 120.5 });
                // A count of 3 is nextValidId plus two statuses: Submitted with 0 filled and 100
                // remaining, then Filled with 100 filled at 120.5.
                UiThread.WaitFor(() => seen.Count == 3);
                Assert.Equal(new[] { "orderStatus:1 Submitted 0 100 0 7", "orderStatus:1 Filled 100 0 120.5 7" }, seen.Skip(1).Select(s =>
                {
                    var e = (orderStatusEventArgs)s.Item2;
                    return $"{s.Item1}:{e.orderId} {e.status} {e.filled} {e.remaining} {e.avgFillPrice} {e.clientId}";
                }));
            });
        }

        [Fact]
        public void AHistoryRequestComesAsHistoricalDataBars()
        {
            IBModuleTests.WriteBars("MSFT", 30, 300);
            Connected((client, seen) =>
            {
                client.reqHistoricalData(5, new Contract { symbol = "MSFT" }, DateTime.Now.ToString("yyyyMMdd HH:mm:ss"), "1 W", "1 day", "TRADES", 1, 1);
                // The history ends with a bar whose date starts with "finished", so waiting for it
                // means every bar has arrived.
                UiThread.WaitFor(() => seen.Count > 1 && ((historicalDataEventArgs)seen.Last().Item2).date.StartsWith("finished"));
                var bars = seen.Skip(1).Select(s => { Assert.Equal("historicalData", s.Item1); return (historicalDataEventArgs)s.Item2; }).ToList();
                Assert.Equal(8, bars.Count);    // 7 days back from now, then the "finished" marker
                Assert.All(bars, b => Assert.Equal(5, b.reqId));
                // Index 6 is the last real bar, just before the marker, and is dated today.
                Assert.Equal(new object[] { DateTime.Today.ToString("yyyyMMdd"), 300.0, 302.0, 298.0, 1000 },
                    new object[] { bars[6].date, bars[6].close, bars[6].high, bars[6].low, bars[6].volume });
            });
        }

        [Fact]
        public void ABrokersErrorComesAsErrMsg()
        {
            Connected((client, seen) =>
            {
                client.reqHistoricalData(9, new Contract { symbol = "NO SUCH" }, DateTime.Now.ToString("yyyyMMdd HH:mm:ss"), "1 W", "1 day", "TRADES", 1, 1);
                UiThread.WaitFor(() => seen.Count == 2);
                errMsgEventArgs e = (errMsgEventArgs)seen[1].Item2;
                // The error carries the request id 9 as its id, tying it to the failed request.
                Assert.Equal(new object[] { "errMsg", 9, 162 }, new object[] { seen[1].Item1, e.id, e.errorCode });
                Assert.Contains("NO SUCH", e.errorMsg);
            });
        }
    }
}
