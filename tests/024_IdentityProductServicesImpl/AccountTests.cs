using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Identity.Product.Services.Impl;
using Identity.Product.Services.Impl.KeyConveyor;
using Identity.Product.Services.Impl.ServerAccess;
using Identity.Product.Services.Impl.ServerUri;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.ViewModel;
using TechSmith.CloudServices.Api;
using TechSmith.CloudServices.Api.Apis.Activation;
using Xunit;
using static Identity.Product.Services.AccountController;

namespace Tests.Identity
{
    // The account controller's jobs (024) against the cloud servers' stand-in; the client (unlocker, listener,
    // content, browser) is played by Client below.
    public class AccountTests
    {
        /// <summary>
        /// Returns a new product on each call, so the survey test adds to SurveysWanted on its own
        /// copy.
        /// </summary>
        static ProductData Product() => new ProductData
        {
            Name = "CamtasiaStudio", Version = "2023.1", AllowKeyPolling = true,
            Credentials = new OAuth2Credentials { ClientIdentifier = "client", ClientSecretKey = "secret", Scopes = { "openid", "profile" } }
        };

        /// <summary>
        /// Each server wraps the product's credentials, a JWT converter and an HTTP client factory.
        /// </summary>
        static TechSmithServer Server() => new TechSmithServer(Product().Credentials, new JwtToModelTokenConverter(new JwtSecurityTokenWrapper()), new HttpClientFactory());

        // Signed in as the sign-in page would: a code for the account, traded by the server access for a token.
        static async Task<UserProfile> SignedInAsync(string id)
        {
            CloudServer.AddAccount(id, "Ann Example", id + "@example.org");
            var profile = new UserProfile { TrialDaysLeft = 30 };
            profile.Token.MemberwiseCopy(await Server().GetTokenAsync(CloudServer.IssueAuthCode(id), new Uri("http://127.0.0.1:5000/"), "verifier"));
            return profile;
        }

