/*
 * Bridges native update-quotes-catalog notifications to a managed IUpdateQuotesCatalogCallback.
 * The constructor wraps the failure, completion and cancellation handlers in delegates and
 * registers them with the shim, giving the handle exposed through NativeCallback, which the
 * finalizer releases. Each handler ignores the native task pointer and reports the managed task
 * given to the Task setter, so the setter must run before the native side raises any event. Every
 * one of the three events ends the task: the user callback runs, then the task is unregistered
 * from TaskStorage.
 */
using System;

namespace Ralvotor.QuotesMgr
{
    sealed class UpdateQuotesCatalogAdapter
    {
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskFailedDelegate(IntPtr task, IntPtr error);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskCompletedDelegate(IntPtr task);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskCanceledDelegate(IntPtr task);

        [System.Runtime.InteropServices.DllImport("quotesmgr2_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        
        private static extern IntPtr UpdateQuotesCatalogCallback_create(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] onTaskFailedDelegate onFailedCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]  onTaskCompletedDelegate onCompletedCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] onTaskCanceledDelegate onCanceledCallback);
        
        [System.Runtime.InteropServices.DllImport("quotesmgr2_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void UpdateQuotesCatalogCallback_release(IntPtr nativeUpdateQuotesCatalogCallback);


        private UpdateQuotesCatalogTask mTask;
        private IUpdateQuotesCatalogCallback mCallback;
        private TaskStorage mTaskStorage;
        private IntPtr mNativeCallback;

        /// <summary>
        /// Held in fields so the delegates stay reachable for as long as native code may call their
        /// function pointers.
        /// </summary>
        private onTaskFailedDelegate mOnTaskFailedDelegate;
        private onTaskCompletedDelegate mOnTaskCompletedDelegate;
        private onTaskCanceledDelegate mOnTaskCanceledDelegate;

        public UpdateQuotesCatalogAdapter(IUpdateQuotesCatalogCallback callback, TaskStorage taskStorage)
        {
            this.mCallback = callback;
            this.mTaskStorage = taskStorage;
            
            this.mOnTaskFailedDelegate = new onTaskFailedDelegate(this.onTaskFailed);
            this.mOnTaskCompletedDelegate = new onTaskCompletedDelegate(this.onTaskCompleted);
            this.mOnTaskCanceledDelegate = new onTaskCanceledDelegate(this.onTaskCanceled);

            this.mNativeCallback = UpdateQuotesCatalogCallback_create(
                this.mOnTaskFailedDelegate,
                this.mOnTaskCompletedDelegate,
                this.mOnTaskCanceledDelegate
                );
        }

        /// <summary>
        /// Finalizer; the zero check and reset keep the native callback handle from being released
        /// more than once.
        /// </summary>
        ~UpdateQuotesCatalogAdapter()
        {
            if (IntPtr.Zero != this.mNativeCallback)
            {
                UpdateQuotesCatalogCallback_release(this.mNativeCallback);
                this.mNativeCallback = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Write-only; this managed task is what the user callback receives instead of the native
        /// pointer.
        /// </summary>
        public UpdateQuotesCatalogTask Task
        {
            set { this.mTask = value; }
        }

        public IUpdateQuotesCatalogCallback Callback
        {
            get { return this.mCallback; }
        }

        public IntPtr NativeCallback
        {
            get { return this.mNativeCallback; }
        }

        /// <summary>
        /// QuotesManagerError.createError turns the native error pointer into a managed error; the
        /// task is unregistered only after onTaskFailed returns.
        /// </summary>
        private void onTaskFailed(IntPtr task, IntPtr nativeError)
        {
            this.mCallback.onTaskFailed(this.mTask, QuotesManagerError.createError(nativeError));
            this.mTaskStorage.unregisterTask(this.mTask);
        }
        
        /// <summary>
        /// The user callback runs before unregistering, so the task is still registered while the
        /// handler executes.
        /// </summary>
        private void onTaskCompleted(IntPtr task)
        {
            this.mCallback.onTaskCompleted(this.mTask);
            this.mTaskStorage.unregisterTask(this.mTask);
        }

        /// <summary>
        /// Same order as the other terminal handlers: notify the user callback first, then remove
        /// the task from TaskStorage.
        /// </summary>
        private void onTaskCanceled(IntPtr task)
        {
            this.mCallback.onTaskCanceled(this.mTask);
            this.mTaskStorage.unregisterTask(this.mTask);
        }
    }
}
