using System.Configuration;
using LiteRecorderCommon.SignIn;

namespace RelayRecorder.Upload
{
    /// <summary>
    /// The sign-in, Relay storage and Screencast API addresses of each host environment; the configuration's
    /// SignInEndpoint, where set, is the sign-in address of every host.
    /// </summary>
    public class EndpointProvider : IEndpointProvider
    {
        public string GetSignEndpoint(Host host) => ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["SignInEndpoint"]?.Value ?? Pick(host, "https://signin.vendor.example", "https://signin.vendor-stage.example", "https://signin.cloud.vendor-dev.example");

        public string GetRelayStorageEndpoint(Host host) => Pick(host, "https://relay.vendor.example/storage", "https://relay.vendor-stage.example/storage", "https://relay.vendor-dev.example/storage");

        public string GetScreencastApiEndpoint(Host host) => Pick(host, "https://api.screencast.example", "https://api.screencast-stage.example", "https://api.screencast-dev.example");

        private static string Pick(Host host, string prod, string stage, string dev)
        {
            switch (host)
            {
                case Host.STAGE: return stage;
                case Host.DEV: return dev;
                default: return prod;
            }
        }
    }
}
