using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using LiteRecorderCommon;
using LiteRecorderInterfaces;
using LiteRecorderCommon.SignIn;
using LiteRecorderRes;
using LiteRecorderCommon.Upload;
using SnagitLite;
using SnagitLite.Startup;
using SnagitLite.Telemetry;
using SnagitLite.Upload;
using TechSmith.Screencast.Api;

namespace RelayRecorder.Upload
{
	public class ScreencastUploader : IUploader
	{
		bool _canCancel;

        private IScreencastAPI _screencastAPI;
		private readonly IMessageBox _messageBox;
        private readonly ISnagitLiteApp _app;

        private readonly Action<string> _log;
		private readonly IBrimeVanUploadApiFactory _apiFactory;
		private readonly ISignInManager _signInManager;
		private readonly IEndpointProvider _endpointProvider;
        private readonly ITelemetry _telemetry;
        private readonly IStartupParams _startupParams;
        private UploadExecutionContext _uploadExecutionContext;

		public ScreencastUploader(IMessageBox messageBox, ISnagitLiteApp app, ILogger logger, IBrimeVanUploadApiFactory apiFactory, ISignInManager signInManager, IEndpointProvider endpointProvider,
            ITelemetry telemetry, IStartupParams startupParams)
		{
			_messageBox = messageBox;
            _app = app;
            _app.SessionEnding += OnSessionEnding;

            _log = (message) =>
			{
				logger.Log(LogCategory.INFO, message);
			};

            _apiFactory = apiFactory;
			_signInManager = signInManager;
			_endpointProvider = endpointProvider;
            _telemetry = telemetry;
            _startupParams = startupParams;

            _app.Exit += async (sender, args) =>
            {
                if (!GetIsCompleted())           // upload still pending, do manual cleanup before cancel clears the context
                    PerformDelete();
                await CancelAsync(deepClean: false);
            };
		}

		public bool SupportsImages { get { return true; } }
		public bool CanCancel
		{
			get { return _canCancel; }
			protected set
			{
				_canCancel = value;
				CanCancelChanged?.Invoke(this, EventArgs.Empty);
            }
		}

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<UploadCompleteEventArgs> UploadComplete;
        public event EventHandler CanCancelChanged;

		/// <summary>
		/// Asynchronously cancel the current outstanding operation. If there is no outstanding upload operation then
        /// complete immediately. Let any outstanding upload thread complete on its own.
		/// </summary>
		/// <param name="deepClean">Client doesn't care used in context of cloud services</param>
		public Task CancelAsync(bool deepClean)
		{
            _uploadExecutionContext?.Cancel();

            // unblock the upload task if executing
            _uploadExecutionContext?.ReadyToStartUploadCompletionSource.TrySetResult(false);
            var exceptionTracker = _uploadExecutionContext?.CancelFinishedCompletionSource;
            _uploadExecutionContext = null;
            return exceptionTracker?.Task ?? Task.CompletedTask;
        }

		public Task CancelCompleteAsync()
        {
			return CancelAsync(deepClean: false);
        }

        public Task<SetUploadParamsError> UpdateSettingsFromParameters(IStartupParams parameters)
		{
			return Task.FromResult(SetUploadParamsError.NoError);
		}

        /// <summary>
        /// Start the upload of the given media.
        /// </summary>
        /// <param name="media">The media to upload</param>
		public void StartFileUpload(IUploadable media)
		{
			_log("Screencast - Starting file upload");
			
            if (_uploadExecutionContext == null)
            {
                CanCancel = true;
                _uploadExecutionContext = new UploadExecutionContext();
                _uploadExecutionContext.UploadTask = DoChunkedUploadAsync(media, _uploadExecutionContext);
            }
		}

        /// <summary>
        /// Starts the actual upload of the file, after sign-in has concluded.
        /// The upload sequence is split into two steps, allowing for a cancel of the upload opertion 
        /// after a user has successfully signed-in, but before the  media file is
        /// uploaded to Screencast.
        /// </summary>
		public async Task CompleteUploadAsync()
		{
            _telemetry.TrackEvent(TelemetryEvent.StartUploadRequest);
			_log("Screencast - Complete file upload");

            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(0));

            var context = _uploadExecutionContext;            // cancel/cleanup can run midway
            if (context != null)
            {
                context.ReadyToStartUploadCompletionSource.TrySetResult(true);
                var result = await context.UploadTask;
                if (context == _uploadExecutionContext)
                {
                    _uploadExecutionContext = null;
                }

                if (!context.UploadCancellationTokenSource.IsCancellationRequested)
                {
                    _log($"Upload completed - Success = {result.Success}");
                    var args = new UploadCompleteEventArgs(result);
                    UploadComplete?.Invoke(this, args);
                }
            }
		}

