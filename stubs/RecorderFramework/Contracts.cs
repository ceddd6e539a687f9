// Stand-in for the recorder framework's contracts (LiteRecorderCommon.*, SnagitLite.*, Selection, Knowmia,
// TechSmith.ExtensibilityFramework.Plugins) with the members 041 calls or implements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using SnagitLite.Startup;
using SnagitLite.Upload;
using TechSmith.CloudServices.Api.OAuth;

namespace TechSmith.ExtensibilityFramework.Plugins
{
    public class OAuthAuthenticationInfo
    {
        public OAuthAuthenticationInfo(string clientId, string clientSecret, string stsUrl, Func<string> accessToken, Func<string> signInToken, Func<string> refreshToken)
        {
            ClientId = clientId; ClientSecret = clientSecret; StsUrl = stsUrl; AccessToken = accessToken; SignInToken = signInToken; RefreshToken = refreshToken;
        }
        public string ClientId { get; }
        public string ClientSecret { get; }
        public string StsUrl { get; }
        public Func<string> AccessToken { get; }
        public Func<string> SignInToken { get; }
        public Func<string> RefreshToken { get; }
    }
}

namespace Knowmia
{
    public class Location
    {
        public string FolderId { get; set; }
        public string Name { get; set; }
    }
}

namespace Knowmia.Uploader
{
    public static class KnowmiaUpload
    {
        public const string BearerTokenKey = "bearerToken";
    }
}

namespace Selection
{
    public enum SelectionType { Region, Window, FullScreen }

    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(Rect selection) { Selection = selection; }
        public Rect Selection { get; }
    }

    public interface ISelectionProvider
    {
        event EventHandler<SelectionEventArgs> SelectionCompleted;
        event EventHandler SelectionCanceled;
        void StartSelection();
        void EndSelection();
    }

    public interface ISelectionProviderFactory
    {
        ISelectionProvider GetSelectionProvider(SelectionType selectionType);
    }
}

namespace LiteRecorderCommon
{
    public interface IMessageBox
    {
        bool ShowModal(Window owner, string title, string message);
        bool ShowCentered(Window owner, string title, string message, Rect center);
        MessageBoxResult ShowModal(Window owner, string title, string messageBoxText, MessageBoxButton button,
            IDictionary<MessageBoxResult, string> captionsForStandardButtons = null, bool withIcon = false);
    }

    public interface IOnboarding
    {
        bool OnboardingAvailable { get; }
        bool ShowStartupOnboarding(bool forceShow = false);
    }

    public interface IPrecaptureChoiceState
    {
        bool ChooseVideo { get; set; }
    }
}

namespace LiteRecorderCommon.SignIn
{
    public enum Host { Prod, STAGE, DEV }
    public enum SignInStatus { Undetermined, SignedOut, AttemptingSignIn, SignedIn }
    public enum SignInResultStatus { SignedIn, Error, Cancelled, Success = SignedIn }

    public class SignInResult
    {
        public SignInResult(SignInResultStatus status, IOauth2AccessTokenProvider provider, Exception error)
        {
            Status = status; Provider = provider; Error = error;
        }
        public SignInResultStatus Status { get; }
        public IOauth2AccessTokenProvider Provider { get; }
        public Exception Error { get; }
    }

    public interface ISignInManager
    {
        Host HostType { get; }
        string UserName { get; }
        string UserEmail { get; }
        SignInStatus Status { get; }
        event EventHandler ExternalInteractionCompleted;
        Task<SignInResult> StartSignInAsync(bool forceReauth, CancellationToken cancellationToken);
        Task<SignInStatus> TryRestoreSavedToken();
        void SignOut();
        string GetAccessToken();
        TechSmith.ExtensibilityFramework.Plugins.OAuthAuthenticationInfo GetAuthenticationInfo();
    }

    public interface ITokenStorage
    {
        void StoreToken(TechSmithAccessToken token);
        TechSmithAccessToken RetrieveToken();
    }

    public interface ISignInUI
    {
        void ShowDialog(Window owner);
    }
}

