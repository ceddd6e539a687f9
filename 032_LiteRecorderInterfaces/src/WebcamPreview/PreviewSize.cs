namespace LiteRecorderInterfaces.WebcamPreview
{
    /// <summary>
    /// (Used by CameraPreview.dll) Contains information about webcam video size
    /// </summary>
    public class PreviewSize
    {
        /// <summary>
        /// The height of the preview video
        /// </summary>
        public int Height { get; set; }
        
       /// <summary>
       /// The width of the preview video
        /// </summary>
        public int Width { get; set; }
    }
}
