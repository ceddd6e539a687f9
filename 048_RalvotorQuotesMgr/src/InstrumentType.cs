/*
 * Values start at 1, so default(InstrumentType), which is 0, names no member.
 */
namespace Ralvotor.QuotesMgr
{
	public enum InstrumentType
	{
		InstrumentTypeForex = 1,
		InstrumentTypeIndices = 2,
		InstrumentTypeCommodity = 3,
		InstrumentTypeTreasury = 4,
		InstrumentTypeBullion = 5,
		InstrumentTypeShares = 6,
		InstrumentTypeFXIndex = 7
	}
}
