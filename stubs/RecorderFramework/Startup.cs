// Stand-in for the recorder framework's start-up (SnagitLite.Startup, .Installer, .Utilities): launch parameters,
// the registrations of the framework's own services, and the start: the services' start (serve the cloud stand-in's
// sign-in page where the configuration's SignInEndpoint names it, restore the saved sign-in, apply the launch
// parameters, tell telemetry) and the WPF application with a plain capture window.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using LiteRecorderCommon;
using LiteRecorderCommon.SignIn;
using LiteRecorderCommon.Upload;
using LiteRecorderCommon.Utilities;
using LiteRecorderInterfaces;
using Microsoft.Practices.Unity;
using SnagitLite.Installer;
using SnagitLite.Settings;
using SnagitLite.Telemetry;
using SnagitLite.Utilities;
using TechSmith.CloudServices.Api;

namespace SnagitLite.Startup
{
    public enum LaunchSource { None, Screencast, Relay }

    public interface ICommandLineParamsSource
    {
        string[] Args { get; }
    }

    public class CommandLineParamsSource : ICommandLineParamsSource
    {
        public CommandLineParamsSource() : this(Environment.GetCommandLineArgs().Skip(1).ToArray()) { }
        public CommandLineParamsSource(string[] args) { Args = args ?? new string[0]; }
        public string[] Args { get; }
    }

    public interface IUploadParamsSource
    {
        string GetUploadParamByKey(string key);
    }

    public interface IStartupParams : IUploadParamsSource
    {
        Host Host { get; }
        bool IsScript { get; }
        LaunchSource LaunchSource { get; }
    }

    /// <summary>
    /// Reads "key=value" and "/flag" arguments and the query of a protocol launch URI (scheme://launch?source=relay&amp;...):
    /// source (screencast, relay), host (prod, stage, dev), script, and the upload parameters.
    /// </summary>
    public class StartupParams : IStartupParams
    {
        readonly Dictionary<string, string> _params = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public StartupParams(ICommandLineParamsSource source)
        {
            foreach (var arg in source.Args)
            {
                if (Uri.TryCreate(arg, UriKind.Absolute, out var uri) && !uri.IsFile)
                {
                    var q = HttpUtility.ParseQueryString(uri.Query);
                    foreach (string k in q.AllKeys.Where(k => k != null)) _params[k] = q[k];
                }
                else if (arg.Contains("="))
                    _params[arg.Substring(0, arg.IndexOf('=')).TrimStart('-', '/')] = arg.Substring(arg.IndexOf('=') + 1);
                else
                    _params[arg.TrimStart('-', '/')] = "true";
            }
        }

        public Host Host => Enum.TryParse(GetUploadParamByKey("host"), true, out Host h) ? h : Host.Prod;
        public bool IsScript => GetUploadParamByKey("script") == "true";
        public LaunchSource LaunchSource => Enum.TryParse(GetUploadParamByKey("source"), true, out LaunchSource s) ? s : LaunchSource.None;
        public string GetUploadParamByKey(string key) => _params.TryGetValue(key, out var v) ? v : null;
    }

    public interface IAppStartup
    {
        void Run();
    }

    /// <summary>
    /// The host's part of the start that needs no window: the sign-in manager, uploader, telemetry and launch parameters
    /// the program registered. The start serves the sign-in page at the configuration's SignInEndpoint, restores the saved
    /// sign-in, applies the launch parameters and tells telemetry.
    /// </summary>
    public class StartupServices
    {
        readonly ITelemetry _telemetry;
        readonly IStartupParams _startupParams;

        public StartupServices(ISignInManager signIn, IUploader uploader, ITelemetry telemetry, IStartupParams startupParams)
        {
            SignIn = signIn; Uploader = uploader; _telemetry = telemetry; _startupParams = startupParams;
        }

        public ISignInManager SignIn { get; }
        public IUploader Uploader { get; }

        public async Task StartAsync()
        {
            var signInPage = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["SignInEndpoint"]?.Value;
            if (signInPage != null) ProfileServer.Start(signInPage);
            await SignIn.TryRestoreSavedToken();
            await Uploader.UpdateSettingsFromParameters(_startupParams);
            _telemetry.TrackEvent(TelemetryEvent.AppStarted);
        }
    }

    /// <summary>
    /// Runs the recorder: the WPF application with the capture window of the UI factory, which offers sign-in, a file's
    /// upload, sign-out and About. The services are resolved once the application exists: the uploaders hook its events.
    /// </summary>
    public class AppStartup : IAppStartup
    {
        readonly IUIFactory _uiFactory;
        readonly Func<StartupServices> _services;
        public AppStartup(IUIFactory uiFactory, Func<StartupServices> services) { _uiFactory = uiFactory; _services = services; }

