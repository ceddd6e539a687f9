/*
 * Singleton that resolves the sign-out endpoint for a server and auth service provider pair. Only
 * the three pairs for the provider fixed in GetUri(ServerEnum) have entries.
 * GetServerUriFromSettings takes the provider from Settings, so a different provider makes the
 * lookup throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using static Identity.Product.Services.AccountController;
using Identity.Product.Services.Interfaces;
using NeverTranslateNS;

namespace Identity.Product.Services.Impl.ServerUri
{
    internal sealed class Signout : IServerUri
    {
        private static Signout _instance;
        private readonly Dictionary<ServerAndAuthService, string> _serverandServiceMapping;

        public static IServerUri Instance => _instance ?? (_instance = new Signout());

        public Uri GetUri(ServerEnum server)
        {
            // Uses the same fixed provider as the one that has entries, so this overload resolves
            // for every mapped server.
            return GetUri(server, AuthServiceProvider.Auth0);
        }

        public Uri GetServerUriFromSettings()
        {
            return GetUri(Settings.Server, Settings.AuthServiceProvider);
        }

        private Uri GetUri(ServerEnum server, AuthServiceProvider authService)
        {
            // Looks up a new Tuple-based key, which matches the stored key through value equality
            // over both components.
            var result = ServerAndAuthService.Create(server, authService);
            return new Uri(_serverandServiceMapping[result]);
        }

        private Signout()
        {
            _serverandServiceMapping = new Dictionary<ServerAndAuthService, string>
            {
                [ServerAndAuthService.Create(ServerEnum.Development, AuthServiceProvider.Auth0)] = NeverTranslateClass.NeverTranslate("https://login.vendor-dev.example/v2/logout"),
                [ServerAndAuthService.Create(ServerEnum.Live, AuthServiceProvider.Auth0)] = NeverTranslateClass.NeverTranslate("https://login.vendor.example/v2/logout"),
                [ServerAndAuthService.Create(ServerEnum.Stage, AuthServiceProvider.Auth0)] = NeverTranslateClass.NeverTranslate("https://login.vendor-stage.example/v2/logout")
            };
        }

        private class ServerAndAuthService : Tuple<ServerEnum, AuthServiceProvider>
        {
            public ServerAndAuthService(ServerEnum server, AuthServiceProvider authService) : base(server,
                authService)
            {
            }

            public static ServerAndAuthService Create(ServerEnum server, AuthServiceProvider authService)
            {
                return new ServerAndAuthService(server, authService);
            }
        }
    }
}
