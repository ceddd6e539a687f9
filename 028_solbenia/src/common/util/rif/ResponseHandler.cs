namespace common.util.rif
{
    /**
     * 
     * This interface defines an api thru which Requester returns responses from a Remote.
     * 
     */

    public interface ResponseHandler
    {
        /**
         * Class-specific identification of this class.
         */

        public const string CLSID = "$Id: ResponseHandler.java,v 1.1 2008-05-15 09:34:39 devel Exp $";

        /**
         * 
         * <p>Requester calls this method when it gets a response from remote host.</p>
         * 
         * @param r response to be handles by this method implementation.
         */

        void onResponse(Response r);
    }
}
