/*
 * Entry point that wires the recorder together through a Unity container and starts it. Main first
 * lets the installer handle its events in a separate, short-lived container. It then uses one main
 * container for three gated stages: an operating system check, a media availability check, and the
 * full startup. A failed check registers its own small set of dependencies and runs the
 * IAppStartup they provide instead of the app. Startup registers everything, lets later
 * registrations replace earlier ones for script mode and migrated sign-in, then resolves and runs
 * IAppStartup, and the container is disposed only after Run returns.
 */
using System;
using LiteRecorderCommon;
using LiteRecorderCommon.ImageCapturing;
using LiteRecorderCommon.SignIn;
using LiteRecorderCommon.Upload;
using LiteRecorderCommon.Utilities;
using LiteRecorderCommon.VideoRecorder;
using Microsoft.Practices.Unity;
using SnagitLite;
using SnagitLite.Installer;
using SnagitLite.Settings;
using SnagitLite.Startup;
using SnagitLite.Utilities;
using System.Windows;

namespace RelayRecorder
{
    public class RelayRecorder
    {
               /// <summary>
               /// WPF windows created later need a single-threaded apartment on the main thread.
               /// </summary>
               [STAThread]
        public static void Main()
        {
            // Installer events are handled before any other work, in a container that is disposed
            // before the main one is created.
            HandleInstallerEvents();

            using (UnityContainer container = new UnityContainer())
            {
                // False means a warning startup has already run, so Main returns without trying
                // the media check or the app.
                bool startApp = ShowOperatingSystemNotSupportedWarningIfNecessary(container);
                if (!startApp)
                    return;

                var startupMFCheck = new StartupMFCheck();
                // If the check fails, the no-media startup runs in place of the app and Startup is
                // never called.
                if (startupMFCheck.IsAvailable())
                    Startup(container);
                else
                    ShowMediaFoundationMissingWarning(container);
            }
        }

        private static void HandleInstallerEvents()
        {
            using (var container = new UnityContainer())
            {
                DependencyInjection.RegisterInstallerDependencies(container);
                var appInstaller = container.Resolve<IAppInstaller>();
                appInstaller.HandleInstallerEvents();
            }
        }

        /// <summary>
        /// Returns true on a supported OS. Otherwise it resolves the IAppStartup registered by the
        /// OS-check dependencies, runs it, and returns false so that Main stops.
        /// </summary>
        private static bool ShowOperatingSystemNotSupportedWarningIfNecessary(UnityContainer container)
        {
            DependencyInjection.RegisterOperatingSystemCheckDependencies(container);

            var osChecker = container.Resolve<IOSChecker>();
            if (osChecker.IsSupportedOS())
                return true;

            var noMediaStartup = container.Resolve<IAppStartup>();
            noMediaStartup.Run();
            return false;
        }

        private static void ShowMediaFoundationMissingWarning(UnityContainer container)
        {
            // These registrations go into the same container, so their IAppStartup is the one
            // resolved and run in place of the normal app.
            DependencyInjection.RegisterNoMediaDependencies(container);
            var noMediaStartup = container.Resolve<IAppStartup>();
            noMediaStartup.Run();
        }

