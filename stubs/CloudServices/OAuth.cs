// Stand-in for TechSmith.CloudServices.Api.OAuth: the request config, the token, the token providers and the
// errors, as 024 and 041 call them; the providers ask the in-memory CloudServer instead of the sign-in server.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace TechSmith.CloudServices.Api.OAuth
{
    public class AccessTokenRequestConfig
    {
        public AccessTokenRequestConfig(string clientId, string clientSecret, string stsBaseUrl, IEnumerable<string> scopes)
            : this(clientId, clientSecret, stsBaseUrl, null, scopes) { }

        public AccessTokenRequestConfig(string clientId, string clientSecret, string stsBaseUrl, Uri redirectUri, IEnumerable<string> scopes)
        {
            ClientId = clientId; ClientSecret = clientSecret; StsBaseUrl = stsBaseUrl; RedirectUri = redirectUri; Scopes = scopes;
        }

        public string ClientId { get; }
        public string ClientSecret { get; }
        public string StsBaseUrl { get; }
        public Uri RedirectUri { get; }
        public IEnumerable<string> Scopes { get; }
    }

    public class TechSmithAccessToken
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public DateTime CreationTime { get; set; }
        public int ExpiresIn { get; set; }
        public string TokenType { get; set; }
        public string Scope { get; set; }
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public string IsActivated { get; set; }
        public string TechsmithId { get; set; }

        public bool IsExpired() => CreationTime.ToUniversalTime().AddSeconds(ExpiresIn) <= DateTime.UtcNow;
    }

    public class AuthorizationHeaders
    {
        public TechSmithAccessToken AccessToken { get; set; }
        public string Authorization => AccessToken == null ? null : "Bearer " + AccessToken.AccessToken;
    }

    public interface IOauth2AccessTokenProvider
    {
        Task<AuthorizationHeaders> GetAuthorizationHeadersAsync();
    }

    /// <summary>Trades an authorization code for a token pair once, then refreshes it when it has expired.</summary>
    public class SimpleAccessTokenProvider : IOauth2AccessTokenProvider
    {
        protected TechSmithAccessToken _techSmithAccessToken;
        protected readonly AccessTokenRequestConfig _config;
        readonly string _authCode;

        /// <summary>
        /// The HTTP client is ignored, since tokens come from CloudServer. The code is exchanged on
        /// the first GetAuthorizationHeadersAsync call, not in the constructor.
        /// </summary>
        public SimpleAccessTokenProvider(string authCode, AccessTokenRequestConfig config, HttpClient httpClient)
        {
            _authCode = authCode;
            _config = config;
        }

        /// <summary>
        /// Kept only to be set; no call here waits on it.
        /// </summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(100);

        public Task<AuthorizationHeaders> GetAuthorizationHeadersAsync()
        {
            return Task.Run(() =>
            {
                if (_techSmithAccessToken == null)
                    _techSmithAccessToken = FirstToken();
                else if (_techSmithAccessToken.IsExpired())
                    _techSmithAccessToken = CloudServer.Refresh(_config, _techSmithAccessToken.RefreshToken);
                return new AuthorizationHeaders { AccessToken = _techSmithAccessToken };
            });
        }

        protected virtual TechSmithAccessToken FirstToken() => CloudServer.ExchangeCode(_config, _authCode);
    }

    public class SimplePkceAccessTokenProvider : SimpleAccessTokenProvider
    {
        public SimplePkceAccessTokenProvider(string authCode, AccessTokenRequestConfig config, HttpClient httpClient, string codeVerifier)
            : base(authCode, config, httpClient)
        {
            // The verifier is only checked for being non-empty and is never sent, so no PKCE check
            // takes place. Under the PKCE standard, the server compares it with the code
            // challenge.
            if (string.IsNullOrEmpty(codeVerifier)) throw new ArgumentNullException(nameof(codeVerifier));
        }
    }

    public class ExistingTokenPairAccessTokenProvider : SimpleAccessTokenProvider
    {
        public ExistingTokenPairAccessTokenProvider(AccessTokenRequestConfig config, HttpClient httpClient, TechSmithAccessToken token)
            : base(null, config, httpClient)
        {
            // An expired token is refreshed on the first call through its refresh token. That
            // refresh token is accepted only if CloudServer issued it and it has not been spent.
            _techSmithAccessToken = token ?? throw new ArgumentNullException(nameof(token));
        }
    }

    public class SignInTokenCredentialTokenProvider : SimpleAccessTokenProvider
    {
        readonly string _signInToken;

        public SignInTokenCredentialTokenProvider(string signInToken, AccessTokenRequestConfig config, HttpClient httpClient)
            : base(null, config, httpClient) { _signInToken = signInToken; }

        protected override TechSmithAccessToken FirstToken() => CloudServer.ExchangeCode(_config, _signInToken);
    }

    public class ClientCredentialAccessTokenProvider : SimpleAccessTokenProvider
    {
        readonly string _techSmithId;

        public ClientCredentialAccessTokenProvider(AccessTokenRequestConfig config, HttpClient httpClient, string techSmithId)
            : base(null, config, httpClient) { _techSmithId = techSmithId; }

        protected override TechSmithAccessToken FirstToken() => CloudServer.ClientCredential(_config, _techSmithId);
    }

    public class SignInToken
    {
        public string Token { get; set; }
    }

    /// <summary>A one-time sign-in token for the signed-in user; the token providers take it as a code.</summary>
    public class SignInTokenApi
    {
        readonly IOauth2AccessTokenProvider _provider;

        public SignInTokenApi(IOauth2AccessTokenProvider provider, string baseUrl, HttpClient httpClient) { _provider = provider; }

        public async Task<SignInToken> GetSignInTokenAsync()
        {
            var user = CloudServer.Authorize((await _provider.GetAuthorizationHeadersAsync()).AccessToken);
            return new SignInToken { Token = CloudServer.IssueAuthCode(user.TechSmithId) };
        }
    }

    public class UnexpectedServerResponseException : Exception { public UnexpectedServerResponseException(string m) : base(m) { } }
    public class AuthenticationFailedException : Exception { public AuthenticationFailedException(string m) : base(m) { } }
    public class InvalidScopeException : Exception { public InvalidScopeException(string m) : base(m) { } }
    public class InvalidClientException : Exception { public InvalidClientException(string m) : base(m) { } }
    public class InvalidGrantException : Exception { public InvalidGrantException(string m) : base(m) { } }
}
