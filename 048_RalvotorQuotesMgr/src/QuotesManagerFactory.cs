/*
 * Loads the native shim and creates QuotesManager wrappers, either by connecting a new native
 * manager to a host, port and data path, or by wrapping an existing native handle. The shorter
 * create overloads fill in the default day and week offsets and funnel into the full one. setProxy
 * configures a proxy through the shim.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvotor.QuotesMgr
{
	public class QuotesManagerFactory
	{
		/// <summary>
		/// Runs once before the first use of this class, so the shim is loaded before any of the
		/// imports below is called.
		/// </summary>
		static QuotesManagerFactory()
		{
			ShimLoader.load();
		}
		
		/// <summary>
		/// Used when callers omit the offsets; for example, the three-argument create passes -7 and
		/// 0.
		/// </summary>
		private const int DefaultTradingDayOffset = -7;
		private const int DefaultTradingWeekOffset = 0;

		public static QuotesManager create(string host, int port, string dataPath, int tradingDayOffset, int tradingWeekOffset)
		{
			IntPtr nativeError = IntPtr.Zero;
			// The out-error argument sits before the two offsets, matching the import's parameter
			// order.
			IntPtr nativeManager = QuotesManagerFactory_createManager(host,port,dataPath,ref nativeError, tradingDayOffset, tradingWeekOffset);
			if (IntPtr.Zero == nativeManager)
			{
				QuotesManagerError.throwError(nativeError);
			}
			return new QuotesManager (nativeManager);
		}
		public static QuotesManager create(string host, int port, string dataPath, int tradingDayOffset)
		{
			return QuotesManagerFactory.create(host,port,dataPath,tradingDayOffset,DefaultTradingWeekOffset);
		}
		public static QuotesManager create(string host, int port, string dataPath)
		{
			return QuotesManagerFactory.create(host,port,dataPath,DefaultTradingDayOffset,DefaultTradingWeekOffset);
		}

		// Returns new wrapper to native instance. Native instance reference counter being incremented.
		public static QuotesManager create(IntPtr nativeManager)
		{
			// A zero handle yields null instead of an exception.
			if (IntPtr.Zero == nativeManager) {
				return null;
			}
			// The new wrapper's cleanup later releases this extra reference, so the caller's own
			// reference stays counted.
			QuotesManager_addRef(nativeManager);
			return new QuotesManager(nativeManager);
		}

		public static void setProxy(string proxyHost, int port, string user, string password)
		{
			// Only the three strings are checked; port is passed through without validation.
			if (null == proxyHost || null == user || null == password) {
				throw new QuotesManagerError("proxyHost, user and password parameters must be set");
			}
			QuotesManagerFactory_setProxy(proxyHost,port,user,password);
		}

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr
		QuotesManagerFactory_createManager([MarshalAs (UnmanagedType.LPStr)] string host, int port, [MarshalAs (UnmanagedType.LPStr)] string dataPath, ref IntPtr outError, int tradingDayOffset, int tradingWeekOffset);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static void
		QuotesManagerFactory_setProxy([MarshalAs (UnmanagedType.LPStr)] string proxyHost, int port, [MarshalAs (UnmanagedType.LPStr)] string user, [MarshalAs (UnmanagedType.LPStr)] string password);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr
		QuotesManager_addRef(IntPtr nativeManager);
	}
}
