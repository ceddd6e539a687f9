/*
 * Exception type for failures reported by the native shim. Native error handles are read into a
 * QuotesManagerError carrying a message, code and subcode, and then freed. The wrapper's own
 * checks use the message-only constructor, which leaves Code at OtherError and SubCode at zero.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvotor.QuotesMgr
{
	public class QuotesManagerError : System.Exception
	{
		/// <summary>
		/// Values are cast directly from the native integer code, so member order is the native
		/// numbering; an unlisted value becomes an unnamed ErrorCode.
		/// </summary>
		public enum ErrorCode {
			Locked,
			QuotesCatalogBusy,
			QuotesCacheBusy,
			QuotesCacheCorrupted,
			QuotesServerConnectionError,
			LoadingError,
			QuotesLoaderError,
			QuotesNotFound,
			BadArgument,
			OtherError
		};

		public QuotesManagerError(string message, ErrorCode code, int subCode):
			base(message)
		{
			mCode = code;
			mSubCode = subCode;
		}
		public QuotesManagerError(string message):
			base(message)
		{
		}

		// Read-only error properties
		public ErrorCode Code { get { return mCode; } }
		public int SubCode{ get { return mSubCode; } }

		/*
		 * Internal stuff
		 */
		
		internal static void throwError(IntPtr nativeError)
		{
			// All fields are read before the native error is freed; reversing these two steps
			// would read from a released object.
			QuotesManagerError error = createError(nativeError);
			QuotesManagerError_release(nativeError);
			throw error;
		}
		internal static QuotesManagerError createError(IntPtr nativeError)
		{
			// A zero handle yields null rather than an exception object.
			if (IntPtr.Zero == nativeError) {
				return null;
			}
			IntPtr nativeMessage = QuotesManagerError_getMessage(nativeError);
			// A null message pointer falls back to "Unknown error".
			string message = Marshal.PtrToStringAnsi(nativeMessage) ?? "Unknown error";
			ErrorCode code = (ErrorCode)QuotesManagerError_getCode(nativeError);
			int subCode = QuotesManagerError_getSubCode(nativeError);
			return new QuotesManagerError(message, code,subCode);
		}
		
		private readonly int mSubCode;
		/// <summary>
		/// This default holds for errors built with the message-only constructor.
		/// </summary>
		private readonly ErrorCode mCode = ErrorCode.OtherError;
		
		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr
		QuotesManagerError_getMessage(IntPtr nativeError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private static extern int
		QuotesManagerError_getCode(IntPtr nativeError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private static extern int
		QuotesManagerError_getSubCode(IntPtr nativeError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private static extern void
		QuotesManagerError_release(IntPtr nativeError);
	}
}
