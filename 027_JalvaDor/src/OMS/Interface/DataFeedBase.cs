using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JalvaDor.OMS.Interface
{
    /// <summary>
    /// Base class of the data feeds: a feed starts offline, reports its status through InvokeDataFeedStatus, and
    /// passes its clients' subscriptions on to the feed.
    /// Derive from this class to implement your own data feed
    /// </summary>
    public abstract class DataFeedBase : IDataFeed
    {
        private DataFeedStatus _dataFeedStatus = DataFeedStatus.Offline;

        public abstract string Name { get; }

        public abstract void Start(string username, string password, params object[] args);

        public abstract void Stop();

        public abstract void GetHistory(HistoryRequest historyRequest, Action<List<BarData>> onHistoryDataReady);

        protected abstract void SubscribeToSymbol(string symbol);

        protected abstract void UnSubscribeFromSymbol(string symbol);

        public void Subscribe(IDataFeedClient client, string symbol)
        {
            SubscribeToSymbol(symbol);
        }

        public void UnSubscribe(IDataFeedClient client, string symbol)
        {
            UnSubscribeFromSymbol(symbol);
        }

        public DataFeedStatus DataFeedStatus
        {
            get { return _dataFeedStatus; }
            set
            {
                if (_dataFeedStatus == value)
                    return;
                _dataFeedStatus = value;
                var changed = PropertyChanged;
                if (changed != null)
                    changed(this, new PropertyChangedEventArgs("DataFeedStatus"));
            }
        }

        protected void InvokeDataFeedStatus(DataFeedStatus status)
        {
            DataFeedStatus = status;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose()
        {
            Stop();
        }
    }
}
