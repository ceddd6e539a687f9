/*
 * Carries every recording option in one object, sent to IScriptTarget.ScriptSetup and
 * GetExpectedProperties. All members are settable properties, and none is validated here.
 */
namespace AutomatedTestInterfaces
{
    public class ScriptSetup
    {
        public string Name { get; set; }

        public string OutputPath { get; set; }

        public bool CaptureCursor { get; set; }

        public bool ScaleTo1080p { get; set; }

        public bool UseHwEncoding { get; set; }

        public bool MuteDeviceAudioAtStart { get; set; }

        public bool MuteSystemAudioAtStart { get; set; }

        public bool RecordCameraAtStart { get; set; }
        
        public int TargetFps { get; set; }

        public int Quality { get; set; }

        public int AudioDeviceIndex { get; set; }

        public int CameraDeviceIndex { get; set; }

        /// <summary>
        /// Null unless assigned.
        /// </summary>
        public CaptureRect CaptureRect { get; set; }
        public bool RecordAvi { get; set; }

        /// <summary>
        /// This is the only initialized property, so a new setup starts with this true and every
        /// other bool false.
        /// </summary>
        public bool FullScreenCamera { get; set; } = true;

        public bool RecordScreenH264 { get; set; }

        public bool RecordScreen { get; set; }

        /// <summary>
        /// Defaults to TopLeft, the enum's zero value.
        /// </summary>
        public PipPosition PipPosition { get; set; }

        public double PipScale { get; set; }
        
    }
}
