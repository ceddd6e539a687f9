/*
 * Puts the concrete RUISDK 5.3.0 class behind the IRUISDK interface that RevulyticsAdapter takes,
 * so the adapter can be handed any other IRUISDK in its place. The wrapper adds no logic and keeps
 * no state beyond the held instance.
 */
using RUISDK_5_3_0;

namespace RelayRecorder.Telemetry
{
    /// <summary>
    /// The telemetry SDK behind IRUISDK: each call goes to the SDK instance it was built with.
    /// </summary>
    public class RUISDKWrapper : IRUISDK
    {
        /// <summary>
        /// There is no null check, so a wrapper built on null fails with a NullReferenceException
        /// at its first call.
        /// </summary>
        private readonly RUISDK _sdk;

        public RUISDKWrapper(RUISDK sdk)
        {
            _sdk = sdk;
        }

        /// <summary>
        /// Arguments pass through in the same order, and the RUIResult comes back unchecked.
        /// Callers see the SDK's status codes as they are, and RevulyticsAdapter discards them.
        /// </summary>
        public RUIResult CreateConfig(string configFilePath, string productID, string appName, string serverURL, int protocol, string aesKeyHex, bool multiSessionEnabled, bool reachOutOnAutoSync)
            => _sdk.CreateConfig(configFilePath, productID, appName, serverURL, protocol, aesKeyHex, multiSessionEnabled, reachOutOnAutoSync);

        public RUIResult OptOut() => _sdk.OptOut();
        public RUIResult StartSDK() => _sdk.StartSDK();
        public RUIResult StopSDK(int doSync) => _sdk.StopSDK(doSync);
        public RUIResult TrackEvent(string category, string name) => _sdk.TrackEvent(category, name);
        public RUIResult TrackEventNumeric(string category, string name, double data) => _sdk.TrackEventNumeric(category, name, data);
        public RUIResult SetProductVersion(string version) => _sdk.SetProductVersion(version);
        public RUIResult SetProductBuildNumber(string buildNumber) => _sdk.SetProductBuildNumber(buildNumber);
    }
}
