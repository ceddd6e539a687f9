using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace JalvaDor.OMS.Interface
{
    /// <summary>
    /// Base class that provides default fukctioanality to be used to combine implementation of built in OMS
    /// and custom brokerours.
    /// Derive from this class to implement your own OMS
    /// </summary>
    public abstract class OmsBase: IOms, IDisposable, INotifyPropertyChanged
    {
        #region Private Fields

        protected bool _disposed;
        protected string _username;
        protected string _password;
        private OmsStatus _status;
   
        #endregion

        #region IOms implementation

        public abstract string Name { get; }

        public abstract bool Login(string username, string password, params object[] args);

        public abstract void Logout();

        public abstract void PlaceOrder(OrderPlaceCommand orderInfo);

        public abstract void EditOrder(OrderEditCommand orderEditCommand);

        public abstract void CancelOrder(OrderCancelCommand orderCancelCommand);

        public abstract IEnumerable<OrderInfo> OrdersCollection { get; }

        public abstract IEnumerable<string> SupportedExchanges { get; }

        /// <summary>
        /// The event occurs when order is submited to exchange or the reject message returned
        /// </summary>
        public abstract event Action<IOms, Guid, OrderCommandResult> OrderSubmited;

        /// <summary>
        /// The event occurs when order has been edited or when the reject message returned
        /// </summary>
        public abstract event Action<IOms, Guid, OrderCommandResult> OrderEdited;

        /// <summary>
        /// The event occurs order has been cancelled or when the reject message returned
        /// </summary>
        public abstract event Action<IOms, Guid, OrderCommandResult> OrderCanceled;

        /// <summary>
        /// The event that occurs when order has changed its status
        /// </summary>
        public abstract event Action<IOms, Guid, OrderCommandResult> OrderStatusChanged;
         /// <summary>
        ///  Clean up any managed resources the implementor is holding.
        /// </summary>
        protected abstract void DisposeManagedResources();

        /// <summary>
        /// Clean up any unmanaged resources
        /// </summary>
        protected abstract void DisposeUnManagedResources();

        #endregion

        #region Dispose Pattern Code

        ~OmsBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
             if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                DisposeManagedResources();
            }

            DisposeUnManagedResources();
        }

        #endregion

        #region INotifyPropertyChanged Implementation
#pragma warning disable 67
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 67
        private void InvokePropertyChanged(string propertyName)
        {
            var changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion 

        /// <summary>
        /// OMS login state
        /// </summary>
        public OmsStatus Status
        {
            get { return _status; }
            protected set
            {
                if (_status == value)
                {
                    return;
                }

                _status = value;
                InvokePropertyChanged("Status");
            }
        }

        public virtual IEnumerable<SecurityType> SupportedSecurityTypes
        {
            get { yield return SecurityType.Stock; }
        }

        public virtual IEnumerable<OrderType> SupportedOrderTypes 
        {
            get
            {
                foreach (var orderType in OmsHelpers.OrderTypesCollection)
                {
                    yield return orderType;
                }
            }
        }

        public virtual IEnumerable<ExpirationType> SupportedExpirationTypes
        {
            get
            {
                foreach (var expirationType in OmsHelpers.ExpirationTypesCollection)
                {
                    yield return expirationType;
                }
            }
        }

        /// <summary>
        /// Helper to invoke any action in Async way
        /// </summary>
        /// <param name="action">Action to perfoem</param>
        protected void InvokeAsync(Action action)
        {
            ThreadPool.QueueUserWorkItem((state) => action());
        }

        /// <summary>
        /// General helper function to check if command has an non empty Id
        /// </summary>
        /// <param name="commandBaseWithID">Command to check</param>
        protected void CheckCommandId(OrderCommandBaseWithId commandBaseWithID)
        {
            if (commandBaseWithID.OrderUniqueId == Guid.Empty)
            {
                throw new OmsException("Command must have an unique Id");
            }
        }

        /// <summary>
        /// Overriden ToString function to identify the oms by its name
        /// </summary>
        /// <returns>Name of this OMS</returns>
        public override string ToString()
        {
            return Name;
        }
    }
}
