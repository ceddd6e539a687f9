/*
 * Bouncy Castle asymmetric cipher: call init with true to encrypt or false to decrypt, then
 * processBlock turns one input block into a new array.
 */
namespace org.bouncycastle.crypto
{
	[IKVM.Attributes.SourceFile((string)null)]
	public interface AsymmetricBlockCipher
	{
		
		void init(bool b, CipherParameters cp);

		int getInputBlockSize();

		int getOutputBlockSize();

		[IKVM.Attributes.Throws(new string[] { "org.bouncycastle.crypto.InvalidCipherTextException" })]
        byte[] processBlock(byte[] barr, int i1, int i2);
	}
}
