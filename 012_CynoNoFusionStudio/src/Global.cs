/*
 * Shared static state and helpers for the studio. It holds the lazily found main form, the engine,
 * licensing and log flags, the logon session and login, and a shared update counter. Logon stores
 * the server reply in Session, which FormPassword and Logoff then read; Logoff does nothing while
 * Session is empty. Path helpers build folders under the roaming application-data directory.
 * SendLog zips the log folder and passes it to UploadFile. Period reads a symbol from SFCore
 * storage, computes and saves a period if none is stored, and returns it.
 */
using System;
using System.IO;
using System.Xml;

using System.Net;

using System.Windows.Forms;
using System.Reflection;
using CynoNo.Util;
using DevExpress.XtraEditors;

using CynoNo.Fusion.Studio.Storage;
using DevExpress.Xpo;

using CynoNo.Fusion.Studio.Uploader;
using Ionic.Zip;

namespace CynoNo.Fusion.Studio {
    //--------------------------------------------------------------------
    public static class Global {
        private static FormMain frmMain = null;
        /// <summary>
        /// Must be assigned before Period is called, since Period dereferences it without a null
        /// check.
        /// </summary>
        public static Engine SFCore = null;

        public static bool bLicensed = false;
        public static bool bSendLogs = false;

        /// <summary>
        /// An empty string means no active session.
        /// </summary>
        public static string Session = "";
        public static string Login = "";
        /// <summary>
        /// Shared counter object, so every user of this field sees the same count.
        /// </summary>
        public static Reference LockUpdate = new Reference();

        public static FormMain MainForm {
            get {
                // Scans Application.OpenForms only while nothing is cached. If several FormMain
                // instances are open, the last one found wins. With none open it returns null and
                // rescans on the next call.
                if (frmMain == null) {
                    foreach (Form Frm in Application.OpenForms) {
                        if (Frm != null && Frm is FormMain)
                            frmMain = (FormMain)Frm;
                    }
                }
                return frmMain;
            }
        }
        public static void ShowProgress(string message, int percent) {
            // Invoke marshals the call onto the main form's UI thread, so worker threads can
            // report progress; it blocks until the UI thread has run it.
            if (MainForm != null)
                MainForm.Invoke(new MethodInvoker(() => MainForm.ShowProgress(message, percent)));
        }
        /// <summary>
        /// Derives a short name from a path. "C:\data\EURUSD.csv" gives "EURUSD". "C:\data\stocks\"
        /// has no file name, so the last directory segment "stocks" is used. Null or empty input is
        /// returned unchanged, and the full input is the final fallback.
        /// </summary>
        public static string Category(string full) {
            if (full == null || full.Length == 0)
                return full;
            string category;
            category = Path.GetFileNameWithoutExtension(full);
            if (category.Length > 0) return category;
            category = Path.GetDirectoryName(full);
            if (category.Length > 0) {
                int offset = category.LastIndexOf(Path.DirectorySeparatorChar);
                // A separator at index 0 is not treated as a split point, so the whole directory
                // string is kept.
                if (offset > 0) {
                    category = category.Substring(offset + 1);
                }
                if (category.Length > 0)
                    return category;
            }
            return full;
        }

