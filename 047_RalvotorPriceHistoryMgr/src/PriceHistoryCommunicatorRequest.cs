/*
 * Holds the arguments of one price-history request together with the native request object that
 * the shim created for them. The communicator reads NativePointer to send or cancel the request
 * and registers this object in its request store while the request is in flight. The getters
 * return the values captured at construction without any native call, and the finalizer releases
 * the native request once the object is collected.
 */
using System;
using fxcore2;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// Price history communicator request representation
    /// </summary>
    internal sealed class PriceHistoryCommunicatorRequest : IPriceHistoryCommunicatorRequest
    {
        /// <summary>
        /// Destroys native object that backs request
        /// </summary>
        ~PriceHistoryCommunicatorRequest()
        {
            // The type has no Dispose, so the native request is released only here, when the
            // garbage collector finalizes this object. The zero check covers an object that was
            // constructed without a native pointer.
            if (IntPtr.Zero != mNativeRequest)
                PriceHistoryCommunicatorRequest_release(mNativeRequest);
        }

        /// <summary>
        /// Creates request backed by native object
        /// </summary>
        /// <param name="instrument">Instrument to get price history for response</param>
        /// <param name="timeframe">Timeframe to request. 
        /// It is great practice to use instance, that have been obtained using the 
        /// ITimeframeFactory::CreateTimeframe
        /// </param>
        /// <param name="from">Get price history for response from date</param>
        /// <param name="to">Get price history for response to date</param>
        /// <param name="quotesCount">If more than 0, then fromValue date must be later than toValue.
        /// Request data from the indicated date ("from" parameter) for the number of quotes ("count" parameter) later in time.
        /// If less than 0, then fromValue date must be earlier than toValue.
        /// Request data from the indicated date ("from" parameter) for the number of quotes ("count" parameter) earlier in time.
        /// </param>
        /// <param name="nativeRequest">PriceHistoryCommunicatorRequest* native pointer that represents created request</param>
        internal PriceHistoryCommunicatorRequest(string instrument, O2GTimeframe timeframe, DateTime from, 
                DateTime to, int quotesCount, IntPtr nativeRequest)
        {
            // All arguments are stored exactly as passed. The timeframe is kept by reference, so
            // getTimeframe returns the same object that was given to createRequest.
            mInstrument = instrument;
            mTimeframe = timeframe;
            mFromDate = from;
            mToDate = to;
            mQuotesCount = quotesCount;
            // This object takes ownership of the pointer: it, and not the caller, releases the
            // native request when it is finalized.
            mNativeRequest = nativeRequest;
        }

       /// <summary>
        /// Underlying native pointer
        /// </summary>
        internal IntPtr NativePointer { get { return mNativeRequest; } }
        
        /// <summary>
        /// Native method (shim interface) to release request native object
        /// </summary>
        /// <param name="nativeRequest">Native PriceHistoryCommunicatorRequest pointer</param>
        [System.Runtime.InteropServices.DllImport("pricehistorymgr_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern private void PriceHistoryCommunicatorRequest_release(
            /* PriceHistoryCommunicatorRequest* */ IntPtr nativeRequest);


        #region IPriceHistoryCommunicatorRequest interface implementation

        /// <summary>
        /// Returns the instrument
        /// </summary>
        /// <returns>The instrument</returns>
        public string getInstrument()
        {
            return mInstrument;
        }

        /// <summary>
        /// Returns the request from date
        /// </summary>
        /// <returns>Request from date</returns>
        public DateTime getFromDate()
        {
            return mFromDate;
        }

        /// <summary>
        /// Returns the request to date
        /// </summary>
        /// <returns>Request to date</returns>
        public DateTime getToDate()
        {
            return mToDate;
        }

        /// <summary>
        /// Returns the bars count
        /// </summary>
        /// <returns>Bars Count</returns>
         public int getQuotesCount()
        {
            // The sign carries meaning and is returned unchanged: a positive count reads later in
            // time from the from date, and a negative count reads earlier.
            return mQuotesCount;
        }

        /// <summary>
        /// Returns the timeframe
        /// </summary>
        /// <returns>Timeframe</returns>
        public O2GTimeframe getTimeframe()
        {
            return mTimeframe;
        }
        #endregion

        /// <summary>
        /// Instrument to get price history for response
        /// </summary>
        private readonly string mInstrument;

        /// <summary>
        /// Timeframe to request
        /// </summary>
        private readonly O2GTimeframe mTimeframe;

        /// <summary>
        /// Since
        /// </summary>
        private readonly DateTime mFromDate;

        /// <summary>
        /// Till
        /// </summary>
        private readonly DateTime mToDate;

        /// <summary>
        /// Quotes count
        /// </summary>
        private readonly int mQuotesCount;

        /// <summary>
        /// Native PriceHistoryCommunicatorRequest* pointer that represents created request
        /// </summary>
        private IntPtr mNativeRequest;
    }
}
