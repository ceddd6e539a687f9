/*
 * Builds a crypto module by handing BouncyCryptoModule a Bouncy Castle Blowfish engine and a
 * KeyParameter that wraps the caller's key bytes.
 */
namespace common.util.rif.crypto.bouncy
{
    /**
     * 
     * This is a Blowfish CryptoModule implementation built on BouncyCryptoModule.
     * 
     */


    public class BlowfishCryptoModule : BouncyCryptoModule
    {
        public const string CLSID = "$Id: BlowfishCryptoModule.java,v 1.1 2008-05-15 09:34:40 devel Exp $";

        public BlowfishCryptoModule(byte[] key)
            : base(new org.bouncycastle.crypto.engines.BlowfishEngine(), new org.bouncycastle.crypto.@params.KeyParameter(key))
        {
        }
    }
}
