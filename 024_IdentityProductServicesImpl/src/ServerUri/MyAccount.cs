/*
 * Public singleton that maps each ServerEnum value to the profile service base URI.
 * GetServerUriFromSettings resolves the server currently set in Settings each time it is called.
 * Each call returns a new Uri, and a server value with no entry throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using static Identity.Product.Services.AccountController;
using Identity.Product.Services.Interfaces;
using NeverTranslateNS;

namespace Identity.Product.Services.Impl.ServerUri
{
    public sealed class MyAccount : IServerUri
    {
        private static MyAccount _instance;
        private readonly Dictionary<ServerEnum, string> _serverMapping;

        /// <summary>
        /// Lazily creates the only instance, since the constructor is private.
        /// </summary>
        public static IServerUri Instance => _instance ?? (_instance = new MyAccount());

        public Uri GetUri(ServerEnum server)
        {
            return new Uri(_serverMapping[server]);
        }

        public Uri GetServerUriFromSettings()
        {
            return GetUri(Settings.Server);
        }

        private MyAccount()
        {
            _serverMapping = new Dictionary<ServerEnum, string>
            {
                [ServerEnum.Development] = NeverTranslateClass.NeverTranslate("https://profile.cloud.vendor-dev.example"),
                [ServerEnum.Live] = NeverTranslateClass.NeverTranslate("https://profile.cloud.vendor.example"),
                [ServerEnum.Stage] = NeverTranslateClass.NeverTranslate("https://profile.cloud.vendor-stage.example")
            };
        }
    }
}
