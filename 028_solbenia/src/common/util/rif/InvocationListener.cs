namespace common.util.rif
{
    using System;

    using global::java.lang.reflect;

    /**
     * 
     * Listener to handle successfull/failed invocations of target methods.
     * 
     */
    public interface InvocationListener
    {

        /**
         * <p>
         * This method is called before an invocation of method on the target object.
         * </p>
         * 
         * 
         * @param it
         *          target object. Normally this should be an instance of
         *          InvocationTarget.
         * 
         * @param r
         * 
         *          request, that has been prepared by the invoker and is about to be
         *          sent.
         * 
         * 
         * @param m
         *          method to be invoked
         */

        void beforeInvocation(InvocationTarget it, Request r, Method m);

        /**
         * 
         * <p>
         * This method is called after an invocation has completed.
         * </p>
         * 
         * 
         * @param it
         *          target object of the invocation
         * @param r1
         *          invoker request
         * @param m
         *          invoker method
         * @param r2
         *          to be sent to the invoker.
         * @param t
         *          if non-null, then the method has failed and this
         *          exception has been caught during an invocation.
         */

        void afterInvocation(InvocationTarget it, Request r1, Method m,
            Response r2, Exception t);

    }
}
