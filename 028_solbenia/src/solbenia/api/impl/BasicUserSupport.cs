/*
 * Serves a trading client's reference and account queries by sending typed requests to the server
 * and unwrapping the replies. Each server call builds a Request from a ServerAPI code and an
 * argument array of Java boxed values through the inherited rfactory. It then either sends the
 * request itself with a fresh BlockingResponseHandler handler and checks the response type code, or passes the request
 * to an inherited processRequest overload. Currency lists and instrument lookups by id or symbol
 * are answered locally from Enumerable and InstrumentCache with no server round trip. Account
 * update listeners are only forwarded to the provider given at construction, and the only other
 * shared state is the static logger.
 */
using com.velvator.enum11;
using com.talviren.util;
using common.util.rif;
using solbenia.api.impl;
using java.io;
using java.lang;
using org.apache.log4j;
namespace solbenia.api.impl
{
    /// <summary>
    /// Meets the AccountEventsProvider contract purely by delegation, so listener bookkeeping lives
    /// in the injected provider and not in this class.
    /// </summary>
    internal sealed class BasicUserSupport : BusinessApiBase, AccountEventsProvider, UserSupport
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every add and remove of a listener
        /// reaches the same provider instance.
        /// </summary>
        private readonly BasicAccountEventsProvider account_events_provider;

        /// <summary>
        /// Resolves the Java Class for this C# type through IKVM, so the log4j category is named
        /// after the class and can be tuned from log4j configuration.
        /// </summary>
        private static readonly Category log = Category.getInstance(ikvm.runtime.Util.getClassFromTypeHandle(typeof(BasicUserSupport).TypeHandle));

        /// <summary>
        /// Only the requester goes to the base class; rfactory and requestor, used by every server
        /// call below, are not declared here and come from BusinessApiBase.
        /// </summary>
        internal BasicUserSupport(Requester requester, BasicAccountEventsProvider basicAccountEventsProvider) : base(requester)
        {
            account_events_provider = basicAccountEventsProvider;
        }

        /// <summary>
        /// Answers without contacting the server: the Currency values come from Enumerable.values
        /// for the Currency class, so the result reflects whatever set of values that call returns.
        /// </summary>
        public Currency[] listCurrencies()
        {
            Set values = Enumerable.values(ikvm.runtime.Util.getClassFromTypeHandle(typeof(Currency).TypeHandle));
            // Sizing the target array from values.size() gives toArray room for every element, and
            // the cast back to Currency[] holds because the array is created with that element
            // type.
            return (Currency[])values.toArray(new Currency[values.size()]);
        }

        /// <summary>
        /// Local lookup in the InstrumentCache singleton, so it only finds instruments that cache
        /// already holds; no request is made here.
        /// </summary>
        public Instrument2 resolveInstrumentById(int instrumentId)
        {
            return InstrumentCache.getInstance().getInstrumentById(instrumentId);
        }

        /// <summary>
        /// Unlike the id lookup, this goes through getFXInstrumentBySymbol, so the symbol search is
        /// the FX variant of the cache lookup.
        /// </summary>
        public Instrument2 resolveInstrumentBySymbol(string symbol)
        {
            return InstrumentCache.getInstance().getFXInstrumentBySymbol(symbol);
        }

