/*
 * Managed wrapper that owns a native UpdateQuotesCatalogTask pointer together with its adapter and
 * the instrument and timeframe it was created for. The constructor links the adapter back to this
 * wrapper and stores both strings unchanged, so getInstrument and getTimeframe return exactly what
 * was passed in, null included. The finalizer releases the native task at most once and zeroes the
 * pointer, so getNative yields IntPtr.Zero after release.
 */
namespace Ralvotor.QuotesMgr
{
	using System;
	using System.Runtime.InteropServices;

	public class UpdateQuotesCatalogTask : Task
	{
		private IntPtr mNativeTask;
		private UpdateQuotesCatalogAdapter mAdapter;
		private readonly string mInstrument;
		private readonly string mTimeframe;
		


		[DllImport(ShimLoader.SHIM_DLL_FILE_NAME, CallingConvention = CallingConvention.Cdecl)]
		private static extern void UpdateQuotesCatalogTask_release (IntPtr /*UpdateQuotesCatalogTask*/ nativeUpdateQuotesCatalogTask);


		public override Task.TaskType Type
		{
			get { return TaskType.UpdateQuotesCatalogTask; }
		}


		public string getInstrument()
		{
			return mInstrument;
		}

		public string getTimeframe()
		{
			return mTimeframe;
		}


		public IUpdateQuotesCatalogCallback getCallback ()
		{
			return mAdapter.Callback;
		}


		internal override IntPtr getNative ()
		{
			return mNativeTask;
		}


		internal UpdateQuotesCatalogTask (IntPtr /*UpdateQuotesCatalogTask*/ nativeTask, UpdateQuotesCatalogAdapter adapter, String instrument, String timeframe)
		{
			mNativeTask = nativeTask;
			mAdapter = adapter;
			mAdapter.Task = this;
			mInstrument = instrument;
			mTimeframe = timeframe;
		}


		~UpdateQuotesCatalogTask ()
		{
			if (IntPtr.Zero != mNativeTask)
			{
				UpdateQuotesCatalogTask_release (mNativeTask);
				mNativeTask = IntPtr.Zero;
			}
		}
	}
}
