using System;

namespace LiteRecorderInterfaces.WebcamPreview
{
   public class CameraPreviewHandle
    {
        private IntPtr _handle;

        /// <summary>
        /// Required if using CameraPreview.dll to start a webcam preview. 
        /// This must match the device id used to identify the webcam when starting the preview.
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// (Required only when using CameraPreview.dll)
        /// Window handle for currently selected webcam.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return _handle;
            }
            set
            {
                if (_handle != value)
                {
                    _handle = value;
                    HandleChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler HandleChanged;
    }
}
