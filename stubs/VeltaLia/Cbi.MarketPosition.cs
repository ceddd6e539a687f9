// Stand-in for the host's position sides (VeltaLia.Cbi).
namespace VeltaLia.Cbi
{
    public enum MarketPosition { Flat, Long, Short }
}
