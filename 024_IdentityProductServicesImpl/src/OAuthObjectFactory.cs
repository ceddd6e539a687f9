/*
 * Builds the OAuth objects that the key conveyor uses to call services for an already signed-in
 * user. AccessTokenProvider combines two parts: a token copied from the stored user profile, and a
 * request config made from the product credentials, the sign-in server from settings, a redirect
 * URI and the scopes. The result is a provider based on the token from the earlier sign-in.
 */
using System;
using System.Net.Http;
using Identity.Product.Services.Impl.ServerUri;
using Identity.Product.Services.Model;
using TechSmith.CloudServices.Api.OAuth;
using NeverTranslateNS;

namespace Identity.Product.Services.Impl
{
    public static class OAuthObjectFactory
    {
        public static AccessTokenRequestConfig AccessTokenRequestConfig(OAuth2Credentials credentials,
            Uri redirectUri = null)
        {
            // When no redirect URI is passed, a fixed default is used.
            if (redirectUri == null)
            {
                redirectUri = new Uri(NeverTranslateClass.NeverTranslate("http://www.vendor.example/"));
            }

            // Scopes are checked before the config is built: null throws ArgumentNullException and
            // an empty collection throws ArgumentException.
            if (credentials.Scopes == null)
            {
                throw new ArgumentNullException(
                    NeverTranslateClass.NeverTranslate("Passed in OAuth credentials Scopes should not be null!"));
            }

            if (credentials.Scopes.Count == 0)
            {
                throw new ArgumentException(
                    NeverTranslateClass.NeverTranslate("Passed in OAuth credentials should have defined Scopes!"));
            }

            // The sign-in URI is resolved from settings on every call, so it follows both the
            // current server and the current auth provider settings.
            return new AccessTokenRequestConfig(
                credentials.ClientIdentifier,
                credentials.ClientSecretKey,
                Signin.Instance.GetServerUriFromSettings().AbsoluteUri,
                redirectUri,
                credentials.Scopes);
        }

        public static TechSmithAccessToken TechSmithAccessToken(UserProfile profile)
        {
            // Copies the token fields and the user's display name and email from the profile;
            // IsActivated is formatted with the invariant culture so the string does not depend on
            // the user's locale.
            return new TechSmithAccessToken
            {
                CreationTime = profile.Token.CreationTime,
                AccessToken = profile.Token.AccessToken,
                ExpiresIn = profile.Token.ExpiresIn,
                RefreshToken = profile.Token.RefreshToken,
                TokenType = profile.Token.TokenType,
                Scope = profile.Token.Scope,
                DisplayName = profile.User.DisplayName,
                EmailAddress = profile.User.EmailAddress,
                IsActivated = profile.Token.IsActivated.ToString(System.Globalization.CultureInfo.InvariantCulture),
                TechsmithId = profile.Token.TechSmithId
            };
        }

        public static IOauth2AccessTokenProvider AccessTokenProvider(TechSmithAccessToken tokenRepresentingPriorSignin,
            OAuth2Credentials credentials,
            HttpClient httpClient)
        {
            // AccessTokenRequestConfig is called without a redirect URI, so every provider built
            // here gets the default one.
            return new ReinstateAccessTokenProvider(tokenRepresentingPriorSignin,
                AccessTokenRequestConfig(credentials),
                httpClient);
        }

        private class ReinstateAccessTokenProvider : SimpleAccessTokenProvider
        {
            /// <summary>
            /// Passes an empty string to the base constructor, then sets the inherited token field
            /// to the token copied from the profile.
            /// </summary>
            public ReinstateAccessTokenProvider(TechSmithAccessToken token, AccessTokenRequestConfig config,
                HttpClient httpClient)
                : base(string.Empty, config, httpClient)
            {
                _techSmithAccessToken = token;
            }
        }
    }
}
