using System;

namespace LiteRecorderInterfaces.WebcamPreview
{
    public class CameraPreviewInteropErrorEventArgs : EventArgs
    {
        /// <summary>
        /// The error encountered by the native CameraPreview.dll
        /// </summary>
        public int Error { get; set; }

        /// <summary>
        /// Indicates whether the error is fatal.
        /// </summary>
        public bool Fatal { get; set; }
    }
}
