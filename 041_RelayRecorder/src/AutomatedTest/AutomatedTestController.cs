/*
 * Drives the recorder from an external test script over a named-pipe WCF endpoint instead of
 * through user input. The controller is also the app's UI factory: it forwards window creation to
 * RelayUIFactory and keeps the capture, HUD, recording and preview windows. That lets each script
 * step find the current view model through a window's DataContext and run its commands on the UI
 * thread. ScriptSetup stores the options that OnStart and OnStop later read. The small classes at
 * the end answer destination, sign-in, message-box and region-selection requests without showing
 * UI.
 */
using AutomatedTestInterfaces;
using Knowmia;
using Knowmia.Uploader;
using LiteRecorderCommon;
using LiteRecorderCommon.DestinationPicker;
using LiteRecorderCommon.DestinationPickerWindow;
using LiteRecorderCommon.VideoRecorder;
using LiteRecorderCommon.VideoRecorder.Webcam;
using LiteRecorderInterfaces;
using LiteRecorderInterfaces.AVDevices;
using LiteRecorderRes;
using RecorderUI;
using Selection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using TechSmith.ExtensibilityFramework.Plugins;
using SnagitLite.PreviewRecording;
using SnagitLite.Settings;
using SnagitLite;
using SnagitLite.Startup;
using SignIn = LiteRecorderCommon.SignIn;

