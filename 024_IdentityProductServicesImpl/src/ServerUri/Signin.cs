/*
 * Singleton that resolves the sign-in endpoint from both a server and an auth service provider.
 * The table has six entries, one for each pair of the three servers and two providers.
 * GetServerUriFromSettings uses both values from Settings, while the public GetUri(ServerEnum)
 * always fixes the provider to one value. OAuthObjectFactory uses the settings path when it builds
 * the token request config.
 */
using System;
using System.Collections.Generic;
using static Identity.Product.Services.AccountController;

using Identity.Product.Services.Interfaces;
using NeverTranslateNS;

namespace Identity.Product.Services.Impl.ServerUri
{
    internal sealed class Signin : IServerUri
    {
        private static Signin _instance;
        private readonly Dictionary<ServerAndAuthService, string> _serverandServiceMapping;

        public static IServerUri Instance => _instance ?? (_instance = new Signin());

        public Uri GetUri(ServerEnum server)
        {
            // The provider here is fixed and does not follow Settings, so this result can differ
            // from GetServerUriFromSettings.
            return GetUri(server, AuthServiceProvider.Auth0);
        }

        public Uri GetServerUriFromSettings()
        {
            return GetUri(Settings.Server, Settings.AuthServiceProvider);
        }

        private Uri GetUri(ServerEnum server, AuthServiceProvider authService)
        {
            // A new key object is built for each lookup; it still finds the stored entry because
            // Tuple compares and hashes by its components, not by reference.
            var result = ServerAndAuthService.Create(server, authService);
            return new Uri(
                _serverandServiceMapping[result]);
        }

        private Signin()
        {
            _serverandServiceMapping = new Dictionary<ServerAndAuthService, string>
            {
                [ServerAndAuthService.Create(ServerEnum.Development, AuthServiceProvider.TSCIdentity)] = NeverTranslateClass.NeverTranslate("https://signin.cloud.vendor-dev.example"),
                [ServerAndAuthService.Create(ServerEnum.Live, AuthServiceProvider.TSCIdentity)] = NeverTranslateClass.NeverTranslate("https://signin.vendor.example"),
                [ServerAndAuthService.Create(ServerEnum.Stage, AuthServiceProvider.TSCIdentity)] = NeverTranslateClass.NeverTranslate("https://signin.vendor-stage.example"),

                [ServerAndAuthService.Create(ServerEnum.Development, AuthServiceProvider.Auth0)] = NeverTranslateClass.NeverTranslate("https://login.vendor-dev.example/oauth/token"),
                [ServerAndAuthService.Create(ServerEnum.Live, AuthServiceProvider.Auth0)] = NeverTranslateClass.NeverTranslate("https://login.vendor.example/oauth/token"),
                [ServerAndAuthService.Create(ServerEnum.Stage, AuthServiceProvider.Auth0)] = NeverTranslateClass.NeverTranslate("https://login.vendor-stage.example/oauth/token")
            };
        }

        /// <summary>
        /// Subclassing Tuple gives the dictionary key value equality over the server and provider
        /// pair.
        /// </summary>
        private class ServerAndAuthService : Tuple<ServerEnum, AuthServiceProvider>
        {
            public ServerAndAuthService(ServerEnum server, AuthServiceProvider authService) : base(server, authService)
            {
            }

            public static ServerAndAuthService Create(ServerEnum server, AuthServiceProvider authService)
            {
                return new ServerAndAuthService(server, authService);
            }
        }
    }
}
