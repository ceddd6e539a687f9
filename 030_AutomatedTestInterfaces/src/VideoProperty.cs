namespace AutomatedTestInterfaces
{
    /// <summary>
    /// Keys of the pairs GetExpectedProperties returns, each paired with a string value.
    /// </summary>
    public enum VideoProperty
    {
        AudioStreamCount, VideoStreamCount, SilentDuringSysAudioMute
    }
}
