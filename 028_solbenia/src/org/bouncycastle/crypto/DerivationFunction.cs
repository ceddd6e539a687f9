/*
 * Derivation contract: init with DerivationParameters, then generateBytes fills the given array,
 * starting at the offset, with the requested length.
 */
namespace org.bouncycastle.crypto
{
	[IKVM.Attributes.SourceFile((string)null)]
	public interface DerivationFunction
	{
		
		void init(DerivationParameters dp);

		Digest getDigest();

		[IKVM.Attributes.Throws(new string[] { "org.bouncycastle.crypto.DataLengthException", "java.lang.IllegalArgumentException" })]
        int generateBytes(byte[] barr, int i1, int i2);
	}
}
