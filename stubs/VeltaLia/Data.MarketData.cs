// Stand-in for the "VeltaLia" host SDK: a market data subscription (last, bid, ask and the day's values)
// and a market depth subscription (ask and bid ladders), updated by what the adapter reports.
using System;
using System.Collections.Generic;
using VeltaLia.Cbi;

namespace VeltaLia.Data
{
    public enum MarketDataType { Ask, Bid, Last, DailyHigh, DailyLow, DailyVolume, LastClose, Opening, Unknown }

    public enum Operation { Insert, Update, Remove }

    public class MarketData
    {
        public readonly Connection Connection;
        public readonly Instrument Instrument;
        public double Ask, Bid, Last, DailyHigh, DailyLow, LastClose, Opening;
        public long AskSize, BidSize, LastSize, DailyVolume;
        public DateTime Time;
        public int Updates;

        public MarketData(Connection connection, Instrument instrument) { Connection = connection; Instrument = instrument; }

        public void Update(MarketDataType type, double price, long volume, DateTime time)
        {
            lock (this)
            {
                switch (type)
                {
                    case MarketDataType.Ask: Ask = price; AskSize = volume; break;
                    case MarketDataType.Bid: Bid = price; BidSize = volume; break;
                    case MarketDataType.Last: Last = price; LastSize = volume; break;
                    case MarketDataType.DailyHigh: DailyHigh = price; break;
                    case MarketDataType.DailyLow: DailyLow = price; break;
                    case MarketDataType.DailyVolume: DailyVolume = volume; break;
                    case MarketDataType.LastClose: LastClose = price; break;
                    case MarketDataType.Opening: Opening = price; break;
                }
                Time = time; Updates++;
            }
        }
    }

    public class MarketDepthRow
    {
        public double Price;
        public long Volume;
        public DateTime Time;
    }

    public class MarketDepth
    {
        public readonly Connection Connection;
        public readonly Instrument Instrument;
        public readonly List<MarketDepthRow> Asks = new List<MarketDepthRow>();
        public readonly List<MarketDepthRow> Bids = new List<MarketDepthRow>();

        public MarketDepth(Connection connection, Instrument instrument) { Connection = connection; Instrument = instrument; }

        // Inserts, updates or removes the row at the position of the ask or bid ladder.
        public void Update(MarketDataType type, int position, Operation operation, double price, long volume, DateTime time)
        {
            var rows = type == MarketDataType.Ask ? Asks : type == MarketDataType.Bid ? Bids : null;
            if (rows == null) return;
            lock (rows)
            {
                var row = new MarketDepthRow { Price = price, Volume = volume, Time = time };
                if (operation == Operation.Insert) rows.Insert(Math.Min(position, rows.Count), row);
                else if (position < rows.Count)
                {
                    if (operation == Operation.Update) rows[position] = row;
                    else rows.RemoveAt(position);
                }
            }
        }
    }
}
