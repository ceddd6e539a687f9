/*
 * Managed wrapper for a native quote-removal task covering one instrument and timeframe.
 * Instrument and timeframe are stored here, while the list of years lives only in the native task.
 * addYear, getYear, getYearsCount and getTotalSubtasks call the shim on each use. The adapter is
 * linked back in the constructor, and the finalizer releases the native task.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvotor.QuotesMgr
{
	public class RemoveQuotesTask : Task
	{
		// from Task
		public override TaskType Type { get { return TaskType.RemoveQuotesTask; } }

		public string getInstrument() { return mInstrument; }
		public string getTimeframe() { return mTimeframe; }
		public IRemoveQuotesCallback getCallback() { return mAdapter.Callback; }
		/// <summary>
		/// The wrapper does no checking of its own; duplicate or unusual years are left to the
		/// native side.
		/// </summary>
		public void addYear(int year) { RemoveQuotesTask_addYear(mNativeTask, year); }
		/// <summary>
		/// The index is forwarded without a range check; getYearsCount reports how many years the
		/// native task holds.
		/// </summary>
		public int getYear(int index) { return RemoveQuotesTask_getYear(mNativeTask, index); }
		public int getYearsCount() { return RemoveQuotesTask_getYearsCount(mNativeTask); }
		public int getTotalSubtasks() { return RemoveQuotesTask_getTotalSubtasks(mNativeTask); }
		// Destructor
		~RemoveQuotesTask()
		{
			// Release native task
			if (IntPtr.Zero != mNativeTask)
			{
				// This is the only release of the native task, and it runs when the wrapper is
				// finalized.
				RemoveQuotesTask_release(mNativeTask);
				mNativeTask = IntPtr.Zero;
			}
		}

		/*
		 * Internal stuff
		 */
		internal override IntPtr getNative() { return mNativeTask; }

		internal RemoveQuotesTask(IntPtr nativeTask, RemoveQuotesAdapter adapter, string instrument, string timeframe)
		{
			mNativeTask = nativeTask;
			mAdapter = adapter;
			// The backlink lets the adapter reach this wrapper.
			mAdapter.Task = this;	// Backlink
			mInstrument = instrument;
			mTimeframe = timeframe;
		}

		private IntPtr mNativeTask;
		private RemoveQuotesAdapter mAdapter;
		// Read-only task parameters
		private readonly string mInstrument;
		private readonly string mTimeframe;

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static void RemoveQuotesTask_release(IntPtr nativeReceiveBarQuotesTask);
		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static void RemoveQuotesTask_addYear(IntPtr nativeRemoveQuotesTask, int year);
		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static int RemoveQuotesTask_getYear(IntPtr nativeRemoveQuotesTask, int index);
		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static int RemoveQuotesTask_getYearsCount(IntPtr nativeRemoveQuotesTask);
		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static int RemoveQuotesTask_getTotalSubtasks(IntPtr nativeRemoveQuotesTask);
	}
}
