/*
 * Singleton that maps each ServerEnum value to the activation service base URI.
 * GetServerUriFromSettings picks the entry for the server currently set in Settings, and the key
 * conveyor passes its AbsoluteUri to ApiConfig. The indexer lookup throws KeyNotFoundException for
 * any enum value that has no entry.
 */
using System;
using System.Collections.Generic;
using static Identity.Product.Services.AccountController;
using Identity.Product.Services.Interfaces;
using NeverTranslateNS;

namespace Identity.Product.Services.Impl.ServerUri
{
    internal class Activation : IServerUri
    {
        private static IServerUri _instance;
        private readonly Dictionary<ServerEnum, string> _serverMapping;

        /// <summary>
        /// Created lazily on first access; the private constructor stops any other instance being
        /// made.
        /// </summary>
        public static IServerUri Instance => _instance ?? (_instance = new Activation());

        public Uri GetUri(ServerEnum server)
        {
            return new Uri(_serverMapping[server]);
        }

        public Uri GetServerUriFromSettings()
        {
            return GetUri(Settings.Server);
        }

        private Activation()
        {
            _serverMapping = new Dictionary<ServerEnum, string>
            {
                [ServerEnum.Development] = NeverTranslateClass.NeverTranslate("https://activation.cloud.vendor-dev.example"),
                [ServerEnum.Live] = NeverTranslateClass.NeverTranslate("https://activation.cloud.vendor.example"),
                [ServerEnum.Stage] = NeverTranslateClass.NeverTranslate("https://activation.cloud.vendor-stage.example")
            };
        }
    }
}
