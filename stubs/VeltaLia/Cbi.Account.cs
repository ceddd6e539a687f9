// Stand-in for the "VeltaLia" host SDK: an account of a connection with its orders, executions and positions.
using System;
using System.Collections.Generic;

namespace VeltaLia.Cbi
{
    /// <summary>
    /// Holds an account's orders, executions and positions; GetPosition matches on the instrument's
    /// FullName and gives null when none matches.
    /// </summary>
    public class Account
    {
        public readonly string Name;
        public readonly Connection Connection;
        public readonly List<Order> Orders = new List<Order>();
        public readonly List<Execution> Executions = new List<Execution>();
        public readonly List<Position> Positions = new List<Position>();

        public Account(Connection connection, string name) { Connection = connection; Name = name; }

        public Position GetPosition(Instrument instrument)
        {
            lock (Positions) return Positions.Find(p => p.Instrument.FullName == instrument.FullName);
        }

        public override string ToString() { return Name; }
    }

    public class Execution
    {
        public Account Account;
        public Instrument Instrument;
        public string ExecutionId, OrderId;
        public Exchange Exchange;
        public MarketPosition MarketPosition;
        public int Quantity;
        public double Price;
        public DateTime Time;
    }

    public class Position
    {
        public Account Account;
        public Instrument Instrument;
        public MarketPosition MarketPosition;
        public int Quantity;
        public Currency Currency;
        public double AvgPrice;
    }
}
