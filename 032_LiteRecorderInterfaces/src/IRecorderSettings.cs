namespace LiteRecorderInterfaces
{
    public interface IRecorderSettings
    {
        /// <summary>
        /// Indicates whether or not the recording should start with a countdown
        /// </summary>
        bool EnableCountdown { get; set; }
        
        /// <summary>
        /// Whether or not the audio coming from the computer should be muted for recording
        /// </summary>
        bool MuteSystemAudio { get; set; }

        /// <summary>
        /// Whether or not the microphone should be recorded
        /// </summary>
        bool EnableMicrophone { get; set; }

        /// <summary>
        /// Whether or not the microphone is being recorded, or if it is muted but still recording.
        /// if microphone enabled is false, this should also be false.
        /// </summary>
        bool MuteMicrophone { get; set; }

        /// <summary>
        /// The device id or other identifier of the selected microphone to use, or null to use the default device
        /// </summary>
        string SelectedMicrophoneId { get; }

        /// <summary>
        /// Whether or not a webcam is enabled for preview
        /// </summary>
        bool EnableWebcam { get; set; }

        /// <summary>
        /// Whether or not to record the webcam feed
        /// </summary>
        bool RecordWebcam { get; set; }

        /// <summary>
        /// Whether or not the webcam should be recorded in full screen
        /// </summary>
        bool FullScreenWebcam { get; set; }

        /// <summary>
        /// The device id of the selected webcam, or null if the default webcam should be used.
        /// </summary>
        string SelectedWebcamId { get; }

        /// <summary>
        /// Whether or not the cursor should be captured in the recording
        /// </summary>
        bool CaptureCursor { get; set; }

        /// <summary>
        /// The path of the file to write to
        /// </summary>
        string TempFilePath { get; }

    }
}
