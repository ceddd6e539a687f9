// Stand-in for the recorder framework's start-up (SnagitLite.Startup, .Installer, .Utilities): launch parameters,
// the registrations of the framework's own services, and the start that runs the WPF application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows;
using LiteRecorderCommon;
using LiteRecorderCommon.SignIn;
using LiteRecorderCommon.Utilities;
using LiteRecorderInterfaces;
using Microsoft.Practices.Unity;
using SnagitLite.Installer;
using SnagitLite.Settings;
using SnagitLite.Utilities;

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

    /// <summary>Runs the recorder: the WPF application with the capture window of the UI factory.</summary>
    public class AppStartup : IAppStartup
    {
        readonly IUIFactory _uiFactory;
        public AppStartup(IUIFactory uiFactory) { _uiFactory = uiFactory; }

        public void Run()
        {
            var app = Application.Current ?? new Application();
            app.Run((Window)_uiFactory.CreateCaptureWindow());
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
