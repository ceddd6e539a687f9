// Stand-in for the host's strategy base (VeltaLia.Strategy): a script that trades its instrument. Market orders
// (EnterLong, EnterShort, ExitLong, ExitShort, one unit each) fill at once at the bar's close, Slippage against the
// trader; one position at a time: an entry while in that position is ignored, an entry the other way closes the
// position first. Each closed position is a Trade in Performance (AllTrades; RealtimeTrades if closed on a real-time
// bar) with Commission per order when IncludeCommission. SetStopLoss puts the stop that percent of the entry price
// against the position, which a bar closing beyond it closes there; 0 sets no stop.
namespace VeltaLia.Strategy
{
    using System;
    using System.Collections.Generic;
    using VeltaLia.Cbi;
    using VeltaLia.Indicator;

    public enum CalculationMode { Percent }

    public abstract class StrategyBase : IndicatorBase
    {
        double stopValue;
        DateTime entryTime;

        protected StrategyBase()
        {
            Position = new Position();
            Performance = new Performance();
        }

        public bool IncludeCommission { get; set; }
        public double Commission { get; set; }
        public double Slippage { get; set; }
        public int AccountSize { get; set; }
        public Position Position { get; private set; }
        public Performance Performance { get; private set; }

        protected void SetStopLoss(string fromEntrySignal, CalculationMode mode, double value, bool simulated)
        {
            stopValue = value;
        }

        protected void EnterLong() { Enter(MarketPosition.Long); }
        protected void EnterShort() { Enter(MarketPosition.Short); }
        protected void ExitLong() { Exit(MarketPosition.Long, Close[0], Time[0]); }
        protected void ExitShort() { Exit(MarketPosition.Short, Close[0], Time[0]); }

        protected override void Update(int bar)
        {
            int side = Position.MarketPosition == MarketPosition.Long ? 1 : -1;
            double stop = Position.AvgPrice * (1 - side * stopValue / 100);
            if (Position.MarketPosition != MarketPosition.Flat && stopValue > 0 && side * (Bars.Closes[bar] - stop) <= 0)
                Exit(Position.MarketPosition, stop, Bars.Times[bar]);
            base.Update(bar);
        }

        void Enter(MarketPosition side)
        {
            if (Position.MarketPosition == side)
                return;
            Exit(Position.MarketPosition, Close[0], Time[0]);
            Position.MarketPosition = side;
            Position.AvgPrice = Close[0] + (side == MarketPosition.Long ? Slippage : -Slippage);
            entryTime = Time[0];
        }

        void Exit(MarketPosition side, double price, DateTime time)
        {
            if (side == MarketPosition.Flat || Position.MarketPosition != side)
                return;
            Trade trade = new Trade();
            trade.MarketPosition = side;
            trade.EntryTime = entryTime;
            trade.EntryPrice = Position.AvgPrice;
            trade.ExitTime = time;
            trade.ExitPrice = price + (side == MarketPosition.Long ? -Slippage : Slippage);
            trade.Commission = IncludeCommission ? 2 * Commission : 0;
            Performance.AllTrades.Add(trade);
            if (!Historical)
                Performance.RealtimeTrades.Add(trade);
            Position.MarketPosition = MarketPosition.Flat;
        }
    }

    public class Position
    {
        public MarketPosition MarketPosition { get; internal set; }
        public double AvgPrice { get; internal set; }
    }

    public class Trade
    {
        public MarketPosition MarketPosition { get; internal set; }
        public DateTime EntryTime { get; internal set; }
        public double EntryPrice { get; internal set; }
        public DateTime ExitTime { get; internal set; }
        public double ExitPrice { get; internal set; }
        public double Commission { get; internal set; }
    }

    public class Performance
    {
        public Performance()
        {
            AllTrades = new TradeCollection();
            RealtimeTrades = new TradeCollection();
        }

        public TradeCollection AllTrades { get; private set; }
        public TradeCollection RealtimeTrades { get; private set; }
    }

    public class TradeCollection : List<Trade>
    {
        public TradesPerformance TradesPerformance
        {
            get
            {
                TradesPerformance performance = new TradesPerformance();
                foreach (Trade trade in this)
                    performance.Commission += trade.Commission;
                return performance;
            }
        }
    }

    public class TradesPerformance
    {
        public double Commission { get; internal set; }
    }
}
