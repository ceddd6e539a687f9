using System;
using System.IO;
using System.Net;
using System.Threading;

namespace CynoNo.Fusion.Studio
{
    public delegate void DownloadCompleteHandler(byte[] dataDownloaded);
    public delegate void DownloadProgressHandler(int bytesSoFar, int totalBytes);

    /// <summary>
    /// Reads a URL in blocks, reporting progress; setting Cancelled stops it.
    /// </summary>
    public class WebDownload
    {
        public volatile bool Cancelled;

        public event DownloadProgressHandler ProgressCallback;

        /// <summary>
        /// The downloaded bytes; none when the download failed or was cancelled.
        /// </summary>
        public byte[] Download(string url)
        {
            try
            {
                WebRequest request = WebRequest.Create(url);
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (MemoryStream data = new MemoryStream())
                {
                    int total = (int)response.ContentLength;
                    byte[] block = new byte[8192];
                    int read;
                    while (!Cancelled && (read = stream.Read(block, 0, block.Length)) > 0)
                    {
                        data.Write(block, 0, read);
                        if (ProgressCallback != null)
                            ProgressCallback((int)data.Length, total);
                    }
                    if (!Cancelled)
                        return data.ToArray();
                }
            }
            catch (Exception e)
            {
                CynoNo.Util.Debug.Log(e);
            }
            return new byte[0];
        }
    }

    /// <summary>
    /// Runs a download of DownloadUrl on the thread that calls Download, then hands the bytes to
    /// CompleteCallback. The callbacks run on the thread that made it (the form's, whose controls they
    /// touch), through its synchronization context.
    /// </summary>
    public class DownloadThread
    {
        public string DownloadUrl;
        readonly SynchronizationContext owner = SynchronizationContext.Current;

        public event DownloadCompleteHandler CompleteCallback;
        public event DownloadProgressHandler ProgressCallback;

        public WebDownload Downloader { get; private set; }

        public void Download()
        {
            Downloader = new WebDownload();
            Downloader.ProgressCallback += delegate(int bytesSoFar, int totalBytes)
            {
                if (ProgressCallback != null)
                    OnOwner(() => ProgressCallback(bytesSoFar, totalBytes));
            };
            byte[] data = Downloader.Download(DownloadUrl);
            if (CompleteCallback != null)
                OnOwner(() => CompleteCallback(data));
        }

        void OnOwner(Action callback)
        {
            if (owner == null)
                callback();
            else
                owner.Send(delegate { callback(); }, null);
        }
    }
}
