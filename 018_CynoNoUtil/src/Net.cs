using System;
using System.Net;
using System.Text;

namespace CynoNo.Util {
    /// <summary>
    /// Plain HTTP calls to the web services; their answers come inside a &lt;Fusion&gt; element.
    /// </summary>
    public static class Net {
        private const string EventUrl = "http://tracker.example/tracker/log_event.ashx";

        // The page's text, or null when it can't be had.
        public static string LoadWebPage(string url) {
            try {
                using (WebClient web = new WebClient()) {
                    web.Encoding = Encoding.UTF8;
                    return web.DownloadString(url);
                }
            } catch (WebException e) {
                Debug.Log(e);
                return null;
            }
        }

        // The service's answer: GET, or a form POST when post data is given; "" when none came.
        public static string GetWebResult(string url, string post = null) {
            try {
                using (WebClient web = new WebClient()) {
                    web.Encoding = Encoding.UTF8;
                    string page;
                    if (post == null) {
                        page = web.DownloadString(url);
                    } else {
                        web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        page = web.UploadString(url, post);
                    }
                    return Xml.GetValue(page, "Fusion");
                }
            } catch (WebException e) {
                Debug.Log(e);
                return "";
            }
        }

        // A call whose answer nobody reads (echo, logoff).
        public static void CallWeb(string url) {
            GetWebResult(url);
        }

        public static void LogEventWeb(string login, string product, string eventName, string note) {
            GetWebResult(EventUrl, "Login=" + Uri.EscapeDataString(login ?? "") + "&Product=" + Uri.EscapeDataString(product ?? "")
                + "&Event=" + Uri.EscapeDataString(eventName ?? "") + "&Note=" + Uri.EscapeDataString(note ?? ""));
        }
    }
}
