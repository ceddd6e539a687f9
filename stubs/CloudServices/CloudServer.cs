// Stand-in for the cloud services' servers (sign-in/token, profile and surveys, activation), which can't be had here:
// one in-memory store that the API client stand-ins of this project call (the surveys: ProfileServer, on loopback). Accounts are added by whoever plays
// the user (a try or a test); the sign-in page's part is IssueAuthCode. The activation store starts empty.
using System;
using System.Collections.Generic;
using System.Linq;
using TechSmith.CloudServices.Api.Apis.Activation;
using TechSmith.CloudServices.Api.OAuth;

namespace TechSmith.CloudServices.Api
{
    public class CloudAccount
    {
        public string TechSmithId, DisplayName, Email, FirstName, LastName;
        public readonly List<UserKey> Keys = new List<UserKey>();
        public readonly Dictionary<string, Dictionary<string, string>> Surveys = new Dictionary<string, Dictionary<string, string>>();
    }

    public static class CloudServer
    {
        static readonly object gate = new object();
        static readonly Dictionary<string, CloudAccount> accounts = new Dictionary<string, CloudAccount>();
        static readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        static readonly Dictionary<string, string> refreshTokens = new Dictionary<string, string>();
        static readonly Dictionary<string, string> accessTokens = new Dictionary<string, string>();
        static readonly Dictionary<string, TechSmithAccessToken> issued = new Dictionary<string, TechSmithAccessToken>();
        public static int TokenLifetimeSeconds = 3600;

        public static CloudAccount AddAccount(string techSmithId, string displayName, string email, string firstName = "", string lastName = "")
        {
            lock (gate)
                return accounts[techSmithId] = new CloudAccount { TechSmithId = techSmithId, DisplayName = displayName, Email = email, FirstName = firstName, LastName = lastName };
        }

        /// <summary>What the sign-in page hands back to the redirect URI once the user has signed in.</summary>
        public static string IssueAuthCode(string techSmithId)
        {
            lock (gate)
            {
                Account(techSmithId);
                var code = NewSecret();
                codes[code] = techSmithId;
                return code;
            }
        }

        public static CloudAccount Account(string techSmithId)
        {
            lock (gate)
            {
                if (techSmithId == null || !accounts.TryGetValue(techSmithId, out var a)) throw new AuthenticationFailedException("unknown account");
                return a;
            }
        }

        internal static TechSmithAccessToken ExchangeCode(AccessTokenRequestConfig config, string code)
        {
            lock (gate)
            {
                Check(config);
                if (code == null || !codes.TryGetValue(code, out var id)) throw new InvalidGrantException("invalid authorization code");
                codes.Remove(code);
                return Issue(id, config);
            }
        }

        internal static TechSmithAccessToken Refresh(AccessTokenRequestConfig config, string refreshToken)
        {
            lock (gate)
            {
                Check(config);
                if (refreshToken == null || !refreshTokens.TryGetValue(refreshToken, out var id)) throw new InvalidGrantException("invalid refresh token");
                refreshTokens.Remove(refreshToken);
                return Issue(id, config);
            }
        }

        internal static TechSmithAccessToken ClientCredential(AccessTokenRequestConfig config, string techSmithId)
        {
            // Issues a token for whichever account is named, checking only the client id and no
            // secret, unlike an OAuth client-credentials grant, which authenticates the client.
            lock (gate) { Check(config); return Issue(Account(techSmithId).TechSmithId, config); }
        }

        /// <summary>The user an unexpired access token was issued to.</summary>
        public static CloudAccount Authorize(TechSmithAccessToken token)
        {
            lock (gate)
            {
                if (token == null || token.AccessToken == null || token.IsExpired() || !accessTokens.TryGetValue(token.AccessToken, out var id))
                    throw new AuthenticationFailedException("access token not valid");
                return Account(id);
            }
        }

        /// <summary>The user a bearer access token was issued to, while it has not expired.</summary>
        public static CloudAccount AuthorizeBearer(string accessToken)
        {
            lock (gate)
            {
                if (accessToken == null || !issued.TryGetValue(accessToken, out var token)) throw new AuthenticationFailedException("unknown bearer token");
                return Authorize(token);
            }
        }

        internal static string NewSecret() => Guid.NewGuid().ToString("N");

        static void Check(AccessTokenRequestConfig config)
        {
            // Only a non-empty client id is required here. The secret, redirect URI and token
            // endpoint address are never compared, whereas an OAuth token endpoint checks the
            // client's credentials and the redirect URI against what was registered.
            if (config == null || string.IsNullOrEmpty(config.ClientId)) throw new InvalidClientException("no client id");
        }

        static TechSmithAccessToken Issue(string id, AccessTokenRequestConfig config)
        {
            var a = Account(id);
            // Scopes are copied into the token as given and never checked, so
            // InvalidScopeException is never thrown here. IsActivated is fixed at "True" for every
            // account.
            var token = new TechSmithAccessToken
            {
                AccessToken = NewSecret(), RefreshToken = NewSecret(), CreationTime = DateTime.UtcNow, ExpiresIn = TokenLifetimeSeconds,
                TokenType = "Bearer", Scope = string.Join(" ", config.Scopes ?? Enumerable.Empty<string>()), DisplayName = a.DisplayName,
                EmailAddress = a.Email, IsActivated = "True", TechsmithId = a.TechSmithId
            };
            accessTokens[token.AccessToken] = id;
            issued[token.AccessToken] = token;
            refreshTokens[token.RefreshToken] = id;
            return token;
        }
    }
}
