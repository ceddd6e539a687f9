/*
 * Turns the IWrapper and IAnyWrapper callbacks of TwsClient into .NET events and, when given an
 * ISynchronizeInvoke, raises them on that object's thread. Each callback builds its EventArgs and
 * hands it to addInvocation. With no invoker, addInvocation calls the handlers at once on the
 * calling thread. With an invoker, it queues a snapshot of the handlers and arguments in a locked
 * shared list, and a Windows Forms timer moves that list to a local one and raises each entry.
 * connect and disconnect start and stop that timer. Exception errors and connectionClosed skip the
 * queue and are marshalled with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tws
{
    /// <summary>
    /// The public events share their names with the IWrapper and IAnyWrapper methods. This compiles
    /// because every callback is an explicit interface implementation, so the methods can only be
    /// reached through an interface-typed reference.
    /// </summary>
    public class TwsClientEx : TwsClient, IWrapper, IAnyWrapper
    {
        /// <summary>
        /// A non-generic base so that queued entries with different EventArgs types can sit in one
        /// List.
        /// </summary>
        abstract class EventInvoker
        {
            public abstract void Invoke(object sender);
        }

        /// <summary>
        /// Binds a delegate to the arguments of one callback so that both can be raised later on
        /// the timer thread.
        /// </summary>
        class EventInvokerImpl<T> : EventInvoker
            where T : EventArgs
        {
            /// <summary>
            /// This holds the delegate as it was when the entry was queued. Handlers added or
            /// removed after that point do not change which handlers this entry calls.
            /// </summary>
            readonly EventHandler<T> _event;
            readonly T _args;

            public EventInvokerImpl(EventHandler<T> @event, T args)
            {
                _event = @event;
                _args = args;
            }

            public override void Invoke(object sender)
            {
                if (_event == null)
                    return;

                // The handlers are called one by one in subscription order. If one throws, the
                // loop stops, and the handlers after it in this entry do not run; the caller's
                // catch reports the exception.
                foreach (EventHandler<T> d in _event.GetInvocationList())
                {
                    d(sender, _args);
                }
            }
        }

        /// <summary>
        /// A reentrancy flag for onTimerTick. It is only read and written on the timer's thread, so
        /// it needs no lock.
        /// </summary>
        bool isInvocatingList;
        /// <summary>
        /// Null when none was passed to the constructor. In that case timer also stays null and
        /// every event fires on the thread of the callback.
        /// </summary>
        readonly ISynchronizeInvoke synchronizeInvoker;
        /// <summary>
        /// This is only created when an invoker exists, so the code can treat a non-null timer as
        /// proof that synchronizeInvoker is non-null.
        /// </summary>
        Timer timer;
        /// <summary>
        /// The producer side, where callbacks from any thread add entries. Every access goes
        /// through lock on this list.
        /// </summary>
        readonly List<EventInvoker> invocationListShared = new List<EventInvoker>();
        /// <summary>
        /// A scratch list that only the timer thread uses. The shared list is copied into it so the
        /// lock is released before any handler runs.
        /// </summary>
        readonly List<EventInvoker> invocationList = new List<EventInvoker>();

        public TwsClientEx(ISynchronizeInvoke synchronizeInvoker) : base(null)
        {
            // Returning here leaves both timer and synchronizeInvoker unset, which selects the
            // direct-call path in addInvocation.
            if (synchronizeInvoker == null)
                return;

            this.synchronizeInvoker = synchronizeInvoker;

            // A Windows Forms timer must be created on the UI thread. Invoke is synchronous, so
            // timer is already assigned when the constructor returns.
            if (this.synchronizeInvoker.InvokeRequired)
            {
                this.synchronizeInvoker.Invoke(new Action(createTimer), null);
            }
            else
            {
                createTimer();
            }
        }

        public override void connect(string host, int port, int clientId)
        {
            // BeginInvoke does not wait, so base.connect can run before the timer starts.
            // Callbacks that arrive in that gap are queued and raised on a later tick.
            if (timer != null)
            {
                if (synchronizeInvoker.InvokeRequired)
                {
                    synchronizeInvoker.BeginInvoke(new Action(startTimer), null);
                }
                else
                {
                    startTimer();
                }
            }

            base.connect(host, port, clientId);
        }

        public override void disconnect()
        {
            // Stopping is also posted asynchronously. Entries still in invocationListShared stay
            // there and are only raised if the timer is started again.
            if (timer != null)
            {
                if (synchronizeInvoker.InvokeRequired)
                {
                    synchronizeInvoker.BeginInvoke(new Action(stopTimer), null);
                }
                else
                {
                    stopTimer();
                }
            }

            base.disconnect();
        }

        /// <summary>
        /// Runs on the timer's thread. The Tick handler is attached here, not at creation, so ticks
        /// do nothing before connect.
        /// </summary>
        private void startTimer()
        {
            if (timer == null)
                return;

            timer.Tick += onTimerTick;
            timer.Start();
        }

        private void stopTimer()
        {
            if (timer == null)
                return;

            timer.Tick -= onTimerTick;
            timer.Stop();
        }

        /// <summary>
        /// An interval of 25 ms gives at most about 40 drains per second. A queued event therefore
        /// waits up to about one interval, plus any delay in the UI message queue.
        /// </summary>
        private void createTimer()
        {
            timer = new Timer { Interval = 25 };
        }

        private void onTimerTick(object sender, EventArgs e)
        {
            // A handler that pumps messages, for example through a modal dialog, can let another
            // Tick run inside this one. Returning here stops a nested drain from clearing
            // invocationList while the outer loop is still walking it.
            if (isInvocatingList)
                return;

            isInvocatingList = true;

            try
            {
                invokePendingEvents();
            }
            finally
            {
                isInvocatingList = false;
            }
        }

        private void invokePendingEvents()
        {
            // This clears entries left over from the previous drain, which were never removed
            // after they ran.
            invocationList.Clear();

            // The lock covers only the copy and the clear. A callback thread can add new entries
            // while handlers run, and those entries go to the next tick.
            lock (invocationListShared)
            {
                if (invocationListShared.Count > 0)
                {
                    invocationList.AddRange(invocationListShared);
                    invocationListShared.Clear();
                }
            }

            // A for loop with an index, not foreach. An entry that throws is caught on its own and
            // reported through error(Exception), and the loop moves on to the next entry.
            for (int i = 0; i < invocationList.Count; i++)
            {
                try
                {
                    EventInvoker invoker = invocationList[i];
                    invoker.Invoke(this);
                }
                catch (Exception e)
                {
                    ((IAnyWrapper)this).error(e);
                }
            }
        }

        /// <summary>
        /// An event with no subscribers is dropped at this point, so handlers attached later never
        /// see earlier data. Without a timer, the handlers run inline and any exception goes to
        /// error(Exception).
        /// </summary>
        private void addInvocation<T>(EventHandler<T> ev, T args)
            where T : EventArgs
        {
            if (ev == null)
                return;

            if (timer == null)
            {
                try
                {
                    ev(this, args);
                }
                catch (Exception e)
                {
                    ((IAnyWrapper)this).error(e);
                }

                return;
            }

            // Events are queued in the order the callbacks arrive and are raised in that order on
            // the timer thread.
            lock (invocationListShared)
            {
                invocationListShared.Add(new EventInvokerImpl<T>(ev, args));
            }
        }

                /// <summary>
                /// Every IWrapper callback below follows the same pattern. It wraps its parameters
                /// in the matching EventArgs and passes the event's current delegate to
                /// addInvocation.
                /// </summary>
                public event EventHandler<tickPriceEventArgs> tickPrice;
        void IWrapper.tickPrice(int tickerId, int field, double price, int canAutoExecute)
        {
            addInvocation(tickPrice, new tickPriceEventArgs(tickerId, field, price, canAutoExecute));
        }

        public event EventHandler<tickSizeEventArgs> tickSize;
        void IWrapper.tickSize(int tickerId, int field, int size)
        {
            addInvocation(tickSize, new tickSizeEventArgs(tickerId, field, size));
        }

        public event EventHandler<tickOptionComputationEventArgs> tickOptionComputation;
        void IWrapper.tickOptionComputation(int tickerId, int field, double impliedVol, double delta, double optPrice, double pvDividend, double gamma, double vega, double theta, double undPrice)
        {
            addInvocation(tickOptionComputation, new tickOptionComputationEventArgs(tickerId, field, impliedVol, delta, optPrice, pvDividend, gamma, vega, theta, undPrice));
        }

        public event EventHandler<tickGenericEventArgs> tickGeneric;
        void IWrapper.tickGeneric(int tickerId, int tickType, double value)
        {
            addInvocation(tickGeneric, new tickGenericEventArgs(tickerId, tickType, value));
        }

        public event EventHandler<tickStringEventArgs> tickString;
        void IWrapper.tickString(int tickerId, int tickType, string value)
        {
            addInvocation(tickString, new tickStringEventArgs(tickerId, tickType, value));
        }

        public event EventHandler<tickEFPEventArgs> tickEFP;
        void IWrapper.tickEFP(int tickerId, int tickType, double basisPoints, string formattedBasisPoints, double impliedFuture, int holdDays, string futureExpiry, double dividendImpact, double dividendsToExpiry)
        {
            addInvocation(tickEFP, new tickEFPEventArgs(tickerId, tickType, basisPoints, formattedBasisPoints, impliedFuture, holdDays, futureExpiry, dividendImpact, dividendsToExpiry));
        }

        public event EventHandler<orderStatusEventArgs> orderStatus;
        void IWrapper.orderStatus(int orderId, string status, int filled, int remaining, double avgFillPrice, int permId, int parentId, double lastFillPrice, int clientId, string whyHeld)
        {
            addInvocation(orderStatus, new orderStatusEventArgs(orderId, status, filled, remaining, avgFillPrice, permId, parentId, lastFillPrice, clientId, whyHeld));
        }

        public event EventHandler<openOrderEventArgs> openOrder;
        void IWrapper.openOrder(int orderId, Contract contract, Order order, OrderState orderState)
        {
            addInvocation(openOrder, new openOrderEventArgs(orderId, contract, order, orderState));
        }

        public event EventHandler<openOrderEndEventArgs> openOrderEnd;
        void IWrapper.openOrderEnd()
        {
            addInvocation(openOrderEnd, new openOrderEndEventArgs());
        }

        public event EventHandler<updateAccountValueEventArgs> updateAccountValue;
        void IWrapper.updateAccountValue(string key, string value, string currency, string accountName)
        {
            addInvocation(updateAccountValue, new updateAccountValueEventArgs(key, value, currency, accountName));
        }

        public event EventHandler<updatePortfolioEventArgs> updatePortfolio;
        void IWrapper.updatePortfolio(Contract contract, int position, double marketPrice, double marketValue, double averageCost, double unrealizedPNL, double realizedPNL, string accountName)
        {
            addInvocation(updatePortfolio, new updatePortfolioEventArgs(contract, position, marketPrice, marketValue, averageCost, unrealizedPNL, realizedPNL, accountName));
        }

        public event EventHandler<updateAccountTimeEventArgs> updateAccountTime;
        void IWrapper.updateAccountTime(string timeStamp)
        {
            addInvocation(updateAccountTime, new updateAccountTimeEventArgs(timeStamp));
        }

        public event EventHandler<accountDownloadEndEventArgs> accountDownloadEnd;
        void IWrapper.accountDownloadEnd(string accountName)
        {
            addInvocation(accountDownloadEnd, new accountDownloadEndEventArgs(accountName));
        }

        public event EventHandler<nextValidIdEventArgs> nextValidId;
        void IWrapper.nextValidId(int orderId)
        {
            addInvocation(nextValidId, new nextValidIdEventArgs(orderId));
        }

        public event EventHandler<contractDetailsEventArgs> contractDetails;
        void IWrapper.contractDetails(int reqId, ContractDetails contractDetails)
        {
            // The parameter named contractDetails hides the event, so this.contractDetails is
            // needed to refer to the event.
            addInvocation(this.contractDetails, new contractDetailsEventArgs(reqId, contractDetails));
        }

        public event EventHandler<bondContractDetailsEventArgs> bondContractDetails;
        void IWrapper.bondContractDetails(int reqId, ContractDetails contractDetails)
        {
            addInvocation(this.bondContractDetails, new bondContractDetailsEventArgs(reqId, contractDetails));
        }

        public event EventHandler<contractDetailsEndEventArgs> contractDetailsEnd;
        void IWrapper.contractDetailsEnd(int reqId)
        {
            addInvocation(this.contractDetailsEnd, new contractDetailsEndEventArgs(reqId));
        }

        public event EventHandler<execDetailsEventArgs> execDetails;
        void IWrapper.execDetails(int reqId, Contract contract, Execution execution)
        {
            addInvocation(execDetails, new execDetailsEventArgs(reqId, contract, execution));
        }

        public event EventHandler<execDetailsEndEventArgs> execDetailsEnd;
        void IWrapper.execDetailsEnd(int reqId)
        {
            addInvocation(execDetailsEnd, new execDetailsEndEventArgs(reqId));
        }

        public event EventHandler<updateMktDepthEventArgs> updateMktDepth;
        void IWrapper.updateMktDepth(int tickerId, int position, int operation, int side, double price, int size)
        {
            addInvocation(updateMktDepth, new updateMktDepthEventArgs(tickerId, position, operation, side, price, size));
        }

        public event EventHandler<updateMktDepthL2EventArgs> updateMktDepthL2;
        void IWrapper.updateMktDepthL2(int tickerId, int position, string marketMaker, int operation, int side, double price, int size)
        {
            addInvocation(updateMktDepthL2, new updateMktDepthL2EventArgs(tickerId, position, marketMaker, operation, side, price, size));
        }

        public event EventHandler<updateNewsBulletinEventArgs> updateNewsBulletin;
        void IWrapper.updateNewsBulletin(int msgId, int msgType, string message, string origExchange)
        {
            addInvocation(updateNewsBulletin, new updateNewsBulletinEventArgs(msgId, msgType, message, origExchange));
        }

        public event EventHandler<managedAccountsEventArgs> managedAccounts;
        void IWrapper.managedAccounts(string accountsList)
        {
            addInvocation(managedAccounts, new managedAccountsEventArgs(accountsList));
        }

        public event EventHandler<receiveFAEventArgs> receiveFA;
        void IWrapper.receiveFA(int faDataType, string xml)
        {
            addInvocation(receiveFA, new receiveFAEventArgs(faDataType, xml));
        }

        public event EventHandler<historicalDataEventArgs> historicalData;
        void IWrapper.historicalData(int reqId, string date, double open, double high, double low, double close, int volume, int count, double WAP, bool hasGaps)
        {
            addInvocation(historicalData, new historicalDataEventArgs(reqId, date, open, high, low, close, volume, count, WAP, hasGaps));
        }

        public event EventHandler<scannerParametersEventArgs> scannerParameters;
        void IWrapper.scannerParameters(string xml)
        {
            addInvocation(scannerParameters, new scannerParametersEventArgs(xml));
        }

        public event EventHandler<scannerDataEventArgs> scannerData;
        void IWrapper.scannerData(int reqId, int rank, ContractDetails contractDetails, string distance, string benchmark, string projection, string legsStr)
        {
            addInvocation(scannerData, new scannerDataEventArgs(reqId, rank, contractDetails, distance, benchmark, projection, legsStr));
        }

        public event EventHandler<scannerDataEndEventArgs> scannerDataEnd;
        void IWrapper.scannerDataEnd(int reqId)
        {
            addInvocation(scannerDataEnd, new scannerDataEndEventArgs(reqId));
        }

        public event EventHandler<realtimeBarEventArgs> realtimeBar;
        void IWrapper.realtimeBar(int reqId, long time, double open, double high, double low, double close, long volume, double wap, int count)
        {
            addInvocation(realtimeBar, new realtimeBarEventArgs(reqId, time, open, high, low, close, volume, wap, count));
        }

        public event EventHandler<currentTimeEventArgs> currentTime;
        void IWrapper.currentTime(long time)
        {
            addInvocation(currentTime, new currentTimeEventArgs(time));
        }

        public event EventHandler<fundamentalDataEventArgs> fundamentalData;
        void IWrapper.fundamentalData(int reqId, string data)
        {
            addInvocation(fundamentalData, new fundamentalDataEventArgs(reqId, data));
        }

        public event EventHandler<deltaNeutralValidationEventArgs> deltaNeutralValidation;
        void IWrapper.deltaNeutralValidation(int reqId, UnderComp underComp)
        {
            addInvocation(deltaNeutralValidation, new deltaNeutralValidationEventArgs(reqId, underComp));
        }

        public event EventHandler<tickSnapshotEndEventArgs> tickSnapshotEnd;
        void IWrapper.tickSnapshotEnd(int reqId)
        {
            addInvocation(tickSnapshotEnd, new tickSnapshotEndEventArgs(reqId));
        }

        public event EventHandler<marketDataTypeEventArgs> marketDataType;
        void IWrapper.marketDataType(int reqId, int marketDataType)
        {
            // The int parameter marketDataType hides the event of the same name, so the event is
            // reached through this.
            addInvocation(this.marketDataType, new marketDataTypeEventArgs(reqId, marketDataType));
        }

        public event EventHandler<commissionReportEventArgs> commissionReport;
        void IWrapper.commissionReport(CommissionReport commissionReport)
        {
            // As with contractDetails, the parameter name matches the event name, so this. selects
            // the event.
            addInvocation(this.commissionReport, new commissionReportEventArgs(commissionReport));
        }

                public event EventHandler<errMsgEventArgs> errMsg;
        /// <summary>
        /// This handler skips the queue. It posts straight to the invoker with BeginInvoke, or
        /// raises the event inline when the caller is already on the right thread or there is no
        /// invoker. That includes the exceptions caught from handlers during invokePendingEvents.
        /// </summary>
        void IAnyWrapper.error(Exception e)
        {
            // For example, an InvalidOperationException with Message "x" gives "Exception:
            // System.InvalidOperationException. Message: x. Stack Trace: " followed by the trace.
            var msg = string.Format("Exception: {0}. Message: {1}. Stack Trace: {2}", e.GetType().FullName, e.Message, e.StackTrace);

            if (synchronizeInvoker != null && synchronizeInvoker.InvokeRequired)
            {
                synchronizeInvoker.BeginInvoke(new Action<string, Exception>(fireErrMsg), new object[] { msg, e });
            }
            else
            {
                fireErrMsg(msg, e);
            }
        }

        /// <summary>
        /// Raises errMsg with id 0 and error code -1, which sets exception reports apart from
        /// queued server errors. Those carry their own codes and a null exception.
        /// </summary>
        private void fireErrMsg(string msg, Exception ex)
        {
            // The delegate is copied to a local first. An unsubscribe from another thread between
            // the null check and the call then cannot leave a null delegate to invoke.
            var listener = errMsg;
            if (listener != null)
                listener(this, new errMsgEventArgs(0, -1, msg, ex));
        }

        void IAnyWrapper.error(String str)
        {
            ((IAnyWrapper)this).error(0, 0, str);
        }

        void IAnyWrapper.error(int id, int errorCode, String errorMsg)
        {
            // Unlike error(Exception), this goes through addInvocation. It is queued in order with
            // the data events, or fired inline when there is no timer.
            addInvocation(errMsg, new errMsgEventArgs(id, errorCode, errorMsg, null));
        }

        public event EventHandler<connectionClosedEventArgs> connectionClosed;
        void IAnyWrapper.connectionClosed()
        {
            connectionClosedHelper();
        }

        /// <summary>
        /// Not queued. This can fire before data events that are still waiting in
        /// invocationListShared.
        /// </summary>
        private void connectionClosedHelper()
        {
            if (synchronizeInvoker != null && synchronizeInvoker.InvokeRequired)
            {
                // The method posts itself back to the invoker's thread. On that thread
                // InvokeRequired is false, so the second call takes the else branch and raises the
                // event.
                synchronizeInvoker.BeginInvoke(new Action(connectionClosedHelper), null);
            }
            else
            {
                var listener = connectionClosed;
                if (listener != null)
                    listener(this, new connectionClosedEventArgs());
            }
        }
    }
}
