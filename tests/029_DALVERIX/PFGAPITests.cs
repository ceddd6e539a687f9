/*
 * Connects with an access key the check refuses, then tries a market buy and a quote. The
 * LastError and ConnectionStatusChanged handlers record what happens: the refusal, the state
 * change to not connected, and a "Not connected" error for each later call. The last asserts check
 * that the quote comes back empty and that GetLastError returns 1.
 */
using DALVERIX;
using MiroliaControls;
using Xunit;

namespace Tests.DALVERIX
{
    public class PFGAPITests
    {
        [Fact]
        public void ConnectIsRefusedByTheAccessKeyCheckAndQuotesAndOrdersWaitForAConnection()
        {
            PFGAPI api = new PFGAPIServer();
            string errors = "";
            // Starts as connected, so the assert on state shows the status event really set it to
            // not connected.
            var state = teltabexConnectionState.teltabexIsConnected;
            api.LastError += (ref short code, ref string msg) => errors += msg + ";";
            api.ConnectionStatusChanged += (ref teltabexConnectionState s) => state = s;

            string id = "trader", key = "ANY-KEY", acct = "A1", ip = "127.0.0.1", port = "7000";
            api.Connect(ref id, ref key, ref acct, ref ip, ref port);
            string symbol = "IBM", price = "0", stop = "0", qty = "100", none = "";
            var type = teltabexOrderType.teltabexMarket;
            var tif = teltabexTimeInForce.teltabexDay;
            api.NewBuyOrder(ref symbol, ref price, ref stop, ref qty, ref type, ref tif, ref none, ref acct, ref none);
            string quote = api.GetQuote(ref symbol);

            Assert.False(api.CheckAccessKey(ref key));
            Assert.Equal(teltabexConnectionState.teltabexIsNotConnected, state);
            // One error per call in call order: the refused key from Connect, then NewBuyOrder,
            // then GetQuote.
            Assert.Equal("Access key refused;Not connected;Not connected;", errors);
            Assert.Equal("", quote);
            string msg = "";
            Assert.Equal(1, api.GetLastError(ref msg));
        }
    }
}
