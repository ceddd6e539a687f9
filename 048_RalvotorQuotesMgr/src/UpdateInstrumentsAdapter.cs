/*
 * Bridges native update-instruments notifications to a managed IUpdateInstrumentsCallback. The
 * constructor wraps the failure, completion and cancellation handlers in delegates and registers
 * them with the shim, giving the handle exposed through NativeCallback; the finalizer releases it.
 * The handlers ignore the native task pointer and report the managed task given to the Task
 * setter, so Task must be set before any event arrives. All three events end the task: each
 * handler notifies the user callback and then unregisters the task from TaskStorage.
 */
using System;

namespace Ralvotor.QuotesMgr
{
    sealed class UpdateInstrumentsAdapter
    {
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskFailedDelegate(IntPtr task, IntPtr error);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskCompletedDelegate(IntPtr task);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskCanceledDelegate(IntPtr task);

        [System.Runtime.InteropServices.DllImport("quotesmgr2_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        
        private static extern IntPtr UpdateInstrumentsCallback_create(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] onTaskFailedDelegate onFailedCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]  onTaskCompletedDelegate onCompletedCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] onTaskCanceledDelegate onCanceledCallback);
        
        [System.Runtime.InteropServices.DllImport("quotesmgr2_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void UpdateInstrumentsCallback_release(IntPtr nativeUpdateInstrumentsTask);


        private UpdateInstrumentsTask mTask;
        private IUpdateInstrumentsCallback mCallback;
        private TaskStorage mTaskStorage;
        private IntPtr mNativeCallback;

        /// <summary>
        /// Kept in fields so the garbage collector does not reclaim the delegates while native code
        /// still holds their function pointers.
        /// </summary>
        private onTaskFailedDelegate mOnTaskFailedDelegate;
        private onTaskCompletedDelegate mOnTaskCompletedDelegate;
        private onTaskCanceledDelegate mOnTaskCanceledDelegate;

        public UpdateInstrumentsAdapter(IUpdateInstrumentsCallback callback, TaskStorage taskStorage)
        {
            this.mCallback = callback;
            this.mTaskStorage = taskStorage;
            
            this.mOnTaskFailedDelegate = new onTaskFailedDelegate(this.onTaskFailed);
            this.mOnTaskCompletedDelegate = new onTaskCompletedDelegate(this.onTaskCompleted);
            this.mOnTaskCanceledDelegate = new onTaskCanceledDelegate(this.onTaskCanceled);

            this.mNativeCallback = UpdateInstrumentsCallback_create(
                this.mOnTaskFailedDelegate,
                this.mOnTaskCompletedDelegate,
                this.mOnTaskCanceledDelegate
                );
        }

        /// <summary>
        /// Finalizer; the zero check and the reset to IntPtr.Zero keep the native handle from being
        /// released twice.
        /// </summary>
        ~UpdateInstrumentsAdapter()
        {
            if (IntPtr.Zero != this.mNativeCallback)
            {
                UpdateInstrumentsCallback_release(this.mNativeCallback);
                this.mNativeCallback = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Write-only; the user callback receives this object in place of the native task pointer.
        /// </summary>
        public UpdateInstrumentsTask Task
        {
            set { this.mTask = value; }
        }

        public IUpdateInstrumentsCallback Callback
        {
            get { return this.mCallback; }
        }

        public IntPtr NativeCallback
        {
            get { return this.mNativeCallback; }
        }

        /// <summary>
        /// The native error pointer is turned into a managed error through
        /// QuotesManagerError.createError before the user callback runs; unregistering follows, so
        /// the task is still in storage during the call.
        /// </summary>
        private void onTaskFailed(IntPtr task, IntPtr nativeError)
        {
            this.mCallback.onTaskFailed(this.mTask, QuotesManagerError.createError(nativeError));
            this.mTaskStorage.unregisterTask(this.mTask);
        }
        
        /// <summary>
        /// Notifies before unregistering, so the task stays in TaskStorage until the user handler
        /// returns.
        /// </summary>
        private void onTaskCompleted(IntPtr task)
        {
            this.mCallback.onTaskCompleted(this.mTask);
            this.mTaskStorage.unregisterTask(this.mTask);
        }

        /// <summary>
        /// Follows the same order as completion: the user callback first, then removal from
        /// TaskStorage.
        /// </summary>
        private void onTaskCanceled(IntPtr task)
        {
            this.mCallback.onTaskCanceled(this.mTask);
            this.mTaskStorage.unregisterTask(this.mTask);
        }
    }
}
