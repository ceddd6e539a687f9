/*
 * Call init with your own private parameters; calculateAgreement with the peer's parameters then
 * yields the shared BigInteger.
 */
namespace org.bouncycastle.crypto
{
	[IKVM.Attributes.SourceFile((string)null)]
	public interface BasicAgreement
	{
		
		void init(CipherParameters cp);

		java.math.BigInteger calculateAgreement(CipherParameters cp);
	}
}
