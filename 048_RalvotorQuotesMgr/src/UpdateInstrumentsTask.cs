/*
 * Managed wrapper that owns a native UpdateInstrumentsTask pointer and an adapter holding the
 * callback. The constructor links the adapter back to this task. The finalizer releases the native
 * task at most once and clears the pointer, so getNative returns IntPtr.Zero afterwards.
 */
namespace Ralvotor.QuotesMgr
{
	using System;
	using System.Runtime.InteropServices;

	public class UpdateInstrumentsTask : Task
	{
		private IntPtr mNativeTask;
		private UpdateInstrumentsAdapter mAdapter;
		


		[DllImport(ShimLoader.SHIM_DLL_FILE_NAME, CallingConvention = CallingConvention.Cdecl)]
		private static extern void UpdateInstrumentsTask_release (IntPtr /*UpdateInstrumentsTask*/ nativeUpdateInstrumentsTask);


		public override Task.TaskType Type
		{
			get { return TaskType.UpdateInstrumentsTask; }
		}


		public IUpdateInstrumentsCallback getCallback ()
		{
			return mAdapter.Callback;
		}


		internal override IntPtr getNative ()
		{
			return mNativeTask;
		}


		internal UpdateInstrumentsTask (IntPtr /*UpdateInstrumentsTask*/ nativeTask, UpdateInstrumentsAdapter adapter)
		{
			mNativeTask = nativeTask;
			mAdapter = adapter;
			mAdapter.Task = this;
		}


		~UpdateInstrumentsTask ()
		{
			if (IntPtr.Zero != mNativeTask)
			{
				UpdateInstrumentsTask_release (mNativeTask);
				mNativeTask = IntPtr.Zero;
			}
		}
	}
}
