/*
 * Gives the XML file path for a data name and model under a per-user application data folder,
 * creating that folder on first use.
 */
namespace CynoNo.Ninja
{
    using System;
    using System.IO;

    public class Cache
    {
        /// <summary>
        /// Does the work once per process on success; if the folder lookup or creation throws, the
        /// path stays empty and the next call tries again.
        /// </summary>
        private static bool Init()
        {
            if (sCachePath.Length > 0) return true;
            try
            {
                sCachePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                sCachePath += "\\CynoNo\\Model\\";
                if (Directory.Exists(sCachePath) == false)
                    Directory.CreateDirectory(sCachePath);


                sCachePath += "Ninja\\";
                if (Directory.Exists(sCachePath) == false)
                    Directory.CreateDirectory(sCachePath);
            }
            catch
            {
                sCachePath = "";
            }
            if (sCachePath.Length > 0)
                return true;
            return false;
        }

        // Read the path..
        public static string Path
        {
            get { Init();  return sCachePath; }
        }
        public static string File(string sData, string sModel)
        {
            if (sData == null || sModel == null) return "";
            string path = Path;
            // The file name joins the absolute hash of each string, so the same symbol and model
            // always map to the same file; null input gives an empty path instead.
            path += Math.Abs(sData.GetHashCode()).ToString();
            path += Math.Abs(sModel.GetHashCode()).ToString();
            path += ".xml";
            return path;
        }

        private static string sCachePath = "";
    }
}
