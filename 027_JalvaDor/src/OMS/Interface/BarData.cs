using System;

namespace JalvaDor.OMS.Interface
{
    public class BarData
    {
        private string _symbol;
        private DateTime _tradeDate;
        private double _openPrice;
        private double _highPrice;
        private double _lowPrice;
        private double _closePrice;
        private double _volume;

        public string Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                if (_symbol == value)
                {
                    return;
                }

                _symbol = value;
            }
        }

        public DateTime TradeDate
        {
            get
            {
                return _tradeDate;
            }
            set
            {
                if (_tradeDate == value)
                {
                    return;
                }

                _tradeDate = value;
            }
        }

        public double OpenPrice
        {
            get
            {
                return _openPrice;
            }
            set
            {
                if (_openPrice == value)
                {
                    return;
                }

                _openPrice = value;
            }
        }

        public double HighPrice
        {
            get
            {
                return _highPrice;
            }
            set
            {
                if (_highPrice == value)
                {
                    return;
                }

                _highPrice = value;
            }
        }

        public double LowPrice
        {
            get
            {
                return _lowPrice;
            }
            set
            {
                if (_lowPrice == value)
                {
                    return;
                }

                _lowPrice = value;
            }
        }

        public double ClosePrice
        {
            get
            {
                return _closePrice;
            }
            set
            {
                if (_closePrice == value)
                {
                    return;
                }

                _closePrice = value;
            }
        }

        public double Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                if (_volume == value)
                {
                    return;
                }

                _volume = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(BarData other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return other._tradeDate.Equals(_tradeDate) && other._openPrice == _openPrice && other._highPrice == _highPrice && other._lowPrice == _lowPrice
                   && other._closePrice == _closePrice && other._volume == _volume;
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <returns>
        /// true if <paramref name="obj" /> and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        /// <param name="obj">Another object to compare to. </param><filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != typeof(BarData))
            {
                return false;
            }

            return Equals((BarData)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = _tradeDate.GetHashCode();
                result = (result * 397) ^ _openPrice.GetHashCode();
                result = (result * 397) ^ _highPrice.GetHashCode();
                result = (result * 397) ^ _lowPrice.GetHashCode();
                result = (result * 397) ^ _closePrice.GetHashCode();
                result = (result * 397) ^ _volume.GetHashCode();
                return result;
            }
        }
    }
}
