/*
 * Shared base for the API classes that call a server through a Requester. It holds the requester,
 * a RequestFactory and the server's RemoteMethods table, and it turns failures into
 * RemoteException. processRequest(Request) makes the same blocking round trip as the session
 * calls: it sends the request with a BlockingResponseHandler and maps response type 0 to its data
 * and -1 to a thrown exception. The (Method, Object[]) overload builds the request itself and also
 * wraps OrderException and LoginException, so its callers only ever see RemoteException.
 */
using System;
using common.util.rif;
using java.io;
using java.rmi;
using org.apache.log4j;
using Class = java.lang.Class;
using Thread = java.lang.Thread;
using InterruptedException = java.lang.InterruptedException;
using Validate = com.talviren.util.Validate;

namespace solbenia.api.impl
{
    public partial class BusinessApiBase : Object
    {
        /// <summary>
        /// Used only to look up a method by code so the request can be named in the debug log.
        /// </summary>
        private readonly RemoteMethods methods = ServerAPI.getRemoteMethods();

        protected internal readonly RequestFactory rfactory = new RequestFactory();

        protected internal readonly Requester requestor;

        private static readonly Category log = Category.getInstance(Class.forName("solbenia.api.impl.BasicTrading"));

        public static readonly Class[] NO_ARGS = new Class[0];

        protected internal virtual RemoteException serverError(Exception ex)
        {
            // The server's exception is kept as the cause, so callers can still reach it.
            return new RemoteException("Server-side error", ex);
        }

        protected internal virtual RemoteException unknownResponseType(int responseType)
        {
            return new RemoteException("Server returned unknown response type: " + responseType);
        }

        protected internal virtual RemoteException ioException(IOException ex)
        {
            return new RemoteException("IO error", ex);
        }

        protected internal virtual RemoteException threadInterrupted(InterruptedException ex)
        {
            // In Java, throwing InterruptedException clears the interrupt flag, so it is set again
            // here for code further up the stack.
            Thread.currentThread().interrupt();

            return new RemoteException("Thread interrupted", ex);
        }

        protected internal virtual Object processRequest(Request req) //throws RemoteException, OrderException, LoginException
        {
            try {
                Method m = methods.methodByCode(req.getMethodId());

                log.debug(m.getName() + "(" + req + ")");

                BlockingResponseHandler followerImpl = new BlockingResponseHandler(this);

                requestor.makeRequest(req, followerImpl);

                Response resp = followerImpl.getResponse();

                int respType = resp.getResponseType();

                switch (respType) {
                case 0:
                    return resp.getResponseData();
                default:
                    switch (respType) {
                    case -1:
                        Exception ex = (Exception) resp.getResponseData();

                        // OrderException and LoginException keep their own types so that callers
                        // can handle them; any other server exception becomes "Server-side error".
                        if (ex is OrderException) {
                            throw (OrderException) ex;
                        } else if (ex is LoginException) {
                            throw (LoginException) ex;
                        } else {
                            throw serverError(ex);
                        }
                    default:
                        throw unknownResponseType(respType);
                    }
                }
            } catch (RemoteException ex) {
                // In Java, RemoteException extends IOException, so this catch must come first or
                // the exceptions built above would be wrapped again as "IO error".
                throw ex;
            } catch (IOException ex) {
                throw ioException(ex);
            } catch (InterruptedException ex) {
                throw threadInterrupted(ex);
            }
        }

        protected internal virtual Object processRequest(Method method, Object[] args) //throws RemoteException
        {
            try {
                // If creating the request fails, the failure also goes through the catches below.
                return processRequest(rfactory.createRequest(method, args));
            } catch (OrderException ex) {
                // Under this overload, order and login failures reach callers only as the cause of
                // a RemoteException.
                throw serverError(ex);
            } catch (LoginException ex) {
                throw serverError(ex);
            }
        }

        public BusinessApiBase(Requester requestor)
        {
            // The requestor is checked with the message "requestor is null" before it is stored.
            Validate.notNull(requestor, "requestor is null");

            this.requestor = requestor;
        }
    }
}
