namespace common.util.rif.http
{
    /**
     *
     * This interface defines a set of system-wide constants employed in http request-response communications
     * between client and a server.
     *
     */
    public interface HttpReqCommands
    {
        /**
         * Name of a request parameter used to send a command.
         */

        public const string COMMAND_KEY = "COMMAND";

        /**
         *
         * Command value to direct a server to close a session (if any) associated with a remote caller.
         */

        public const string CLOSE_SESSION_COMMAND = "CLOSE_SESSION";

        /**
         *
         * Command value used to direct a server to return its implementaiton id
         * in a serialized form as XML.
         */
        public const string VERSION_COMMAND = "VERSION";

    }
}
