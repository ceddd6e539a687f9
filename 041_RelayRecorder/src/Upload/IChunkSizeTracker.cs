/*
 * Tracks the current upload chunk size from successes and failures, and says when to give up.
 */
namespace RelayRecorder.Upload
{
    public interface IChunkSizeTracker
    {
        int CurrentChunkSize { get; }
        bool GiveUp { get; }
        void TrackFailure();
        void TrackSuccess();
        void BeginTimeTracking();
    }
}
