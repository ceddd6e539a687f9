/*
 * Presents one IUploader that forwards every call to either _knowmiaUpload or _screencastUpload,
 * picked by the UploadMode setting, and re-raises the chosen uploader's events as its own. Launch
 * parameters, from startup or from a second instance, decide that mode: a Screencast launch
 * selects the screencast uploader, and a Relay launch selects the Knowmia one if it accepts the
 * parameters. A rejected Relay launch offers an account switch that signs out, shows the sign-in
 * dialog and retries, or shuts the app down. The uploader is swapped in OnSettingChanged, so only
 * writes that raise SettingChanged rebind it.
 */
using LiteRecorderCommon;
using LiteRecorderCommon.SignIn;
using LiteRecorderCommon.Upload;
using LiteRecorderRes;
using Selection;
using SnagitLite;
using SnagitLite.Settings;
using SnagitLite.Startup;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace RelayRecorder.Upload
{
    public class UploaderChooser : IUploader
    {
        private readonly IUploader _knowmiaUpload;
        private readonly IUploader _screencastUpload;

        private readonly ISettings _settings;
        private readonly ISignInUI _signInUI;
        private readonly ISignInManager _signIn;
        private readonly IMessageBox _messageBox;
        private readonly ISnagitLiteApp _app;
        /// <summary>
        /// Never null once the constructor has run, because SetUploader is called there; every
        /// forwarding member below relies on that.
        /// </summary>
        private IUploader _currentUploader;

        public UploaderChooser(
            IUploader knowmiaUploader, 
            IUploader screencastUploader, 
            ISettings settings,
            ISingleInstance singleInstance,
            ISignInManager signin,
            IMessageBox messageBox, 
            ISignInUI signInUI,
            ISnagitLiteApp app)
        {
            _knowmiaUpload = knowmiaUploader;
            _screencastUpload = screencastUploader;
            _settings = settings;
            _signIn = signin;
            _messageBox = messageBox;
            _signInUI = signInUI;
            _app = app;

            settings.SettingChanged += OnSettingChanged;
            singleInstance.SecondInstanceLaunched += OnSecondInstanceLaunched;

            // Runs after the handlers are attached, so the uploader matches the saved UploadMode
            // before any call is forwarded.
            SetUploader();
        }

        public event System.EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event System.EventHandler<UploadCompleteEventArgs> UploadComplete;
        public event System.EventHandler CanCancelChanged;

        /// <summary>
        /// Launch sources other than Screencast and Relay leave the mode unchanged. The uploader is
        /// not swapped here; writing UploadMode raises OnSettingChanged, which calls SetUploader.
        /// The Relay branch can recurse through SwitchAccounts after a new sign-in.
        /// </summary>
        public async Task<SetUploadParamsError> UpdateSettingsFromParameters(IStartupParams args)
        {
            if (args.LaunchSource == LaunchSource.Screencast)
            {
                // the Screencast uploady will always succeed on setting params, so we don't need to handle error events
                await _screencastUpload.UpdateSettingsFromParameters(args);
                _settings.Set(Setting.UploadMode, UploadMode.Screencast);
            }
            else if (args.LaunchSource == LaunchSource.Relay)
            {
                var knowmiaSetParamsResult = await _knowmiaUpload.UpdateSettingsFromParameters(args);
                if (knowmiaSetParamsResult == SetUploadParamsError.None)
                {
                    _settings.Set(Setting.UploadMode, UploadMode.Knowmia);
                }
                else
                {
                    // Knowmia rejected the bearer token passed in from Relay. Give the user a chance to sign in with a different account
                    var baseUrl = args.GetUploadParamByKey("baseApiUrl");
                    // The message shows the email of the account now signed in and the baseApiUrl
                    // launch parameter, so the user can see which account lacks access.
                    var messageBoxText = string.Format(Resources.MissingEntitlementMessage, _signIn.UserEmail, baseUrl);
                    var btnPressed = _messageBox.ShowModal(null, Resources.MissingEntitlementTitle, messageBoxText, MessageBoxButton.OKCancel, new Dictionary<MessageBoxResult, string>()
                    {
                        { MessageBoxResult.OK, Resources.SwitchAccount }
                    }, false);

                    // Any other button leaves the mode unchanged, and the method still returns
                    // None.
                    if (btnPressed == MessageBoxResult.OK)
                    {
                        await SwitchAccounts(args);
                    }
                }
            }

            return SetUploadParamsError.None; // in theory the code above should only ever result in SetUploadParamsError.None
        }

        private void OnSettingChanged(object sender, SettingChangedEventArgs args)
        {
            if (args.Setting == Setting.UploadMode)
            {
                SetUploader();
            }
        }

        private void SetUploader()
        {
            // Detaches from the old uploader first, so that switching back and forth does not
            // forward its events twice.
            if(_currentUploader != null)
            {
                _currentUploader.ProgressChanged -= OnProgressChanged;
                _currentUploader.UploadComplete -= OnUploadComplete;
                _currentUploader.CanCancelChanged -= OnCanCancelChanged;
            }

            var uploadMode = _settings.Get<UploadMode>(Setting.UploadMode);
            // Any mode other than Knowmia falls back to the screencast uploader.
            _currentUploader =  uploadMode == UploadMode.Knowmia ? _knowmiaUpload : _screencastUpload;

            _currentUploader.ProgressChanged += OnProgressChanged;
            _currentUploader.UploadComplete += OnUploadComplete;
            _currentUploader.CanCancelChanged += OnCanCancelChanged;
        }

        /// <summary>
        /// async void because it is an event handler; the second instance's command-line arguments
        /// go through the same path as startup parameters.
        /// </summary>
        private async void OnSecondInstanceLaunched(object sender, SecondInstanceLaunchedEventArgs e)
        {
            await UpdateSettingsFromParameters(new StartupParams(new CommandLineParamsSource(e.Args)));
        }

        /// <summary>
        /// The sign-in dialog is modal, so Status is read only after the user finishes or closes
        /// it. Success retries with the same parameters, which can show the prompt again if the new
        /// account is also rejected; any other outcome shuts the app down.
        /// </summary>
        private async Task SwitchAccounts(IStartupParams args)
        {
            _signIn.SignOut();
            _signInUI.ShowDialog(null);

            if (_signIn.Status == SignInStatus.SignedIn)
            {
                await UpdateSettingsFromParameters(args);
            }
            else
            {
                _app.ShutdownApp();
            }
        }

        public bool CanCancel
        {
            get
            {
                return _currentUploader.CanCancel;
            }
        }

        public bool SupportsImages
        {
            get
            {
                return _currentUploader.SupportsImages;
            }
        }

        public Task CancelAsync(bool deepClean = false)
        {
            return _currentUploader.CancelAsync(deepClean);
        }

        public Task CancelCompleteAsync()
        {
            return _currentUploader.CancelCompleteAsync();
        }

        public Task CompleteUploadAsync()
        {
            return _currentUploader.CompleteUploadAsync();
        }

        public void StartFileUpload(IUploadable media)
        {
            _currentUploader.StartFileUpload(media);
        }

        /// <summary>
        /// These handlers re-raise with this as the sender, so subscribers see the chooser rather
        /// than the inner uploader.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressChangedEventArgs args)
        {
            ProgressChanged?.Invoke(this, args);
        }

        private void OnUploadComplete(object sender, UploadCompleteEventArgs args)
        {
            UploadComplete?.Invoke(this, args);
        }
        
        private void OnCanCancelChanged(object sender, System.EventArgs args)
        {
            CanCancelChanged?.Invoke(this, args);
        }
    }
}
