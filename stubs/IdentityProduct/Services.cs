// Stand-in for Identity.Product.Services: the AccountController facade (it builds the implementation, 024's
// AccountControllerImpl, by name) and the interfaces the implementation serves or calls.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI;
using Identity.Product.UI.Controls;
using Identity.Product.UI.Interfaces;
using TechSmith.CloudServices.Api.OAuth;

namespace Identity.Product.Services
{
    public class AccountController
    {
        public enum ServerEnum { Development, Live, Stage }
        public enum AuthServiceProvider { TSCIdentity, Auth0 }
        public enum TokenEnum { Access, SignIn }
        public enum WindowEnum { Account, Registration, SoftwareKey, TrialReminder, TrialWelcome }

        const string ImplAssembly = ", IdentityProductServicesImpl";

        public AccountController(ProductData productData, UserProfile userProfile, IProductAction productAction, IAccountListener accountListener,
            IContentProvider contentProvider, SignInControl view, IWindowFactory windowFactory, IntPtr windowParent, IServerAccess serverAccess,
            ServerEnum server, AuthServiceProvider authServiceProvider, IKeyConveyor keyConveyor, WebUtil.Interfaces.IAuthorization authorization,
            WebUtil.Interfaces.ISocketFactory socket, IBrowser browser, WebUtil.Interfaces.IBrowser webUtilBrowser)
        {
            var pkce = Activator.CreateInstance(Type.GetType("Identity.Product.Services.Impl.PkceGenerator" + ImplAssembly, true));
            Impl = (IAccountControllerImpl)Activator.CreateInstance(Type.GetType("Identity.Product.Services.Impl.AccountControllerImpl" + ImplAssembly, true),
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { productData, userProfile, productAction, accountListener, contentProvider, view, windowFactory, windowParent, serverAccess,
                    server, authServiceProvider, keyConveyor, authorization, socket, webUtilBrowser, browser, pkce }, null);
        }

        public IAccountControllerImpl Impl { get; }
        public void SignIn() => Impl.SignInAsync(true);
        public bool SignOut(bool signOutOfBrowser) => Impl.SignOut(signOutOfBrowser);
        public bool IsSignedIn() => Impl.IsSignedIn();
        public string GetToken(TokenEnum token) => Impl.GetToken(token);
        public void ShowWindow(WindowEnum wnd) => Impl.ShowWindow(wnd);
        public Task KeyPollingAsync(Action keyDenialAction) => Impl.KeyPollingAsync(keyDenialAction);
    }
}

namespace Identity.Product.Services.Interfaces
{
    public interface IAccountControllerImpl
    {
        void SignInAsync(bool welcome = true);
        bool SignOut(bool signOutOfBrowser);
        bool IsSignedIn();
        string GetToken(AccountController.TokenEnum token);
        void ShowWindow(AccountController.WindowEnum wnd);
        Task KeyPollingAsync(Action keyDenialAction);
        UserProfile ProfileData { get; }
    }

    public interface IAccountListener
    {
        void OnSignedIn();
        void OnSignedOut();
        void OnSignInAuthenticated();
        void OnSignInCanceled();
        void OnSignInError(string message);
        void OnSignInRefused();
        void OnSurveysReceived();
        void OnScopeMismatch(bool updateAvailable, bool updateRequired);
    }

    public interface IServerAccess
    {
        bool Available();
        Task<Token> GetTokenAsync(string authcode, Uri redirectUri, string codeVerifier);
        Task<Token> GetTokenAsync(UserProfile profile);
        Task<User> GetUserAsync(UserProfile profile);
        Task<Survey> GetSurveyAsync(ProductData product, UserProfile profile);
        Task<bool> SendSurveyAsync(ProductData product, UserProfile profile, bool optUserIntoEmailMarketing);
        void GetAccessToken(UserProfile profile);
        Token GetFullAccessTokenFromSignInToken(string signInToken);
        string GetSignInToken(UserProfile profile);
    }

    public interface IConnection
    {
        bool Available();
    }

    public interface IServerUri
    {
        Uri GetUri(AccountController.ServerEnum server);
        Uri GetServerUriFromSettings();
    }

    public interface IKeyConveyor
    {
        Task<List<License>> RetrieveKeysAsync();
        Task SendKeyAsync();
        Task DeleteKey();
    }

    public interface IHttpClientFactory
    {
        HttpClient GetHttpClient();
    }

    public interface IPkceGenerator
    {
        string CurrentCodeVerifier { get; }
        string CurrentCodeChallenge { get; }
        string GetCodeVerifier();
        string GetCodeChallenge(string codeVerifier);
    }

    public interface IJwtToModelTokenConverter
    {
        Token Convert(TechSmithAccessToken token);
    }

    public interface IBrowser
    {
        void OpenNewWindow(Uri uri);
    }

    public class HttpClientFactory : IHttpClientFactory
    {
        /// <summary>The setting that points a host the code names at the stand-in serving it on this machine.</summary>
        public static readonly Dictionary<string, Uri> Hosts = new Dictionary<string, Uri>(StringComparer.OrdinalIgnoreCase);
        static readonly HttpClient client = new HttpClient(new LocalHosts());
        public HttpClient GetHttpClient() => client;

        class LocalHosts : DelegatingHandler
        {
            public LocalHosts() : base(new HttpClientHandler()) { }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
            {
                if (Hosts.TryGetValue(request.RequestUri.Host, out var local))
                    request.RequestUri = new UriBuilder(request.RequestUri) { Scheme = local.Scheme, Host = local.Host, Port = local.Port }.Uri;
                return base.SendAsync(request, cancellationToken);
            }
        }
    }

    /// <summary>Reads the claims of a JWT access token (its payload, base64url JSON).</summary>
    public class JwtSecurityTokenWrapper
    {
        public IDictionary<string, object> Claims(string jwt)
        {
            var parts = (jwt ?? "").Split('.');
            if (parts.Length != 3) return new Dictionary<string, object>();
            var b64 = parts[1].Replace('-', '+').Replace('_', '/');
            var json = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(b64.PadRight(b64.Length + (4 - b64.Length % 4) % 4, '=')));
            using (var reader = System.Runtime.Serialization.Json.JsonReaderWriterFactory.CreateJsonReader(System.Text.Encoding.UTF8.GetBytes(json), System.Xml.XmlDictionaryReaderQuotas.Max))
            {
                var claims = new Dictionary<string, object>();
                var root = System.Xml.Linq.XElement.Load(reader);
                foreach (var e in root.Elements()) claims[e.Name.LocalName] = e.Value;
                return claims;
            }
        }
    }

    /// <summary>The token model from a server token; with a JWT access token the user id is its "sub" claim.</summary>
    public class JwtToModelTokenConverter : IJwtToModelTokenConverter
    {
        readonly JwtSecurityTokenWrapper _wrapper;
        public JwtToModelTokenConverter(JwtSecurityTokenWrapper wrapper) { _wrapper = wrapper; }

        public Token Convert(TechSmithAccessToken token)
        {
            var claims = _wrapper.Claims(token.AccessToken);
            return new Token
            {
                AccessToken = token.AccessToken, RefreshToken = token.RefreshToken, CreationTime = token.CreationTime, ExpiresIn = token.ExpiresIn,
                Scope = token.Scope, TokenType = token.TokenType, IsActivated = true,
                TechSmithId = claims.TryGetValue("sub", out var sub) ? (string)sub : token.TechsmithId
            };
        }
    }

    public class Browser : IBrowser
    {
        public void OpenNewWindow(Uri uri) => System.Diagnostics.Process.Start(uri.AbsoluteUri);
    }
}
