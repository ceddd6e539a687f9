// Stand-in for the host's instrument types (VeltaLia.Cbi): an instrument by its full name and its master instrument.
namespace VeltaLia.Cbi
{
    public class Instrument
    {
        public string FullName { get; set; }
        public MasterInstrument MasterInstrument { get; set; }
    }

    public class MasterInstrument
    {
        public string Name { get; set; }
        public InstrumentType InstrumentType { get; set; }
    }
}
