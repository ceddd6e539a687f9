/*
 * Wraps a native prepare-quotes task handle for managed callers.
 * QuotesManager.createPrepareQuotesTask builds it from the handle and a callback adapter, and
 * links the adapter back to it. The request parameters are kept as read-only managed values. The
 * native task is released only by the finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvotor.QuotesMgr
{
	public class PrepareQuotesTask : Task
	{
		// from Task
		public override TaskType Type { get { return TaskType.PrepareQuotesTask; } }

		public int getTotalSubtasks()
		{
			// The count is read from the native task on every call; nothing is cached on the
			// managed side.
			return PrepareQuotesTask_getTotalSubtasks(mNativeTask);
		}
		public string getInstrument() { return mInstrument; }
		public string getTimeframe() { return mTimeframe; }
		public DateTime getStartDate() { return mStartDate; }
		public DateTime getEndDate() { return mEndDate; }
		/// <summary>
		/// Returns the minimum count given at creation, which is stored as mMinCount.
		/// </summary>
		public int getQuotesCount() { return mMinCount; }
		public IPrepareQuotesCallback getCallback() { return mAdapter.Callback; }
		// Destructor
		~PrepareQuotesTask()
		{
			// Release native task
			if (IntPtr.Zero != mNativeTask)
			{
				// This is the only place the native task is released, so it lives until the
				// garbage collector finalizes this wrapper.
				PrepareQuotesTask_release(mNativeTask);
				mNativeTask = IntPtr.Zero;
			}
		}

		/*
		 * Internal stuff
		 */
		internal override IntPtr getNative() { return mNativeTask;}

		internal PrepareQuotesTask(IntPtr nativeTask, PrepareQuotesAdapter adapter, string instrument, DateTime startDate, DateTime endDate, int minCount, string timeframe)
		{
			mNativeTask = nativeTask;
			mAdapter = adapter;
			// The adapter already holds the callback; this backlink lets it reach the task wrapper
			// as well.
			mAdapter.Task = this;	// Backlink
			mInstrument = instrument;
			mStartDate = startDate;
			mEndDate = endDate;
			mMinCount = minCount;
			mTimeframe = timeframe;
		}

		private IntPtr mNativeTask;		// points to Quotes::PrepareQuotesTask
		private PrepareQuotesAdapter mAdapter;

		private readonly string mInstrument;
		private readonly DateTime mStartDate;
		private readonly DateTime mEndDate;
		private readonly int mMinCount;
		private readonly string mTimeframe;

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static void PrepareQuotesTask_release(IntPtr nativePrepareQuotesTask);

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static int PrepareQuotesTask_getTotalSubtasks(IntPtr nativePrepareQuotesTask);
	}
}
