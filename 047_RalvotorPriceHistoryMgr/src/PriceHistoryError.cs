/*
 * Turns native error objects from the shim into throwable managed exceptions.
 * createFromNativePointer reads the native error code. For a quotes manager failure it reads the
 * message, code and sub-code from the nested native error through quotesmgr2_shim, wraps them in
 * QuotesManagerError and releases that nested object. Otherwise it copies only the message and
 * code. The caller still owns the outer native error and must pass it to releaseNativeObject after
 * the conversion, as every caller in the communicator and factory does.
 */
using System;
using System.Runtime.InteropServices;
using Ralvotor.QuotesMgr;
using System.Diagnostics;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// pricehistorymgr native library error type with wrapped managed type, that allows exceptions throwing
    /// </summary>
    public class PriceHistoryError : Exception
    {
        /// <summary>
        /// Error codes enumeration
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// The member order fixes the integer values 0 to 3. The direct cast in
            /// createFromNativePointer relies on these values lining up with the codes the shim
            /// returns.
            /// </summary>
            QuotesManagerError,     //Required call in native part of shim object
                                    //has been failed. See mQuotesManagerError content for details
            NotReady,               //Ready status expected
            BadArguments,           //When some native interface provide unexpected arguments
            OtherError,             //Other errors
        }

        /// <summary>
        /// Native method (shim  interface) to get native error message
        /// </summary>
        /// <param name="nativeErrorObj">Native IPriceHistoryError** pointer</param>
        /// <returns>Error message handle</returns>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr PriceHistoryError_getMessage(
            /* IPriceHistoryError** */ IntPtr nativeErrorObj);

        /// <summary>
        /// Native method (shim  interface) to get native error code
        /// </summary>
        /// <param name="nativeErrorObj">Native IPriceHistoryError** pointer</param>
        /// <returns>Error code</returns>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private int PriceHistoryError_getCode(
            /* IPriceHistoryError** */ IntPtr nativeErrorObj);

        /// <summary>
        /// Native method (shim  interface) to get native quotes manager error
        /// </summary>
        /// <param name="nativeErrorObj">Native IPriceHistoryError** pointer</param>
        /// <returns>Native IQuotesManagerError** pointer, could be 0</returns>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr PriceHistoryError_getQuotesManagerError(
            /* IPriceHistoryError** */ IntPtr nativeErrorObj);

        /// <summary>
        /// Native method (shim  interface) to release native IPriceHistoryError** pointer
        /// </summary>
        /// <param name="nativeErrorObj">Error object pointer</param>
        [DllImport("pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void PriceHistoryError_release(
            /* IPriceHistoryError** */ IntPtr nativeErrorObj);

        /// <summary>
        /// Native method to get message handle
        /// </summary>
        /// <param name="nativeError">Native IQuotesManagerError** pointer</param>
        /// <returns>Error message handle</returns>
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr QuotesManagerError_getMessage(
            /* IQuotesManagerError** */ IntPtr nativeError);

        /// <summary>
        /// Native method to get error code
        /// </summary>
        /// <param name="nativeError">Native IQuotesManagerError** pointer</param>
        /// <returns>ErrorCode enumeration element</returns>
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private int QuotesManagerError_getCode(
            /* IQuotesManagerError** */ IntPtr nativeError);

        /// <summary>
        /// Native method to get native sub error code.
        /// </summary>
        /// <param name="nativeError">Native IQuotesManagerError** pointer</param>
        /// <returns>Native sub error code</returns>
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private int QuotesManagerError_getSubCode(
            /* IQuotesManagerError** */ IntPtr nativeError);

        /// <summary>
        /// Native method to release native resources
        /// </summary>
        /// <param name="nativeError">Native IQuotesManagerError** pointer</param>
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private void QuotesManagerError_release(
            /* IQuotesManagerError** */ IntPtr nativeError);

        /// <summary>
        /// This constructor is used for errors raised on the managed side, such as failed type
        /// casts and duplicate sends.
        /// </summary>
        internal PriceHistoryError(string message, ErrorCode code) : base(message)
        {
            mCode = code;
        }

        /// <summary>
        /// Wraps a quotes manager failure. The code is always QuotesManagerError, and the message
        /// is copied from the wrapped error.
        /// </summary>
        internal PriceHistoryError(QuotesManagerError quotesManagerError) :
            base(quotesManagerError.Message)
        {
            mCode = ErrorCode.QuotesManagerError;
            mQuotesManagerError = quotesManagerError;
        }

        /// <summary>
        /// Creates the new PriceHistoryError object using native pointer
        /// </summary>
        /// <param name="nativeError">Native IPriceHistoryError** pointer</param>
        /// <returns>Newly created PriceHistoryError object</returns>
        public static PriceHistoryError createFromNativePointer(IntPtr nativeError)
        {
            // A zero pointer breaks this method's precondition. Trace.Assert reports it but does
            // not throw by itself.
            Trace.Assert(IntPtr.Zero != nativeError);

            // A native code outside 0 to 3 still casts to ErrorCode and keeps its numeric value.
            // For example, 7 becomes an ErrorCode of 7 and goes to the default branch.
            ErrorCode code = (ErrorCode)PriceHistoryError_getCode(nativeError);
            switch (code) {
                case ErrorCode.QuotesManagerError:
                    {
                        // The nested error pointer is expected to be non-zero for this code. It is
                        // owned here, and the finally releases it even if building the wrapper
                        // throws.
                        IntPtr quotesManagerError = PriceHistoryError_getQuotesManagerError(nativeError);
                        Trace.Assert(IntPtr.Zero != quotesManagerError);
                        
                        try
                        {
                            IntPtr messageHandle = QuotesManagerError_getMessage(quotesManagerError);
                            // A null message pointer yields the text "Unknown error" instead of a
                            // null message.
                            string message = Marshal.PtrToStringAnsi(messageHandle) ?? "Unknown error";

                            // The nested code and sub-code are copied out before the finally
                            // releases the native object they came from.
                            QuotesManagerError subError =
                                new QuotesManagerError(
                                    message,
                                    (QuotesManagerError.ErrorCode)QuotesManagerError_getCode(quotesManagerError),
                                    QuotesManagerError_getSubCode(quotesManagerError));

                            return new PriceHistoryError(subError);
                        }
                        finally
                        {
                            QuotesManagerError_release(quotesManagerError);
                        }
                    }
                default:
                    {
                        // For every other code, including unknown values, only the message and
                        // code are copied, and no nested error is read.
                        IntPtr messageHandle = PriceHistoryError_getMessage(nativeError);
                        string message = Marshal.PtrToStringAnsi(messageHandle) ?? "Unknown error";
                        return new PriceHistoryError(message, code);
                    }
           }

        }

        /// <summary>
        /// Release native resources
        /// </summary>
        /// <param name="nativeError">Native IPriceHistoryError** pointer</param>
        public static void releaseNativeObject(IntPtr nativeError)
        {
            // A zero pointer is accepted and ignored, so callers can release without checking
            // first.
            if (IntPtr.Zero == nativeError) return;
            PriceHistoryError_release(nativeError);
        }


        /// <summary>
        /// Error code
        /// </summary>
        public ErrorCode Code
        {
            get
            {
                return mCode;
            }
        }

        /// <summary>
        /// Quotes Manager specific error - if code is ErrorCode::QuotesManagerError
        /// </summary>
        public QuotesManagerError QuotesManagerError
        {
            get
            {
                // This is null unless the error was built from a quotes manager failure.
                return mQuotesManagerError;
            }
        }

        /// <summary>
        /// Error code
        /// </summary>
        private readonly ErrorCode mCode = ErrorCode.OtherError;

        /// <summary>
        /// Quotes Manager error
        /// </summary>
        private readonly QuotesManagerError mQuotesManagerError = null;
    }
}
