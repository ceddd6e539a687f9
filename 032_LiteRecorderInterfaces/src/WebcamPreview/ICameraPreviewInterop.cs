using System;
using System.Collections.Generic;

namespace LiteRecorderInterfaces.WebcamPreview
{
    /// <summary>
    /// (Used by CameraPreview.dll) Interface for working with webcams. Handles starting, stopping webcam previews
    /// and getting information (such as resolution) about what the webcam supports.
    /// </summary>
    public interface ICameraPreviewInterop
    {
        /// <summary>
        /// Starts the webcam at the given dimensions
        /// </summary>
        /// <param name="cam">Camera preview handle</param>
        /// <param name="width">The requested width of the webcam feed to capture</param>
        /// <param name="height">The requested height of the webcam feed to capture</param>
        /// <returns>True if started successfully. False if not.</returns>
        bool StartWebcam(CameraPreviewHandle cam, int width, int height);

        /// <summary>
        /// Starts the webcam at the given dimensions
        /// </summary>
        /// <param name="cams">Camera preview handles</param>
        /// <param name="width">The requested width for the video</param>
        /// <param name="height">The requested height for the video</param>
        /// <returns>True if started successfully. False if not.</returns>
        bool StartWebcams(IEnumerable<CameraPreviewHandle> cams, int width, int height);

        /// <summary>
        /// Stops the active webcam
        /// </summary>
        /// <param name="cam">Camera preview handle</param>
        void StopWebcam(CameraPreviewHandle cam);
        
        /// <summary>
        /// Stops all the webcams.
        /// </summary>
        void Stop();
        
        /// <summary>
        /// Gets the preferred capture dimensions for the specified webcam
        /// </summary>
        List<PreviewSize> GetPreferredDimensions(string devicePath);

        /// <summary>
        /// Event that gets fired when an error is encountered by the webcam
        /// </summary>
        event EventHandler<CameraPreviewInteropErrorEventArgs> Error;

    }
}
