/*
 * Maps a sign-in host to its sign, relay storage and screencast API endpoint strings.
 */
using LiteRecorderCommon.SignIn;

namespace RelayRecorder.Upload
{
    public interface IEndpointProvider
    {
        string GetSignEndpoint(Host host);
        string GetRelayStorageEndpoint(Host host);
        string GetScreencastApiEndpoint(Host host);
    }
}