        public void Run()
        {
            var app = Application.Current ?? new Application();
            var services = _services();
            var window = (Window)_uiFactory.CreateCaptureWindow();
            var panel = new StackPanel();
            var status = new TextBlock { Margin = new Thickness(8) };
            void Say(string text) => window.Dispatcher.BeginInvoke(new Action(() => status.Text = text));
            void SayUser() => Say(services.SignIn.Status == SignInStatus.SignedIn ? "Signed in as " + services.SignIn.UserName : "Signed out");
            void Add(string text, Func<Task> click)
            {
                var button = new Button { Content = text, Margin = new Thickness(8, 4, 8, 4) };
                button.Click += async (s, e) => { try { await click(); } catch (Exception ex) { Say(ex.Message); } };
                panel.Children.Add(button);
            }

            services.Uploader.ProgressChanged += (s, e) => Say("Uploading: " + e.Percent + "%");
            services.Uploader.UploadComplete += (s, e) => Say(e.Result.Success ? "Uploaded: " + e.Result.ContentLink : "Upload failed: " + e.Result.Message);
            Add("Sign in", async () => { await services.SignIn.StartSignInAsync(false, CancellationToken.None); SayUser(); });
            Add("Upload a file...", async () =>
            {
                var dialog = new Microsoft.Win32.OpenFileDialog();
                if (dialog.ShowDialog(window) != true) return;
                services.Uploader.StartFileUpload(new FileUpload(dialog.FileName));
                await services.Uploader.CompleteUploadAsync();
            });
            Add("Sign out", () => { services.SignIn.SignOut(); SayUser(); return Task.CompletedTask; });
            Add("About", () => { _uiFactory.CreateAboutDialog(window).ShowDialog(); return Task.CompletedTask; });
            panel.Children.Add(status);
            window.Content = panel;
            window.Loaded += async (s, e) => { await services.StartAsync(); SayUser(); };
            app.Run(window);
        }

        class FileUpload : IUploadable
        {
            readonly string _path;
            public FileUpload(string path) { _path = path; }
            public string DisplayName => Path.GetFileNameWithoutExtension(_path);
            public string ServerFileName => Path.GetFileName(_path);
            public Stream CreateStream() => File.OpenRead(_path);
        }
    }

    /// <summary>Shows a start-up problem (unsupported system, no media support) and ends.</summary>
    public class MessageStartup : IAppStartup
    {
        readonly string _message;
        public MessageStartup(string message) { _message = message; }
        public void Run() => MessageBox.Show(_message);
    }

    public class StartupMFCheck
    {
        /// <summary>Media Foundation (mfplat.dll) is where the video encoder lives.</summary>
        public bool IsAvailable() => File.Exists(Path.Combine(Environment.SystemDirectory, "mfplat.dll"));
    }

    public static class DependencyInjection
    {
        public static void RegisterInstallerDependencies(UnityContainer container) => container.RegisterType<IAppInstaller, AppInstaller>();

        public static void RegisterOperatingSystemCheckDependencies(UnityContainer container)
        {
            container.RegisterType<IOSChecker, OSChecker>();
            container.RegisterInstance<IAppStartup>(new MessageStartup("This version of Windows is not supported."));
        }

        public static void RegisterNoMediaDependencies(UnityContainer container) =>
            container.RegisterInstance<IAppStartup>(new MessageStartup("Media Foundation is missing: install the Media Feature Pack."));
    }

    /// <summary>The framework's own services; the program registers its own ones after these.</summary>
    public class CommonDependencyRegistrar : IDisposable
    {
        public void RegisterCommonDepedencies(UnityContainer container)
        {
            container.RegisterType<ISettings, SettingsFile>(new ContainerControlledLifetimeManager());
            container.RegisterType<IMessageBox, WpfMessageBox>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISnagitLiteApp, SnagitLiteApp>(new ContainerControlledLifetimeManager());
            container.RegisterType<ILogger, TraceLogger>(new ContainerControlledLifetimeManager());
            container.RegisterType<LiteRecorderCommon.VideoRecorder.RecorderSettings>(new ContainerControlledLifetimeManager());
        }

        public void Dispose() { }
    }
}

namespace SnagitLite.Installer
{
    public interface IAppInstaller
    {
        void HandleInstallerEvents();
    }

    /// <summary>Nothing to do on a start that is not an installer event.</summary>
    public class AppInstaller : IAppInstaller
    {
        public void HandleInstallerEvents() { }
    }
}

namespace SnagitLite.Utilities
{
    public interface IOSChecker
    {
        bool IsSupportedOS();
    }

    public class OSChecker : IOSChecker
    {
        public bool IsSupportedOS() => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1);
    }
}
