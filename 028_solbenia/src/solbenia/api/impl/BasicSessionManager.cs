/*
 * Sends session requests (login in two forms, and logout) to a server through the Requester held
 * by BusinessApiBase, and waits for the reply. Each call builds a Request with rfactory and hands
 * it to requestor.makeRequest together with a new BlockingResponseHandler. It then waits on
 * getResponse. Response type 0 carries the result, -1 carries an exception raised on the server,
 * and any other type is reported as unknown. IO failures and thread interruption are turned into
 * RemoteException through the helpers in the base class.
 */
using System;
using common.util.rif;
using java.io;
using org.apache.log4j;
using Class = java.lang.Class;
using Integer = java.lang.Integer;
using InterruptedException = java.lang.InterruptedException;

namespace solbenia.api.impl
{
    sealed class BasicSessionManager : BusinessApiBase, SessionManager
    {
        private static readonly Category log = Category.getInstance(Class.forName("solbenia.api.impl.BasicSessionManager"));

        /// <summary>
        /// The base constructor checks the requestor and stores it, so every request made here goes
        /// through that one object.
        /// </summary>
        internal BasicSessionManager(Requester requestor)
            : base(requestor)
        {
        }

        /// <summary>
        /// Sends LOGIN3 with the whole LoginRequest as its only argument and returns the
        /// LoginContext the server sends back.
        /// </summary>
        public LoginContext login(LoginRequest loginRequest) //throws LoginException, RemoteException
        {
            if (log.isDebugEnabled())
                log.debug("login(" + loginRequest + ")");

            try {
                Request req = rfactory.createRequest(ServerAPI.LOGIN3, new Object[] { loginRequest });
                // A new handler is made for each call, so concurrent logins do not share a
                // response slot.
                BlockingResponseHandler followerImpl = new BlockingResponseHandler(this);

                requestor.makeRequest(req, followerImpl);

                // Waits here until the reply arrives; an interrupt during the wait comes out as
                // InterruptedException.
                Response resp = followerImpl.getResponse();

                int respType = resp.getResponseType();

                switch (respType) {
                case 0:
                    // Type 0 means success, and the data is cast straight to LoginContext.
                    return (LoginContext) resp.getResponseData();
                default:
                    switch (respType) {
                    case -1:
                        // Type -1 means the data is the exception raised on the server; a
                        // LoginException is rethrown unchanged so callers can tell a refused login
                        // from other failures, which are wrapped.
                        Exception ex = (Exception) resp.getResponseData();

                        if (ex is LoginException) {
                            throw (LoginException) ex;
                        } else {
                            throw serverError(ex);
                        }
                    default:
                        // For example, type 2 becomes RemoteException "Server returned unknown
                        // response type: 2".
                        throw unknownResponseType(respType);
                    }
                }
            } catch (IOException ex) {
                throw ioException(ex);
            } catch (InterruptedException ex) {
                // threadInterrupted sets the thread's interrupt flag again before wrapping the
                // exception.
                throw threadInterrupted(ex);
            }
        }

        /* (non-Javadoc)
         * @see solbenia.api.impl.SessionManager#login(java.lang.String, java.lang.String)
         */
        public LoginContext login(String login, String password) //throws LoginException, RemoteException
        {
            // Wraps the two strings in a LoginRequest and takes the LOGIN3 path above.
            return this.login(new LoginRequest(login, password));
        }

        public LoginContext login(String login, String password, int multipleLoginType, String application, String platform) //throws LoginException, RemoteException
        {
            if (log.isDebugEnabled())
                log.debug("login(login=" + login + ", password=*****" + ", multipleLoginType=" + LoginRequest.MultipleLoginType.find(multipleLoginType) + ", application=" + application + ", platform=" + platform + ")");

            try {
                // LOGIN4 takes five positional arguments, with the int boxed as Integer; the
                // server relies on this order.
                Request req = rfactory.createRequest(ServerAPI.LOGIN4, new Object[] { login, password, new Integer(multipleLoginType), application, platform });
                BlockingResponseHandler followerImpl = new BlockingResponseHandler(this);

                requestor.makeRequest(req, followerImpl);

                Response resp = followerImpl.getResponse();

                int respType = resp.getResponseType();

                switch (respType) {
                case 0:
                    return (LoginContext) resp.getResponseData();
                default:
                    switch (respType) {
                    case -1:
                        Exception ex = (Exception) resp.getResponseData();

                        if (ex is LoginException) {
                            throw (LoginException) ex;
                        } else {
                            throw serverError(ex);
                        }
                    default:
                        throw unknownResponseType(respType);
                    }
                }
            } catch (IOException ex) {
                throw ioException(ex);
            } catch (InterruptedException ex) {
                throw threadInterrupted(ex);
            }
        }

        /* (non-Javadoc)
         * @see solbenia.api.impl.SessionManager#logout()
         */
        public void logout() //throws RemoteException
        {
            // Unlike login, this is logged without first checking whether debug is enabled.
            log.debug("logout()");

            try {
                Request req = rfactory.createRequest(ServerAPI.LOGOUT, BusinessApiBase.NO_ARGS);
                BlockingResponseHandler followerImpl = new BlockingResponseHandler(this);

                requestor.makeRequest(req, followerImpl);

                Response resp = followerImpl.getResponse();

                int respType = resp.getResponseType();

                switch (respType) {
                case 0:
                    // A successful logout carries no data, so nothing is read.
                    break;
                default:
                    switch (respType) {
                    case -1:
                        // Every server exception here is wrapped, including a LoginException, so
                        // logout only throws RemoteException.
                        throw serverError((Exception) resp.getResponseData());
                    default:
                        throw unknownResponseType(respType);
                    }
                }
            } catch (IOException ex) {
                throw ioException(ex);
            } catch (InterruptedException ex) {
                throw threadInterrupted(ex);
            }
        }
    }
}
