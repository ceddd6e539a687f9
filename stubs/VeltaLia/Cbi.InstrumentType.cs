// Stand-in for the host's enum of instrument kinds (VeltaLia.Cbi).
namespace VeltaLia.Cbi
{
    public enum InstrumentType { Stock, Future, Option, Index, Currency }
}
