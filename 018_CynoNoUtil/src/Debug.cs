using System;
using System.IO;

namespace CynoNo.Util {
    /// <summary>
    /// Application log: timed lines appended to one file in LogPath, read back by the log window.
    /// </summary>
    public static class Debug {
        private static readonly object sync = new object();

        public static string LogPath {
            get {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CynoNo", "Log");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        private static string LogFile {
            get { return Path.Combine(LogPath, "CynoNo.log"); }
        }

        public static string LogText {
            get { lock (sync) { return File.Exists(LogFile) ? File.ReadAllText(LogFile) : ""; } }
        }

        // Called from catch blocks, so a log that can't be written is skipped rather than thrown.
        public static void Log(object message) {
            try {
                lock (sync) {
                    File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
                }
            } catch (IOException) {
            } catch (UnauthorizedAccessException) {
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void LogDebug(string message) {
            Log(message);
        }
    }
}
