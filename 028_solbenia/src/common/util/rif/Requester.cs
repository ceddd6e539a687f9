namespace common.util.rif
{
    using IKVM.Attributes;

    /**
     * 
     * This is the interface for a connection to a remote. It's API includes class-pecific
     * and inherited from Invoker public methods. Clients use values returned by these
     * methods to setup parameters for the Request. Only Requester provides a method to
     * get a access to messages to send it over the wire.
     * 
     */

    public interface Requester
    {
        /**
         * Classwise identifier of this context.
         */

        public const string CLSID = "$Id: Requester.java,v 1.1 2008-05-15 09:34:39 devel Exp $";


        /**
         *
         * This methof returns a serialized form of a connection string to provide info about user's lib configuration.
         * @return
         */

        string getConnString();

        /**
         *
         * Some implementations may include one-time initialization procedures that cannot be implemented in constructor without
         * generating exceptions.
         *
         * @throws RequesterInitializationException
         */

        [Throws(new string[] { "common.util.rif.RequesterInitializationException" })]
        void init();


        void close();

        bool isActive();

        /**
         * 
         * @param r
         *          Request to be send to remote.
         * @param rh
         *          A handler for a response from a remote.
         * @throws IOException
         */

        [Throws(new string[] { "java.io.IOException" })]
        void makeRequest(Request r, ResponseHandler rh);

        [Throws(new string[] { "java.io.IOException" })]
        Versions requestVersionInfo();
    }
}