        public static string VersionString {
            get {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Treats the version's Build as days and Revision as two-second units added to a fixed
        /// base date. For example, Build 100 adds 100 days and Revision 21600 adds 43200 seconds,
        /// which is noon.
        /// </summary>
        public static DateTime AppBuildDate {
            get {
                System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
                DateTime dtDate = DateTime.Parse("01/01/2000");
                dtDate = dtDate.AddDays(version.Build);
                dtDate = dtDate.AddSeconds(version.Revision * 2);
                return dtDate;
            }
        }

        #region Paths
        /// <summary>
        /// Returns AppData joined with the relative path, creating the folder if needed. Any
        /// failure is swallowed. If the folder lookup throws, the result stays "C:", and a failed
        /// CreateDirectory still returns the path.
        /// </summary>
        private static string FullPath(string relative) {
            string result = "C:";
            try {
                result = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                result = result + "\\" + relative;
                if (!Directory.Exists(result)) {
                    try { Directory.CreateDirectory(result); }
                    catch { }
                }
            }
            catch { }
            return result;
        }
        /// <summary>
        /// Only ensures the CynoNo folder exists; the file itself is not created.
        /// </summary>
        public static string AppDataFile(string file) {
            string value = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            value += @"\CynoNo";
            if (!Directory.Exists(value)) {
                try { Directory.CreateDirectory(value); }
                catch { }
            }
            value = value + @"\" + file;
            return value;
        }
        public static string TempPath {
            get { return FullPath("CynoNo\\Temp"); }
        }
        public static string DownloadPath {
            get { return FullPath("CynoNo\\Download"); }
        }
        public static string CachePath {
            get { return FullPath("CynoNo\\Cache"); }
        }
        #endregion

        #region Messages

        public static System.Windows.Forms.DialogResult ShowMessage(string text, string caption) {
            return DevExpress.XtraEditors.XtraMessageBox.Show(text, caption);
        }

        /// <summary>
        /// This overload always uses the caption "Error" with an error icon and an OK button.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowMessage(IWin32Window owner, string text) {
            return DevExpress.XtraEditors.XtraMessageBox.Show(owner, text, "Error",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static System.Windows.Forms.DialogResult ShowMessage(IWin32Window owner,
                                 string text, string caption, MessageBoxButtons buttons) {
            return DevExpress.XtraEditors.XtraMessageBox.Show(owner, text, caption, buttons);
        }

        public static System.Windows.Forms.DialogResult ShowMessage(IWin32Window owner, string text,
                        string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
            return DevExpress.XtraEditors.XtraMessageBox.Show(owner, text, caption, buttons, icon);
        }
        #endregion
        #region Logon/Logoff
        /// <summary>
        /// Session is cleared first, so a failed call leaves it empty. The raw server reply becomes
        /// the session id, and an exception returns "".
        /// </summary>
        public static string Logon(string sUser, string sPass) {
            Session = "";
            try {
                string post = string.Format("User={0}&Password={1}",
                                           Uri.EscapeDataString(sUser ?? ""), Uri.EscapeDataString(sPass ?? ""));
                Session = Net.GetWebResult("http://tracker.example/tracker/logon.ashx", post);
                return Session;
            }
            catch (Exception ee) {
                Debug.Log(ee);
            }
            return "";
        }
        //--------------------------------------------------------------------
        private static void LogonCompleted(object sender, OpenReadCompletedEventArgs e) {
            ShowMessage("LogonCompleted", "Session");
            if (e.Error == null)
                try {
                // Get the stream returned from the web server.
                    Stream strm = e.Result;
                    StreamReader sr = new StreamReader(strm);
                    string content = sr.ReadToEnd();

                    Session = Xml.GetValue(content, "Fusion");
                    ShowMessage(Session, "Session");
                }
                catch (Exception ee) {
                    Debug.Log(ee);
                }
        }

        public static void Logoff() {
            if (Session.Length > 0) {
                try {
                    string fullWeb = string.Format("http://tracker.example/tracker/logoff.ashx?Session={0}", Session);
                    Net.CallWeb(fullWeb);
                }
                catch (Exception ex) {
                    Debug.Log(ex);
                }
            }
        }
        #endregion
        /// <summary>
        /// Archive name is Login, an underscore, the current tick count and ".zip" inside TempPath,
        /// so repeated calls produce distinct files. The upload result is not checked, and
        /// exceptions are logged.
        /// </summary>
        public static void SendLog() {
            try {
                string filename = TempPath + @"\" + Login;
                filename = filename + "_" + DateTime.Now.Ticks.ToString() + ".zip";
                ZipFile zip = new ZipFile(filename);
                zip.AddDirectory(Debug.LogPath);
                zip.Save();

                UploadFile(filename);
            }
            catch (Exception e) {
                Debug.Log(e);
            }
        }

        public static bool UploadFile(string filename) {
            try {
                string file = Path.GetFileName(filename);
                Uploader.Uploader uploader = new Uploader.Uploader();
                System.IO.FileInfo fInfo = new FileInfo(filename);
                long numBytes = fInfo.Length;
                // Integer division happens before conversion, so 3,999,999 bytes gives 3 and is
                // sent, while 4,000,000 bytes gives 4 and is rejected.
                double folderSize = Convert.ToDouble(fInfo.Length / 1000000L);
                if (folderSize < 4.0) {
                    FileStream fStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                    BinaryReader br = new BinaryReader(fStream);
                    Byte[] data = br.ReadBytes((int)numBytes);
                    br.Close();
                    // The whole file is read into memory and sent in one call. Only the reply "OK"
                    // counts as success, and any exception also yields false.
                    string sResult = uploader.UploadFile("", data, file);
                    fStream.Close();
                    fStream.Dispose();
                    if (sResult == "OK") return true;
                    return false;
                }
                else return false;
            }
            catch (Exception) {
                return false;
            }

        }

        /// <summary>
        /// Returns 0 for an unknown symbol and returns a stored positive period unchanged.
        /// Otherwise it computes min and max, raising max to at least min, saves both, and returns
        /// min. For example, min 60 and max 30 store max 60 and period 60. A computed min of 0 is
        /// saved as 0, so the computation repeats on the next call.
        /// </summary>
        public static int Period(string server, string db, string table) {
            Symbol symb = SFCore.Storage.Portfolio.Symbol(server, db, table);
            if (symb == null)
                return 0;
            if (symb.Period > 0)
                return symb.Period;
            int minPeriod = 10;
            int tempMin = CynoNo.Core.Bars.MinPeriod(server, db, table);
            int tempMax = CynoNo.Core.Bars.MaxPeriod(server, db, table, minPeriod);
            if (tempMax < tempMin)
                tempMax = tempMin;
            symb.MinPeriod = tempMin;
            symb.MaxPeriod = tempMax;
            symb.Period = tempMin;
            symb.Save();
            return symb.Period;
        }
    }
}
