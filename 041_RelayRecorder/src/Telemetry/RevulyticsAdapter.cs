using SnagitLite.Telemetry;

namespace RelayRecorder.Telemetry
{
    /// <summary>
    /// The app's telemetry on the usage SDK: tells it the product version and build once, starts it, and tracks
    /// each event under the recorder's category.
    /// </summary>
    public class RevulyticsAdapter : ITelemetry
    {
        private const string Category = "Recorder";
        private readonly IRUISDK _sdk;
        private bool _started;

        public RevulyticsAdapter(IRUISDK sdk)
        {
            _sdk = sdk;
        }

        public void TrackEvent(TelemetryEvent telemetryEvent)
        {
            if (!_started)
            {
                _sdk.SetProductVersion(SnagitLiteVersionConstants.CurrVersionNoBuild);
                _sdk.SetProductBuildNumber(SnagitLiteVersionConstants.CurrBuildNum);
                _sdk.StartSDK();
                _started = true;
            }
            _sdk.TrackEvent(Category, telemetryEvent.ToString());
        }
    }
}
