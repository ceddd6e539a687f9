/*
 * Wraps a native price-history communicator pointer behind the managed IPriceHistoryCommunicator
 * interface and forwards each operation to cdecl entry points in pricehistorymgr_shim. The
 * constructor builds two managed notifiers, hands their methods to the shim as callback delegates
 * wrapped in native listener objects, and attaches those listeners to the native communicator.
 * Native completion, cancellation, failure and status events therefore reach managed code only
 * through ListenersNotifier and StatusListenersNotifier. A request goes through createRequest,
 * then sendRequest, which records it in a RequestStore shared with the completion notifier before
 * the native send. Native failures come back as an error pointer that is converted to
 * PriceHistoryError, released, then thrown, and Dispose or the finalizer frees the native
 * communicator and both listener objects.
 */
using System;
using System.Runtime.InteropServices;
using fxcore2;
using Ralvotor.QuotesMgr;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// Internal type for working with framework's IPriceHistoryCommunicator interface implementations
    /// </summary>
    internal sealed class PriceHistoryCommunicator : IPriceHistoryCommunicator
    {
        /// <summary>
        /// Creates new request to price history from platform native pointer
        /// </summary>
        /// <param name="nativeCpmmunicator">Native PriceHistoryCommunicator pointer</param>
        /// <param name="instrument">Instrument to get price history for response</param>
        /// <param name="o2gTimeframe">Timeframe to request. Corresponding native timeframe pointer actually</param>
        /// <param name="fromDate">Get price history for response from date</param>
        /// <param name="toDate">Get price history for response to date</param>
        /// <param name="quotesCount">If more than 0, then fromValue date must be later than toValue.
        /// Request data from the indicated date ("from" parameter) for the number of quotes ("count" parameter) later in time.
        /// If less than 0, then fromValue date must be earlier than toValue.
        /// Request data from the indicated date ("from" parameter) for the number of quotes ("count" parameter) earlier in time.</param>
        /// <param name="outError">Native error return</param>
        /// <returns>Native PriceHistoryCommunicatorRequest pointer (if request is created, Error::SuccessCode returned, else 0)</returns>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr PriceHistoryCommunicator_createRequest(
            /* PriceHistoryCommunicatorRequest* */ IntPtr nativeCpmmunicator,
            [MarshalAs(UnmanagedType.LPStr)] string instrument, 
            /* O2GTimeframe* */ IntPtr o2gTimeframe,
            double fromDate, 
            double toDate, 
            int quotesCount, 
            /* PriceHistoryError** */ ref IntPtr outError);
        
        /// <summary>
        /// Native method (shim  interface) to start request processing
        /// </summary>
        /// <param name="nativeCommunicator">Native PriceHistoryCommunicatorRequest pointer</param>
        /// <param name="nativeRequest">Native PriceHistoryError** pointer</param>
        /// <param name="outError">Native PriceHistoryError** pointer</param>
        /// <returns>true if quotes was obtained, false otherwise</returns>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        [return:MarshalAs(UnmanagedType.I1)]
        static extern private bool PriceHistoryCommunicator_sendRequest(
            /* PriceHistoryCommunicator* */ IntPtr nativeCommunicator,
            /* PriceHistoryCommunicatorRequest* */ IntPtr nativeRequest,
            /* PriceHistoryError** */ ref IntPtr outError);

        /// <summary>
        /// Native method (shim  interface) to cancel request processing
        /// This is an asynchronous call, you have to wait for the IPriceHistoryRequestListener::onRequestCancelled() callback
        /// to be sure that request has been canceled.
        /// </summary>
        /// <param name="nativeCommunicator">Native PriceHistoryCommunicatorRequest pointer</param>
        /// <param name="nativeRequest">Native PriceHistoryCommunicatorRequest* pointer</param>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicator_cancelRequest(
            /* PriceHistoryCommunicator* */ IntPtr nativeCommunicator,
            /* PriceHistoryCommunicatorRequest* */ IntPtr nativeRequest);

        /// <summary>
        /// Native method (shim  interface) to check if communicator is ready to process requests
        /// </summary>
        /// <param name="nativeCommunicator">Native PriceHistoryCommunicatorRequest pointer</param>
        /// <returns>true if communicator is ready to process requests, false otherwise</returns>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        [return:MarshalAs(UnmanagedType.I1)]
        static extern private bool PriceHistoryCommunicator_isReady(
            /* PriceHistoryCommunicator* */ IntPtr nativeCommunicator);
        
        /// <summary>
        /// Native method (shim  interface) to create QuotesManager to provide a full access to quotes via in-memory database
        /// </summary>
        /// <param name="nativeCommunicator">Native PriceHistoryCommunicatorRequest pointer</param>
        /// <returns>Native IQuotesManager pointer, or 0 if can't be created</returns>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr PriceHistoryCommunicator_getQuotesManager(
            /* PriceHistoryCommunicator* */ IntPtr nativeCommunicator);

        /// <summary>
        /// Native method (shim interface) to release QuotesManager object
        /// </summary>
        /// <param name="nativeQuotesManager">Native IQuotesManager pointer</param>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicator_releaseQuotesManager(
            /* IQuotesManager* */ IntPtr nativeQuotesManager);

        /// <summary>
        /// Native method (shim  interface) to release PriceHistoryCommunicator object including all native resources
        /// It would be safer to avoid usage of this method, and use shared pointer in calling code, 
        /// that will control shim object lifecycle
        /// </summary>
        /// <param name="nativeCpmmunicator">Native PriceHistoryCommunicatorRequest pointer</param>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicator_release(
            /* PriceHistoryCommunicator* */ IntPtr nativeCpmmunicator);
        
        /// <summary>
        /// Native method (shim  interface) to create listener for price history communicator requests results
        /// </summary>
        /// <param name="completedCallback">Callback, which native library will invoke when quotes were obtained</param>
        /// <param name="cancelledCallback">Callback, which native library will invoke when request was canceled</param>
        /// <param name="failedCallback">Callback, which native library will invoke when error while request processing occurs</param>
        /// <returns>Native PriceHistoryCommunicatorListener object pointer, or 0 if some error occurs</returns>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr PriceHistoryCommunicator_createNativeCommunicatorListener(
            [MarshalAs(UnmanagedType.FunctionPtr)] ListenersNotifier.REQUEST_COMPLETED_CALLBACK completedCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)] ListenersNotifier.REQUEST_CANCELLED_CALLBACK cancelledCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)] ListenersNotifier.REQUEST_FAILED_CALLBACK failedCallback);

        /// <summary>
        /// Native method (shim  interface) to release listener for price history communicator requests results
        /// </summary>
        /// <param name="nativeCommunicatorListener">Native PriceHistoryCommunicatorListener object pointer</param>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicator_releaseNativeCommunicatorListener(
            /* PriceHistoryCommunicatorListener* */
            IntPtr nativeCommunicatorListener);

        /// <summary>
        /// Native method (shim  interface) to add listener for price history communicator requests results
        /// </summary>
        /// <param name="nativeCommunicator">Native PriceHistoryCommunicator pointer</param>
        /// <param name="nativeCommunicatorListener">Native PriceHistoryCommunicatorListener object pointer</param>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicator_addListener(
            /* PriceHistoryCommunicator* */ IntPtr nativeCommunicator, 
            /* PriceHistoryCommunicatorListener* */ IntPtr nativeCommunicatorListener);

        /// <summary>
        /// Native method (shim  interface) to remove listener for price history communicator requests results
        /// </summary>
        /// <param name="nativeCommunicator">Native PriceHistoryCommunicator pointer</param>
        /// <param name="nativeCommunicatorListener">Native PriceHistoryCommunicatorListener object pointer</param>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicator_removeListener(
            /* PriceHistoryCommunicator* */ IntPtr nativeCommunicator, 
            /* PriceHistoryCommunicatorListener* */ IntPtr nativeCommunicatorListener);

        /// <summary>
        /// Native method (shim  interface) to create native listener
        /// for price history communicator status changes, this listener can be passed
        /// to any provided PriceHistoryCommunicators on the fly
        /// </summary>
        /// <param name="statusChangedCallback">Callback, which native library will invoke when status would change</param>
        /// <param name="initFailedCallback">Callback, which native library will invoke
        /// when communicator initialization fails</param>
        /// <returns>Native IPriceHistoryCommunicatorStatusListener object pointer, or 0 if some error occurs</returns>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr PriceHistoryCommunicator_createNativeCommunicatorStatusListener(
            [MarshalAs(UnmanagedType.FunctionPtr)] StatusListenersNotifier.COMMUNICATOR_STATUS_CHANGED_CALLBACK
                statusChangedCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)] StatusListenersNotifier.COMMUNICATOR_INIT_FAILED_CALLBACK
                initFailedCallback);

        /// <summary>
        /// Native method (shim  interface) to release native listener for price history communicator status changes
        /// </summary>
        /// <param name="nativeCommunicatorStatusListener">Native IPriceHistoryCommunicatorStatusListener object pointer</param>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicator_releaseNativeCommunicatorStatusListener(
            /* IPriceHistoryCommunicatorStatusListener* */ IntPtr nativeCommunicatorStatusListener);

        /// <summary>
        /// Native method (shim interface) for adding listener for price history communicator status changes
        /// </summary>
        /// <param name="nativeCommunicator">Native IPriceHistoryCommunicator pointer</param>
        /// <param name="nativeCommunicatorStatusListener">Native IPriceHistoryCommunicatorListener object pointer</param>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicator_addStatusListener(
            /* IPriceHistoryCommunicator */ IntPtr nativeCommunicator,
            /* IPriceHistoryCommunicatorStatusListener */ IntPtr nativeCommunicatorStatusListener);

        /// <summary>
        /// Native method (shim  interface) for removing listener for price history communicator status changes
        /// </summary>
        /// <param name="nativeCommunicator">Native IPriceHistoryCommunicator pointer</param>
        /// <param name="nativeCommunicatorStatusListener">Native IPriceHistoryCommunicatorListener object pointer</param>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicator_removeStatusListener(
            /* IPriceHistoryCommunicator */ IntPtr nativeCommunicator,
            /* IPriceHistoryCommunicatorStatusListener */ IntPtr nativeCommunicatorStatusListener);

        /// <summary>
        /// Native method (shim  interface) for getting timeframe factory implementation interface object
        /// </summary>
        /// <param name="nativeCommunicator">Native IPriceHistoryCommunicator pointer</param>
        /// <returns>Native timeframe factory object pointer</returns>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr PriceHistoryCommunicator_getTimeframeFactory(
            /* IPriceHistoryCommunicator */ IntPtr nativeCommunicator);

        /// <summary>
        /// Constructor binds shim pointer
        /// </summary>
        /// <param name="nativeCommunicator">Native IPriceHistoryCommunicator pointer</param>
        internal PriceHistoryCommunicator(IntPtr nativeCommunicator)
        {
            // The pointer is stored first because every native call below passes it. The field
            // initializer for mRequestStore has already run before this body, so the notifier
            // receives the same store instance that sendRequest later registers requests into.
            mNativeCommunicator = nativeCommunicator;
            // The notifier is given the request store so that callbacks arriving from native code
            // can be checked against requests this communicator actually sent.
            mListenersNotifier = new ListenersNotifier(mRequestStore);
            mStatusListenersNotifier = new StatusListenersNotifier();

            // Each callback delegate is held in a field for the whole life of this object. The
            // shim keeps only a function pointer, and a delegate the garbage collector had already
            // reclaimed could not be called back safely.
            mOnRequestCompletedDelegate = mListenersNotifier.onRequestCompleted;
            mOnRequestCancelledDelegate = mListenersNotifier.onRequestCancelled;
            mOnRequestFailedDelegate = mListenersNotifier.onRequestFailed;

            // A single native listener carries all three request callbacks. It must exist before
            // addListener below, which attaches it to the communicator so that native request
            // outcomes flow into mListenersNotifier.
            mNativeCommunicatorListener = 
                PriceHistoryCommunicator_createNativeCommunicatorListener(
                mOnRequestCompletedDelegate, mOnRequestCancelledDelegate, mOnRequestFailedDelegate);

            // From here on the native communicator can call back into managed code, so the
            // notifiers and delegates have to be fully set up before this line.
            PriceHistoryCommunicator_addListener(mNativeCommunicator, mNativeCommunicatorListener);

            // Status callbacks follow the same pattern as request callbacks: the delegates are
            // held in fields, wrapped in one native status listener, then attached to the
            // communicator.
            mOnCommunicatorStatusChanged = mStatusListenersNotifier.onCommunicatorStatusChanged;
            mOnCommunicatorInitFailed = mStatusListenersNotifier.onCommunicatorInitFailed;

            mNativeCommunicatorStatusListener =
                PriceHistoryCommunicator_createNativeCommunicatorStatusListener(
                mOnCommunicatorStatusChanged, mOnCommunicatorInitFailed);


            // Dispose later detaches this same status listener while the communicator still
            // exists, before releasing the communicator.
            PriceHistoryCommunicator_addStatusListener(
                mNativeCommunicator, mNativeCommunicatorStatusListener);

            // The native timeframe factory is wrapped once here, so the TimeframeFactory property
            // returns the same instance on every call.
            mTimeframeFactory = new TimeframeFactory(
                PriceHistoryCommunicator_getTimeframeFactory(mNativeCommunicator));
        }

        /// <summary>
        /// Destructor cleanups native resources
        /// </summary>
        ~PriceHistoryCommunicator() 
        { 
            // The finalizer runs the same release path as an explicit Dispose. Because each
            // pointer is zeroed after its release, a finalizer running after Dispose finds nothing
            // left to free.
            Dispose(); 
        }

        /// <summary>
        /// Native PriceHistoryCommunicator pointer
        /// </summary>
        private IntPtr mNativeCommunicator;

        /// <summary>
        /// Native PriceHistoryCommunicatorListener object pointer
        /// </summary>
        private IntPtr mNativeCommunicatorListener;

        /// <summary>
        /// Native requests listener for status listening
        /// </summary>
        private IntPtr mNativeCommunicatorStatusListener;

        /// <summary>
        /// Requests store
        /// Part of responsibility of this object that keeps all alive requests
        /// It is important because requests may be destroyed by user or by their communicator before
        /// request results providing. Without requests store we do not have the way to check if pointers are valid.
        /// </summary>
        private RequestStore mRequestStore = new RequestStore();

        /// <summary>
        /// Notifier for native requests listener
        /// </summary>
        private ListenersNotifier mListenersNotifier;

        /// <summary>
        /// Notifier for native requests status listener
        /// </summary>
        private StatusListenersNotifier mStatusListenersNotifier;

        /// <summary>
        /// Delegate for calling by shim for completed requests
        /// </summary>
        private ListenersNotifier.REQUEST_COMPLETED_CALLBACK mOnRequestCompletedDelegate;

        /// <summary>
        /// Delegate for calling by shim for cancelled requests
        /// </summary>
        private ListenersNotifier.REQUEST_CANCELLED_CALLBACK mOnRequestCancelledDelegate;

        /// <summary>
        /// Callback that will be invoked by native library when some error while request processing occurs
        /// </summary>
        private ListenersNotifier.REQUEST_FAILED_CALLBACK mOnRequestFailedDelegate;

        /// <summary>
        /// Delegate for calling by shim when status changes
        /// </summary>
        private StatusListenersNotifier.COMMUNICATOR_STATUS_CHANGED_CALLBACK mOnCommunicatorStatusChanged;

        /// <summary>
        /// Delegate for calling by shim when communicator initialization fails
        /// </summary>
        private StatusListenersNotifier.COMMUNICATOR_INIT_FAILED_CALLBACK mOnCommunicatorInitFailed;

        /// <summary>
        /// Timeframe factory, which helps to work with timeframes
        /// </summary>
        private ITimeframeFactory mTimeframeFactory;

        #region IPriceHistoryCommunicator interface implementation

        /// <summary>
        /// Add listener object
        /// </summary>
        /// <param name="listener">IPriceHistoryCommunicatorListener object</param>
        public void addListener(IPriceHistoryCommunicatorListener listener)
        {
             // No native call is made here. The native listener registered in the constructor
             // already delivers events to mListenersNotifier, and this call only changes that
             // notifier's set of managed listeners.
             mListenersNotifier.addListener(listener);
        }

        /// <summary>
        /// Remove listener object
        /// </summary>
        /// <param name="listener">IPriceHistoryCommunicatorListener object</param>
        public void removeListener(IPriceHistoryCommunicatorListener listener)
        {
            // Removal is also purely managed, and the native listener stays attached whether or
            // not any managed listener remains.
            mListenersNotifier.removeListener(listener);
        }

        /// <summary>
        /// Add status listener object
        /// </summary>
        /// <param name="statusListener">IPriceHistoryCommunicatorStatusListener object</param>
        public void addStatusListener(IPriceHistoryCommunicatorStatusListener statusListener)
        {
            // Like addListener, this only touches the managed status notifier. The native status
            // listener stays attached until Dispose.
            mStatusListenersNotifier.addStatusListener(statusListener);
        }

        /// <summary>
        /// Remove status listener object
        /// </summary>
        /// <param name="statusListener">IPriceHistoryCommunicatorStatusListener object</param>
        public void removeStatusListener(IPriceHistoryCommunicatorStatusListener statusListener)
        {
            // Only the managed status notifier is changed; the native status listener remains
            // registered on the communicator.
            mStatusListenersNotifier.removeStatusListener(statusListener);
        }

        /// <summary>
        /// TimeframeFactory object to get correct timeframe for price history SDK request
        /// </summary>
        /// <returns>TimeframeFactory object</returns>
        public ITimeframeFactory TimeframeFactory
        {
            // The getter returns the wrapper built in the constructor, and it is never rebuilt.
            get 
            {
                return mTimeframeFactory;
            }
        }

         /// <summary>
        /// Creates new request
        /// </summary>
        /// <param name="instrument">Instrument to get price history for response</param>
        /// <param name="timeframe">Timeframe to request. 
        /// It is great practice to use instance, that have been obtained using the 
        /// ITimeframeFactory::CreateTimeframe function</param>
        /// <param name="from">Get price history for response from date</param>
        /// <param name="to">Get price history for response to date</param>
        /// <param name="quotesCount">If more than 0, then fromValue date must be later than toValue.
        /// Request data from the indicated date ("from" parameter) for the number of quotes ("count" parameter) later in time.
        /// If less than 0, then fromValue date must be earlier than toValue.
        /// Request data from the indicated date ("from" parameter) for the number of quotes ("count" parameter) earlier in time.
        /// </param>
        /// <returns>Created request</returns>
        public IPriceHistoryCommunicatorRequest createRequest(
            string instrument, O2GTimeframe timeframe, DateTime from, DateTime to, int quotesCount)
        {
            // A null instrument and an empty instrument are both rejected with
            // ArgumentNullException before any native work is done.
            if(string.IsNullOrEmpty(instrument)) throw new ArgumentNullException("instrument");
            // The cast to object forces a reference comparison with null, so any equality operator
            // defined on O2GTimeframe is not involved.
            if(null == (object) timeframe) throw new ArgumentNullException("timeframe");

            // The timeframe is read through its INativeObject view to get the native O2GTimeframe
            // pointer the shim expects. A timeframe whose pointer is zero cannot be passed on and
            // is refused with InvalidOperationException.
            INativeObject nativeObject = timeframe;
            IntPtr nativeTimeframe = nativeObject.getNativePointer();
            if(IntPtr.Zero == nativeTimeframe) throw new InvalidOperationException("timeframe");

            // nativeError starts at zero and is filled by the shim only on failure, so it is read
            // only when the returned request pointer is zero.
            IntPtr nativeError = IntPtr.Zero;
            // The dates cross the boundary as OLE Automation doubles: whole days since the OLE
            // base day plus the time of day as a fraction. For example, noon two days after the
            // base day becomes 2.5.
            IntPtr nativeRequest = 
                PriceHistoryCommunicator_createRequest(
                mNativeCommunicator,
                instrument,
                nativeTimeframe,
                from.ToOADate(),
                to.ToOADate(),
                quotesCount,
                ref nativeError);

            // A zero request pointer is the shim's failure signal. The native error is converted
            // into a managed exception first and released second, so its message and code are
            // copied before the native object goes away.
            if (IntPtr.Zero == nativeRequest)
            {
                PriceHistoryError error = PriceHistoryError.createFromNativePointer(nativeError);
                PriceHistoryError.releaseNativeObject(nativeError);
                throw error;
            }

            // The new request object takes ownership of nativeRequest and releases it in its
            // finalizer. It also keeps the managed arguments, so callers can read them back
            // without any native call.
            return new PriceHistoryCommunicatorRequest(instrument, timeframe, from, to, quotesCount, nativeRequest);
        }
        
        /// <summary>
        /// Sends a created request to the server. 
        /// The method provides a synchronous interface for obtaining history prices. It blocks execution until
        /// the reply is completed, the request is cancelled or an error occurs.
        /// </summary>
        /// <param name="request">Valid request created with the createRequest() method.</param>
        public void sendRequest(IPriceHistoryCommunicatorRequest request)
        {
            // A null request is rejected before the type check below.
            if(null == request) throw new ArgumentNullException("request");

            // Only requests produced by createRequest can be sent, because only the internal type
            // exposes a native pointer. Any other implementation of the interface fails here with
            // OtherError.
            if ((request as PriceHistoryCommunicatorRequest) == null)
                throw new PriceHistoryError("Type cast to internal type from interfaces is failed",
                                            PriceHistoryError.ErrorCode.OtherError);

            PriceHistoryCommunicatorRequest internalRequest = (PriceHistoryCommunicatorRequest) request;

            // A zero native pointer cannot be forwarded to the shim, so it is refused with
            // InvalidOperationException.
            IntPtr nativeRequest = internalRequest.NativePointer;
            if(IntPtr.Zero == nativeRequest) throw new InvalidOperationException();

            // The request is registered before the native send, so results delivered through the
            // native callbacks can be matched against the store. A request that is already
            // registered is refused, which means the same request object cannot be in flight
            // twice.
            if (
                !mRequestStore.registerRequest(internalRequest))
                throw new PriceHistoryError("Duplicated request start is not allowed",
                                            PriceHistoryError.ErrorCode.OtherError);

            // As in createRequest, the error pointer is filled by the shim only when the call
            // reports failure.
            IntPtr nativeError = IntPtr.Zero;
            bool nativeCallSucessfull = 
                PriceHistoryCommunicator_sendRequest(mNativeCommunicator, nativeRequest, ref nativeError);

            // On failure the request is removed from the store again, so the same request object
            // can be sent later. The native error then becomes the exception that is thrown.
            if (!nativeCallSucessfull)
            {
                mRequestStore.unregisterRequest(internalRequest);
                PriceHistoryError error = PriceHistoryError.createFromNativePointer(nativeError);
                PriceHistoryError.releaseNativeObject(nativeError);
                throw error;
            }
        }

        /// <summary>
        /// Stops request processing
        /// </summary>
        /// <param name="request">The request should be cancelled</param>
        public void cancelRequest(IPriceHistoryCommunicatorRequest request)
        {
            // Validation is the same as in sendRequest. The request does not have to be registered
            // in the store for the cancel call to be forwarded.
            if(null == request) throw new ArgumentNullException("request");

            if ((request as PriceHistoryCommunicatorRequest) == null)
                throw new PriceHistoryError("Type cast to internal type from interfaces is failed", 
                                            PriceHistoryError.ErrorCode.OtherError);

            PriceHistoryCommunicatorRequest internalRequest = (PriceHistoryCommunicatorRequest)request;

            IntPtr nativeRequest = internalRequest.NativePointer;
            if(IntPtr.Zero == nativeRequest) throw new InvalidOperationException();

            // This shim call returns nothing, so no error can surface from this method, and the
            // request store is not touched here.
            PriceHistoryCommunicator_cancelRequest(mNativeCommunicator, nativeRequest);
        }

        /// <summary>
        /// Checks if communicator is able to process requests
        /// </summary>
        /// <returns>true if communicator is able to process requests, false otherwise</returns>
        public bool isReady()
        {
            // The ready state is read from the native communicator each time; createRequest and
            // sendRequest do not check it themselves.
            return PriceHistoryCommunicator_isReady(mNativeCommunicator);
        }

        /// <summary>
        /// Creates response reader that provides results iterative access for provided response
        /// </summary>
        /// <param name="response">Response that need to be iterated</param>
        /// <returns>Iterator over resulting prices</returns>
        public O2GMarketDataSnapshotResponseReader createResponseReader(IPriceHistoryCommunicatorResponse response)
        {
            // A null response is rejected before the type check below.
            if(null == response) throw new ArgumentNullException("response");

           
            // Only the internal response type carries a native response pointer, so any other
            // implementation of the interface is refused with OtherError.
            if ((response as PriceHistoryCommunicatorResponse) == null)
                throw new PriceHistoryError("Type cast to internal type from interfaces is failed", 
                                            PriceHistoryError.ErrorCode.OtherError);

            PriceHistoryCommunicatorResponse internalResponse = (PriceHistoryCommunicatorResponse) response;
            IntPtr nativeResponse = internalResponse.NativePointer;

            // The reader needs both the communicator pointer and the response pointer. It is then
            // wrapped by the platform reader factory, so callers get a standard
            // O2GMarketDataSnapshotResponseReader.
            PriceHistoryCommunicatorResponseReaderImpl responseReader =
                PriceHistoryCommunicatorResponseReaderImpl.create(
                mNativeCommunicator, nativeResponse);

            return O2GMarketDataSnapshotResponseReaderFactory.createReader(responseReader);
        }

        /// <summary>
        /// Creates QuotesManager to provide a full access to quotes via in-memory database
        /// </summary>
        /// <returns>QuotesManager object, or null if error occurs</returns>
        public QuotesManager getQuotesManager()
        {
            // A zero pointer means the shim could not create a quotes manager, and in that case
            // null is returned instead of an exception.
            IntPtr nativeQuotesManager = PriceHistoryCommunicator_getQuotesManager(mNativeCommunicator);
            if (IntPtr.Zero == nativeQuotesManager) return null;

            // The finally releases this method's native quotes manager pointer whether the managed
            // wrapper was built or its creation threw, so the method never keeps that native
            // reference.
            try
            {
                return QuotesManagerFactory.create(nativeQuotesManager);
            }
            finally
            {
                PriceHistoryCommunicator_releaseQuotesManager(nativeQuotesManager);
            }
        }
        #endregion
        #region IDisposable interface implementation

        /// <summary>
        /// Releases resources allocated by the object
        /// </summary>
        public void Dispose()
        {
            // The order of steps matters here. Both listeners are detached while the
            // communicator still exists, and the communicator is released before the two listener
            // objects it referenced are freed.
            if (IntPtr.Zero != mNativeCommunicator)
            {
                PriceHistoryCommunicator_removeListener(
                    mNativeCommunicator, mNativeCommunicatorListener);
                PriceHistoryCommunicator_removeStatusListener(
                    mNativeCommunicator, mNativeCommunicatorStatusListener);
                PriceHistoryCommunicator_release(mNativeCommunicator);
                mNativeCommunicator = IntPtr.Zero;
            }

            // Each release is guarded by a zero check and then zeroes its pointer, so a later
            // Dispose call or the finalizer skips work that has already been done.
            if(IntPtr.Zero != mNativeCommunicatorListener)
            {
                PriceHistoryCommunicator_releaseNativeCommunicatorListener(mNativeCommunicatorListener);
                mNativeCommunicatorListener = IntPtr.Zero;
            }

            // The status listener is freed last, after the communicator it was detached from has
            // been released.
            if(IntPtr.Zero != mNativeCommunicatorStatusListener)
            {
                PriceHistoryCommunicator_releaseNativeCommunicatorStatusListener(mNativeCommunicatorStatusListener);
                mNativeCommunicatorStatusListener = IntPtr.Zero;
            }
        }

        #endregion
    }
}
