/*
 * Bridges native remove-quotes notifications to a managed IRemoveQuotesCallback. The constructor
 * wraps the update, completion and cancellation handlers in delegates and registers them with the
 * shim, giving the handle exposed through NativeCallback, which the finalizer releases. The
 * handlers ignore the native task pointer and report the managed task given to the Task setter, so
 * that setter must run before the native side raises any event. Completion and cancellation also
 * unregister the task from the shared TaskStorage.
 */
using System;

namespace Ralvotor.QuotesMgr
{
    sealed class RemoveQuotesAdapter
    {
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void updateDelegate(IntPtr task, IntPtr error);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskCompletedDelegate(IntPtr task);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskCanceledDelegate(IntPtr task);

        [System.Runtime.InteropServices.DllImport("quotesmgr2_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]

        private static extern IntPtr RemoveQuotesCallback_create(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] updateDelegate updateCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]  onTaskCompletedDelegate onCompletedCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] onTaskCanceledDelegate onCanceledCallback);

        [System.Runtime.InteropServices.DllImport("quotesmgr2_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void RemoveQuotesCallback_release(IntPtr nativeRemoveQuotesTask);


        private RemoveQuotesTask mTask;
        private IRemoveQuotesCallback mCallback;
        private TaskStorage mTaskStorage;
        private IntPtr mNativeCallback;

        /// <summary>
        /// Stored in fields so the delegates outlive the native registration and are not collected
        /// while their function pointers are in use.
        /// </summary>
        private updateDelegate mUpdateDelegate;
        private onTaskCompletedDelegate mOnTaskCompletedDelegate;
        private onTaskCanceledDelegate mOnTaskCanceledDelegate;


        public RemoveQuotesAdapter(IRemoveQuotesCallback callback, TaskStorage taskStorage)
        {
            this.mCallback = callback;
            this.mTaskStorage = taskStorage;

            this.mUpdateDelegate = new updateDelegate(this.update);
            this.mOnTaskCompletedDelegate = new onTaskCompletedDelegate(this.onTaskCompleted);
            this.mOnTaskCanceledDelegate = new onTaskCanceledDelegate(this.onTaskCanceled);

            this.mNativeCallback = RemoveQuotesCallback_create(
                this.mUpdateDelegate,
                this.mOnTaskCompletedDelegate,
                this.mOnTaskCanceledDelegate
            );
        }

        /// <summary>
        /// Finalizer; the zero check and reset keep the native handle from being released a second
        /// time.
        /// </summary>
        ~RemoveQuotesAdapter()
        {
            if (IntPtr.Zero != this.mNativeCallback)
            {
                RemoveQuotesCallback_release(this.mNativeCallback);
                this.mNativeCallback = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Write-only; this task object is what the user callback sees instead of the native
        /// pointer.
        /// </summary>
        public RemoveQuotesTask Task
        {
            set { this.mTask = value; }
        }

        public IRemoveQuotesCallback Callback
        {
            get { return this.mCallback; }
        }

        public IntPtr NativeCallback
        {
            get { return this.mNativeCallback; }
        }

        /// <summary>
        /// Converts the native error pointer with QuotesManagerError.createError and forwards it;
        /// it does not unregister the task.
        /// </summary>
        private void update(IntPtr task, IntPtr error)
        {
            this.mCallback.update(this.mTask, QuotesManagerError.createError(error));
        }

        /// <summary>
        /// The user callback runs first, so the task is still in TaskStorage while the handler
        /// executes.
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
