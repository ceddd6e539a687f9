namespace AutomatedTestInterfaces
{
    public enum ScriptAction
    {
        Pause, Resume, Stop, Restart, CameraOn, CameraOff, MuteSysAudio, UnmuteSysAudio, MuteDeviceAudio, UnmuteDeviceAudio, OpenVideo, CloseVideo, Start,
    }
}