        private static void Startup(UnityContainer container)
        {
            // The registrar is disposed only after startup.Run() below returns, so it lives for
            // the whole application run.
            using (var dependencyRegistrar = new CommonDependencyRegistrar())
            {
                dependencyRegistrar.RegisterCommonDepedencies(container);
                container.RegisterType<ICommandLineParamsSource, CommandLineParamsSource>(new ContainerControlledLifetimeManager());
                container.RegisterType<IStartupParams, StartupParams>(new ContainerControlledLifetimeManager());
                // StartupParams is a singleton resolved early because its instance is also
                // registered as IUploadParamsSource, and its IsScript flag decides the test-mode
                // registrations below.
                var startupParams = container.Resolve<IStartupParams>();
                container.RegisterInstance<IUploadParamsSource>(startupParams); //One in the same

                container.RegisterType<IUriProtocolSetup, UriProtocolSetup>(new ContainerControlledLifetimeManager());
                container.RegisterType<Upload.IBrimeVanUploadApiFactory, Upload.RelayUploadApiFactory>();
                container.RegisterType<Upload.IEndpointProvider, Upload.EndpointProvider>();

                // Unity keeps the last registration for a type and name, so the IUIFactory and
                // ISignInManager set here can be replaced by the script-mode and migration blocks
                // further down.
                container.RegisterType<IUIFactory, RelayUIFactory>();
                container.RegisterType<ISignInManager, Upload.SignInManager>(new ContainerControlledLifetimeManager());
                container.RegisterType<ISingleInstance, SingleInstance>(new ContainerControlledLifetimeManager());
                container.RegisterType<ITokenStorage, TokenStorage>(new ContainerControlledLifetimeManager());
                container.RegisterType<LiteRecorderCommon.Encryption.ITSCEncryption, LiteRecorderCommon.Encryption.TSCEncryption>(new ContainerControlledLifetimeManager());
                container.RegisterType<ISignInUI, SignInUI>();
                container.RegisterType<IDesktopCapturer, DesktopCapturer>();
                container.RegisterType<LiteRecorderCommon.Webcam.ICameraPreview, LiteRecorderCommon.Webcam.CameraPreview>(new ContainerControlledLifetimeManager());
                container.RegisterType<IAppConfig, CaptureAppConfig>();
                // This replaces any IAppStartup registered by the earlier check stages in this
                // same container, so the resolve at the end gets AppStartup.
                container.RegisterType<IAppStartup, AppStartup>();
                container.RegisterType<IPrecaptureChoiceState, PrecaptureChoiceState>();

                // The two uploaders are named registrations that the chooser below receives by
                // name. The chooser itself is the unnamed, default IUploader.
                container.RegisterType<IUploader, Upload.ScreencastUploader>("ScreencastUpload", new ContainerControlledLifetimeManager());
                container.RegisterType<IUploader, LiteRecorderCommon.Upload.Knowmia.KnowmiaUploader>("KnowmiaUpload", new ContainerControlledLifetimeManager());

                // InjectionConstructor fixes the chooser's constructor arguments. The two named
                // uploaders are passed by name, and the remaining parameters are looked up in the
                // container when the chooser is built, not when this registration runs.
                container.RegisterType<IUploader, Upload.UploaderChooser>(
                    new ContainerControlledLifetimeManager(),
                    new InjectionConstructor(
                        new ResolvedParameter<IUploader>("KnowmiaUpload"),
                        new ResolvedParameter<IUploader>("ScreencastUpload"),
                        new ResolvedParameter<ISettings>(),
                        new ResolvedParameter<ISingleInstance>(),
                        new ResolvedParameter<ISignInManager>(),
                        new ResolvedParameter<IMessageBox>(),
                        new ResolvedParameter<ISignInUI>(),
                        new ResolvedParameter<ISnagitLiteApp>()
                        ));

                container.RegisterType<IOnboarding, RelayOnboarding>();

                container.RegisterType<IBuildDependencies, BuildDependencies>();

                container.RegisterType<LiteRecorderCommon.Utilities.Redirects.IRedirectUrls, LiteRecorderCommon.Utilities.Redirects.RedirectUrls>();

                container.RegisterType<SnagitLite.Telemetry.ITelemetry, Telemetry.RevulyticsAdapter>(new ContainerControlledLifetimeManager());
                // The SDK object is constructed as soon as this line runs, using the application's
                // base directory, and that single object is handed to the singleton wrapper.
                container.RegisterType<Telemetry.IRUISDK, Telemetry.RUISDKWrapper>(new ContainerControlledLifetimeManager(),
                    new InjectionConstructor(new RUISDK_5_3_0.RUISDK(false,
                        AppDomain.CurrentDomain.BaseDirectory,
                        "ruiSDK_5.3.0")));

                container.RegisterType<LiteRecorderCommon.Recovery.IRecoveryFileChecker, LiteRecorderCommon.Recovery.RecoveryFileChecker>();
                container.RegisterType<LiteRecorderCommon.Recovery.IFileRecovery, LiteRecorderCommon.Recovery.FileRecovery>();

                // In script mode, UI, selection, message boxes, sign-in and destination checking
                // are swapped for test doubles. Because these registrations come after the
                // defaults, they win.
                if (startupParams.IsScript)
                {
                    container.RegisterType<Selection.ISelectionProviderFactory, AutomatedTest.ScriptSelectionProvider>(new ContainerControlledLifetimeManager());
                    container.RegisterType<IUIFactory, AutomatedTest.AutomatedTestController>();
                    // Registering the controller under its own type with a container lifetime
                    // keeps a single instance, which is the one resolved next to open its service
                    // endpoint.
                    container.RegisterType<AutomatedTest.AutomatedTestController, AutomatedTest.AutomatedTestController>(new ContainerControlledLifetimeManager());
                    container.RegisterType<IMessageBox, AutomatedTest.NoUIMessageBox>(new ContainerControlledLifetimeManager());
                    container.RegisterType<ISignInManager, AutomatedTest.DummySignInManager>(new ContainerControlledLifetimeManager());
                    container.RegisterType<LiteRecorderCommon.DestinationPickerWindow.IDestinationChecker, AutomatedTest.DummyDestinationChecker>(new ContainerControlledLifetimeManager());
                    var testController = container.Resolve<AutomatedTest.AutomatedTestController>();
                    // The endpoint is opened before settings are read and before the app starts
                    // running.
                    testController.CreateServiceEndpoint();
                }

                var settings = container.Resolve<ISettings>();
                // Settings are resolved only after all earlier registrations, and this migration
                // flag decides whether identity-based sign-in is used.
                if (settings.Get<bool>(Setting.Migration_CaptureCompleted))
                {
                    container.RegisterType<IIdentityAccountListener, IdentityAccountListener>(new ContainerControlledLifetimeManager());
                    container.RegisterType<Identity.Product.UI.Interfaces.IContentProvider, IdentityContentProvider>(new ContainerControlledLifetimeManager());
                    container.RegisterType<IEnvironmentHelper, EnvironmentHelper>(new ContainerControlledLifetimeManager());
                    // This is the last ISignInManager registration. When migration is complete it
                    // replaces both the upload sign-in manager and, in script mode, the dummy one.
                    container.RegisterType<ISignInManager, IdentitySignIn>(new ContainerControlledLifetimeManager());
                    // Registers a delegate instance that the container hands out as
                    // CreateAccountController. It passes its sixteen arguments unchanged to the
                    // AccountController constructor.
                    container.RegisterInstance(
                        new CreateAccountController((productData, userProfile, productAction, accountListener, contentProvider, view, windowFactory, windowParent, serverAccess, server, authServiceProvider, keyConveyor, authorization, socket, browser, webUtilBrowser) =>
                            new Identity.Product.Services.AccountController(productData, userProfile, productAction, accountListener, contentProvider, view, windowFactory, windowParent, serverAccess, server, authServiceProvider, keyConveyor, authorization, socket, browser, webUtilBrowser)));                    
                }

                IAppStartup startup = container.Resolve<IAppStartup>();
                // The null-conditional call skips Run if nothing was resolved. Run executes inside
                // the registrar's using block.
                startup?.Run();
            }
        }
    }
}
