/*
 * Bridges native bar-quote notifications to a managed IReceiveBarQuotesCallback. The constructor
 * wraps four private handlers, one for bar data, failure, completion and cancellation, in
 * delegates and registers them with the shim, giving the handle exposed through NativeCallback;
 * the finalizer releases it. Each handler ignores the native task pointer and reports the managed
 * task set through Task, so Task must be assigned before any event arrives. Failure, completion
 * and cancellation unregister the task from TaskStorage after the user callback returns.
 */
using System;

namespace Ralvotor.QuotesMgr
{
    sealed class ReceiveBarQuotesAdapter
    {
        /// <summary>
        /// After the task pointer come a double date, then open, high, low, close and volume for
        /// bid, then the same five for ask; the managed handler must keep this exact order.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void nextBarQuoteDelegate(IntPtr task, double date, double bidOpen, double bidHigh, double bidLow, double bidClose, double bidVolume,
            double askOpen, double askHigh, double askLow, double askClose, double askVolume);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskFailedDelegate(IntPtr task, IntPtr error);

        /// <summary>
        /// Completion carries the last minute as a double plus its volume; only the minute is
        /// converted to DateTime.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskCompletedDelegate(IntPtr task, double lastMinute, double lastMinuteVolume);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void onTaskCanceledDelegate(IntPtr task);

        [System.Runtime.InteropServices.DllImport("quotesmgr2_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        
        private static extern IntPtr ReceiveBarQuotesCallback_create(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] nextBarQuoteDelegate nextBarQuoteCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] onTaskFailedDelegate onFailedCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]  onTaskCompletedDelegate onCompletedCallback,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] onTaskCanceledDelegate onCanceledCallback);

        [System.Runtime.InteropServices.DllImport("quotesmgr2_shim", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void ReceiveBarQuotesCallback_release(IntPtr nativeReceiveBarQuotesTask);


        private ReceiveBarQuotesTask mTask;
        private IReceiveBarQuotesCallback mCallback;
        private TaskStorage mTaskStorage;
        private IntPtr mNativeCallback;

        /// <summary>
        /// Held in fields so the delegates stay reachable while native code keeps their function
        /// pointers.
        /// </summary>
        private nextBarQuoteDelegate mNextBarQuoteDelegate;
        private onTaskFailedDelegate mOnTaskFailedDelegate;
        private onTaskCompletedDelegate mOnTaskCompletedDelegate;
        private onTaskCanceledDelegate mOnTaskCanceledDelegate;

        public ReceiveBarQuotesAdapter(IReceiveBarQuotesCallback callback, TaskStorage taskStorage)
        {
            this.mCallback = callback;
            this.mTaskStorage = taskStorage;

            this.mNextBarQuoteDelegate = new nextBarQuoteDelegate(this.nextBarQuote);
            this.mOnTaskFailedDelegate = new onTaskFailedDelegate(this.onTaskFailed);
            this.mOnTaskCompletedDelegate = new onTaskCompletedDelegate(this.onTaskCompleted);
            this.mOnTaskCanceledDelegate = new onTaskCanceledDelegate(this.onTaskCanceled);

            this.mNativeCallback = ReceiveBarQuotesCallback_create(
                this.mNextBarQuoteDelegate,
                this.mOnTaskFailedDelegate,
                this.mOnTaskCompletedDelegate,
                this.mOnTaskCanceledDelegate
            );
        }

        /// <summary>
        /// The zero check and the reset to IntPtr.Zero keep the native callback from being released
        /// twice.
        /// </summary>
        ~ReceiveBarQuotesAdapter()
        {
            if (IntPtr.Zero != this.mNativeCallback)
            {
                ReceiveBarQuotesCallback_release(this.mNativeCallback);
                this.mNativeCallback = IntPtr.Zero;
            }
        }

        public ReceiveBarQuotesTask Task
        {
            set { this.mTask = value; }
        }

        public IReceiveBarQuotesCallback Callback
        {
            get { return this.mCallback; }
        }

        public IntPtr NativeCallback
        {
            get { return this.mNativeCallback; }
        }

        /// <summary>
        /// Only the date is converted, via TimeConverter.doubleToDateTime; the ten price and volume
        /// doubles are forwarded unchanged and in the same order, and the task stays registered.
        /// </summary>
        private void nextBarQuote(IntPtr task, double date, double bidOpen, double bidHigh, double bidLow, double bidClose, double bidVolume,
            double askOpen, double askHigh, double askLow, double askClose, double askVolume)
        {
            this.mCallback.nextBarQuote(this.mTask, TimeConverter.doubleToDateTime(date), bidOpen, bidHigh, bidLow, bidClose, bidVolume,
                askOpen, askHigh, askLow, askClose, askVolume);
        }

        /// <summary>
        /// The native error pointer becomes a managed error through QuotesManagerError.createError
        /// before the user sees it; the task is unregistered only after onTaskFailed returns.
        /// </summary>
        private void onTaskFailed(IntPtr task, IntPtr nativeError)
        {
            this.mCallback.onTaskFailed(this.mTask, QuotesManagerError.createError(nativeError));
            this.mTaskStorage.unregisterTask(this.mTask);
        }

        /// <summary>
        /// The user callback receives the converted last minute and the raw volume, then the task
        /// is dropped from storage, so it is still registered during the call.
        /// </summary>
        private void onTaskCompleted(IntPtr task, double lastMinute, double lastMinuteVolume)
        {
            this.mCallback.onTaskCompleted(this.mTask, TimeConverter.doubleToDateTime(lastMinute), lastMinuteVolume);
            this.mTaskStorage.unregisterTask(this.mTask);
        }

        private void onTaskCanceled(IntPtr task)
        {
            this.mCallback.onTaskCanceled(this.mTask);
            this.mTaskStorage.unregisterTask(this.mTask);
        }
    }
}
