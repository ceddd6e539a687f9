/*
 * Holds quote data for one symbol: trade date, price, volume, bid and ask with their sizes, plus a
 * message. It raises PropertyChanged for each of these properties. Every setter passes its backing
 * field by reference to ObservableHelper.NotifyIfDifferent, along with the new value, the raiser
 * and a cached event-args object. That helper decides whether the field is written and whether the
 * event is raised. The args objects are built once in the constructor and reused for every
 * notification of their property.
 */
using System;
using System.ComponentModel;
using JalvaDor.OMS.Common;

namespace JalvaDor.OMS.Interface
{
    public class TickData: INotifyPropertyChanged
    {
        private string _symbol;
        /// <summary>
        /// One readonly args object per property is created in the constructor and passed on every
        /// change, so no new args are allocated per notification.
        /// </summary>
        private readonly PropertyChangedEventArgs _symbolChangedArgs;
        private DateTime _tradeDate;
        private readonly PropertyChangedEventArgs _tradeDateChangedArgs;
        private double _price;
        private readonly PropertyChangedEventArgs _priceChangedArgs;
        private double _volume;
        private readonly PropertyChangedEventArgs _volumeChangedArgs;
        private double _bid;
        private readonly PropertyChangedEventArgs _bidChangedArgs;
        private long _bidSize;
        private readonly PropertyChangedEventArgs _bidSizeChangedArgs;
        private double _ask;
        private readonly PropertyChangedEventArgs _askChangedArgs;
        private long _askSize;
        private readonly PropertyChangedEventArgs _askSizeChangedArgs;

        /// <summary>
        /// A null symbol is passed to the helper like any other value; this class does no
        /// validation.
        /// </summary>
        public string Symbol
        {
            get { return _symbol; }
            set { ObservableHelper.NotifyIfDifferent(ref _symbol, value, InvokePropertyChanged, _symbolChangedArgs); }
        }

        public DateTime TradeDate
        {
            get { return _tradeDate; }
            set { ObservableHelper.NotifyIfDifferent(ref _tradeDate, value, InvokePropertyChanged, _tradeDateChangedArgs); }
        }

        public double Price
        {
            get { return _price; }
            set { ObservableHelper.NotifyIfDifferent(ref _price, value, InvokePropertyChanged, _priceChangedArgs); }
        }

        public double Volume
        {
            get { return _volume; }
            set { ObservableHelper.NotifyIfDifferent(ref _volume, value, InvokePropertyChanged, _volumeChangedArgs); }
        }

        public double Bid
        {
            get { return _bid; }
            set { ObservableHelper.NotifyIfDifferent(ref _bid, value, InvokePropertyChanged, _bidChangedArgs); }
        }

        public long BidSize
        {
            get { return _bidSize; }
            set { ObservableHelper.NotifyIfDifferent(ref _bidSize, value, InvokePropertyChanged, _bidSizeChangedArgs); }
        }

        public double Ask
        {
            get { return _ask; }
            set { ObservableHelper.NotifyIfDifferent(ref _ask, value, InvokePropertyChanged, _askChangedArgs); }
        }

        public long AskSize
        {
            get { return _askSize; }
            set { ObservableHelper.NotifyIfDifferent(ref _askSize, value, InvokePropertyChanged, _askSizeChangedArgs); }
        }

        #region INotifyPropertyChanged implementation

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
#pragma warning disable 67
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 67
        /// <summary>
        /// Copies the handler to a local, so a subscriber removed on another thread between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        private void InvokePropertyChanged(PropertyChangedEventArgs e)
        {
            var handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        public TickData()
        {
            // Readonly args fields can only be assigned here, so any new notifying property needs
            // its args created in this constructor too.
            _symbolChangedArgs = ObservableHelper.CreateArgs<TickData>(x => x.Symbol);
            _tradeDateChangedArgs = ObservableHelper.CreateArgs<TickData>(x => x.TradeDate);
            _priceChangedArgs = ObservableHelper.CreateArgs<TickData>(x => x.Price);
            _volumeChangedArgs = ObservableHelper.CreateArgs<TickData>(x => x.Volume);
            _bidChangedArgs = ObservableHelper.CreateArgs<TickData>(x => x.Bid);
            _bidSizeChangedArgs = ObservableHelper.CreateArgs<TickData>(x => x.BidSize);
            _askChangedArgs = ObservableHelper.CreateArgs<TickData>(x => x.Ask);
            _askSizeChangedArgs = ObservableHelper.CreateArgs<TickData>(x => x.AskSize);
            // Message's args field is declared below the constructor. C# allows assigning it here
            // regardless of where it is declared.
            _messageChangedArgs = ObservableHelper.CreateArgs<TickData>(x => x.Message);
        }

        #region Message support

        private string _message;
        private readonly PropertyChangedEventArgs _messageChangedArgs;
        #endregion

        public string Message
        {
            get { return _message; }
            set { ObservableHelper.NotifyIfDifferent(ref _message, value, InvokePropertyChanged, _messageChangedArgs); }
        }
    }
}
