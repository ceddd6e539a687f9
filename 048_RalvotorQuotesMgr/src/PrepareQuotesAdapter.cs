/*
 * Bridges native prepare-quotes notifications to a managed IPrepareQuotesCallback. The constructor
 * wraps three private handlers in delegates and registers them with the shim, giving a native
 * callback handle exposed through NativeCallback; the finalizer releases that handle. Each handler
 * ignores the native task pointer and reports the managed task last given to the Task setter, so
 * Task must be set before the native side raises any event. Completion and cancellation also
 * remove the task from the shared TaskStorage.
 */
using System;

namespace Ralvotor.QuotesMgr
{
    sealed class PrepareQuotesAdapter
    {
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void updateTaskDelegate(IntPtr task, IntPtr error);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskCompletedDelegate(IntPtr task);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskCanceledDelegate(IntPtr task);

        [System.Runtime.InteropServices.DllImport("quotesmgr2_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]

        private static extern IntPtr PrepareQuotesCallback_create(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] updateTaskDelegate updateCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]  onTaskCompletedDelegate onCompletedCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] onTaskCanceledDelegate onCanceledCallback);

        [System.Runtime.InteropServices.DllImport("quotesmgr2_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void PrepareQuotesCallback_release(IntPtr nativePrepareQuotesCallback);


        private PrepareQuotesTask mTask;
        private IPrepareQuotesCallback mCallback;
        private TaskStorage mTaskStorage;
        private IntPtr mNativeCallback;

        /// <summary>
        /// Kept in fields so the garbage collector does not collect the delegates while native code
        /// still holds their function pointers.
        /// </summary>
        private updateTaskDelegate mUpdateTaskDelegate;
        private onTaskCompletedDelegate mOnTaskCompletedDelegate;
        private onTaskCanceledDelegate mOnTaskCanceledDelegate;

        public PrepareQuotesAdapter(IPrepareQuotesCallback callback, TaskStorage taskStorage)
        {
            this.mCallback = callback;
            this.mTaskStorage = taskStorage;

            this.mUpdateTaskDelegate = new updateTaskDelegate(this.updateTask);
            this.mOnTaskCompletedDelegate = new onTaskCompletedDelegate(this.onTaskCompleted);
            this.mOnTaskCanceledDelegate = new onTaskCanceledDelegate(this.onTaskCanceled);

            this.mNativeCallback = PrepareQuotesCallback_create(
                this.mUpdateTaskDelegate,
                this.mOnTaskCompletedDelegate,
                this.mOnTaskCanceledDelegate
            );
        }

        /// <summary>
        /// Runs on finalization; the zero check and the reset to IntPtr.Zero keep the native handle
        /// from being released twice.
        /// </summary>
        ~PrepareQuotesAdapter()
        {
            if (IntPtr.Zero != this.mNativeCallback)
            {
                PrepareQuotesCallback_release(this.mNativeCallback);
                this.mNativeCallback = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Write-only; this object is what the user callback receives in place of the native task
        /// pointer.
        /// </summary>
        public PrepareQuotesTask Task
        {
            set { this.mTask = value; }
        }

        public IPrepareQuotesCallback Callback
        {
            get { return this.mCallback; }
        }

        public IntPtr NativeCallback
        {
            get { return this.mNativeCallback; }
        }

        /// <summary>
        /// Converts the native error pointer through QuotesManagerError.createError and forwards
        /// it; unlike the other two handlers, it leaves the task registered.
        /// </summary>
        private void updateTask(IntPtr task, IntPtr error)
        {
            this.mCallback.update(this.mTask, QuotesManagerError.createError(error));
        }

        /// <summary>
        /// The user callback runs before unregistering, so the task is still in storage while the
        /// handler executes.
        /// </summary>
        private void onTaskCompleted(IntPtr task)
        {
            this.mCallback.onTaskCompleted(this.mTask);
            this.mTaskStorage.unregisterTask(this.mTask);
        }

        private void onTaskCanceled(IntPtr task)
        {
            this.mCallback.onTaskCanceled(this.mTask);
            this.mTaskStorage.unregisterTask(this.mTask);
        }
    }
}
