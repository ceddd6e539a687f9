/*
 * The spot instrument of the storable registry (PublicApiStorables, code 220): an instrument with no
 * fields of its own.
 */
namespace solbenia.api
{
	public class SpotInstrument : Instrument
	{
	}
}