namespace RelayRecorder.AutomatedTest
{
    /// <summary>
    /// Single instance mode is required because CreateServiceEndpoint hands this existing object to
    /// ServiceHost, and WCF accepts a service instance only for singleton services. Every script
    /// call therefore shares the fields below.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    internal class AutomatedTestController : IUIFactory, IScriptTarget
    {
        /// <summary>
        /// Raised through a deferred dispatcher call whenever a preview window is created; OnStop
        /// attaches a one-shot handler to it to finish the stop step.
        /// </summary>
        private event EventHandler PreviewCreated;

        public AutomatedTestController(
            IAppConfig appConfig,
            ScriptSelectionProvider scriptSelection,
            IVideoRecorderInterop recorder,
            IAVDeviceProvider devices,
            NoUIMessageBox messageBox,
            IStartupParams startupParams,
            ISettings settings,
            RecorderSettings recorderSettings)
        {
            _scriptSelection = scriptSelection;
            _recorder = recorder;
            _devices = devices;
            _messageBox = messageBox;
            _settings = settings;
            _recorderSettings = recorderSettings;
            // Every window the app asks for is built by this wrapped factory; the IUIFactory
            // methods below only keep references to some of the results.
            _relayUIFactory = new RelayUIFactory(appConfig, startupParams);
        }

        public string GetName() => "Example Recorder 2.0.5";

        /// <summary>
        /// No properties are expected, so the returned dictionary is always empty.
        /// </summary>
        public ICollection<KeyValuePair<VideoProperty, string>> GetExpectedProperties(ScriptSetup setup) => new Dictionary<VideoProperty, string>();

        public void CreateServiceEndpoint()
        {
            // The singleton is hosted at the base address from the shared test config and exposes
            // IScriptTarget over a named pipe, which WCF limits to processes on the same machine.
            var host = new ServiceHost(this, new Uri(AutomatedTestInterfaces.WCFServiceConfig.BaseAddress));
            host.AddServiceEndpoint(typeof(AutomatedTestInterfaces.IScriptTarget), new NetNamedPipeBinding(), AutomatedTestInterfaces.WCFServiceConfig.ServiceAddress);
            host.Open();
        }

        public bool ScriptSetup(ScriptSetup setup)
        {
            _scriptSetup = setup;
            // With no capture rect the selection covers the whole primary screen, e.g. 0,0 to
            // 1920x1080 on such a display; the selection provider reads this value later, when
            // selection starts.
            _scriptSelection.Selection = setup.CaptureRect?.Rect ?? new Rect(0, 0, SystemParameters.PrimaryScreenWidth, SystemParameters.PrimaryScreenHeight);

            // Pip scale is written both to the settings store and to the recorder settings object,
            // so both places hold the script's value.
            _settings.Set<double>(Setting.PipScale, setup.PipScale);
            _recorderSettings.PipScale = setup.PipScale;
            // The script's position enum is mapped to PipPlacement by member name; a name with no
            // PipPlacement match fails TryParse and leaves both placement settings unchanged.
            if (Enum.TryParse(setup.PipPosition.ToString(), out PipPlacement placement))
            {
                _settings.Set<PipPlacement>(Setting.PipPlacement, placement);
                _recorderSettings.PipPlacement = placement;
            }
            // Setup never reports failure.
            return true;
        }

        public bool ExecuteStep(ScriptStep step)
        {
            // The step may finish later on the UI thread, so the caller waits on a completion
            // source rather than on a return value.
            TaskCompletionSource<bool> source = new TaskCompletionSource<bool>();
            ExecuteStep(step, source);
            // Blocks the calling thread until the step sets the result; for start and stop that
            // happens only after recorder or preview events fire, not when the command is issued.
            return source.Task.Result;
        }

        private void ExecuteStep(ScriptStep step, TaskCompletionSource<bool> completionSource)
        {
            // View models and their commands belong to the UI thread, so a call from any other
            // thread re-posts itself there with the same completion source and returns at once.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => ExecuteStep(step, completionSource)));
                return;
            }

            // Start and stop return without setting the result because their handlers complete it
            // later; every other case, including actions with no case, falls through to
            // SetResult(true) below.
            switch (step.Action)
            {
                case ScriptAction.StartRecording:
                    OnStart(completionSource);
                    return;
                case ScriptAction.StopRecording:
                    OnStop(completionSource);
                    return;
                case ScriptAction.PauseRecording:
                    // The pause command toggles, so the current state is checked first; pausing an
                    // already paused recording, or any step while no recording HUD is shown, just
                    // succeeds with no effect.
                    if (RecordingHudVm != null)
                    {
                        if (!RecordingHudVm.Paused)
                        {
                            RecordingHudVm?.PauseCommand.Execute(null);
                        }
                    }
                    break;
                case ScriptAction.ResumeRecording:
                    if (RecordingHudVm != null)
                    {
                        if (RecordingHudVm.Paused)
                        {
                            RecordingHudVm?.PauseCommand.Execute(null);
                        }
                    }
                    break;
                // Webcam, system audio and microphone steps follow the same pattern: toggle only
                // when the current state differs from the requested one.
                case ScriptAction.StartRecordingCamera:
                    if (RecordingHudVm != null)
                    {
                        if (!RecordingHudVm.RecordWebcam)
                        {
                            RecordingHudVm?.ToggleWebcamCommand.Execute(null);
                        }
                    }
                    break;
                case ScriptAction.StopRecordingCamera:
                    if (RecordingHudVm != null)
                    {
                        if (RecordingHudVm.RecordWebcam)
                        {
                            RecordingHudVm?.ToggleWebcamCommand.Execute(null);
                        }
                    }
                    break;
                case ScriptAction.Restart:
                    // Restart opens a dialog on the recording window; the first button whose
                    // content is not the Resume label is pressed to confirm it. If any link in the
                    // chain is null, nothing is clicked.
                    RecordingHudVm?.RestartRecordingCommand.Execute(null);
                    RecordingVm?.Dialog?.Buttons?
                        .Where(b => b.Content != LiteRecorderRes.Resources.Resume)?
                        .FirstOrDefault()?
                        .Command.Execute(null);
                    break;
                case ScriptAction.MuteSystemAudio:
                    if (RecordingHudVm != null && !RecordingHudVm.MuteSystemAudio)
                    {
                        RecordingHudVm?.ToggleSystemAudioCommand?.Execute(null);
                    }
                    break;
                case ScriptAction.UnmuteSystemAudio:
                    if (RecordingHudVm != null && RecordingHudVm.MuteSystemAudio)
                    {
                        RecordingHudVm?.ToggleSystemAudioCommand?.Execute(null);
                    }
                    break;
                case ScriptAction.MuteMicrophone:
                    if (RecordingHudVm != null && !RecordingHudVm.MuteMicrophone)
                    {
                        RecordingHudVm.ToggleMicrophoneCommand.Execute(null);
                    }
                    break;
                case ScriptAction.UnmuteMicrophone:
                    if (RecordingHudVm != null && RecordingHudVm.MuteMicrophone)
                    {
                        RecordingHudVm.ToggleMicrophoneCommand.Execute(null);
                    }
                    break;
            }
            completionSource.SetResult(true);
        }

