// Stand-in for the rest of the recorder framework 041 registers: single instance and protocol set-up, capture,
// camera preview, redirects, file recovery, the sign-in dialog, the identity sign-in pieces and the Knowmia
// uploader (it keeps what it is sent in memory).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Identity.Product.Services;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI;
using Identity.Product.UI.Controls;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.ViewModel;
using LiteRecorderCommon.SignIn;
using LiteRecorderCommon.Upload;
using SnagitLite;
using SnagitLite.Startup;
using SnagitLite.Upload;
using TechSmith.ExtensibilityFramework.Plugins;

namespace LiteRecorderCommon.Utilities
{
    public interface IUriProtocolSetup { void Register(); }

    /// <summary>Registers the launch protocol for the current user (HKCU\Software\Classes).</summary>
    public class UriProtocolSetup : IUriProtocolSetup
    {
        public void Register()
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Classes\relayrecorder"))
            {
                key.SetValue("URL Protocol", "");
                using (var cmd = key.CreateSubKey(@"shell\open\command"))
                    cmd.SetValue("", "\"" + System.Reflection.Assembly.GetEntryAssembly()?.Location + "\" \"%1\"");
            }
        }
    }

    /// <summary>Raises SecondInstanceLaunched with the arguments it is handed; it holds no mutex and hears no other instance.</summary>
    public class SingleInstance : ISingleInstance
    {
        public event EventHandler<SecondInstanceLaunchedEventArgs> SecondInstanceLaunched;
        public void OnSecondInstance(string[] args) => SecondInstanceLaunched?.Invoke(this, new SecondInstanceLaunchedEventArgs(args));
    }
}

namespace LiteRecorderCommon.Utilities.Redirects
{
    public interface IRedirectUrls { Uri Help { get; } }
    public class RedirectUrls : IRedirectUrls { public Uri Help => new Uri("https://www.vendor.example/help"); }
}

namespace LiteRecorderCommon.ImageCapturing
{
    public interface IDesktopCapturer { System.Windows.Media.Imaging.BitmapSource Capture(Rect area); }
    public class DesktopCapturer : IDesktopCapturer
    {
        /// <summary>
        /// Always returns null here rather than an image of the area.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapSource Capture(Rect area) => null;
    }
}

namespace LiteRecorderCommon.Webcam
{
    public interface ICameraPreview { bool Running { get; } }
    /// <summary>
    /// Fixed at false: no camera preview ever runs in this stub.
    /// </summary>
    public class CameraPreview : ICameraPreview { public bool Running => false; }
}

namespace LiteRecorderCommon.Recovery
{
    public interface IRecoveryFileChecker { IEnumerable<string> RecoverableFiles(); }
    public class RecoveryFileChecker : IRecoveryFileChecker
    {
        public IEnumerable<string> RecoverableFiles()
        {
            var dir = Path.Combine(Path.GetTempPath(), "Recorder");
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.tmp") : new string[0];
        }
    }
    public interface IFileRecovery { bool Recover(string file); }
    /// <summary>
    /// Only checks that the file exists; nothing is restored from it.
    /// </summary>
    public class FileRecovery : IFileRecovery { public bool Recover(string file) => File.Exists(file); }
}

namespace LiteRecorderCommon.SignIn
{
    /// <summary>Runs the sign-in manager's interactive sign-in while a modal waits for it.</summary>
    public class SignInUI : ISignInUI
    {
        readonly ISignInManager _signIn;
        public SignInUI(ISignInManager signIn) { _signIn = signIn; }
        public void ShowDialog(Window owner) => Task.Run(() => _signIn.StartSignInAsync(true, CancellationToken.None)).Wait();
    }

    /// <summary>Sign-in through the identity SDK's account controller.</summary>
    public class IdentitySignIn : ISignInManager
    {
        readonly AccountController _controller;

        public IdentitySignIn(CreateAccountController create, IIdentityAccountListener listener, IContentProvider content, IStartupParams startupParams)
        {
            HostType = startupParams.Host;
            _controller = create(new ProductData { Name = "Recorder" }, new UserProfile(), new ProductAction(), listener, content, null, null, IntPtr.Zero, null,
                HostType == Host.Prod ? AccountController.ServerEnum.Live : HostType == Host.STAGE ? AccountController.ServerEnum.Stage : AccountController.ServerEnum.Development,
                AccountController.AuthServiceProvider.Auth0, null, null, null, null, null);
        }

        public Host HostType { get; }
        public string UserName => _controller.Impl.ProfileData.User.DisplayName;
        public string UserEmail => _controller.Impl.ProfileData.User.EmailAddress;
        public SignInStatus Status => _controller.IsSignedIn() ? SignInStatus.SignedIn : SignInStatus.SignedOut;
        public event EventHandler ExternalInteractionCompleted;

        /// <summary>
        /// forceReauth and cancellationToken are ignored here; the result comes from IsSignedIn
        /// right after the controller's SignIn returns, and it is either SignedIn or Cancelled,
        /// never Error.
        /// </summary>
        public Task<SignInResult> StartSignInAsync(bool forceReauth, CancellationToken cancellationToken)
        {
            _controller.SignIn();
            ExternalInteractionCompleted?.Invoke(this, EventArgs.Empty);
            return Task.FromResult(new SignInResult(_controller.IsSignedIn() ? SignInResultStatus.SignedIn : SignInResultStatus.Cancelled, null, null));
        }

