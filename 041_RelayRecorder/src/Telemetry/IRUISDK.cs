/*
 * Wraps a telemetry SDK so the app can configure it, start and stop it, opt out, and send named
 * events with or without a numeric value; every call returns the SDK's RUIResult.
 */
using RUISDK_5_3_0;

namespace RelayRecorder.Telemetry
{
public interface IRUISDK
{
    RUIResult CreateConfig(string configFilePath, string productID, string appName, string serverURL, int protocol, string aesKeyHex, bool multiSessionEnabled, bool reachOutOnAutoSync);
    RUIResult OptOut();
    RUIResult StartSDK();
    RUIResult StopSDK(int doSync);
    RUIResult TrackEvent(string category, string name);
    RUIResult TrackEventNumeric(string category, string name, double data);
    RUIResult SetProductVersion(string version);
    RUIResult SetProductBuildNumber(string buildNumber);
}

}
