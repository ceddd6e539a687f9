/*
 * Error codes a recorder reports through IVideoRecorderCallback.Error, with None at zero, the
 * enum's default value.
 */
namespace LiteRecorderInterfaces
{
    public enum VideoRecorderError
    {
        /// <summary>
        /// Every member has an explicit value, so inserting or reordering members leaves the
        /// existing numbers unchanged.
        /// </summary>
        None = 0,
        InvalidDimensions = 1,
        InvalidState = 2,
        IncorrectArgument = 3,
        Unknown = 4,
        UnresponsiveStreamAudio = 5,
        UnresponsiveStreamScreen = 6,
        UnresponsiveStreamWebcam = 7,
        UnresponsiveStreamMultiple = 8,
        OutOfMemory = 9,
        UnresponsiveStreamMicAudio = 10,
        UnresponsiveStreamSystemAudio = 11,
        ResourceAllocationFailed = 12,
        InvalidFileLocation = 13,
        AudioDeviceFailed = 14,
        ResourceAllocationFailedGeneral = 15,
        AudioConversionFailed = 16,
        InvalidAudioFormat = 17,
        SystemAudioFailed = 18,
        RenderingFailed = 19,
        LowDiskSpace = 20
    }
}
