using System;
using RelayRecorder.Telemetry;
using RUISDK_5_3_0;
using SnagitLite.Telemetry;
using Xunit;

namespace Tests.Recorder
{
    // 041's telemetry as Main registers it: the adapter on the wrapper of 042's SDK, loaded from the program's folder
    // (the native SDK's stand-in, stubs/RUISDK).
    public class RecorderTelemetryTests
    {
        [Fact]
        public void FirstEventStartsTheSdkAndEventsAreTracked()
        {
            using (var sdk = new RUISDK(false, AppDomain.CurrentDomain.BaseDirectory, "ruiSDK_5.3.0"))
            {
                var telemetry = new RevulyticsAdapter(new RUISDKWrapper(sdk));
                Assert.Equal(RUIState.RUI_STATE_CREATED, sdk.GetState());
                telemetry.TrackEvent(TelemetryEvent.AppStarted);
                telemetry.TrackEvent(TelemetryEvent.StartUploadRequest);
                Assert.Equal(RUIState.RUI_STATE_STARTED, sdk.GetState());
            }
        }
    }
}