        /// <summary>
        /// Walks the pre-recording flow: start capture, choose video, fill in the confirm HUD from
        /// the script setup, then confirm and wait for the recorder to start.
        /// </summary>
        private void OnStart(TaskCompletionSource<bool> taskSource)
        {
            CapWinVm?.StartCaptureCommand?.Execute(null);
            // These commands advance the HUD, so the lines after rely on its DataContext already
            // being a ConfirmSelectionHudViewModel at this point.
            ChoiceHudVm?.CaptureVideoCommand.Execute(null);

            ConfirmHudVm.MuteSystemAudio = _scriptSetup.MuteSystemAudioAtStart;

            List<AVDevice> micDevices = _devices.GetDevices(AVDeviceType.Audio).ToList();
            // An index past the end of the device list falls back to the default device: with two
            // microphones, index 1 picks the second and index 2 picks the default.
            ConfirmHudVm.SelectedMicrophone = micDevices.Count > _scriptSetup.AudioDeviceIndex ? micDevices[_scriptSetup.AudioDeviceIndex].Name : _devices.GetDefaultDevice(AVDeviceType.Audio).Name;
            
            List<AVDevice> webcamDevices = _devices.GetDevices(AVDeviceType.Video).ToList();
            ConfirmHudVm.SelectedWebcam = webcamDevices.Count > _scriptSetup.CameraDeviceIndex ? webcamDevices[_scriptSetup.CameraDeviceIndex].Name : _devices.GetDefaultDevice(AVDeviceType.Video).Name;

            ConfirmHudVm.RecordWebcam = _scriptSetup.RecordCameraAtStart;
            ConfirmHudVm.MuteMicrophone = _scriptSetup.MuteDeviceAudioAtStart;
            // If setting RecordWebcam directly did not take effect, the toggle command is used to
            // reach the requested state.
            if (ConfirmHudVm.RecordWebcam != _scriptSetup.RecordCameraAtStart)
            {
                ConfirmHudVm?.ToggleWebcamCommand.Execute(null);
            }
            ConfirmHudVm.IsFullScreenWebcam = _scriptSetup.FullScreenCamera;

            EventHandler handler = null; // needed as forward declaration for recursion
            // The handler removes itself on its first call, so it completes this step once and
            // stays out of later recordings.
            handler = (sender, args) =>
            {
                _recorder.RecorderStarted -= handler;
                taskSource.SetResult(true);
            };

            // Subscribing before confirming means the start event cannot be raised before anyone
            // listens; the step finishes only when recording has really started.
            _recorder.RecorderStarted += handler;
            ConfirmHudVm?.ConfirmSelectionCommand?.Execute(null);
        }

        /// <summary>
        /// Stopping finishes when the preview window appears, not when the recorder stops; the stop
        /// handler only copies the output file.
        /// </summary>
        private void OnStop(TaskCompletionSource<bool> taskSource)
        {
            EventHandler<RecorderStoppedEventArgs> stopHandler = null;
            stopHandler = (sender, args) =>
            {
                _recorder.RecorderStopped -= stopHandler;
                // An empty output path skips copying the recording.
                if (!string.IsNullOrEmpty(_scriptSetup.OutputPath))
                {
                    // The copy is saved as mp4, e.g. C:\out\run1.avi becomes C:\out\run1.mp4, and
                    // the changed path is kept in the setup.
                    _scriptSetup.OutputPath = Path.ChangeExtension(_scriptSetup.OutputPath, "mp4");
                    if (File.Exists(_scriptSetup.OutputPath))
                    {
                        // File.Copy without overwrite throws when the target exists, so an earlier
                        // file is removed first.
                        File.Delete(_scriptSetup.OutputPath);
                    }
                    File.Copy(args.TempFilePath, _scriptSetup.OutputPath);
                }
            };

            EventHandler previewHandler = null;
            previewHandler = (s, a) =>
            {
                PreviewCreated -= previewHandler;
                // Delete asks for confirmation through the message box; answering Yes for this one
                // call lets it go ahead without UI, then the default OK answer is restored.
                _messageBox.MessageBoxResult = MessageBoxResult.Yes;
                PreviewVm?.DeleteCommand.Execute(null);
                _messageBox.MessageBoxResult = MessageBoxResult.OK;
                taskSource.SetResult(true);
            };

            // Both handlers are attached before Finish runs so that neither event can be missed.
            _recorder.RecorderStopped += stopHandler;
            PreviewCreated += previewHandler;
            RecordingHudVm?.FinishRecordingCommand.Execute(null);
        }

