namespace common.util.rif
{
    /**
     * 
     * This interface specifies methods useful for manipulating invocation targets
     * directly.
     * 
     */

    public interface InvocationTarget
    {

        /**
         * This method communicates to the target the fact that all work is over and
         * target may release some resources, has to terminate threads, etc. this
         * method is usually called after the invoker is terminated for some other
         * (e.g. first invoker may have been switched with another invoker.)
         */

        void cleanup();

        /**
         * 
         * This is just a callback for the invoker. Normally, target will rarely invoke
         * this method. It is just a notification that an invocation has finished.
         */

        void invocationFinished();

        void setRemoteRequestor(RemoteRequestor rr);

        void hello(string name);

        /**
         * <p>
         * Specifies a callback to the invokation providers mechanism.
         * </p>
         * @param iep
         */
        void setInvocationEventsProvider(InvocationEventsProvider iep);


    }
}
