/*
 * Call init with KeyGenerationParameters before generateKeyPair returns a new pair.
 */
namespace org.bouncycastle.crypto
{
	[IKVM.Attributes.SourceFile((string)null)]
	public interface AsymmetricCipherKeyPairGenerator
	{
		
		void init(KeyGenerationParameters kgp);

		AsymmetricCipherKeyPair generateKeyPair();
	}
}
