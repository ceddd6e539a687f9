// Example: a quotes manager (048) updates its instruments and the quotes catalogue, prepares the quotes of an
// instrument and reads its bars of a timeframe; then a price history communicator (047) on a session answers a
// request for the last daily bars through its listener. The quotes server is the folder QuotesServer beside the exe.
using System;
using System.IO;
using System.Threading;
using fxcore2;
using Ralvotor.PriceHistoryMgr;
using Ralvotor.QuotesMgr;

namespace QuotesHistoryExample
{
    /// <summary>
    /// A single instance receives the callbacks of every quotes-manager task and of the price
    /// history request, so one event can pace the whole run.
    /// </summary>
    class Program : IUpdateInstrumentsCallback, IUpdateQuotesCatalogCallback, IPrepareQuotesCallback, IReceiveBarQuotesCallback,
        IPriceHistoryCommunicatorListener
    {
        /// <summary>
        /// Every final callback of each task and of the request sets this event. Because it resets
        /// automatically, each WaitOne consumes one signal, and each step waits for the end of its
        /// own task.
        /// </summary>
        readonly AutoResetEvent done = new AutoResetEvent(false);
        /// <summary>
        /// This is set only on completion. It stays null on cancel or failure, and Main then
        /// returns 1.
        /// </summary>
        IPriceHistoryCommunicatorResponse response;

        static int Main(string[] args)
        {
            string instrument = args.Length > 0 ? args[0] : "EUR/USD", timeframe = args.Length > 1 ? args[1] : "H4";
            string server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuotesServer");
            // Both caches live under the temp folder, in the subfolders quotes and history.
            string cache = Path.Combine(Path.GetTempPath(), "QuotesHistoryExample");
            Program p = new Program();

            using (QuotesManager manager = QuotesManagerFactory.create(server, 0, Path.Combine(cache, "quotes")))
            {
                // The instruments must be updated before getInstruments can find the name.
                p.Run(manager, manager.createUpdateInstrumentsTask(p));
                Instrument found = manager.getInstruments().find(instrument);
                if (found == null) { Console.WriteLine("No instrument {0} on the server", instrument); return 1; }
                Console.WriteLine("{0}: {1} digits, quotes from {2} to {3}", found.getName(), found.getPrecision(), found.getOldestQuoteDate(), found.getLatestQuoteDate());
                p.Run(manager, manager.createUpdateQuotesCatalogTask(instrument, "m1", p));
                int amount = 0;
                // Arguments are evaluated left to right. areQuotesPrepared therefore fills amount
                // through ref before amount is read for the second placeholder.
                Console.WriteLine("Quotes: {0}, {1} bytes to load", manager.areQuotesPrepared(instrument, found.getOldestQuoteDate(), found.getLatestQuoteDate(), 0, timeframe, ref amount), amount);
                // Prepares the instrument's whole quote range, from its oldest to its latest date,
                // for the chosen timeframe.
                p.Run(manager, manager.createPrepareQuotesTask(instrument, found.getOldestQuoteDate(), found.getLatestQuoteDate(), 0, timeframe, p));
                // The cached range is read for "m1", whatever timeframe was prepared.
                Console.WriteLine("Cached from {0} to {1}", manager.getOldestQuoteDate(instrument, "m1"), manager.getLatestQuoteDate(instrument, "m1"));
                Console.WriteLine("{0} bars:", timeframe);
                // nextBarQuote prints each bar as it arrives; the completion callback ends the
                // wait.
                p.Run(manager, manager.createReceiveBarQuotesTask(instrument, found.getOldestQuoteDate(), found.getLatestQuoteDate(), 0, timeframe, p));
            }

            O2GSession session = new O2GSession();
            session.login("demo", "demo", server, "Demo");
            using (IPriceHistoryCommunicator communicator = PriceHistoryCommunicatorFactory.createCommunicator(session, Path.Combine(cache, "history")))
            {
                communicator.addListener(p);
                Console.WriteLine("Price history, communicator ready: {0}; the last 3 daily bars:", communicator.isReady());
                // The D1 timeframe comes from the communicator's factory, which returns null for a
                // name it does not know.
                communicator.sendRequest(communicator.createRequest(instrument, communicator.TimeframeFactory.create("D1"), DateTime.Now, DateTime.Now, -3));
                // Waits with no timeout for one of the three listener calls: completed, cancelled
                // or failed.
                p.done.WaitOne();
                // A null response means the request was cancelled or failed.
                if (p.response == null) return 1;
                O2GMarketDataSnapshotResponseReader reader = communicator.createResponseReader(p.response);
                for (int i = 0; i < reader.Count; i++)
                    Console.WriteLine("  {0:yyyy-MM-dd HH:mm} bid {1} {2} {3} {4} ask close {5} volume {6}", reader.getDate(i), reader.getBidOpen(i),
                        reader.getBidHigh(i), reader.getBidLow(i), reader.getBidClose(i), reader.getAskClose(i), reader.getVolume(i));
            }
            return 0;
        }

        /// <summary>
        /// Blocks until one signal arrives, so the task must end in a callback that sets done.
        /// </summary>
        void Run(QuotesManager manager, Task task)
        {
            manager.executeTask(task);
            done.WaitOne();
        }

        public void onTaskFailed(UpdateInstrumentsTask task, QuotesManagerError error) { Console.WriteLine("Instruments: {0}", error.Message); done.Set(); }
        public void onTaskCompleted(UpdateInstrumentsTask task) { done.Set(); }
        public void onTaskCanceled(UpdateInstrumentsTask task) { done.Set(); }
        public void onTaskFailed(UpdateQuotesCatalogTask task, QuotesManagerError error) { Console.WriteLine("Catalogue: {0}", error.Message); done.Set(); }
        public void onTaskCompleted(UpdateQuotesCatalogTask task) { done.Set(); }
        public void onTaskCanceled(UpdateQuotesCatalogTask task) { done.Set(); }
        /// <summary>
        /// Progress only. A prepare error is printed here, and done is not set until completion or
        /// cancel.
        /// </summary>
        public void update(PrepareQuotesTask task, QuotesManagerError error) { Console.WriteLine("  a year of {0} prepared{1}", task.getTotalSubtasks(), error == null ? "" : ": " + error.Message); }
        public void onTaskCompleted(PrepareQuotesTask task) { done.Set(); }
        public void onTaskCanceled(PrepareQuotesTask task) { done.Set(); }
        public void nextBarQuote(ReceiveBarQuotesTask task, DateTime date, double bidOpen, double bidHigh, double bidLow, double bidClose,
            double bidVolume, double askOpen, double askHigh, double askLow, double askClose, double askVolume)
        {
            // Of the ask side, only the close is printed. The volume shown is the bid volume.
            Console.WriteLine("  {0:yyyy-MM-dd HH:mm} bid {1} {2} {3} {4} ask close {5} volume {6}", date, bidOpen, bidHigh, bidLow, bidClose, askClose, bidVolume);
        }
        public void onTaskCompleted(ReceiveBarQuotesTask task, DateTime lastMinute, double lastMinuteVolume) { Console.WriteLine("  last minute {0}", lastMinute); done.Set(); }
        public void onTaskCanceled(ReceiveBarQuotesTask task) { done.Set(); }
        public void onTaskFailed(ReceiveBarQuotesTask task, QuotesManagerError error) { Console.WriteLine("Bars: {0}", error.Message); done.Set(); }
        /// <summary>
        /// The response is stored before the event is set, so Main sees it once its wait returns.
        /// </summary>
        public void onRequestCompleted(IPriceHistoryCommunicatorRequest request, IPriceHistoryCommunicatorResponse response) { this.response = response; done.Set(); }
        public void onRequestCancelled(IPriceHistoryCommunicatorRequest request) { done.Set(); }
        public void onRequestFailed(IPriceHistoryCommunicatorRequest request, PriceHistoryError error) { Console.WriteLine("Request: {0}", error.Message); done.Set(); }
    }
}
