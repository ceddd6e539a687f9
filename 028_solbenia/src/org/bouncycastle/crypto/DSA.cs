/*
 * Signer contract: init with true to sign or false to verify; a signature is two BigIntegers,
 * passed back to verifySignature.
 */
namespace org.bouncycastle.crypto
{
	[IKVM.Attributes.SourceFile((string)null)]
	public interface DSA
	{
		
		void init(bool b, CipherParameters cp);

		java.math.BigInteger[] generateSignature(byte[] barr);

		bool verifySignature(byte[] barr, java.math.BigInteger bi1, java.math.BigInteger bi2);
	}
}