namespace LiteRecorderCommon.Upload
{
    public enum SetUploadParamsError { None, InvalidToken, MissingParams, NoError = None }

    public class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs(int percent) { Percent = percent; }
        public int Percent { get; }
    }

    public class UploadCompleteEventArgs : EventArgs
    {
        public UploadCompleteEventArgs(UploadResult result) { Result = result; }
        public UploadResult Result { get; }
    }

    public interface IUploadable
    {
        string DisplayName { get; }
        string ServerFileName { get; }
        Stream CreateStream();
    }

    public interface IUploader
    {
        bool SupportsImages { get; }
        bool CanCancel { get; }
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        event EventHandler<UploadCompleteEventArgs> UploadComplete;
        event EventHandler CanCancelChanged;
        Task CancelAsync(bool deepClean);
        Task CancelCompleteAsync();
        Task<SetUploadParamsError> UpdateSettingsFromParameters(IStartupParams parameters);
        void StartFileUpload(IUploadable media);
        Task CompleteUploadAsync();
    }
}

namespace LiteRecorderCommon.VideoRecorder
{
    public class RecorderStoppedEventArgs : EventArgs
    {
        public RecorderStoppedEventArgs(string tempFilePath) { TempFilePath = tempFilePath; }
        public string TempFilePath { get; }
    }

    public interface IVideoRecorderInterop
    {
        event EventHandler RecorderStarted;
        event EventHandler<RecorderStoppedEventArgs> RecorderStopped;
    }

    public class RecorderSettings
    {
        public double PipScale { get; set; } = 0.25;
        public SnagitLite.Settings.PipPlacement PipPlacement { get; set; } = SnagitLite.Settings.PipPlacement.BottomRight;
    }
}

namespace LiteRecorderCommon.DestinationPickerWindow
{
    public interface IDestinationChecker
    {
        bool CheckDestination { get; }
        Task<bool> EnsureDestination();
        void PickedKnowmiaDestination(Knowmia.Location curLocation);
        void PickedScreencastDestination();
        void StartDestinationCheckTimer();
    }
}

namespace SnagitLite
{
    public interface ISnagitLiteApp
    {
        event SessionEndingCancelEventHandler SessionEnding;
        event ExitEventHandler Exit;
        void ShutdownApp();
    }

    public interface IAppConfig
    {
        string HudWindowTitle { get; }
        BitmapSource AppIcon { get; }
    }

    public interface IBuildDependencies
    {
        bool ShowDebugMenu { get; }
    }

    public class BuildDependencies : IBuildDependencies
    {
#if DEBUG
        public bool ShowDebugMenu => true;
#else
        public bool ShowDebugMenu => false;
#endif
    }
}

namespace SnagitLite.Upload
{
    public class UploadResult
    {
        public UploadResult(bool success, int? statusCode, string message, string contentLink)
        {
            Success = success; StatusCode = statusCode; Message = message; ContentLink = contentLink;
        }
        public bool Success { get; }
        public int? StatusCode { get; }
        public string Message { get; }
        public string ContentLink { get; }
    }
}

namespace SnagitLite.Telemetry
{
    public enum TelemetryEvent { AppStarted, StartRecording, StopRecording, StartUploadRequest, UploadCompleted }

    public interface ITelemetry
    {
        void TrackEvent(TelemetryEvent telemetryEvent);
    }
}

namespace SnagitLite.Settings
{
    public enum Setting { UploadMode, Migration_CaptureCompleted, PipScale, PipPlacement }
    public enum UploadMode { Screencast, Knowmia }
    public enum PipPlacement { TopLeft, TopRight, BottomLeft, BottomRight }

    public class SettingChangedEventArgs : EventArgs
    {
        public SettingChangedEventArgs(Setting setting) { Setting = setting; }
        public Setting Setting { get; }
    }

    public interface ISettings
    {
        event EventHandler<SettingChangedEventArgs> SettingChanged;
        T Get<T>(Setting setting);
        void Set<T>(Setting setting, T value);
    }
}
