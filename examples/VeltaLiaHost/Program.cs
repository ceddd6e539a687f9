// Example: plays the VeltaLia trading host for 010's add-ons on the host stand-in (stubs/VeltaLia). A chart of one-minute
// bars of a future (a rise of 40 bars as history), with the forecast indicator, the strategy, the export to a text file
// (folder AuraData) and the sync to the data manager (server Ninja, bin/Debug/DataDrv/Ninja) on it; then a fall of 20
// real-time bars, one by one, each printed with its forecast and the strategy's position; then the strategy's trades.
using System;
using System.IO;
using VeltaLia.Cbi;
using VeltaLia.Data;
using VeltaLia.Indicator;
using VeltaLia.Strategy;

static class Program
{
    static void Main(string[] args)
    {
        string symbol = args.Length > 0 ? args[0] : "ES";
        Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataDrv", "Ninja"));
        Directory.CreateDirectory("AuraData");
        MasterInstrument master = new MasterInstrument { Name = symbol, InstrumentType = InstrumentType.Future };
        Bars bars = new Bars(new Instrument { FullName = symbol + " 12-26", MasterInstrument = master }, new Period(PeriodType.Minute, 1));
        DateTime start = DateTime.Today.AddHours(9.5);
        for (int i = 0; i < 40; i++)
            bars.Add(start.AddMinutes(i), 100 + i, 101 + i, 99 + i, 100.5 + i, 1000 + 10 * i);

        AuraIndicator indicator = new AuraIndicator();
        AuraStrategy strategy = new AuraStrategy();
        indicator.SetUp(bars);
        strategy.SetUp(bars);
        new AuraDataFile { Path = "AuraData" }.SetUp(bars);
        new AuraDataSync().SetUp(bars);
        Console.WriteLine("History: {0} bars, last close {1}, forecast {2:F2}", bars.Count, indicator.Close[0], indicator.Forecast[0]);

        for (int i = 0; i < 20; i++)
        {
            double close = 139 - 2 * i;
            bars.Add(start.AddMinutes(bars.Count), close + 1, close + 2, close - 1, close, 1500);
            Console.WriteLine("{0:HH:mm} close {1}  forecast {2:F2}  position {3}", indicator.Time[0], close, indicator.Forecast[0], strategy.Position.MarketPosition);
        }
        foreach (Trade trade in strategy.Performance.AllTrades)
            Console.WriteLine("Trade: {0} {1:HH:mm} at {2} to {3:HH:mm} at {4}", trade.MarketPosition, trade.EntryTime, trade.EntryPrice, trade.ExitTime, trade.ExitPrice);
    }
}
