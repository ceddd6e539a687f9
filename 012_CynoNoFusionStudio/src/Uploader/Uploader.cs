using System;
using System.Net;
using System.Text;

using CynoNo.Util;

namespace CynoNo.Fusion.Studio.Uploader
{
    /// <summary>
    /// Client of the log upload service: posts a file's bytes over plain HTTP.
    /// </summary>
    public class Uploader
    {
        private const string UploadUrl = "http://tracker.example/tracker/upload.ashx";

        /// <summary>
        /// Returns the service's answer ("OK" when the file was stored), or "" when none came.
        /// </summary>
        public string UploadFile(string path, byte[] data, string fileName)
        {
            try
            {
                using (WebClient web = new WebClient())
                {
                    string url = UploadUrl + "?Path=" + Uri.EscapeDataString(path ?? "") + "&File=" + Uri.EscapeDataString(fileName ?? "");
                    byte[] answer = web.UploadData(url, data);
                    return Xml.GetValue(Encoding.UTF8.GetString(answer), "Fusion");
                }
            }
            catch (WebException e)
            {
                Debug.Log(e);
                return "";
            }
        }
    }
}