        /// <summary>
        /// Shows the explicit request pattern reused by most list methods: build the request, send
        /// it with a new handler, read the response, then branch on its type code.
        /// </summary>
        public Instrument[] listAvailableInstruments()
        {
            BasicUserSupport.log.debug("listAvailableInstruments()");
            try
            {
                // NO_ARGS is the shared empty argument array for requests that take no parameters.
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_AVAILABLE_INSTRUMENTS, BusinessApiBase.NO_ARGS);
                // A new handler per call keeps each response separate, so concurrent calls on this
                // object do not read one another's replies.
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                // Type code 0 means success; the payload is cast straight to the expected array
                // type, so a payload of another type fails at the cast rather than later.
                if (responseType == 0)
                {
                    return (Instrument[])response.getResponseData();
                }
                // Type code -1 means the payload is an exception raised by the server; it is
                // wrapped by serverError and thrown.
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                // Any code other than 0 or -1 is reported through unknownResponseType, so new
                // server codes surface as errors here rather than as bad casts.
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                // Network failures during makeRequest or getResponse leave this method only after
                // conversion by ioException.
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                // An InterruptedException is likewise converted through threadInterrupted rather
                // than escaping in its raw form.
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// Same pattern as listAvailableInstruments but with the Instrument2 request code and
        /// result type, plus a debug line listing the ids received.
        /// </summary>
        public Instrument2[] listAvailableInstruments2()
        {
            BasicUserSupport.log.debug("listAvailableInstruments2()");
            try
            {
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_AVAILABLE_INSTRUMENTS2, BusinessApiBase.NO_ARGS);
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    Instrument2[] instruments = (Instrument2[])response.getResponseData();
                    // Collects each instrument id followed by a space; for ids 3 and 7 the buffer
                    // becomes "3 7 ".
                    StringBuffer ids = new StringBuffer();
                    for (int i = 0; i < instruments.Length; i++)
                    {
                        ids.append(instruments[i].getInstrumentId()).append(" ");
                    }
                    // With those ids the message reads "Received 2 instruments : 3 7 "; this
                    // string is built on every successful call, whatever the log level.
                    BasicUserSupport.log.debug(new StringBuffer().append("Received ").append(instruments.Length).append(" instruments : ").append((object)ids).toString());
                    return instruments;
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// Same request pattern as the available-instruments call, sent with the
        /// LIST_SELECTED_INSTRUMENTS code.
        /// </summary>
        public Instrument[] listSelectedInstruments()
        {
            BasicUserSupport.log.debug("listSelectedInstruments()");
            try
            {
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_SELECTED_INSTRUMENTS, BusinessApiBase.NO_ARGS);
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    return (Instrument[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// Instrument2 counterpart of listSelectedInstruments; unlike listAvailableInstruments2 it
        /// logs no ids.
        /// </summary>
        public Instrument2[] listSelectedInstruments2()
        {
            BasicUserSupport.log.debug("listSelectedInstruments2()");
            try
            {
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_SELECTED_INSTRUMENTS2, BusinessApiBase.NO_ARGS);
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    return (Instrument2[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// Sends the ids to remove and the ids to add in one request and returns the int array the
        /// server replies with.
        /// </summary>
        public int[] changeSelectedInstruments(int[] del_instuments, int[] add_instuments)
        {
            // Logging runs before validation; Arrays.toString renders a null array as "null", so a
            // null argument is still logged before the checks below run.
            BasicUserSupport.log.debug(new StringBuffer().append("changeSelectedInstruments(").append(Arrays.toString(del_instuments)).append(", ").append(Arrays.toString(add_instuments)).append(")").toString());
            // Both arrays are checked by Validate.notNull before any request is built, so the
            // server is never sent a null list from this method.
            Validate.notNull(del_instuments, "del_instuments is null");
            Validate.notNull(add_instuments, "add_instuments is null");
            try
            {
                // The removal ids go first and the addition ids second; swapping them here would
                // reverse the meaning of the request.
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.CHANGE_SELECTED_INSTRUMENTS, new object[]
                {
                    del_instuments,
                    add_instuments
                });
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    // The reply must be an int array; its meaning is whatever the server returns
                    // for CHANGE_SELECTED_INSTRUMENTS.
                    return (int[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// Explicit request pattern with the LIST_ACCOUNTS code and no arguments.
        /// </summary>
        public Account[] listAccounts()
        {
            BasicUserSupport.log.debug("listAccounts()");
            try
            {
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_ACCOUNTS, BusinessApiBase.NO_ARGS);
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    return (Account[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// The three account-detail methods differ only in the ServerAPI code and the array type
        /// the payload is cast to.
        /// </summary>
        public AccountDetails[] listAccountDetails()
        {
            BasicUserSupport.log.debug("listAccountDetails()");
            try
            {
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_ACCOUNT_DETAILS, BusinessApiBase.NO_ARGS);
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    return (AccountDetails[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// Sends LIST_ACCOUNT_DETAILS2; the reply must be an AccountDetails2 array or the cast
        /// throws.
        /// </summary>
        public AccountDetails2[] listAccountDetails2()
        {
            BasicUserSupport.log.debug("listAccountDetails2()");
            try
            {
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_ACCOUNT_DETAILS2, BusinessApiBase.NO_ARGS);
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    return (AccountDetails2[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// Sends LIST_ACCOUNT_DETAILS3; the reply must be an AccountDetails3 array or the cast
        /// throws.
        /// </summary>
        public AccountDetails3[] listAccountDetails3()
        {
            BasicUserSupport.log.debug("listAccountDetails3()");
            try
            {
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_ACCOUNT_DETAILS3, BusinessApiBase.NO_ARGS);
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    return (AccountDetails3[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// Uses the processRequest overload that takes a built Request instead of the explicit
        /// handler pattern.
        /// </summary>
        public AccountSummary getAccountSummary(int account_id)
        {
            try
            {
                // The account id is boxed as a java.lang.Integer because request arguments travel
                // as an object array of Java values.
                return (AccountSummary)this.processRequest(this.rfactory.createRequest(ServerAPI.GET_ACCOUNT_SUMMARY, new object[]
                {
                    new Integer(account_id)
                }));
            }
            catch (OrderException ex)
            {
                // OrderException and LoginException raised by processRequest are both rethrown
                // through serverError, the same conversion the explicit methods apply to -1
                // responses.
                throw this.serverError(ex);
            }
            catch (LoginException ex)
            {
                throw this.serverError(ex);
            }
        }

        /// <summary>
        /// Explicit request pattern with a single boxed account id argument.
        /// </summary>
        public PositionView[] listPositionViews(int account_id)
        {
            BasicUserSupport.log.debug(new StringBuffer().append("listPositionViews(").append(account_id).append(")").toString());
            try
            {
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_POSITION_VIEWS, new object[]
                {
                    new Integer(account_id)
                });
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    return (PositionView[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// The start and end values are longs that the log line turns into java.util.Date, which
        /// reads them as milliseconds since the epoch; for example 0 logs as the epoch itself.
        /// </summary>
        public Order[] listOrdersHistory(int account_id, long startDate, long endDate)
        {
            // The isDebugEnabled guard means the Date objects and message string are only built
            // when debug logging is on.
            if (BasicUserSupport.log.isDebugEnabled())
            {
                BasicUserSupport.log.debug(new StringBuffer().append("listOrdersHistory(").append(account_id).append(", ").append((object)new java.util.Date(startDate)).append(", ").append((object)new java.util.Date(endDate)).append(")")
                    .toString());
            }
            try
            {
                // Argument order is account id, start, end; the request codes for order and
                // transfer history take the same three values in the same order.
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_ORDER_HISTORY, new object[]
                {
                    new Integer(account_id),
                    new Long(startDate),
                    new Long(endDate)
                });
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    return (Order[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// Uses the processRequest overload that takes the request code and arguments directly,
        /// with no local catch blocks, so any error it raises passes through unchanged.
        /// </summary>
        public SwapPoint[] listSwapPoints()
        {
            return (SwapPoint[])this.processRequest(ServerAPI.LIST_SWAP_POINTS, BusinessApiBase.NO_ARGS);
        }

        /// <summary>
        /// Sends the same arguments as listOrdersHistory plus maxCount as a fourth boxed Integer,
        /// through the code-and-arguments processRequest overload.
        /// </summary>
        public Order2[] listOrdersHistory2(int account_id, long startDate, long endDate, int maxCount)
        {
            return (Order2[])this.processRequest(ServerAPI.LIST_ORDER_HISTORY2, new object[]
            {
                new Integer(account_id),
                new Long(startDate),
                new Long(endDate),
                new Integer(maxCount)
            });
        }

        /// <summary>
        /// Takes the same account, start and end arguments as listOrdersHistory2 but without
        /// maxCount, under the LIST_LAST_HISTORY_ORDERS2 code.
        /// </summary>
        public Order2[] listLastHistoryOrders2(int account_id, long startDate, long endDate)
        {
            return (Order2[])this.processRequest(ServerAPI.LIST_LAST_HISTORY_ORDERS2, new object[]
            {
                new Integer(account_id),
                new Long(startDate),
                new Long(endDate)
            });
        }

        /// <summary>
        /// Unlike listOrdersHistory, the debug message and its Date objects are built on every
        /// call, because this log line has no isDebugEnabled guard.
        /// </summary>
        public Transfer[] listTransfersHistory(int account_id, long startDate, long endDate)
        {
            BasicUserSupport.log.debug(new StringBuffer().append("listTransfersHistory(").append(account_id).append(", ").append((object)new java.util.Date(startDate)).append(", ").append((object)new java.util.Date(endDate)).append(")")
                .toString());
            try
            {
                Request requestFromServer = this.rfactory.createRequest(ServerAPI.LIST_TRANSFER_HISTORY, new object[]
                {
                    new Integer(account_id),
                    new Long(startDate),
                    new Long(endDate)
                });
                BlockingResponseHandler handler = new BlockingResponseHandler(this);
                this.requestor.makeRequest(requestFromServer, handler);
                Response response = handler.getResponse();
                int responseType = response.getResponseType();
                if (responseType == 0)
                {
                    return (Transfer[])response.getResponseData();
                }
                if (responseType == -1)
                {
                    throw this.serverError((System.Exception)response.getResponseData());
                }
                throw this.unknownResponseType(responseType);
            }
            catch (IOException ex)
            {
                throw this.ioException(ex);
            }
            catch (InterruptedException ex)
            {
                throw this.threadInterrupted(ex);
            }
        }

        /// <summary>
        /// Returns the payload as a plain object array, so callers must cast each element
        /// themselves.
        /// </summary>
        public object[] listQuotesWithTicker(int instrumentId)
        {
            return (object[])this.processRequest(ServerAPI.LIST_QUOTES_WITH_TICKER, new object[]
            {
                new Integer(instrumentId)
            });
        }

        /// <summary>
        /// The reply must be a java.lang.Double; the cast and doubleValue unwrap it into a C#
        /// double.
        /// </summary>
        public double getTicker(int instrumentId)
        {
            return ((java.lang.Double)this.processRequest(ServerAPI.GET_TICKER, new object[]
            {
                new Integer(instrumentId)
            })).doubleValue();
        }

        /// <summary>
        /// Alarm methods all use the Request-taking processRequest overload and convert
        /// OrderException and LoginException through serverError.
        /// </summary>
        public Alarm[] listAlarms()
        {
            try
            {
                return (Alarm[])this.processRequest(this.rfactory.createRequest(ServerAPI.LIST_ALARMS, BusinessApiBase.NO_ARGS));
            }
            catch (OrderException ex)
            {
                throw this.serverError(ex);
            }
            catch (LoginException ex)
            {
                throw this.serverError(ex);
            }
        }

        /// <summary>
        /// The server's Integer reply is unwrapped with intValue and returned as the method result.
        /// </summary>
        public int addAlarm(Alarm alarm)
        {
            try
            {
                return ((Integer)this.processRequest(this.rfactory.createRequest(ServerAPI.ADD_ALARM, new object[]
                {
                    alarm
                }))).intValue();
            }
            catch (OrderException ex)
            {
                throw this.serverError(ex);
            }
            catch (LoginException ex)
            {
                throw this.serverError(ex);
            }
        }

        /// <summary>
        /// Nothing is returned on success; any error reaches the caller only through the catch
        /// blocks.
        /// </summary>
        public void removeAlarms(int[] alarmsIds)
        {
            try
            {
                // The int array is placed as a single element of the argument array, so the whole
                // id list travels as one argument.
                this.processRequest(this.rfactory.createRequest(ServerAPI.REMOVE_ALARMS, new object[]
                {
                    alarmsIds
                }));
            }
            catch (OrderException ex)
            {
                throw this.serverError(ex);
            }
            catch (LoginException ex)
            {
                throw this.serverError(ex);
            }
        }

        /// <summary>
        /// The reply is cast to string, so a non-string payload fails at the cast.
        /// </summary>
        public string getAlarmEmail()
        {
            try
            {
                return (string)this.processRequest(this.rfactory.createRequest(ServerAPI.GET_ALARM_EMAIL, BusinessApiBase.NO_ARGS));
            }
            catch (OrderException ex)
            {
                throw this.serverError(ex);
            }
            catch (LoginException ex)
            {
                throw this.serverError(ex);
            }
        }

        /// <summary>
        /// The address is forwarded as given, with no null or format check in this method.
        /// </summary>
        public void updateAlarmEmail(string alarmEmail)
        {
            try
            {
                this.processRequest(this.rfactory.createRequest(ServerAPI.UPDATE_ALARM_EMAIL, new object[]
                {
                    alarmEmail
                }));
            }
            catch (OrderException ex)
            {
                throw this.serverError(ex);
            }
            catch (LoginException ex)
            {
                throw this.serverError(ex);
            }
        }

        /// <summary>
        /// Registration is fully delegated; duplicate or null listeners are handled by the
        /// provider, not here.
        /// </summary>
        public void addAccountUpdateListener(AccountUpdateListener l)
        {
            this.account_events_provider.addAccountUpdateListener(l);
        }

        /// <summary>
        /// Returns the provider's own result, so its meaning follows that provider's
        /// removeAccountUpdateListener.
        /// </summary>
        public bool removeAccountUpdateListener(AccountUpdateListener l)
        {
            return this.account_events_provider.removeAccountUpdateListener(l);
        }
    }
}
