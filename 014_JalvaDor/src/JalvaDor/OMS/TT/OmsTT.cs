/*
 * Order management connector that talks to Trading Technologies over FIX through QuickFix. Login
 * builds a QFApplication and a SocketInitiator once, from a settings file beside the executing
 * assembly. It then runs the initiator on a pool thread until a ManualResetEvent is signalled, and
 * Logout signals that event. Order commands and the open-orders query are handed to the
 * QFApplication. Login must run before PlaceOrder, EditOrder, CancelOrder or OrdersCollection,
 * because those use _app, which Login creates.
 */
using System;
using System.Reflection;
using System.IO;
using QuickFix;
using System.Threading;
using System.Collections.Generic;

namespace JalvaDor.OMS.TT
{
    using JalvaDor.OMS.Interface;

    public class OmsTT : OmsBase
    {

        #region DLL ABSTRACT MEMBERS

        public override String Name
        {
            get
            {
                return "Trading Technologies (FIX)";
            }
        }

        /// <summary>
        /// Returns true as soon as the connection work is queued, not when the session logs on;
        /// Status stays Connecting until other code changes it.
        /// </summary>
        public override bool Login(String username, String password, params object[] args)
        {
            this.Status = OmsStatus.Connecting;
            // Only the first call builds the application and stores the username and password on
            // it; later calls reuse both.
            if(_app == null)
            {
                Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                FileInfo fi = new FileInfo(asm.Location);
                // The settings path is settings.ini in the folder of the executing assembly, not
                // the working directory.
                var settings = new SessionSettings(fi.DirectoryName + "\\" + SettingsFileName);

                _app = new QFApplication(this);
                _app.Account = username;
                _app.Password = password;

                var storeFactory = new FileStoreFactory(settings);
                var logFactory = new ScreenLogFactory(settings);

                MessageFactory messageFactory = new DefaultMessageFactory();
              
                _initiator = new SocketInitiator(_app, storeFactory, settings, logFactory, messageFactory);
                
                _eventStopInitiator = new ManualResetEvent(false);
            }
            else
            {
                // Signalling the previous event makes the earlier worker stop its initiator and
                // release the lock, so the worker queued below can start it again.
                _eventStopInitiator.Set();
                _eventStopInitiator = new ManualResetEvent(false);
            }

            // Captured into a local so each worker waits on its own event, even after a later
            // Login replaces _eventStopInitiator.
            var stopInitiator = _eventStopInitiator;
            ThreadPool.QueueUserWorkItem(
                state => 
                {
                    // The lock serialises workers: a new worker blocks until the previous one has
                    // stopped the initiator, so start and stop never overlap.
                    lock (_initiator)
                    {
                        _initiator.start();  
                        stopInitiator.WaitOne();
                        _initiator.stop(true);
                    }
                });
            
            return true;
        }

        /// <summary>
        /// If Login never ran, the event is null and only Status changes; Status is set to
        /// Disconnected without waiting for the initiator to stop.
        /// </summary>
        public override void Logout()
        {
            if(_eventStopInitiator != null)
                _eventStopInitiator.Set();
            Status = OmsStatus.Disconnected;
        }

        public override void PlaceOrder(OrderPlaceCommand orderInfo)
        {
            _app.PlaceOrder(orderInfo);
        }

        public override void EditOrder(OrderEditCommand orderEditCommand)
        {
            _app.EditOrder(orderEditCommand);
        }

        public override void CancelOrder(OrderCancelCommand orderCancelCommand)
        {
            _app.CancelOrder(orderCancelCommand);
        }

        /// <summary>
        /// As an iterator, this body runs only when enumeration begins, and it then blocks the
        /// caller for up to OrdersTimeout (5000 ms) while waiting for the open-orders callback.
        /// </summary>
        public override IEnumerable<OrderInfo> OrdersCollection
        {
            get 
            {
                var ev = new ManualResetEvent(false);
                List<OrderInfo> openOrders = null;

                ThreadPool.QueueUserWorkItem(
                        (state) =>
                        {
                            _app.RequestOpenOrders(
                                        (List<OrderInfo> infos) =>
                                        {
                                            // Copies the infos into a new list before the waiting
                                            // thread is released.
                                            openOrders = new List<OrderInfo>(infos);
                                            ev.Set();
                                        });
                        });
                // If the callback has not arrived within the timeout, openOrders is still null and
                // the sequence yields nothing.
                ev.WaitOne(OrdersTimeout);
                if (openOrders != null)
                    foreach (var orderInfo in openOrders)
                        yield return orderInfo;
            }
        }

        public override IEnumerable<SecurityType> SupportedSecurityTypes
        {
            get 
            {
                yield return SecurityType.Future;
                yield return SecurityType.Option;
            }
        }

        public override IEnumerable<ExpirationType> SupportedExpirationTypes
        {
            get 
            { 
                yield return ExpirationType.Day;
                yield return ExpirationType.GoodTillCancel;
                yield return ExpirationType.AtTheClose;
            }
        }

        public override IEnumerable<string> SupportedExchanges
        {
            get 
            {
                yield return "CME";
                yield return "CBOT";
                yield return "CBOE";
            }
        }

        #endregion

        #region EVENTS

        public override event Action<IOms, Guid, OrderCommandResult> OrderSubmited;

        public override event Action<IOms, Guid, OrderCommandResult> OrderEdited;

        public override event Action<IOms, Guid, OrderCommandResult> OrderCanceled;
        /// <summary>
        /// Raises OrderCanceled with this OMS as sender; the private overload copies the delegate
        /// to a local before the null check.
        /// </summary>
        internal void InvokeOrderCanceled(Guid commandId, OrderCommandResult args)
        {
            InvokeOrderCanceled(this, commandId, args);
        }
        private void InvokeOrderCanceled(IOms sender, Guid commandId, OrderCommandResult args)
        {
            var eh = OrderCanceled;
            if (eh != null)
                eh(sender, commandId, args);
        }

        public override event Action<IOms, Guid, OrderCommandResult> OrderStatusChanged;

        #endregion

        #region NON-DLL MEMBERS

        /// <summary>
        /// Gives other code in the assembly read and write access to the base Status.
        /// </summary>
        internal OmsStatus InternalStatus
        {
            get { return Status; }
            set { Status = value; }
        }

        /// <summary>
        /// Raises OrderStatusChanged with this OMS as sender when any handler is attached.
        /// </summary>
        internal void InvokeOrderStatusChanged(Guid orderId, OrderCommandResult result)
        {
            if(OrderStatusChanged != null)
                OrderStatusChanged(this,orderId, result);
        }

        #endregion

        #region IDisposable IMPLEMENTATION
        protected override void DisposeManagedResources()
        {
            
        }

        protected override void DisposeUnManagedResources()
        {
           
        }

        #endregion


        #region Variables 
        /// <summary>
        /// Combined with the assembly folder in Login; OrdersTimeout is in milliseconds, as passed
        /// to WaitOne.
        /// </summary>
        const string SettingsFileName = "settings.ini";
        const int OrdersTimeout = 5000;
        private QFApplication _app = null;

        private SocketInitiator _initiator;
        private ManualResetEvent _eventStopInitiator;

        #endregion
    }
}