        private bool GetIsCompleted() => _uploadExecutionContext == null;

        async Task PerformDelete()              // delete the current upload if any
        {
            try
            {
                if (_uploadExecutionContext?.MediaSetGuid != null)
                    await _screencastAPI.MediaSetDelete(_uploadExecutionContext.MediaSetGuid);
            }
            catch (Exception) {}
        }

        async Task<SignInResult> EnsureAccessTokenAsync(Func<Task> serverReqCallback, UploadExecutionContext context)
        {
            SignInResult signInRes = null;
            if (_signInManager.Status == SignInStatus.SignedOut)        // try to silently bypass UI
            {
                var tokenRes = await _signInManager.TryRestoreSavedToken();
                if (tokenRes != SignInStatus.SignedIn)
                    return new SignInResult(SignInResultStatus.Error, null, null);
            }
            bool launchSignIn = false;
            bool signInOccured = false;
            do
            {
                if (_signInManager.Status != SignInStatus.SignedIn || launchSignIn)
                {
                    if (context.UploadCancellationTokenSource.IsCancellationRequested)   // user canceled aborts upload 
                        break;
                    launchSignIn = true;
                    signInRes = await _signInManager.StartSignInAsync(forceReauth: true, cancellationToken: context.UploadCancellationTokenSource.Token);
                    signInOccured = true;
                    
                    if (signInRes.Status != SignInResultStatus.Success)           // sign-in failed abort
                        break;
                }

                try
                {
                    await serverReqCallback();
                }
                catch (ScreencastException exc)
                {
                    if (!signInOccured && !launchSignIn)         // only retry sign-in once
                    {
                        if (exc.Code == ScreencastException.ErrorCode.BearerFailed ||
                            exc.Code == ScreencastException.ErrorCode.UnexpectedError)
                        {
                            launchSignIn = true;        // try to acquire new token
                            continue; 
                        }
                    }
			throw;
		}
            }
            while (launchSignIn && !signInOccured);

			return signInRes;
        }

        async Task<string> SendFileAsync(string fileName, Stream uploadFile, string mediaSetGuid, UploadExecutionContext context)
        {
            int maxChunkSize = await _screencastAPI.UploadGetMaxChunkSize();

            string mediaGuid = await _screencastAPI.UploadBeginUpload(uploadFile.Length, fileName, mediaSetGuid);

            // We adaptively adjust the chunk size as a result of upload errors
            // (since the error code from the Screencast API doesn't tell us what the problem was).
            IChunkSizeTracker chunkTracker = _apiFactory.ChunkSizeTracker(maxChunkSize);

            long fileLength = uploadFile.Length;
            long amountUploaded = 0;
            _log("Begin uploading chunks");
            while (amountUploaded < fileLength)
            {
                if (context.UploadCancellationTokenSource.IsCancellationRequested)      // active cancel operation
                    break;

                int chunkSize = chunkTracker.CurrentChunkSize;

                if (amountUploaded + chunkSize >= fileLength)
                {
                    // The last chunk may be smaller than the 'normal' chunk size
                    chunkSize = (int)(fileLength - amountUploaded);
                }

                chunkTracker.BeginTimeTracking();
                try
                {
                    _log($"Uploading chunk - {chunkSize} bytes ({amountUploaded} / {fileLength})");
                    long newTotal = amountUploaded;
                    newTotal += await _screencastAPI.UploadAppendData(mediaGuid, chunkSize, amountUploaded, uploadFile);
                    amountUploaded = newTotal;
                    chunkTracker.TrackSuccess();
                }
                catch (ScreencastException)
                {
                    _log("UploadAppendData exception");
                    chunkTracker.TrackFailure();
                    if (chunkTracker.GiveUp)
                    {
                        await _screencastAPI.MediaSetDelete(mediaSetGuid);
                        throw;
                    }

                    // Retry the upload command, aligning stream reader with what the server received
                    _log("Retrying upload chunk");
                    var uploadInfo = await _screencastAPI.UploadGetInfo(mediaGuid);

                    amountUploaded = uploadInfo.BytesReceived;
                    uploadFile.Seek(uploadInfo.BytesReceived, SeekOrigin.Begin);
                }

                if (fileLength > 0)
                {
                    var percent = (int)(((double)amountUploaded * 100) / fileLength);
                    ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(percent));
                }
            }

            if (context.UploadCancellationTokenSource.IsCancellationRequested)      // canceled cleanup 
            {
                _log("Cancellation requested, aborting");
                await _screencastAPI.MediaSetDelete(mediaSetGuid);
            }

