/*
 * Checks the price history communicator over a quotes server folder built by QuotesServer and an
 * O2GSession logged into it. Run builds a fresh server, session and communicator for each test. It
 * registers one Listener as both the result listener and the status listener, then disposes the
 * communicator after the test body. A request's outcome arrives through listener callbacks. The
 * Listener records each ending under a lock, keyed by request, and counts it on a semaphore, so a
 * test blocks in Wait for the number of requests it expects to end and then reads the outcomes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using fxcore2;
using Ralvotor.PriceHistoryMgr;
using Ralvotor.QuotesMgr;
using Tests.QuotesMgr;
using Xunit;

namespace Tests.PriceHistoryMgr
{
    // 047's communicator on a session of the fxcore2 stand-in, over the quotes server of the 048 tests.
    public class PriceHistoryCommunicatorTests
    {
        /// <summary>
        /// The range covers two full days of server data, which starts four days before From.
        /// </summary>
        static readonly DateTime From = new DateTime(2024, 1, 1), To = new DateTime(2024, 1, 3);

        class Listener : IPriceHistoryCommunicatorListener, IPriceHistoryCommunicatorStatusListener
        {
            /// <summary>
            /// Holds the final outcome of each request, keyed by the request object, and is written
            /// under a lock on itself.
            /// </summary>
            public readonly Dictionary<IPriceHistoryCommunicatorRequest, string> Ends = new Dictionary<IPriceHistoryCommunicatorRequest, string>();
            public readonly List<string> Statuses = new List<string>();
            public IPriceHistoryCommunicatorResponse Response;
            public PriceHistoryError Error;
            /// <summary>
            /// A hook that runs inside onRequestCompleted before the ending is counted, so a test
            /// can act while a request is still finishing.
            /// </summary>
            public Action<IPriceHistoryCommunicatorRequest> Completed = r => { };
            /// <summary>
            /// Released once for each ended request. Wait takes one permit per expected ending,
            /// with a 10-second limit on each.
            /// </summary>
            readonly SemaphoreSlim ended = new SemaphoreSlim(0);

            public void Wait(int requests) { for (int i = 0; i < requests; i++) Assert.True(ended.Wait(10000), "the request ended"); }
            void End(IPriceHistoryCommunicatorRequest request, string how) { lock (Ends) Ends[request] = how; ended.Release(); }
            public void onRequestCompleted(IPriceHistoryCommunicatorRequest request, IPriceHistoryCommunicatorResponse response)
            {
                Response = response;
                // Completed runs before End, so a waiting test cannot see this request as ended
                // until the hook returns.
                Completed(request);
                End(request, "completed");
            }
            public void onRequestCancelled(IPriceHistoryCommunicatorRequest request) { End(request, "cancelled"); }
            public void onRequestFailed(IPriceHistoryCommunicatorRequest request, PriceHistoryError error) { Error = error; End(request, "failed"); }
            /// <summary>
            /// Appends each readiness change as "ready" or "not ready", in the order reported.
            /// </summary>
            public void onCommunicatorStatusChanged(bool ready) { Statuses.Add(ready ? "ready" : "not ready"); }
            /// <summary>
            /// An init failure is recorded by its message, in the same list as the readiness
            /// entries.
            /// </summary>
            public void onCommunicatorInitFailed(PriceHistoryError error) { Statuses.Add(error.Message); }
        }

        // A communicator on a logged-in session, the listener added as both listeners.
        static void Run(Action<IPriceHistoryCommunicator, Listener, O2GSession, string> test)
        {
            // Every run gets its own temporary server and cache folders, so no test sees another
            // test's cache.
            string cache, server = QuotesServer.Create(out cache);
            Listener listener = new Listener();
            O2GSession session = new O2GSession();
            session.login("demo", "demo", server, "Demo");
            // The using block disposes the communicator after the test body, even when an
            // assertion fails.
            using (IPriceHistoryCommunicator communicator = PriceHistoryCommunicatorFactory.createCommunicator(session, cache))
            {
                communicator.addListener(listener);
                communicator.addStatusListener(listener);
                test(communicator, listener, session, server);
            }
        }

        [Fact]
        public void Request_IsAnsweredThroughTheListeners()
        {
            Run((communicator, listener, session, server) =>
            {
                Assert.True(communicator.isReady());
                IPriceHistoryCommunicatorRequest request = communicator.createRequest("EUR/USD", communicator.TimeframeFactory.create("H4"), From, To, 0);
                communicator.sendRequest(request);
                listener.Wait(1);
                Assert.Equal("completed", listener.Ends[request]);
                O2GMarketDataSnapshotResponseReader reader = communicator.createResponseReader(listener.Response);
                // H4 bars from 17:00: 01:00 to 21:00 of 1 and 2 January
                Assert.Equal(12, reader.Count);
                Assert.Equal(new DateTime(2024, 1, 1, 1, 0, 0), reader.getDate(0));
                // The 01:00 bar starts at server row 194 (four days of 48 rows, plus 2), so its
                // bid open is 1.1 + 194/10000 = 1.1194. Its volume of 80 is the 8 half-hourly rows
                // of 10 each.
                Assert.Equal(1.1194, reader.getBidOpen(0), 6);
                Assert.Equal(80, reader.getVolume(0));
                // Answering the request loaded 2024 minute data into the cache, so the manager
                // reports a non-zero size for that year.
                using (QuotesManager manager = communicator.getQuotesManager())
                    Assert.True(manager.getDataSize("EUR/USD", "m1", 2024) > 0);
            });
        }

        [Fact]
        public void CancelRequest_EndsTheRequestCancelled()
        {
            Run((communicator, listener, session, server) =>
            {
                O2GTimeframe h1 = communicator.TimeframeFactory.create("H1");
                IPriceHistoryCommunicatorRequest first = communicator.createRequest("EUR/USD", h1, From, To, 0);
                IPriceHistoryCommunicatorRequest second = communicator.createRequest("EUR/USD", h1, From, To, 0);
                // the second waits behind the first on the quotes manager (once it is sent, as the first ends)
                var sent = new ManualResetEventSlim();
                // Inside the first request's completion, the hook waits until both sends have
                // returned and then cancels the second request.
                listener.Completed = r => { if (r == first) { sent.Wait(); communicator.cancelRequest(second); } };
                communicator.sendRequest(first);
                communicator.sendRequest(second);
                // The hook may proceed only after the second request has been sent, so the cancel
                // cannot come before the second is queued.
                sent.Set();
                listener.Wait(2);
                Assert.Equal("completed", listener.Ends[first]);
                Assert.Equal("cancelled", listener.Ends[second]);
            });
        }

        [Fact]
        public void Request_OfAnUnknownInstrumentFailsWithTheQuotesManagersError()
        {
            Run((communicator, listener, session, server) =>
            {
                // XAU/USD is not in the server's instruments file, so the quotes manager's
                // QuotesNotFound comes back wrapped in a PriceHistoryError.
                IPriceHistoryCommunicatorRequest request = communicator.createRequest("XAU/USD", communicator.TimeframeFactory.create("D1"), From, To, -2);
                communicator.sendRequest(request);
                listener.Wait(1);
                Assert.Equal("failed", listener.Ends[request]);
                Assert.Equal(PriceHistoryError.ErrorCode.QuotesManagerError, listener.Error.Code);
                Assert.Equal(QuotesManagerError.ErrorCode.QuotesNotFound, listener.Error.QuotesManagerError.Code);
            });
        }

        [Fact]
        public void Status_FollowsTheSession()
        {
            Run((communicator, listener, session, server) =>
            {
                Assert.True(communicator.isReady());
                // After logout, isReady turns false right away. sendRequest then throws NotReady
                // instead of reporting the failure through the listener.
                session.logout();
                Assert.False(communicator.isReady());
                IPriceHistoryCommunicatorRequest request = communicator.createRequest("EUR/USD", communicator.TimeframeFactory.create("D1"), From, To, -2);
                PriceHistoryError error = Assert.Throws<PriceHistoryError>(() => communicator.sendRequest(request));
                Assert.Equal(PriceHistoryError.ErrorCode.NotReady, error.Code);
                session.login("demo", "demo", server, "Demo");
                Assert.True(communicator.isReady());
                // Expects exactly three entries: the first ready, the logout and the second login.
                Assert.Equal(new[] { "ready", "not ready", "ready" }, listener.Statuses);
            });
        }
    }
}