        #region IUIFactory
        public Window CreateAboutDialog(Window owner) => _relayUIFactory.CreateAboutDialog(owner);

        /// <summary>
        /// Window references are kept so the view-model properties below can reach each window's
        /// current DataContext.
        /// </summary>
        public ICaptureWindow CreateCaptureWindow() => _capWin = _relayUIFactory.CreateCaptureWindow();

        public IHudWindow CreateHudWindow() => _hudWin = _relayUIFactory.CreateHudWindow();

        public IPreferencesDialog CreatePreferencesDialog() => _relayUIFactory.CreatePreferencesDialog();

        public ICameraPreviewWindow CreateRecordingCamPreviewWindow() => _relayUIFactory.CreateRecordingCamPreviewWindow();

        public IRecordingWindow CreateRecordingWindow() => _recWin = _relayUIFactory.CreateRecordingWindow();

        public ISpinnerOverlay CreateSpinnerOverlay() => _relayUIFactory.CreateSpinnerOverlay();

        public IDestinationPickerMenu CreateDestinationPicker() => _relayUIFactory.CreateDestinationPicker();

        public SnagitLite.SignIn.ISignInWindow CreateSignInWindow() => _relayUIFactory.CreateSignInWindow();

        public IPreviewCaptureWindow CreatePreviewRecordingWindow()
        {
            _previewWin = _relayUIFactory.CreatePreviewRecordingWindow();
            // BeginInvoke delays the event until after this method returns, so handlers run once
            // the window is stored in _previewWin and handed back to the caller.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => PreviewCreated?.Invoke(this, EventArgs.Empty)));
            return _previewWin;
        }

        public IPreviewImageWindow CreatePreviewImageWindow()
        {
            _previeImagewWin = _relayUIFactory.CreatePreviewImageWindow();
            // Image previews raise the same event.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => PreviewCreated?.Invoke(this, EventArgs.Empty)));
            return _previeImagewWin;
        }
        #endregion

        private ScriptSelectionProvider _scriptSelection;
        private NoUIMessageBox _messageBox;
        private IVideoRecorderInterop _recorder;
        private IAVDeviceProvider _devices;
        private IUIFactory _relayUIFactory;
        private ISettings _settings;
        private RecorderSettings _recorderSettings;

        /// <summary>
        /// Starts with a default setup so start and stop have options to read even if ScriptSetup
        /// was never called.
        /// </summary>
        private ScriptSetup _scriptSetup = new ScriptSetup();
        private ICaptureWindow _capWin;
        private IHudWindow _hudWin;
        private IRecordingWindow _recWin;
        private IPreviewCaptureWindow _previewWin;
        private IPreviewImageWindow _previeImagewWin;

        /// <summary>
        /// Each accessor casts the window's current DataContext with as, giving null when the
        /// window shows another view model; the HUD's model changes with each stage, so the three
        /// HUD accessors return objects at different stages.
        /// </summary>
        private CaptureWindowViewModel CapWinVm => _capWin.DataContext as CaptureWindowViewModel;

        private ConfirmSelectionPrerecordingHudViewModel ChoiceHudVm => _hudWin.DataContext as ConfirmSelectionPrerecordingHudViewModel;

        private ConfirmSelectionHudViewModel ConfirmHudVm => _hudWin.DataContext as ConfirmSelectionHudViewModel;

        private RecordingHudViewModel RecordingHudVm => _hudWin.DataContext as RecordingHudViewModel;

