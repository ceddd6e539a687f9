namespace AutomatedTestInterfaces
{
    /// <summary>
    /// Actions a ScriptStep can request.
    /// </summary>
    public enum ScriptAction
    {
        Pause, Resume, Stop, Restart, CameraOn, CameraOff, MuteSysAudio, UnmuteSysAudio, MuteDeviceAudio, UnmuteDeviceAudio, OpenVideo, CloseVideo, Start,
        /// <summary>
        /// These aliases add no values of their own: StartRecording equals Start (12). A switch
        /// therefore cannot have a case for both names of one pair.
        /// </summary>
        StartRecording = Start, StopRecording = Stop, PauseRecording = Pause, ResumeRecording = Resume, StartRecordingCamera = CameraOn,
        StopRecordingCamera = CameraOff, MuteSystemAudio = MuteSysAudio, UnmuteSystemAudio = UnmuteSysAudio, MuteMicrophone = MuteDeviceAudio,
        UnmuteMicrophone = UnmuteDeviceAudio,
    }
}