        public Task<SignInStatus> TryRestoreSavedToken() => Task.FromResult(Status);
        public void SignOut() => _controller.SignOut(true);
        public string GetAccessToken() => _controller.GetToken(AccountController.TokenEnum.Access);
        /// <summary>
        /// Fixed null here, so callers get no client or token information from this stub.
        /// </summary>
        public OAuthAuthenticationInfo GetAuthenticationInfo() => null;

        /// <summary>The recorder's side of the SDK's product actions: it holds no licence, so unlocks and trials are refused.</summary>
        class ProductAction : IProductAction
        {
            public Task<bool> UnlockProductFromKeyAsync(string key) => Task.FromResult(false);
            public void UnlockProductRequest(IdentityViewModel pvm) { }
            public bool UnlockThreadSafe(string key, UnlockContext unlockContext) => false;
            public bool TrialReset() => false;
            public bool ExtendTrial() => false;
            public void OnTrialWelcomeComplete() { }
            public void Purchase() { }
            public void ShowMyAccount() { }
            public void Subscribe() { }
            public void ContactUs() { }
            public void LostKey() { }
            public void GiveFeedback() { }
            public void SignInToAccountAsync() { }
            public void SignInToRetrieveKey() { }
            public bool SignOutOfAccount(bool signOutOfBrowser) => false;
        }
    }
}

namespace LiteRecorderCommon
{
    public delegate AccountController CreateAccountController(ProductData productData, UserProfile userProfile, IProductAction productAction,
        IAccountListener accountListener, IContentProvider contentProvider, SignInControl view, IWindowFactory windowFactory, IntPtr windowParent,
        IServerAccess serverAccess, AccountController.ServerEnum server, AccountController.AuthServiceProvider authServiceProvider, IKeyConveyor keyConveyor,
        WebUtil.Interfaces.IAuthorization authorization, WebUtil.Interfaces.ISocketFactory socket, IBrowser browser, WebUtil.Interfaces.IBrowser webUtilBrowser);

    public interface IIdentityAccountListener : IAccountListener { }

    public class IdentityAccountListener : IIdentityAccountListener
    {
        public void OnSignedIn() { }
        public void OnSignedOut() { }
        public void OnSignInAuthenticated() { }
        public void OnSignInCanceled() { }
        public void OnSignInError(string message) => System.Diagnostics.Trace.WriteLine(message, "Sign-in");
        public void OnSignInRefused() { }
        public void OnSurveysReceived() { }
        public void OnScopeMismatch(bool updateAvailable, bool updateRequired) { }
    }

    public class IdentityContentProvider : IContentProvider
    {
        public IContent GetContent(ContentType contentType) => null;
        public Uri GetHelpLink(AssistanceType linkType) => new Uri("https://www.vendor.example/help");
        public Uri GetSignInLink(bool isTrial) => new Uri("https://login.vendor.example/authorize");
        public Uri GetSignOutLink() => new Uri("https://login.vendor.example/v2/logout");
        public Uri GetRedirectLink() => new Uri("http://127.0.0.1:8989/");
        public Uri GetSignOutRedirectLink() => new Uri("https://www.vendor.example/");
        public Uri GetUpgradeCenterLink() => new Uri("https://www.vendor.example/upgrade");
        public Uri GetPreviousVersionDownloadLink() => new Uri("https://www.vendor.example/download");
    }

    public interface IEnvironmentHelper { bool Is64BitProcess { get; } }
    public class EnvironmentHelper : IEnvironmentHelper { public bool Is64BitProcess => Environment.Is64BitProcess; }
}

namespace LiteRecorderCommon.Upload.Knowmia
{
    /// <summary>The Knowmia uploader as a stand-in: takes the Relay launch's bearer token and keeps uploads in memory.</summary>
    public class KnowmiaUploader : IUploader
    {
        public static readonly List<byte[]> Received = new List<byte[]>();
        string _token;
        IUploadable _media;

        public bool SupportsImages => true;
        public bool CanCancel => _media != null;
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<UploadCompleteEventArgs> UploadComplete;
        public event EventHandler CanCancelChanged;

        public Task<SetUploadParamsError> UpdateSettingsFromParameters(IStartupParams parameters)
        {
            _token = parameters.GetUploadParamByKey(global::Knowmia.Uploader.KnowmiaUpload.BearerTokenKey);
            return Task.FromResult(string.IsNullOrEmpty(_token) ? SetUploadParamsError.InvalidToken : SetUploadParamsError.None);
        }

        public void StartFileUpload(IUploadable media) { _media = media; CanCancelChanged?.Invoke(this, EventArgs.Empty); }

        public Task CompleteUploadAsync()
        {
            if (_media == null) return Task.CompletedTask;
            // Nothing is sent over a network: progress jumps straight to 100, and the result
            // always reports success with status 200. The link is numbered by the count of
            // Received, so the first upload gives media/1.
            using (var s = _media.CreateStream()) { var m = new MemoryStream(); s.CopyTo(m); lock (Received) Received.Add(m.ToArray()); }
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(100));
            UploadComplete?.Invoke(this, new UploadCompleteEventArgs(new UploadResult(true, 200, null, "https://knowmia.example/media/" + Received.Count)));
            _media = null;
            return Task.CompletedTask;
        }

        public Task CancelAsync(bool deepClean) { _media = null; return Task.CompletedTask; }
        public Task CancelCompleteAsync() => CancelAsync(false);
    }
}