			return mediaGuid;
        }

        /// <summary>
        /// Do the actual work of uploading a file to the server after authentication
        /// is complete. The sequence is as follows:
        /// 
        /// 1. Establish the capture group.
        /// 2. Create media set for file
        /// 3. Add media set to capture group.
        /// 4. Send file.
        /// 5. Verify file size.
        /// 
        /// NOTE this can be interrupted at multiple stages - the cancellation token, once
        /// set for cancel, will abort the upload processing at any time. The context must
        /// also take account that the object instance may have been re-initialized/deleted
        /// when the upload task completes.
        /// </summary>
        /// <param name="media">The media to upload</param>
        async Task<UploadResult> DoChunkedUploadAsync(IUploadable media, UploadExecutionContext context)
		{
			bool success = true;
			string resultReason = null;
            string mediaGroupGuid = null;
            string linkToContent = null;
            
            try
			{
				using (var uploadFile = media.CreateStream())
				{
					long uploadedFileSize = uploadFile.Length;
                    await context.ReadyToStartUploadCompletionSource.Task;

                    if (!context.UploadCancellationTokenSource.IsCancellationRequested)      // not canceled during sign-in
                    {
                        // Step 1: establish capture group

                        var authResult = await EnsureAccessTokenAsync(async () =>
                        {
                            var address = _endpointProvider.GetScreencastApiEndpoint(_startupParams.Host);
                            _screencastAPI = _apiFactory.ScreencastAPI(_signInManager.GetAccessToken(), address);
                            mediaGroupGuid = await _screencastAPI.MediaGroupGetCapture();
                        }, context);

                        if (authResult != null && authResult.Status == SignInResultStatus.Error)    // unable to sign-in/ get sign-in result
                        {
                            success = false;
                            resultReason = authResult.Error?.Message;
                            _log("Aborting, unable to sign in - " + resultReason);
                        }
                        else if (!context.UploadCancellationTokenSource.IsCancellationRequested)   // user did not hit cancel and close sign-in UI
                        {
                            // Step 2: create a media set with the file name, 
                            context.MediaSetGuid = await _screencastAPI.MediaSetCreate(media.DisplayName, "");

                            // Step 3: add the new media set to the existing global capture group.
                            await _screencastAPI.MediaGroupAddMediaSet(mediaGroupGuid, context.MediaSetGuid);

                            // Step 4: upload the file to the media set.
                            string mediaItemGuid = await SendFileAsync(media?.ServerFileName, uploadFile, context.MediaSetGuid, context);

                            if (!context.UploadCancellationTokenSource.IsCancellationRequested)      // user hit cancel, abort before completion
                            {
                                CanCancel = false;
                                await _screencastAPI.MediaSetSetDefaultMedia(context.MediaSetGuid, mediaItemGuid);
                                linkToContent = await _screencastAPI.MediaSetSetGetUrl(context.MediaSetGuid, mediaGroupGuid);
                            }

                            // Step 5: verify file size
                            var sizeResult = await VerifyFileIsCompleteAsync(context.MediaSetGuid, uploadedFileSize);

                            success = sizeResult.Item1;
                            resultReason = sizeResult.Item2;
                        }
                    }
                }
			}
			catch (ScreencastException exc)
			{
                // capture error locally, any future waiting task/continuations won't
                // be able to access the thrown exception
				success = false;
				resultReason = exc.Message + "\n" + (exc.InnerException?.Message ?? string.Empty);
				_log("Aborting upload - " + resultReason);
			}
			catch (Exception exc)
			{
				_log("Unexpected error while uploading file chunks:");
				_log(exc.ToString());
				success = false;
			}

            context.CancelFinishedCompletionSource.TrySetResult(true);
			var result = new UploadResult(success: success, statusCode: null, message: resultReason, contentLink: linkToContent);
			return result;
		}

        async Task<(bool success, string reasonMessage)> VerifyFileIsCompleteAsync(string mediaSetGuid, long expectedFileSize)
        {
            var info = await _screencastAPI.MediaSetGetInfoAsync(mediaSetGuid);

            if (Convert.ToInt64(info.DefaultMediaFileSize) != expectedFileSize)
            {
                string reasonMessage = Resources.IncompleteFileError;
                return (false, reasonMessage);
            }
            return (true, string.Empty);
        }

#region Event Handlers
        private void OnSessionEnding(object sender, SessionEndingCancelEventArgs args)
		{
            if (!GetIsCompleted())
			{
                var res = _messageBox.ShowModal(owner: null, 
					title: Resources.ShutdownUploadingTitle, 
					messageBoxText: Resources.ShutdownUploadingMessage, 
					button: MessageBoxButton.YesNo,
					captionsForStandardButtons: null, withIcon: false);
				
				args.Cancel = res != MessageBoxResult.Yes;
			}
		}

        #endregion Event Handlers
    }
}
