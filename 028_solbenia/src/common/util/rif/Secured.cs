namespace common.util.rif
{
    using global::common.util.rif.crypto;

    /**
     * 
     * <p>
     * This interface specifies common methods for entities representing a "secured"
     * part of communication: SecuredProxies on the client side and SecuredInvokers
     * on the target side.
     * </p>
     * 
     */

    public interface Secured
    {

        /**
         * Class-identificator.
         */

        public const string CLSID = "$Id: Secured.java,v 1.1 2008-05-15 09:34:39 devel Exp $";

        /**
         * 
         * Default property when communicating to a remote (if nothing
         *  else overrides it).
         */

        bool doEncryptRequestsByDefault();

        /**
         * 
         * Default property when receiving a response from a remote (if nothing else
         * overrules it).
         */

        bool doEncryptResponsesByDefault();

        /**
         * 
         * Returns a crypto-module used for the secure part of communication
         */

        CryptoModule getCryptoModule();

    }
}
