/*
 * Managed wrapper for a native bar-quotes receive task. QuotesManager.createReceiveBarQuotesTask
 * supplies the handle and adapter, and the constructor links the adapter back and stores the
 * request as read-only values. The finalizer releases the native task. Unlike PrepareQuotesTask,
 * it exposes no subtask count.
 */
using System;
using System.Runtime.InteropServices;


namespace Ralvotor.QuotesMgr
{
	public class ReceiveBarQuotesTask : Task
	{
		// from Task
		public override TaskType Type {get { return TaskType.ReceiveBarQuotesTask; }}

		public string getInstrument() { return mInstrument; }
		public string getTimeframe() { return mTimeframe; }
		public DateTime getStartDate() { return mStartDate; }
		public DateTime getEndDate() { return mEndDate; }
		public int getQuotesCount() { return mQuotesCount; }
		/// <summary>
		/// The callback is read from the adapter, not stored on this class.
		/// </summary>
		public IReceiveBarQuotesCallback getCallback() { return mAdapter.Callback; }
		// Destructor
		~ReceiveBarQuotesTask()
		{
			// Release native task
			if (IntPtr.Zero != mNativeTask)
			{
				// This is the only place the native task is released, so it happens when the
				// wrapper is collected.
				ReceiveBarQuotesTask_release(mNativeTask);
				mNativeTask = IntPtr.Zero;
			}
		}
		/*
		 * Internal stuff
		 */
		internal override IntPtr getNative() { return mNativeTask; }

		internal ReceiveBarQuotesTask(IntPtr nativeTask, ReceiveBarQuotesAdapter adapter, string instrument, DateTime startDate, DateTime endDate, int quotesCount, string timeframe)
		{
			mNativeTask = nativeTask;
			mAdapter = adapter;
			// The backlink is set before anything else, so the adapter refers to this wrapper as
			// soon as it is built.
			mAdapter.Task = this;	// Backlink
			mInstrument = instrument;
			mStartDate = startDate;
			mEndDate = endDate;
			mQuotesCount = quotesCount;
			mTimeframe = timeframe;
		}

		private IntPtr mNativeTask;
		private ReceiveBarQuotesAdapter mAdapter;

		private readonly string mInstrument;		// e.g. EURUSD
		private readonly string mTimeframe;
		private readonly DateTime mStartDate;
		private readonly DateTime mEndDate;
		private readonly int mQuotesCount;

		[DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
		private extern static void ReceiveBarQuotesTask_release(IntPtr nativeReceiveBarQuotesTask);
	}
}