        [Fact]
        public void PkceChallengeIsTheVerifiersSha256InBase64Url()
        {
            var pkce = new PkceGenerator();
            var verifier = pkce.GetCodeVerifier();
            var challenge = pkce.GetCodeChallenge(verifier);
            // Recomputes the expected challenge: the SHA-256 of the verifier's bytes in plain
            // base64.
            var sha = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(verifier)));
            // The verifier is 43 characters, and a second generator gives a different one.
            Assert.Equal(43, verifier.Length);
            Assert.NotEqual(verifier, new PkceGenerator().GetCodeVerifier());
            // Base64url: 32 hash bytes make 44 base64 characters ending in one '=', trimmed to 43,
            // with '+' and '/' swapped for '-' and '_'.
            Assert.Equal(sha.TrimEnd('=').Replace('+', '-').Replace('/', '_'), challenge);
            // The generator keeps the last challenge it computed.
            Assert.Equal(challenge, pkce.CurrentCodeChallenge);
        }

        [Fact]
        public void ServerUrisFollowTheEnvironmentAndSignInService()
        {
            // Settings are static; each pair of environment and sign-in service picks different
            // addresses.
            Settings.Server = ServerEnum.Stage;
            Settings.AuthServiceProvider = AuthServiceProvider.TSCIdentity;
            Assert.Equal("https://signin.vendor-stage.example/", Signin.Instance.GetServerUriFromSettings().AbsoluteUri);
            Assert.Equal("https://activation.cloud.vendor-stage.example/", Activation.Instance.GetServerUriFromSettings().AbsoluteUri);
            Settings.Server = ServerEnum.Development;
            Settings.AuthServiceProvider = AuthServiceProvider.Auth0;
            // With Auth0 in development, the sign-in address is the token endpoint and sign-out
            // has its own path.
            Assert.Equal("https://login.vendor-dev.example/oauth/token", Signin.Instance.GetServerUriFromSettings().AbsoluteUri);
            Assert.Equal("https://login.vendor-dev.example/v2/logout", Signout.Instance.GetServerUriFromSettings().AbsoluteUri);
            // GetUri takes the environment as an argument instead of reading Settings.Server.
            Assert.Equal("https://profile.cloud.vendor.example/", MyAccount.Instance.GetUri(ServerEnum.Live).AbsoluteUri);
            // Leaves the static setting at Live for any test that reads it later.
            Settings.Server = ServerEnum.Live;
        }

        [Fact]
        public async Task KeyConveyorKeepsThisProductsKeysWithTheirKeyType()
        {
            var profile = await SignedInAsync("conveyor");
            // Four keys: three for this product, one of them spelled in lower case, and one for
            // another product.
            CloudServer.Account("conveyor").Keys.AddRange(new[]
            {
                new UserKey { Key = "CS-1", KeyItem = new KeyItem { Product = "CamtasiaStudio", LicenseType = LicenseType.Single, Version = "2023.0" } },
                new UserKey { Key = "CS-2", KeyItem = new KeyItem { Product = "camtasiastudio", LicenseType = LicenseType.Multi, Version = "2022.0" } },
                new UserKey { Key = "CS-3", KeyItem = new KeyItem { Product = "CamtasiaStudio", LicenseType = LicenseType.Site, Version = "2023.0" } },
                new UserKey { Key = "SN-1", KeyItem = new KeyItem { Product = "Snagit", LicenseType = LicenseType.Single, Version = "2023.0" } },
            });
            profile.License.ProductId = 8;
            // Only this product's keys come back, the lower-case spelling included, whatever their
            // version. Single, Multi and Site map to SingleUser, MultiUser and Evaluation.
            var keys = await Factory.GetKeyConveyor(Product(), profile, new HttpClientFactory()).RetrieveKeysAsync();
            Assert.Equal(new[] { "CS-1 SingleUser", "CS-2 MultiUser", "CS-3 Evaluation" }, keys.Select(k => k.Key + " " + k.KeyType));
            Assert.All(keys, k => Assert.Equal(License.KeySourceEnum.TechSmith, k.KeySource));
        }

        [Fact]
        public async Task AnExpiredAccessTokenIsRefreshed()
        {
            var profile = await SignedInAsync("refresh");
            var first = profile.Token.AccessToken;
            // A fresh token is returned unchanged.
            Server().GetAccessToken(profile);
            Assert.Equal(first, profile.Token.AccessToken);
            // Backdating the creation by two hours makes the token count as expired, so the next
            // call fetches a new access token for the same account.
            profile.Token.CreationTime = DateTime.UtcNow.AddHours(-2);
            Server().GetAccessToken(profile);
            Assert.NotEqual(first, profile.Token.AccessToken);
            Assert.Equal("refresh", profile.Token.TechSmithId);
        }

        [Fact]
        public async Task ASurveyIsFetchedAndAnsweredForTheAccount()
        {
            HttpClientFactory.Hosts[MyAccount.Instance.GetServerUriFromSettings().Host] = ProfileServer.Start();
            var profile = await SignedInAsync("survey");
            // One question with no answer yet, under the survey name trial.
            CloudServer.Account("survey").Surveys["trial"] = new Dictionary<string, string> { ["How will you use it?"] = null };
            var product = Product();
            // The product must ask for the survey by name for it to be fetched.
            product.SurveysWanted.Add("trial");
            profile.Survey = await Server().GetSurveyAsync(product, profile);
            Assert.Equal("trial: How will you use it?", profile.Survey.Name + ": " + profile.Survey.SurveyResponses.Single().QuestionText);
            profile.Survey.SurveyResponses[0].AnswerText = "Training videos";
            Assert.True(await Server().SendSurveyAsync(product, profile, false));
            Assert.Equal("Training videos", CloudServer.Account("survey").Surveys["trial"]["How will you use it?"]);
        }

        [Fact]
        public void SignInOpensTheBrowserAtTheAuthorizePageWithThePkceChallenge()
        {
            var client = new Client();
            var pkce = new PkceGenerator();
            // The same Client fills several of the controller's roles; the remaining arguments are
            // null or default.
            var controller = new AccountControllerImpl(Product(), new UserProfile(), client, client, client, null, null, IntPtr.Zero, null,
                ServerEnum.Live, AuthServiceProvider.Auth0, null, null, null, null, client, pkce);
            // Not awaited: the test only needs the browser window the call opens.
            controller.SignInAsync();
            // Splits the opened address's query into names and values, turning '+' back into
            // spaces before unescaping.
            var query = client.Opened.Single().Query.TrimStart('?').Split('&').Select(p => p.Split('='))
                .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
            Assert.Equal("https://login.vendor.example/authorize", client.Opened[0].GetLeftPart(UriPartial.Path));
            Assert.Equal(pkce.CurrentCodeChallenge, query["code_challenge"]);
            // The query carries the product's client id, Client's redirect link and the scopes
            // joined by a space.
            Assert.Equal("client|http://app.example/signedin|openid profile", query["client_id"] + "|" + query["redirect_uri"] + "|" + query["scope"]);
        }

        [Fact]
        public void ASecondLoopbackSignInStartedWhileOneIsPendingCompletes()
        {
            var client = new Client();
            var controller = new AccountControllerImpl(Product(), new UserProfile(), client, client, client, null, null, IntPtr.Zero, null,
                ServerEnum.Live, AuthServiceProvider.TSCIdentity, null, null, null, client, client, new PkceGenerator());
            controller.SignInAsync();
            // A second sign-in started while the first is pending cancels the first, and the
            // listener must hear of it within 30 seconds.
            controller.SignInAsync();
            Assert.True(SpinWait.SpinUntil(() => client.Calls.Contains("OnSignInCanceled"), 30000));
            // The sign-in page sends the second attempt's browser window to its loopback redirect with a code.
            var redirect = new Uri(Uri.UnescapeDataString(client.Opened[1].Query.TrimStart('?').Split('&').Single(p => p.StartsWith("redirect_uri=")).Substring(13)));
            using (var tcp = new TcpClient(redirect.Host, redirect.Port))
            using (var stream = tcp.GetStream())
            {
                // A minimal HTTP request carrying the code, as a browser following the redirect
                // would send.
                var request = Encoding.ASCII.GetBytes("GET /?code=abc HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
                stream.Write(request, 0, request.Length);
                // ReadToEnd returns only when the listener closes the connection; the page must
                // say the product is signed in.
                Assert.Contains("You are signed in to CamtasiaStudio.", new StreamReader(stream).ReadToEnd());
            }
        }

        /// <summary>
        /// The stub members return false, null or nothing; only the listener callbacks, the browser
        /// opens and the sign-in and redirect links carry data for the tests.
        /// </summary>
        class Client : IProductAction, IAccountListener, IContentProvider, IBrowser, WebUtil.Interfaces.IBrowser
        {
            public readonly List<string> Calls = new List<string>();
            public readonly List<Uri> Opened = new List<Uri>();
            /// <summary>
            /// Adds go under a lock on the list, since listener callbacks may arrive on threads
            /// other than the test's.
            /// </summary>
            void Call(string name) { lock (Calls) Calls.Add(name); }
            /// <summary>
            /// Both browser interfaces record into Opened, so the tests see every window the
            /// controller opens.
            /// </summary>
            public void OpenNewWindow(Uri uri) => Opened.Add(uri);
            public void Open(Uri uri) => Opened.Add(uri);
            public bool UnlockThreadSafe(string key, UnlockContext context) => false;
            public Task<bool> UnlockProductFromKeyAsync(string key) => Task.FromResult(false);
            public void UnlockProductRequest(IdentityViewModel pvm) { }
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
            public void OnSignedIn() => Call("OnSignedIn");
            public void OnSignedOut() => Call("OnSignedOut");
            public void OnSignInAuthenticated() => Call("OnSignInAuthenticated");
            public void OnSignInCanceled() => Call("OnSignInCanceled");
            public void OnSignInError(string message) => Call("OnSignInError " + message);
            public void OnSignInRefused() => Call("OnSignInRefused");
            public void OnSurveysReceived() => Call("OnSurveysReceived");
            public void OnScopeMismatch(bool updateAvailable, bool updateRequired) => Call("OnScopeMismatch");
            public IContent GetContent(ContentType contentType) => null;
            public Uri GetHelpLink(AssistanceType linkType) => null;
            /// <summary>
            /// Fixed links that the sign-in tests expect to find in the opened address.
            /// </summary>
            public Uri GetSignInLink(bool isTrial) => new Uri("https://login.vendor.example/authorize");
            public Uri GetSignOutLink() => null;
            public Uri GetRedirectLink() => new Uri("http://app.example/signedin");
            public Uri GetSignOutRedirectLink() => null;
            public Uri GetUpgradeCenterLink() => null;
            public Uri GetPreviousVersionDownloadLink() => null;
        }
    }
}
