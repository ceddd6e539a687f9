// Manager: moved here from 012 Storage/Storage.cs, whose other classes are an older copy of Storage.cs.
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace CynoNo.Fusion.Studio.Storage
{
    /// <summary>
    /// Tracks the one portfolio open in the Studio and a most-recently-used file list kept under
    /// the current user's registry key. Every successful open goes through Open(string), which also
    /// records the path as the newest recent file.
    /// </summary>
    public class Manager
    {
        protected Portfolio sfPortfolio;
        /// <summary>
        /// Loaded lazily by RecentFiles and null until then. Entries are ordered oldest first and
        /// newest last.
        /// </summary>
        private ArrayList vsRecentFiles;

        public Manager()
        {
            sfPortfolio = null;
        }

        public string[] RecentFiles()
        {
            if (vsRecentFiles == null)
            {
                vsRecentFiles = new ArrayList();
                string sRegPath = "Software\\CynoNo\\StockFusion\\Studio\\RecentFiles";
                Microsoft.Win32.RegistryKey i32Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(sRegPath);
                if (i32Key != null)
                {
                    // Reads at most ten values, File0 to File9. Insert(0, ...) turns the stored
                    // newest-first order into oldest-first. Example: File0=c, File1=b, File2=a
                    // inserts c, then b before it, then a, giving [a, b, c].
                    for (int i = 0; i < i32Key.ValueCount && i < 10; i++)
                    {
                        try
                        {
                            // A missing name makes GetValue return null, so ToString throws and
                            // the catch stops the loop at the first gap.
                            vsRecentFiles.Insert(0, i32Key.GetValue("File" + i.ToString()).ToString());
                        }
                        catch
                        {
                            break;
                        }
                    }
                    i32Key.Close();
                }
            }

            string[] sFiles = new string[vsRecentFiles.Count];
            for (int i = 0; i < vsRecentFiles.Count; i++)
            {
                sFiles[i] = vsRecentFiles[i].ToString();
            }
            return (sFiles);
        }

        public void AddRecentFile(string sFile)
        {
            // Loads the list first so the registry rewrite below keeps the earlier entries.
            if (vsRecentFiles == null) RecentFiles();
            // A path already listed is moved to the end, so it becomes the newest entry and
            // appears only once.
            if (vsRecentFiles.Contains(sFile))
            {
                vsRecentFiles.Remove(sFile);
            }
            vsRecentFiles.Add(sFile);
            
            String sRegPath = "Software\\CynoNo\\StockFusion\\Studio\\RecentFiles";
            Microsoft.Win32.RegistryKey i32Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(sRegPath);
            if (i32Key == null)
            {
                return;
            }

            // Deletes every existing value so the key holds only the list written below.
            if (i32Key.ValueCount > 0)
            {
                foreach (String sHive in i32Key.GetValueNames())
                {
                    i32Key.DeleteValue(sHive);
                }
            }

            // Writes the newest entry as File0. Example: list [a, b, c] writes File0=c, File1=b,
            // File2=a. More than ten may be stored, but RecentFiles reads back only the newest
            // ten.
            for (int i = vsRecentFiles.Count; i > 0; i--)
            {
                i32Key.SetValue("File" + (vsRecentFiles.Count - i).ToString(), vsRecentFiles[i - 1].ToString());
            }
            i32Key.Close();
        }

        /// <summary>
        /// Returns the default portfolio file in the user's Documents folder. A failed folder
        /// creation is ignored, so the path is returned either way.
        /// </summary>
        public static string DefaultFile()
        {
            string sPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sPath += "\\StockFusion Studio";
            if (!Directory.Exists(sPath))
            {
                try
                {
                    Directory.CreateDirectory(sPath);
                }
                catch
                {
                }
            }
            sPath += "\\UserPortfolio.sfp";
            return (sPath);
        }

        /// <summary>
        /// Same pattern for the application-data folder, but it returns the folder itself, not a
        /// file inside it.
        /// </summary>
        public static string WorkPath()
        {
            string sPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            sPath += "\\StockFusion Studio";
            if (!Directory.Exists(sPath))
            {
                try
                {
                    Directory.CreateDirectory(sPath);
                }
                catch
                {
                }
            }
            return (sPath);
        }

        /// <summary>
        /// Passing true accepts only an existing file (opening); false lets a new name be typed
        /// (Create, SaveAs). Returns null when the dialog is cancelled.
        /// </summary>
        public static string SelectFile(bool bExists)
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Filter = "Portfolio (*.sfp)|*.sfp";
            OpenFileDialog1.FilterIndex = 1;
            OpenFileDialog1.CheckFileExists = bExists;
            OpenFileDialog1.RestoreDirectory = true;
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                return (OpenFileDialog1.FileName);
            }
            return (null);
        }

        /// <summary>
        /// Returns false when the dialog is cancelled or the chosen file already exists. The
        /// current portfolio is closed only after both checks pass.
        /// </summary>
        public bool Create()
        {
            string sFile = SelectFile(false);
            if (sFile != null)
            {
                if (!System.IO.File.Exists(sFile))
                {
                    if (IsOpen())
                    {
                        Close();
                    }
                    return (Open(sFile));
                }
                return (false);
            }
            return (false);
        }

        public bool Open()
        {
            string sFile = SelectFile(true);
            if (sFile != null)
            {
                if (IsOpen())
                {
                    Close();
                }
                return (Open(sFile));
            }
            return (false);
        }

        /// <summary>
        /// sfPortfolio is replaced before the result is known and set to null on failure, so after
        /// a failed open no portfolio is open. Only successful opens reach the recent list.
        /// </summary>
        public bool Open(string sPath)
        {
            sfPortfolio = new Portfolio(sPath);
            bool bOpen = sfPortfolio.Open(sPath);
            if (bOpen)
            {
                AddRecentFile(sPath);
            }
            else
            {
                sfPortfolio = null;
            }
            return (bOpen);
        }

        // Opens the file; if it can't be opened, asks for a new one
        public bool OpenOrCreate(string sPath)
        {
            if (IsOpen())
            {
                Close();
            }
            // The || short-circuits, so the Create dialog appears only when the given path fails
            // to open.
            return (Open(sPath) || Create());
        }

        // Opens the file; if it can't be opened, asks for another one
        public bool OpenOrSelect(string sPath)
        {
            if (IsOpen())
            {
                Close();
            }
            // Likewise, the Open dialog appears only when the given path fails to open.
            return (Open(sPath) || Open());
        }

        public bool IsOpen()
        {
            return (sfPortfolio != null);
        }

        public void Close()
        {
            sfPortfolio = null;
        }

        public bool Save()
        {
            return true;
        }

        public bool SaveAs()
        {
            // Needs an open portfolio that reports a path.
            if ((sfPortfolio != null) && sfPortfolio.IsOpen())
            {
                string sSource = sfPortfolio.Path();
                string sTarget = SelectFile(false);
                if ((sTarget != null) && (sSource != null))
                {
                    try
                    {
                        // The current portfolio is closed before copying. The copy, not the
                        // source, is then opened and becomes the current portfolio and the newest
                        // recent file.
                        Close();
                        // Overwrite is false, so an existing target makes Copy throw, which the
                        // catch turns into false.
                        System.IO.File.Copy(sSource, sTarget, false);
                        return (Open(sTarget));
                    }
                    catch
                    {
                        return (false);
                    }
                }
                return (false);
            }
            return (false);
        }

        /// <summary>
        /// Returns the file name without folder or extension, e.g. C:\x\UserPortfolio.sfp gives
        /// UserPortfolio. Null when no portfolio is open.
        /// </summary>
        public string File
        {
            get
            {
                if (sfPortfolio != null)
                {
                    string sPath = sfPortfolio.Path();
                    return (System.IO.Path.GetFileNameWithoutExtension(sPath));
                }
                return (null);
            }
        }

        public string Path
        {
            get
            {
                if (sfPortfolio != null)
                {
                    return (sfPortfolio.Path());
                }
                return (null);
            }
        }

        public Portfolio Portfolio
        {
            get { return sfPortfolio; }
        }
    }
}
