/*
 * Exercises sign-in, uploader choice and chunked upload against the CloudServer and
 * ScreencastServer test servers, and the startup sequence through a Unity container registered the
 * way Main registers its services. SignedIn creates an account, trades an auth code for a token
 * and puts it in an in-memory Storage, so a SignInManager can later restore, refresh or forget it.
 * Sign-in through the page is followed by a trace listener that records the page address, after
 * which an HttpClient plays the browser. Static server settings changed by a test are put back in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Identity.Product.Services;
using LiteRecorderCommon;
using LiteRecorderCommon.SignIn;
using LiteRecorderCommon.Upload;
using LiteRecorderCommon.Upload.Knowmia;
using LiteRecorderCommon.Utilities;
using Microsoft.Practices.Unity;
using RelayRecorder.Telemetry;
using RelayRecorder.Upload;
using RUISDK_5_3_0;
using SnagitLite.Settings;
using SnagitLite.Startup;
using SnagitLite.Telemetry;
using TechSmith.CloudServices.Api;
using TechSmith.CloudServices.Api.OAuth;
using TechSmith.Screencast.Api;
using Xunit;

namespace Tests.Recorder
{
    // 041's sign-in managers, uploader choice and Screencast upload, on the cloud and Screencast servers' stand-ins, and
    // the framework's start on the services as 041's Main registers them.
    // No WPF type loads here: the Screencast uploader is used without its constructor, which hooks WPF's SessionEnding.
    public class RecorderUploadTests
    {
        class Storage : ITokenStorage
        {
            /// <summary>
            /// Public, so tests can plant, age or inspect the stored token.
            /// </summary>
            public TechSmithAccessToken Token;
            public void StoreToken(TechSmithAccessToken token) => Token = token;
            public TechSmithAccessToken RetrieveToken() => Token;
        }

        /// <summary>
        /// Discards every event.
        /// </summary>
        class Telemetry : ITelemetry { public void TrackEvent(TelemetryEvent e) { } }

        // Where no browser opens, the sign-in page's address is traced: this one keeps it.
        class Browser : TraceListener
        {
            public string Page;
            public override void Write(string message) { }
            /// <summary>
            /// The page address is the last space-separated word of a trace line that starts "No
            /// browser opened".
            /// </summary>
            public override void WriteLine(string message) { if (message.StartsWith("No browser opened")) Page = message.Split(' ').Last(); }
        }

        class Media : IUploadable
        {
            public byte[] Bytes;
            public string DisplayName => "take 1";
            public string ServerFileName => "take1.mp4";
            /// <summary>
            /// Each call returns a new MemoryStream at position 0, so an upload that starts again
            /// reads from the beginning.
            /// </summary>
            public Stream CreateStream() => new MemoryStream(Bytes);
        }

        /// <summary>
        /// Startup parameters from an empty command line.
        /// </summary>
        static readonly StartupParams Params = new StartupParams(new CommandLineParamsSource(new string[0]));

        /// <summary>
        /// Leaves a valid token in storage but does not restore it; callers restore with
        /// TryRestoreSavedToken, or only use the storage.
        /// </summary>
        static SignInManager SignedIn(string id, Storage storage)
        {
            CloudServer.AddAccount(id, "Ann Example", id + "@example.org");
            var config = new AccessTokenRequestConfig("YOUR_CLIENT_ID", "s", "https://signin.vendor.example", new[] { "tsc.feedback" });
            // Blocks on Result to get the token synchronously.
            storage.Token = new SimpleAccessTokenProvider(CloudServer.IssueAuthCode(id), config, null).GetAuthorizationHeadersAsync().Result.AccessToken;
            return new SignInManager(new RelayUploadApiFactory(), new EndpointProvider(), storage, Params);
        }

        [Fact]
        public async Task SavedTokenIsRestoredRefreshedAndForgottenOnSignOut()
        {
            var storage = new Storage();
            var manager = SignedIn("relay-user", storage);
            var saved = storage.Token.AccessToken;
            // Aging the token two hours makes the restore refresh it, so the access token
            // afterwards differs from the saved one.
            storage.Token.CreationTime = DateTime.UtcNow.AddHours(-2);
            Assert.Equal(SignInStatus.SignedIn, await manager.TryRestoreSavedToken());
            Assert.Equal("Ann Example", manager.UserName);
            Assert.NotEqual(saved, manager.GetAccessToken());
            manager.SignOut();
            Assert.Equal(SignInStatus.SignedOut, manager.Status);
            Assert.Null(storage.Token);
            Assert.Null(manager.GetAccessToken());
            // An aged token with a refresh token the server does not know cannot be refreshed, so
            // the restore reports SignedOut.
            storage.Token = new TechSmithAccessToken { AccessToken = "x", RefreshToken = "unknown", CreationTime = DateTime.UtcNow.AddHours(-2) };
            Assert.Equal(SignInStatus.SignedOut, await manager.TryRestoreSavedToken());
        }

        // The start also serves the sign-in page at the configuration's address: signing in there with the data file's
        // account (the browser's part played here) signs the manager in, a wrong password fails the sign-in.
        [Fact]
        public async Task StartResolvesTheServicesRestoresTheSavedSignInAndStartsTelemetry()
        {
            var storage = new Storage();
            // Only the token planted in storage is used; the manager under test comes from the
            // container.
            SignedIn("start-user", storage);
            using (var sdk = new RUISDK(false, AppDomain.CurrentDomain.BaseDirectory, "ruiSDK_5.3.0"))
            using (var container = new UnityContainer())
            {
                container.RegisterInstance<ITokenStorage>(storage);
                container.RegisterInstance<IStartupParams>(Params);
                container.RegisterType<IBrimeVanUploadApiFactory, RelayUploadApiFactory>();
                container.RegisterType<IEndpointProvider, EndpointProvider>();
                // ContainerControlledLifetimeManager makes one shared instance, so the manager
                // resolved after the start is the one the start restored.
                container.RegisterType<ISignInManager, SignInManager>(new ContainerControlledLifetimeManager());
                container.RegisterType<IUploader, KnowmiaUploader>(new ContainerControlledLifetimeManager());
                container.RegisterType<ITelemetry, RevulyticsAdapter>(new ContainerControlledLifetimeManager());
                container.RegisterInstance<IRUISDK>(new RUISDKWrapper(sdk));
                // Unity builds the Func<StartupServices>; calling it resolves StartupServices,
                // whose start is awaited.
                await container.Resolve<Func<StartupServices>>()().StartAsync();
                Assert.Equal("Ann Example", container.Resolve<ISignInManager>().UserName);
                // The start sent the first telemetry event, which started the SDK.
                Assert.Equal(RUIState.RUI_STATE_STARTED, sdk.GetState());

                var manager = container.Resolve<ISignInManager>();
                // Signed out, so the sign-in below starts from nothing.
                manager.SignOut();
                var browser = new Browser();
                Trace.Listeners.Add(browser);
                try
                {
                    // Starts sign-in, checks every 50 ms until the page address is traced or the
                    // task ends, loads the page, posts email and password as a form, and returns
                    // the sign-in's own result.
                    async Task<SignInResult> SignIn(string password)
                    {
                        browser.Page = null;
                        var signIn = manager.StartSignInAsync(false, CancellationToken.None);
                        while (browser.Page == null && !signIn.IsCompleted) await Task.Delay(50);
                        using (var client = new HttpClient())
                        {
                            Assert.Contains("password", await client.GetStringAsync(browser.Page));
                            var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "email", "demo@example.org" }, { "password", password } });
                            (await client.PostAsync(browser.Page, form)).EnsureSuccessStatusCode();
                        }
                        return await signIn;
                    }
                    // A wrong password makes the sign-in task throw, with access_denied as the
                    // message.
                    Assert.Equal("access_denied", (await Assert.ThrowsAnyAsync<Exception>(() => SignIn("wrong"))).Message);
                    Assert.Equal(SignInResultStatus.SignedIn, (await SignIn("demo")).Status);
                    // Name and email now come from the account signed in on the page.
                    Assert.Equal(new[] { "Demo User", "demo@example.org" }, new[] { manager.UserName, manager.UserEmail });
                }
                finally { Trace.Listeners.Remove(browser); }
            }
        }

        [Fact]
        public void IdentitySignInBuildsOnTheIdentitySdk()
        {
            var signIn = new IdentitySignIn((p, u, a, l, c, v, w, h, s, e, x, k, z, o, b, wb) => new AccountController(p, u, a, l, c, v, w, h, s, e, x, k, z, o, b, wb),
                new IdentityAccountListener(), new IdentityContentProvider(), Params);
            Assert.Equal(SignInStatus.SignedOut, signIn.Status);
        }

        [Fact]
        public void ChooserForwardsToTheUploaderOfTheSavedModeAndSwapsOnChange()
        {
            var settings = new SnagitLite.SettingsFile();
            settings.Set(Setting.UploadMode, UploadMode.Knowmia);
            // Both slots hold KnowmiaUploader instances; only object identity shows which slot
            // gets the upload.
            KnowmiaUploader knowmia = new KnowmiaUploader(), screencast = new KnowmiaUploader();
            var chooser = new UploaderChooser(knowmia, screencast, settings, new SingleInstance(), null, null, null, null);
            object sender = null;
            chooser.CanCancelChanged += (s, e) => sender = s;
            // Changed after the chooser is built, so the chooser has to follow the setting as it
            // changes.
            settings.Set(Setting.UploadMode, UploadMode.Screencast);
            chooser.StartFileUpload(new Media { Bytes = new byte[1] });
            Assert.True(screencast.CanCancel);
            Assert.False(knowmia.CanCancel);
            // CanCancelChanged is raised again with the chooser, not the inner uploader, as
            // sender.
            Assert.Same(chooser, sender);
        }

        [Fact]
        public async Task ChunkedUploadRetriesSmallerChunksAndResumesWhereTheServerStopped()
        {
            var storage = new Storage();
            var manager = SignedIn("screencast-user", storage);
            await manager.TryRestoreSavedToken();
            // GetUninitializedObject makes the object without running any constructor, so every
            // field the upload needs is set by reflection below.
            var uploader = (ScreencastUploader)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ScreencastUploader));
            // GetField returns null for an unknown name, and SetValue on it then throws.
            void Set(string field, object value) => typeof(ScreencastUploader).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uploader, value);
            Set("_log", (Action<string>)(m => { }));
            Set("_apiFactory", new RelayUploadApiFactory());
            Set("_signInManager", manager);
            Set("_endpointProvider", new EndpointProvider());
            Set("_telemetry", new Telemetry());
            Set("_startupParams", Params);
            // 300,000 bytes of i * 7 cut to a byte, so a misplaced or repeated chunk changes the
            // data.
            var media = new Media { Bytes = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray() };
            UploadCompleteEventArgs done = null;
            uploader.UploadComplete += (s, e) => done = e;
            ScreencastServer.MaxChunkSize = 65536;
            // A 65,536-byte chunk exceeds the 40,000-byte request limit, so the uploader has to
            // fall back to smaller pieces; 300,000 bytes take at least eight requests.
            ScreencastServer.MaxBytesPerRequest = 40000;
            try
            {
                uploader.StartFileUpload(media);
                await uploader.CompleteUploadAsync();
            }
            finally { ScreencastServer.MaxBytesPerRequest = null; }
            Assert.True(done.Result.Success, done.Result.Message);
            Assert.StartsWith("https://api.screencast.example/media/", done.Result.ContentLink);
            // The stored file must match the source byte for byte.
            Assert.Equal(media.Bytes, ScreencastServer.MediaItems.Values.Single(m => m.FileName == "take1.mp4").Data.ToArray());
        }
    }
}
