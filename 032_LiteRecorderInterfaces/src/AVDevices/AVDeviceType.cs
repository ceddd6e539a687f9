namespace LiteRecorderInterfaces.AVDevices
{
    /// <summary>
    /// Indicates the type of device
    /// </summary>
    public enum AVDeviceType
    {
        Audio = 0,
        Video = 1
    }
}
