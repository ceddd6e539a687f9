/*
 * MAC contract: init with a key, feed the data through update, then doFinal writes getMacSize
 * bytes at the given offset and resets for the next message. update and doFinal declare
 * IllegalStateException, which Bouncy Castle raises when the Mac has not been initialized.
 */
namespace org.bouncycastle.crypto
{
	[IKVM.Attributes.SourceFile((string)null)]
	public interface Mac
	{
		
		int getMacSize();

		[IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException" })]
        void init(CipherParameters cp);

		[IKVM.Attributes.Throws(new string[] { "org.bouncycastle.crypto.DataLengthException", "java.lang.IllegalStateException" })]
        void update(byte[] barr, int i1, int i2);

		[IKVM.Attributes.Throws(new string[] { "org.bouncycastle.crypto.DataLengthException", "java.lang.IllegalStateException" })]
        int doFinal(byte[] barr, int i);

		[IKVM.Attributes.Throws(new string[] { "java.lang.IllegalStateException" })]
        void update(byte b);

		string getAlgorithmName();

		void reset();
	}
}
