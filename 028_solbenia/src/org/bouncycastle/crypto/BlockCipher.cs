/*
 * Block cipher contract: init chooses encryption or decryption, processBlock moves one
 * getBlockSize block between arrays at the given offsets and returns the byte count, and reset
 * clears the state.
 */
namespace org.bouncycastle.crypto
{
	[IKVM.Attributes.SourceFile((string)null)]
	public interface BlockCipher
	{
		
		[IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException" })]
        void init(bool b, CipherParameters cp);

		string getAlgorithmName();

		int getBlockSize();

		[IKVM.Attributes.Throws(new string[] { "org.bouncycastle.crypto.DataLengthException", "java.lang.IllegalStateException" })]
        int processBlock(byte[] barr1, int i1, byte[] barr2, int i2);

		void reset();
	}
}
