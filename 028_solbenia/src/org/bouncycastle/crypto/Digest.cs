/*
 * Hash contract: feed bytes through update, then doFinal writes getDigestSize bytes at the offset
 * and resets.
 */
namespace org.bouncycastle.crypto
{
	[IKVM.Attributes.SourceFile((string)null)]
	public interface Digest
	{
		
		string getAlgorithmName();

		int getDigestSize();

		void update(byte b);

		void update(byte[] barr, int i1, int i2);

		int doFinal(byte[] barr, int i);

		void reset();
	}
}
