using System.Threading;
using System.Threading.Tasks;
using SnagitLite.Upload;

namespace RelayRecorder.Upload
{
	/// <summary>
	/// Execution context.Holds objects that control how to run an upload operation.
	/// When an upload is terminated (i.e. not canceled) then the context sets its
	/// CancelFinishedCompletionSource's result to true (a completed task).
	/// </summary>
	class UploadExecutionContext
	{
		public UploadExecutionContext()
		{
            UploadCancellationTokenSource = new CancellationTokenSource();
            ReadyToStartUploadCompletionSource = new TaskCompletionSource<bool>();
            CancelFinishedCompletionSource = new TaskCompletionSource<bool>();
		}

        public CancellationTokenSource UploadCancellationTokenSource { get; }

        public TaskCompletionSource<bool> ReadyToStartUploadCompletionSource { get; }

        public TaskCompletionSource<bool> CancelFinishedCompletionSource { get; }

		public Task<UploadResult> UploadTask { get; set; }
		public string MediaSetGuid { get; set; }

		public void Cancel()
		{
            UploadCancellationTokenSource.Cancel();
        }
	}
}
