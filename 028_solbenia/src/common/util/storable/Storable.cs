/*
 * Contract for objects that save to a StorableOutputStream, restore from a StorableInputStream and
 * report an int type version.
 */
namespace common.util.storable
{
	public interface Storable
	{
		
		int getTypeVersion();

		[IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
        void storeObject(StorableOutputStream sos);

		[IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
        void restoreObject(StorableInputStream sis);
	}
}
