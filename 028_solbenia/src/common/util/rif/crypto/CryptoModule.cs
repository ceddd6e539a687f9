namespace common.util.rif.crypto
{
    using IKVM.Attributes;

    /**
     * 
     * This interface specifies methods of a crypto module used in the
     * implementation of secured transport module. Methods are pretty static and are
     * similar to java.crypto.CipherSpi in JDK/ref impl.
     * 
     */

    public interface CryptoModule
    {
        /**
         * Classwide public identifier.
         */

        public const string CLSID = "$Id: CryptoModule.java,v 1.1 2008-05-15 09:34:40 devel Exp $";


        /**
         * Returns a name of an algorithm that this module implements.
         */

        string getAlgorithmName();

        /**
         * 
         * This method takes a byte array of bytes and encrypts them according to a
         * specified algorithm and a(n) (initial) dictionary.
         * 
         * @param clearText
         *          a clear text to be encrypted.
         * @return encrypted form of a clear text.
         * 
         */

        [Throws(new string[] { "common.util.rif.crypto.CryptoException" })]
        byte[] encrypt(byte[] clearText);

        /**
         * 
         * This method takes a clear text that is encrypted according to a specified
         * algorithm and returns a clear text of this encrypted text.
         * 
         * @param cipherText
         * 
         *          a text to be decrypted back into original, clear, form.
         * @return original, decrypted, text.
         */

        [Throws(new string[] { "common.util.rif.crypto.CryptoException" })]
        byte[] decrypt(byte[] cipherText);
    }
}
