// Stand-in for the host's instrument types (VeltaLia.Cbi): an instrument by its full name and its master instrument;
// an adapter's instrument also has its exchange, expiry (the contract month), option strike and right.
using System;
using System.Globalization;

namespace VeltaLia.Cbi
{
    public class Instrument
    {
        public string FullName { get; set; }
        public MasterInstrument MasterInstrument { get; set; }
        public Exchange Exchange { get; set; }
        public DateTime Expiry { get; set; }
        public double StrikePrice { get; set; }
        public Right Right { get; set; }

        public Instrument() { }

        // Full name "ES 03-27" for a contract month, "X Call 25" for an option, else the name.
        public Instrument(string name, InstrumentType instrumentType, Exchange exchange, DateTime expiry, double strikePrice, Right right)
        {
            MasterInstrument = new MasterInstrument { Name = name, InstrumentType = instrumentType };
            Exchange = exchange; Expiry = expiry; StrikePrice = strikePrice; Right = right;
            FullName = name + (expiry != DateTime.MinValue ? " " + expiry.ToString("MM-yy", CultureInfo.InvariantCulture) : "")
                + (instrumentType == InstrumentType.Option ? " " + right + " " + strikePrice.ToString(CultureInfo.InvariantCulture) : "");
        }

        public override string ToString() { return FullName; }
    }

    public class MasterInstrument
    {
        public string Name { get; set; }
        public InstrumentType InstrumentType { get; set; }
        public string Description { get; set; }
        public Currency Currency { get; set; }
    }
}
