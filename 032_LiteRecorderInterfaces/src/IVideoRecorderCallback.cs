/*
 * Notifications a recorder reports back: lifecycle changes, errors with a camera code, and
 * microphone and system audio levels.
 */
namespace LiteRecorderInterfaces
{
    public interface IVideoRecorderCallback
    {
        void Canceled();
        void Started();
        void Stopped(string tempFilePath);
        void Initialized();
        void Error(VideoRecorderError error, int camError);
        void VolumeLevelUpdated(int volumeLevel);
        void SystemAudioLevelUpdated(int volumeLevel);
    }
}
