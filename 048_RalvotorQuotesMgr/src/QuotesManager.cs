/*
 * Managed front end over a native quotes manager handle. Query methods pass the handle to the shim
 * and turn a non-zero error pointer into a thrown QuotesManagerError. Create methods pair a
 * callback adapter with a new native task and return a typed task wrapper. Callers then hand those
 * tasks to executeTask, which registers them in the per-manager TaskStorage before starting them
 * natively, and may cancel them later. Dates cross the boundary as doubles through TimeConverter,
 * and the native handle is released once, by Dispose or the finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvotor.QuotesMgr
{
	public class QuotesManager : IDisposable
	{
		// Wraps Quotes::Manager pointer
		private IntPtr mNativeManager;
		/// <summary>
		/// There is one storage per manager; it is handed to every adapter this manager creates and
		/// filled by executeTask.
		/// </summary>
		private TaskStorage mTaskStorage;
		public bool areInstrumentsUpdated()
		{
			// The pointer starts at zero, so a non-zero value after the call can only come from
			// the native side reporting an error; the other query methods follow the same pattern.
			IntPtr nativeError = IntPtr.Zero;
			bool areUpdated = QuotesManager_areInstrumentsUpdated(mNativeManager, ref nativeError);
			if (IntPtr.Zero != nativeError) {
				// throwError reads the error, frees it and throws, so the return below runs only
				// on success.
				QuotesManagerError.throwError(nativeError);
			}
			return areUpdated;
		}

		public bool isQuotesCatalogUpdated(string instrument, string timeframe)
		{
			IntPtr nativeError = IntPtr.Zero;
			bool areUpdated = QuotesManager_isQuotesCatalogUpdated(mNativeManager,instrument,timeframe,ref nativeError);
			if (IntPtr.Zero != nativeError)
			{
				QuotesManagerError.throwError(nativeError);
			}
			return  areUpdated;
		}
		public DateTime getOldestQuoteDate(string instrument, string timeframe)
		{
			IntPtr nativeError = IntPtr.Zero;
			double res = QuotesManager_getOldestQuoteDate(mNativeManager, instrument, timeframe, ref nativeError);
			if (IntPtr.Zero != nativeError)
			{
				QuotesManagerError.throwError(nativeError);
			}
			// The native date comes back as a double and is converted by TimeConverter;
			// getLatestQuoteDate does the same.
			return TimeConverter.doubleToDateTime(res);
		}
		public DateTime getLatestQuoteDate(string instrument, string timeframe)
		{
			IntPtr nativeError = IntPtr.Zero;
			double res = QuotesManager_getLatestQuoteDate(mNativeManager,instrument,timeframe,ref nativeError);
			if (IntPtr.Zero != nativeError)
			{
				QuotesManagerError.throwError(nativeError);
			}
			return TimeConverter.doubleToDateTime(res);
		}

		/// <summary>
		/// Values are produced by casting the native integer result, so member order is the native
		/// numbering: 0 is QuotesPrepared and 3 is OutOfCatalogRange. Reordering members breaks the
		/// mapping.
		/// </summary>
		public enum QuotesPreparedStatus {
			QuotesPrepared,
			QuotesPrepareRequired,
			NoQuotes,
			OutOfCatalogRange
		};

		/// <summary>
		/// amountToLoad is passed by reference straight into the native call, so the native side
		/// can write into the caller's variable; it is the only output besides the returned status.
		/// </summary>
		public QuotesPreparedStatus areQuotesPrepared(string instrument, DateTime startDate, DateTime endDate, int minCount, string timeframe, ref int amountToLoad)
		{
			IntPtr nativeError = IntPtr.Zero;
			int res = QuotesManager_areQuotesPreparedStatus(mNativeManager, instrument, TimeConverter.dateTimeToDouble(startDate), TimeConverter.dateTimeToDouble(endDate), minCount,timeframe, ref amountToLoad, ref nativeError);
			if (IntPtr.Zero != nativeError)
			{
				QuotesManagerError.throwError(nativeError);
			}
			// There is no range check, so an integer the enum does not name comes back as an
			// unnamed enum value.
			return (QuotesPreparedStatus)res;
		}
		/// <summary>
		/// Takes the same inputs as the status overload, but the native side reduces the answer to
		/// a single flag and reports no amount to load.
		/// </summary>
		public bool areQuotesPrepared(string instrument, DateTime startDate, DateTime endDate, int minCount, string timeframe)
		{
			IntPtr nativeError = IntPtr.Zero;
			bool res = QuotesManager_areQuotesPreparedBool(mNativeManager, instrument, TimeConverter.dateTimeToDouble(startDate), TimeConverter.dateTimeToDouble(endDate), minCount,timeframe, ref nativeError);
			if (IntPtr.Zero != nativeError)
			{
				QuotesManagerError.throwError(nativeError);
			}
			return res;
		}

		/// <summary>
		/// A null callback is rejected before anything native is created. The adapter is made first
		/// because its NativeCallback pointer must be passed into the native task.
		/// </summary>
		public UpdateInstrumentsTask createUpdateInstrumentsTask(IUpdateInstrumentsCallback callback)
		{
			if (callback == null)
			{
				throw new QuotesManagerError("Callback is not initialized");
			}
			UpdateInstrumentsAdapter adapter = new UpdateInstrumentsAdapter(callback, mTaskStorage);
			IntPtr nativeError = IntPtr.Zero;
			IntPtr nativeTask = QuotesManager_createUpdateInstrumentsTask(mNativeManager, adapter.NativeCallback, ref nativeError);
			// Here a zero task handle, not a non-zero error pointer, marks failure.
			if (IntPtr.Zero == nativeTask)
			{
				QuotesManagerError.throwError(nativeError);
			}
			// The task is created but not started; it runs only once it is passed to executeTask.
			return new UpdateInstrumentsTask(nativeTask, adapter);
		}
		/// <summary>
		/// Same sequence as createUpdateInstrumentsTask, with instrument and timeframe forwarded to
		/// the native task and also kept on the wrapper.
		/// </summary>
		public UpdateQuotesCatalogTask createUpdateQuotesCatalogTask(string instrument, string timeframe, IUpdateQuotesCatalogCallback callback)
		{
			if (callback == null)
			{
				throw new QuotesManagerError("Callback is not initialized");
			}
			UpdateQuotesCatalogAdapter adapter = new UpdateQuotesCatalogAdapter(callback, mTaskStorage);
			IntPtr nativeError = IntPtr.Zero;
			IntPtr nativeTask = QuotesManager_createUpdateQuotesCatalogTask(mNativeManager, instrument, timeframe, adapter.NativeCallback, ref nativeError);
			if (IntPtr.Zero == nativeTask) {
				QuotesManagerError.throwError(nativeError);
			}
			return new UpdateQuotesCatalogTask(nativeTask, adapter, instrument,timeframe);
		}

		/// <summary>
		/// Dates are converted to doubles for the native call, while the wrapper keeps the original
		/// DateTime values. The task's getters therefore return exactly what the caller passed in,
		/// not a converted value.
		/// </summary>
		public PrepareQuotesTask createPrepareQuotesTask(string instrument, DateTime startDate, DateTime endDate, int minCount, string timeframe, IPrepareQuotesCallback callback)
		{
			if (callback == null)
			{
				throw new QuotesManagerError("Callback is not initialized");
			}
			PrepareQuotesAdapter adapter = new PrepareQuotesAdapter(callback, mTaskStorage);
			IntPtr nativeError = IntPtr.Zero;
			IntPtr nativeTask = QuotesManager_createPrepareQuotesTask(mNativeManager, instrument, TimeConverter.dateTimeToDouble(startDate), TimeConverter.dateTimeToDouble(endDate), minCount,timeframe, adapter.NativeCallback, ref nativeError);
			if (IntPtr.Zero == nativeTask)
			{
				QuotesManagerError.throwError(nativeError);
			}
			return new PrepareQuotesTask(nativeTask, adapter, instrument, startDate,endDate,minCount,timeframe);
		}
		/// <summary>
		/// Same sequence as createPrepareQuotesTask; minCount is stored on the wrapper as its
		/// quotes count.
		/// </summary>
		public ReceiveBarQuotesTask createReceiveBarQuotesTask(string instrument, DateTime startDate, DateTime endDate, int minCount, string timeframe, IReceiveBarQuotesCallback callback)
		{
			if (callback == null)
			{
				throw new QuotesManagerError("Callback is not initialized");
			}
			ReceiveBarQuotesAdapter adapter = new ReceiveBarQuotesAdapter(callback, mTaskStorage);
			IntPtr nativeError = IntPtr.Zero;
			IntPtr nativeTask = QuotesManager_createReceiveBarQuotesTask(mNativeManager, instrument, TimeConverter.dateTimeToDouble(startDate), TimeConverter.dateTimeToDouble(endDate), minCount,timeframe, adapter.NativeCallback, ref nativeError);
			if (IntPtr.Zero == nativeTask)
			{
				QuotesManagerError.throwError(nativeError);
			}			
			return new ReceiveBarQuotesTask(nativeTask, adapter, instrument, startDate,endDate, minCount,timeframe);
		}
		/// <summary>
		/// Only instrument and timeframe go to the native call; years are supplied afterwards
		/// through RemoveQuotesTask.addYear on the returned wrapper.
		/// </summary>
		public RemoveQuotesTask createRemoveQuotesTask(string instrument, string timeframe, IRemoveQuotesCallback callback)
		{
			if (callback == null)
			{
				throw new QuotesManagerError("Callback is not initialized");
			}
			RemoveQuotesAdapter adapter = new RemoveQuotesAdapter(callback, mTaskStorage);
			IntPtr nativeError = IntPtr.Zero;
			IntPtr nativeTask = QuotesManager_createRemoveQuotesTask(mNativeManager, instrument, timeframe, adapter.NativeCallback, ref nativeError);
			if (IntPtr.Zero == nativeTask)
			{
				QuotesManagerError.throwError(nativeError);
			}
			return new RemoveQuotesTask(nativeTask, adapter, instrument, timeframe);
		}

		/// <summary>
		/// Accepts any Task subclass and passes its native handle. Registration comes first, so the
		/// storage already holds the task when native execution starts. On failure the task is
		/// removed again before throwing, which leaves the storage as it was.
		/// </summary>
		public void executeTask(Task task)
		{
			// Store callback
			mTaskStorage.registerTask(task);
			IntPtr nativeError = IntPtr.Zero;
			bool result = QuotesManager_executeTask(mNativeManager, task.getNative(), ref nativeError);
			if (false == result) {
				mTaskStorage.unregisterTask(task);
				// Check error
				if (IntPtr.Zero != nativeError) {
					QuotesManagerError.throwError(nativeError);
				} else {
					// Must never happen
					throw new QuotesManagerError("Unknown error");
				}
			}
		}
		/// <summary>
		/// Forwards the cancel request with no error reporting and without touching TaskStorage.
		/// </summary>
		public void cancelTask(Task task)
		{
			QuotesManager_cancelTask(mNativeManager, task.getNative());
		}

		/// <summary>
		/// The native instruments object is released as soon as the Instruments wrapper has been
		/// built from it, so that wrapper must not rely on the pointer after its constructor
		/// returns.
		/// </summary>
		public Instruments getInstruments()
		{
			IntPtr nativeError = IntPtr.Zero;
			IntPtr nativeInstruments = QuotesManager_getInstruments(mNativeManager, ref nativeError);
			if (IntPtr.Zero == nativeInstruments) { QuotesManagerError.throwError(nativeError); }

			Instruments result = new Instruments(nativeInstruments);
			QuotesManagerInstruments_release(nativeInstruments);
			return result;
		}

		public BaseTimeframes getBaseTimeframes()
		{
			// Unlike getInstruments, no error pointer is involved, and the returned handle is
			// wrapped and released without a zero check.
			IntPtr nativeBaseTimeframes = QuotesManager_getBaseTimeframes(mNativeManager);
			BaseTimeframes result = new BaseTimeframes(nativeBaseTimeframes);
			QuotesManagerBaseTimeframes_release(nativeBaseTimeframes);
			return result;
		}

		public long getDataSize(string instrument, string timeframe, int year)
		{
			IntPtr nativeError = IntPtr.Zero;
			// Size is reported per instrument, timeframe and year; errors follow the usual
			// non-zero pointer rule.
			long res = QuotesManager_getDataSize(mNativeManager, instrument, timeframe, year, ref nativeError);
			if (IntPtr.Zero != nativeError)
			{
				QuotesManagerError.throwError(nativeError);
			}
			return res;
		}

		/// <summary>
		/// Get and set go straight to the native manager as integers with no error reporting, so
		/// WeekendCandleMode's numbering must match the native mode values.
		/// </summary>
		public WeekendCandleMode mode {
			get { return (WeekendCandleMode)QuotesManager_getWeekendCandleMode(mNativeManager); }
			set { QuotesManager_setWeekendCandleMode(mNativeManager, (int)value); }
		}

		/*
		 * Internal stuff
		 */
		internal QuotesManager(IntPtr nativeManager)
		{
			// The handle is adopted as given. The factory passes either a freshly created manager
			// or one whose reference count it has just raised, and this wrapper releases it once
			// in cleanup.
			mNativeManager = nativeManager;
			mTaskStorage = new TaskStorage();
		}

		/// <summary>
		/// Called only from cleanup.
		/// </summary>
		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static void
		QuotesManager_release(IntPtr nativeManager);

		/// <summary>
		/// Native booleans are marshalled as one byte (U1) here and in the other bool-returning
		/// imports.
		/// </summary>
		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		private extern static bool
		QuotesManager_areInstrumentsUpdated(IntPtr nativeManager, ref IntPtr outError);

		/// <summary>
		/// Strings reach native code as ANSI (LPStr) in this and the following imports.
		/// </summary>
		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		private extern static bool
		QuotesManager_isQuotesCatalogUpdated(IntPtr nativeManager, [MarshalAs(UnmanagedType.LPStr)] string instrument, [MarshalAs(UnmanagedType.LPStr)] string timeframe, ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static double
		QuotesManager_getOldestQuoteDate(IntPtr nativeManager,
		[MarshalAs(UnmanagedType.LPStr)] string instrument, [MarshalAs(UnmanagedType.LPStr)] string timeframe, ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static double
		QuotesManager_getLatestQuoteDate(IntPtr nativeManager, [MarshalAs(UnmanagedType.LPStr)] string instrument, [MarshalAs(UnmanagedType.LPStr)] string timeframe, ref IntPtr outError);

		/// <summary>
		/// The status comes back as a plain int, which areQuotesPrepared casts to
		/// QuotesPreparedStatus.
		/// </summary>
		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static int QuotesManager_areQuotesPreparedStatus(IntPtr nativeManager, [MarshalAs(UnmanagedType.LPStr)] string instrument, double startDate, double endDate, int quotesCount, [MarshalAs(UnmanagedType.LPStr)] string timeframe, ref int amountToLoad, ref IntPtr outError);

		
		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		private extern static bool QuotesManager_areQuotesPreparedBool(IntPtr nativeManager, [MarshalAs(UnmanagedType.LPStr)] string instrument, double startDate, double endDate, int quotesCount, [MarshalAs(UnmanagedType.LPStr)] string timeframe,ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr QuotesManager_createUpdateInstrumentsTask(IntPtr nativeManager, IntPtr callback, ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr QuotesManager_createUpdateQuotesCatalogTask(IntPtr nativeManager, [MarshalAs(UnmanagedType.LPStr)] string instrument, [MarshalAs(UnmanagedType.LPStr)] string timeframe, IntPtr callback, ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr QuotesManager_createRemoveQuotesTask(IntPtr nativeManager, [MarshalAs(UnmanagedType.LPStr)] string instrument, [MarshalAs(UnmanagedType.LPStr)] string timeframe, IntPtr callback, ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr QuotesManager_createReceiveBarQuotesTask(IntPtr nativeManager, [MarshalAs(UnmanagedType.LPStr)] string instrument, double startDate, double endDate, int quotesCount, [MarshalAs(UnmanagedType.LPStr)] string timeframe, IntPtr callback, ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr QuotesManager_createPrepareQuotesTask(IntPtr nativeManager, [MarshalAs(UnmanagedType.LPStr)] string instrument, double startDate, double endDate, int minCount, [MarshalAs(UnmanagedType.LPStr)] string timeframe, IntPtr callback, ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr QuotesManager_getInstruments(IntPtr nativeManager, ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static void QuotesManagerInstruments_release(IntPtr nativeInstruments);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static long QuotesManager_getDataSize(IntPtr nativeManager, [MarshalAs(UnmanagedType.LPStr)] string instrument, [MarshalAs(UnmanagedType.LPStr)] string timeframe, int year, ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static int QuotesManager_getWeekendCandleMode(IntPtr nativeManager);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static void QuotesManager_setWeekendCandleMode(IntPtr nativeManager, int mode);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static IntPtr QuotesManager_getBaseTimeframes(IntPtr nativeManager);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static void QuotesManagerBaseTimeframes_release(IntPtr nativeBaseTimeframes);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.U1)]
		private extern static bool QuotesManager_executeTask(IntPtr nativeManager, IntPtr nativeTask, ref IntPtr outError);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static void QuotesManager_cancelTask(IntPtr nativeManager, IntPtr nativeTask);

		// Destructor
		~QuotesManager()
		{
			// On the finalizer path only the native handle is released, because other managed
			// objects such as the task storage may already have been finalized.
			cleanup(false);
		}
		// IDisposable implementation
		public void Dispose()
		{
			// GC.SuppressFinalize is not called, so the finalizer still runs later; by then it
			// finds the handle zero and releases nothing.
			cleanup(true);
		}
		private void cleanup(bool managedEnable)
		{
			// Release native manager if it is not released.
			// This is also done to disconnect from the server.
			if (IntPtr.Zero != mNativeManager) {
				QuotesManager_release(mNativeManager);
				// Zeroing the handle means any later cleanup, such as the finalizer after Dispose,
				// skips the native release.
				mNativeManager = IntPtr.Zero;
			}
			// Cleanup additional resources used by wrapper
			if (managedEnable) {
				// TaskStorage is cleared only on the Dispose path.
				mTaskStorage.clear();
			}
		}
	};
}
