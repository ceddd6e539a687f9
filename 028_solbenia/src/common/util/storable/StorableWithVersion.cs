/*
 * Extends Storable with a second int, the one getIntroducedInVersion returns.
 */
namespace common.util.storable
{
	[IKVM.Attributes.Implements(new string[] { "common.util.storable.Storable" })]
	public interface StorableWithVersion : Storable
	{
		
		int getIntroducedInVersion();
	}
}
