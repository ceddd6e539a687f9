/*
 * Singleton that maps each ServerEnum value to the library service base URI.
 * GetServerUriFromSettings looks up the server currently set in Settings at call time, so it
 * follows changes to that setting. A server value with no entry makes the indexer throw
 * KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using static Identity.Product.Services.AccountController;
using Identity.Product.Services.Interfaces;
using NeverTranslateNS;

namespace Identity.Product.Services.Impl.ServerUri
{
    internal sealed class Library : IServerUri
    {
        private static Library _instance;
        private readonly Dictionary<ServerEnum, string> _serverMapping;

        /// <summary>
        /// Built on first access and reused after that; the constructor is private.
        /// </summary>
        public static IServerUri Instance => _instance ?? (_instance = new Library());

        public Uri GetUri(ServerEnum server)
        {
            return new Uri(_serverMapping[server]);
        }

        public Uri GetServerUriFromSettings()
        {
            return GetUri(Settings.Server);
        }

        private Library()
        {
            _serverMapping = new Dictionary<ServerEnum, string>
            {
                [ServerEnum.Development] = NeverTranslateClass.NeverTranslate("https://library.cloud.vendor-dev.example"),
                [ServerEnum.Live] = NeverTranslateClass.NeverTranslate("https://library.cloud.vendor.example"),
                [ServerEnum.Stage] = NeverTranslateClass.NeverTranslate("https://library.cloud.vendor-stage.example")
            };
        }
    }
}
