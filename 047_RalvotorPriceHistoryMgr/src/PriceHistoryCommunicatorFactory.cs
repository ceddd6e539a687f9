/*
 * Creates communicators for a platform session and, the first time the type is used, loads the
 * native shim from a folder named in an XML configuration file. The static constructor looks for
 * pricehistorymgr_net.config first in the current working directory and then next to this
 * assembly. If neither file exists, nothing is loaded and the shim is left to the normal Windows
 * DLL search. loadNativeLibraries picks the x64 or x86 folder property by pointer size, resolves
 * it against the config file's folder, and loads pricehistorymgr_shim.dll with that folder
 * temporarily on the DLL search path. createCommunicator then passes the session's native pointer
 * and the data path to the shim and wraps the result.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using fxcore2;
using Ralvotor.QuotesMgr;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// Factory type that creates implementations of the PriceHistoryCommunicator type
    /// </summary>
    public class PriceHistoryCommunicatorFactory
    {
        /// <summary>
        /// Creates new PriceHistoryCommunicator
        /// </summary>
        /// <param name="o2gSession">Your current platform session</param>
        /// <param name="quotesManagerDataPath">Required to provide full access to quotes data, like that is done for
        /// work in Market scanner, and platform charts, etc. 
        /// There are requirements to this folder: it should contain only quotesmgr2 files and related ones.
        /// So you can provide exclusive, preliminary-prepared work folder or clean work folder on initialization.
        /// </param>
        /// <returns>PriceHistoryCommunicator instance</returns>
        public static IPriceHistoryCommunicator createCommunicator(O2GSession o2gSession, string quotesManagerDataPath)
        {
            // Both arguments are required. The data path is not checked for existence here; it is
            // passed to the shim exactly as given.
            if (null == (object) o2gSession) throw new ArgumentNullException("fxcore2::O2GSession");
            if (string.IsNullOrEmpty(quotesManagerDataPath)) throw new ArgumentNullException("quotesManagerDataPath");

            // The session is read through its INativeObject view to get the native session
            // pointer. A zero pointer is refused before any native call is made.
            INativeObject nativeObject = o2gSession;
            IntPtr nativeSession = nativeObject.getNativePointer();

            if (IntPtr.Zero == nativeSession)
                throw new PriceHistoryError(
                    ".net O2GSession provides 0 native pointer",
                    PriceHistoryError.ErrorCode.OtherError);

            // This follows the same out-error pattern as the communicator's methods: on a zero
            // result the native error is converted, released, then thrown.
            IntPtr nativeError = IntPtr.Zero;
            IntPtr nativeCommunicator = 
                PriceHistoryCommunicatorFactory_createCommunicator(nativeSession, quotesManagerDataPath, ref nativeError);

            if (IntPtr.Zero == nativeCommunicator)
            {
                PriceHistoryError error = PriceHistoryError.createFromNativePointer(nativeError);
                PriceHistoryError.releaseNativeObject(nativeError);
                throw error;
            }

            // The returned wrapper owns nativeCommunicator and releases it on Dispose or when it
            // is finalized.
            return new PriceHistoryCommunicator(nativeCommunicator);
        }

        /// <summary>
        /// Native method (shim  interface) to create shim object of PriceHistoryCommunicator type
        /// </summary>
        /// <param name="o2gSession">Native O2GSession pointer</param>
        /// <param name="qmDataPath">Path to working directory with quotesmgr2 files</param>
        /// <param name="outError">Native error return</param>
        /// <returns>Native PriceHistoryCommunicator pointer, or 0 if error occurs</returns>
        [DllImport(@"pricehistorymgr_shim", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr PriceHistoryCommunicatorFactory_createCommunicator(
            /* o2gSession* */ IntPtr o2gSession,
            string qmDataPath,
            /* PriceHistoryError** */ ref IntPtr outError);

        /// <summary>
        /// Name of the property containing path to x86 dependent binaries
        /// </summary>
        private const string X86_FOLDER_PATH_PROPERTY_NAME = "x86-folder-path";

        /// <summary>
        /// Name of the property containing path to x64 dependent binaries
        /// </summary>
        private const string X64_FOLDER_PATH_PROPERTY_NAME = "x64-folder-path";
        
        /// <summary>
        /// Name of the configuration file
        /// </summary>
        private const string CONFIGURATION_FILE_NAME = "pricehistorymgr_net.config";

        /// <summary>
        /// Constructor loads native shim libraries
        /// </summary>
        static PriceHistoryCommunicatorFactory()
        {
            // The static constructor runs once, before the first use of this type, so the shim is
            // loaded before createCommunicator's native entry point is bound.
            string assemblyLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string assemblyPath = Path.GetDirectoryName(assemblyLocation);

            // A config file in the working directory takes precedence: when one exists there, the
            // file beside the assembly is never read.
            string configFilePath = Path.Combine(System.Environment.CurrentDirectory, CONFIGURATION_FILE_NAME);
            //Check if file exists in CWD
            if (File.Exists(configFilePath))
            {
                loadNativeLibraries(configFilePath);
                return;
            }
         
            // The assembly folder is used only as the fallback. If the file is missing here too,
            // the constructor ends without loading anything or throwing.
            configFilePath = Path.Combine(assemblyPath, CONFIGURATION_FILE_NAME);
            //Check if file exists assembly path
            if(File.Exists(configFilePath))
                loadNativeLibraries(configFilePath);
        }

        /// <summary>
        /// Loads native shim libraries
        /// Native shims and 3rd party libraries are discovered by loader using paths that are given
        /// in configuration file. 
        /// These paths must be provided in deserialized graph of nodes (according with configuration file structure): 
        /// properties->property(name:x86-folder-path/x64-folder-path,value:'')
        /// If error occurs - managed exception will be thrown
        /// </summary>
        /// <param name="configFilePath">Path to configuration file</param>
        private static void loadNativeLibraries(string configFilePath)
        {
            XmlSerializer xmlSerializer = null;

            try
            {
                xmlSerializer = new XmlSerializer(typeof(properties));
            }
            catch (FileNotFoundException)
            {
            }
            

            // The whole file is deserialized into the properties and property classes, whose XML
            // shape decides which element and attribute names the file must use.
            properties deserializedProperties = null;
            using (FileStream file = File.OpenRead(configFilePath))
            {
                deserializedProperties = (properties)xmlSerializer.Deserialize(file);
            }

            // IntPtr.Size is 8 only in a 64-bit process. A 64-bit host therefore reads
            // x64-folder-path and a 32-bit host reads x86-folder-path, and the other property may
            // be absent from the file.
            string propertyName = isX64Process() ? X64_FOLDER_PATH_PROPERTY_NAME : X86_FOLDER_PATH_PROPERTY_NAME;
            property foundProperty = getProperty(propertyName, deserializedProperties);
            // A missing property and an empty value raise different messages, and both name the
            // config file so that it can be corrected.
            if (null == foundProperty) 
                throw new Exception(
                    string.Format("Configuration property \"{0}\" undefined. Configuration file path - \"{1}\"",
                    propertyName, configFilePath));

            if(string.IsNullOrEmpty(foundProperty.value))
                throw new Exception(
                    string.Format("Configuration property \"{0}\" value required. Configuration file path - \"{1}\"",
                    propertyName, configFilePath)); 

            string binariesPath = foundProperty.value;

            // Under .NET Framework, IsPathRooted throws ArgumentException on invalid path
            // characters. That exception is turned into a message naming the offending property.
            bool bIsPathRooted = false;
            try
            {
                bIsPathRooted = Path.IsPathRooted(binariesPath);
            }
            catch (ArgumentException)
            {
                throw new Exception(string.Format("Configuration property \"{0}\" value contains invalid symbols. ",
                    propertyName));
            }
             
            //Try in directory of configuration file 
            string versionFolderPath =  bIsPathRooted? binariesPath :
                Path.Combine(Path.GetDirectoryName(configFilePath), binariesPath);

            //Check if such a folder exists
            if(!Directory.Exists(versionFolderPath))
                throw new Exception(string.Format(
                    "\"{0}\" not exists. Binaries folder path - \"{1}\". Configuration file path - \"{2}\"",
                    propertyName, versionFolderPath, configFilePath));

            // The current DLL search directory is saved into a buffer of 1024 characters, so the
            // finally below can restore it.
            StringBuilder originalSearchPathBuilder = new StringBuilder(1024);
            GetDllDirectory(originalSearchPathBuilder.Capacity, originalSearchPathBuilder);

            // The extra search directory is pointed at the binaries folder only while the load
            // runs, so the shim and any libraries it depends on in that folder can be found.
            SetDllDirectory(versionFolderPath);
            // The finally restores the previous search directory whether or not the load
            // succeeded, so this process-wide setting is changed only for the duration of this
            // load.
            try
            {
                // The shim is loaded by its bare file name, which lets the search directory set
                // above supply the folder.
                if (IntPtr.Zero == LoadLibrary("pricehistorymgr_shim.dll"))
                {
                    // GetLastWin32Error returns the loader's error here because the LoadLibrary
                    // import is declared with SetLastError = true.
                    int lastError = Marshal.GetLastWin32Error();
                    throw new Exception(
                        String.Format("Cannot load library \"pricehistorymgr_shim.dll\". Win32 Error Code - {0}",
                        lastError));
                }
            }
            finally
            {
                //Restore DLL search path
                SetDllDirectory(originalSearchPathBuilder.Length == 0 ? null : originalSearchPathBuilder.ToString());
            }
            
        }

        /// <summary>
        /// Native method from kernel32.dll to load libraries
        /// </summary>
        /// <param name="lpFileName">Shared library path or name</param>
        /// <returns>Module pointer</returns>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        /// <summary>
        /// Native method from kernel32.dll to set library search path
        /// </summary>
        /// <param name="lpPathName">Library search path</param>
        /// <returns>true if success, false otherwise</returns>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool SetDllDirectory(string lpPathName);

        /// <summary>
        /// Native method from kernel32.dll to get library search path
        /// </summary>
        /// <param name="iLength">Buffer length</param>
        /// <param name="sb">Buffer that receives library search path</param>
        /// <returns>Length of the library search path</returns>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int GetDllDirectory(int iLength, StringBuilder sb);
        
        /// <summary>
        /// Checks if process is running under x86_64
        /// </summary>
        /// <returns>Checks if process is running under x86_64</returns>
        private static bool isX64Process()
        {
            // Pointer size is 8 bytes only when the process runs as 64-bit.
            return 8 == IntPtr.Size;
        }

        /// <summary>
        /// Finds the property with the given name
        /// </summary>
        /// <returns>Found property, or null if there is no such property</returns>
        private static property getProperty(string sName, properties props)
        {
            // This is a linear scan in file order using a case-sensitive comparison. The first
            // matching property is returned, so a duplicated name resolves to its first
            // occurrence.
            for (int i = 0; i < props.property.Length; i++)
            {
                property prop = props.property[i];
                if (0 == string.Compare(sName, prop.name, false))
                    return prop;
            }
            
            // Returning null tells loadNativeLibraries that the property is undefined.
            return null;
        }
    }
}
