/*
 * Asks the server for lists of messages and news and passes listener registration on to an
 * injected events provider. Both listing methods follow the same path: build a request with the
 * inherited factory, send it through the inherited requester with a fresh ResponseReceiver, read
 * the response, then branch on its type code. Base-class helpers turn I/O errors and thread
 * interrupts into thrown errors. The class keeps no state of its own apart from the provider and a
 * shared static logger.
 */
using common.util.rif;

namespace solbenia.api.impl
{
    internal sealed class BasicMessaging : BusinessApiBase, MessageEventsProvider, Messaging
    {
        private readonly MessageEventsProvider messageEventsProvider;
        private static readonly org.apache.log4j.Category log;

        internal BasicMessaging(Requester requester, MessageEventsProvider messageEventsProvider) : base(requester)
        {
            this.messageEventsProvider = messageEventsProvider;
        }

        public Message[] listMessages(int type)
        {
            // The guard means the debug string is only built when debug logging is enabled.
            if (log.isDebugEnabled())
            {
                log.debug(new java.lang.StringBuffer().append("listMessages(").append(type).append(")").toString());
            }
            try
            {
                Request request = rfactory.createRequest(ServerAPI.LIST_MESSAGES, new object[] { new java.lang.Integer(type) });
                BlockingResponseHandler transreceiver = new BlockingResponseHandler(this);
                requestor.makeRequest(request, transreceiver);
                // The response is read from the receiver only after makeRequest has been given
                // that receiver, so these two steps must stay in this order.
                Response response = transreceiver.getResponse();
                int responseType = response.getResponseType();
                // Code 0 carries the result, which is cast to Message[]; if the data is some other
                // type, the cast throws InvalidCastException.
                if (responseType == 0)
                {
                    return (Message[])response.getResponseData();
                }
                // Code -1 carries a server-side exception as its data, which serverError wraps
                // before it is thrown.
                if (responseType == -1)
                {
                    throw serverError((System.Exception)response.getResponseData());
                }
                // Any other code, for example 1, is reported through unknownResponseType rather
                // than returning null.
                throw unknownResponseType(responseType);
            }
            catch (java.io.IOException e)
            {
                throw ioException(e);
            }
            catch (java.lang.InterruptedException e)
            {
                throw threadInterrupted(e);
            }
        }

        /// <summary>
        /// This follows the same flow as listMessages, but it sends an empty argument array.
        /// </summary>
        public Message[] listNews()
        {
            if (log.isDebugEnabled())
            {
                log.debug("listNews()");
            }
            try
            {
                Request request = rfactory.createRequest(ServerAPI.LIST_NEWS, new object[0]);
                BlockingResponseHandler transreceiver = new BlockingResponseHandler(this);
                requestor.makeRequest(request, transreceiver);
                Response response = transreceiver.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    return (Message[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw serverError((System.Exception)response.getResponseData());
                }
                throw unknownResponseType(responseType);
            }
            catch (java.io.IOException e)
            {
                throw ioException(e);
            }
            catch (java.lang.InterruptedException e)
            {
                throw threadInterrupted(e);
            }
        }

        /// <summary>
        /// Listeners are kept only by the provider; this class holds no listener list of its own.
        /// </summary>
        public void addMessageUpdateListener(MessageUpdateListener listener)
        {
            messageEventsProvider.addMessageUpdateListener(listener);
        }

        public bool removeMessageUpdateListener(MessageUpdateListener listener)
        {
            return messageEventsProvider.removeMessageUpdateListener(listener);
        }

        /// <summary>
        /// The log4j category is named after this type, looked up through the IKVM
        /// class-from-type-handle bridge.
        /// </summary>
        static BasicMessaging()
        {
            log = org.apache.log4j.Category.getInstance(ikvm.runtime.Util.getClassFromTypeHandle(typeof(BasicMessaging).TypeHandle));
        }
    }
}