        private RecordingViewModel RecordingVm => _recWin.DataContext as RecordingViewModel;

        private PreviewRecordingViewModel PreviewVm => _previewWin.DataContext as PreviewRecordingViewModel;
    }

    /// <summary>
    /// Accepts every destination: EnsureDestination always completes with true, the pick and timer
    /// calls do nothing, and CheckDestination keeps its default false since nothing sets it.
    /// </summary>
    internal class DummyDestinationChecker : IDestinationChecker
    {
        public bool CheckDestination { get; private set; }

        public Task<bool> EnsureDestination() => Task.FromResult(true);

        public void PickedKnowmiaDestination(Location curLocation)
        {
        }

        public void PickedScreencastDestination()
        {
        }

        public void StartDestinationCheckTimer()
        {
        }
    }

    /// <summary>
    /// Reports an undetermined sign-in with empty token and name strings; StartSignInAsync still
    /// returns a Success result with null for its other two arguments, and
    /// ExternalInteractionCompleted is never raised.
    /// </summary>
    internal class DummySignInManager : SignIn.ISignInManager
    {
        public SignIn.Host HostType { get; set; }
        public string UserName => string.Empty;
        public string UserEmail => string.Empty;

        public SignIn.SignInStatus Status => SignIn.SignInStatus.Undetermined;

        public event EventHandler ExternalInteractionCompleted;

        public string GetAccessToken() => string.Empty;

        public OAuthAuthenticationInfo GetAuthenticationInfo() => null;

        public Task<SignIn.SignInResult> StartSignInAsync(bool forceReload, System.Threading.CancellationToken cancellationToken) => 
            Task.FromResult(new SignIn.SignInResult(SignIn.SignInResultStatus.Success, null, null));
        public void SignOut()
        {
        }

        public Task<SignIn.SignInStatus> TryRestoreSavedToken() => Task.FromResult(SignIn.SignInStatus.Undetermined);
    }

    /// <summary>
    /// Answers message boxes without showing them, returning whichever results are currently set;
    /// OnStop switches MessageBoxResult to Yes around a delete.
    /// </summary>
    internal class NoUIMessageBox : IMessageBox
    {
        public bool BoolResult { get; set; } = true;
        public MessageBoxResult MessageBoxResult { get; set; } = MessageBoxResult.OK;

        public bool ShowModal(Window owner, string title, string message) => BoolResult;

        public bool ShowCentered(Window owner, string title, string message, Rect center) => BoolResult;

        public MessageBoxResult ShowModal(Window owner, string title, string message, MessageBoxButton buttons,
            IDictionary<MessageBoxResult, string> buttonCaptionsOverride = null, bool reverseDefault = false) =>
            MessageBoxResult;
    }

    /// <summary>
    /// Supplies a selection set by the script instead of drawn by the user; every selection type
    /// gets the same kind of proxy.
    /// </summary>
    internal class ScriptSelectionProvider : ISelectionProviderFactory
    {
        public Rect Selection { get; set; }

        /// <summary>
        /// The proxy gets a delegate rather than the Rect, so it reports the Selection value
        /// current when StartSelection runs, not the one from when the provider was created.
        /// </summary>
        public ISelectionProvider GetSelectionProvider(SelectionType selectionType) => new ProxySelectionProvider(() => Selection);

        private class ProxySelectionProvider : ISelectionProvider
        {
            private Func<Rect> _getRect;

            public ProxySelectionProvider(Func<Rect> getSelection)
            {
                _getRect = getSelection;
            }

            public event EventHandler<SelectionEventArgs> SelectionCompleted;
            /// <summary>
            /// Selection never waits for input and so is never canceled; handlers are simply
            /// ignored.
            /// </summary>
            public event EventHandler SelectionCanceled
            {
                add { }
                remove { }
            }
            public void EndSelection()
            {
            }

            /// <summary>
            /// Completes synchronously inside StartSelection, so subscribers must be attached
            /// beforehand.
            /// </summary>
            public void StartSelection() => SelectionCompleted?.Invoke(this, new SelectionEventArgs(_getRect.Invoke()));
        }
    }
}
