/*
 * Loads the native shim library from a folder named in an XML configuration file, so later
 * P/Invoke calls by its file name bind to that copy. The static constructor looks for the
 * configuration file in the current directory and then beside this assembly, and uses the first
 * one it finds. loadNativeLibraries deserializes it into properties, picks the x86 or x64 folder
 * property by process bitness, resolves that folder and loads the shim with the DLL search
 * directory pointed there for the duration of the call. Other classes call the empty load method
 * only to make sure this has happened.
 */
namespace Ralvotor.QuotesMgr
{
	using System;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Reflection;
	using System.IO;
	using System.Xml.Serialization;

	internal static class ShimLoader
	{
		private const String X86_FOLDER_PATH_PROPERTY_NAME = "x86-folder-path"; 
		private const String X64_FOLDER_PATH_PROPERTY_NAME = "x64-folder-path";
		private const String CONFIGURATION_FILE_NAME = "quotesmgr2_net.config";
        internal const String SHIM_DLL_FILE_NAME = "quotesmgr2_shim.dll";
		[DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
		private static extern IntPtr LoadLibrary(string lpFileName);
		[DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
		private static extern bool SetDllDirectory(string lpPathName);
		[DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
		private static extern int GetDllDirectory(int iLength, StringBuilder sb);

		/// <summary>
		/// If neither configuration file exists, nothing is loaded here and the shim is later found
		/// through the normal DLL search order.
		/// </summary>
		static ShimLoader()
		{
            String thisAssemblyFilePath = Assembly.GetExecutingAssembly().Location;
			String thisAssemblyFolderPath = Path.GetDirectoryName(thisAssemblyFilePath);

			// First check config file in Environment.CurrentDirectory
			String configFilePath = Path.Combine(Environment.CurrentDirectory, CONFIGURATION_FILE_NAME);
			if (File.Exists(configFilePath))
			{
                loadNativeLibraries(configFilePath);
				return;
			}

			// Next check config file of assemlby
			configFilePath = Path.Combine(thisAssemblyFolderPath, CONFIGURATION_FILE_NAME);
			if (File.Exists(configFilePath))
			{
                loadNativeLibraries(configFilePath);
				return;
			}

		}

		/// <summary>
		/// Deliberately empty: calling any static member runs the static constructor once, which
		/// does the real loading.
		/// </summary>
		internal static void load()
		{
		}
	
		private static void loadNativeLibraries (String configFilePath)
		{
			XmlSerializer xs = null;
			try
			{
				xs = new XmlSerializer(typeof(properties));
			}
			catch (FileNotFoundException)
			{
			}
			properties properties = null;
			using (FileStream stream = File.OpenRead(configFilePath))
			{
				properties = (properties) xs.Deserialize(stream);
			}


            // IntPtr.Size is 8 only in a 64-bit process, so the property matches the bitness of
            // the shim that can be loaded.
            String property_name = isX64Process () ? X64_FOLDER_PATH_PROPERTY_NAME : X86_FOLDER_PATH_PROPERTY_NAME;

	        property property = getProperty (property_name, properties);
	        if (null == property)
	        {
		        throw new QuotesManagerError (String.Format ("Configuration property \"{0}\" undefined. Configuration file path - \"{1}\"", property_name, configFilePath));
	        }

			if (String.IsNullOrEmpty (property.value))
			{
	        	throw new QuotesManagerError (String.Format ("Configuration property \"{0}\" value required. Configuration file path - \"{1}\"", property_name, configFilePath));
			}

	        String natives_folder_path = property.value;

			bool isProperSimpleFileName = false;
			try
			{
				isProperSimpleFileName = Path.IsPathRooted (natives_folder_path);
			}
			catch (ArgumentException)
			{
	        	throw new QuotesManagerError (String.Format ("Configuration property \"{0}\" value contains invalid symbols.", property_name));
			}

	        // A relative value is taken against the configuration file's folder, not the current
	        // directory; for example "x64" in a config in folder F becomes F\x64.
	        String real_natives_folder_path = isProperSimpleFileName ? natives_folder_path :
																	    Path.Combine(Path.GetDirectoryName(configFilePath), natives_folder_path);

			if (!Directory.Exists(real_natives_folder_path))
			{
		        throw new QuotesManagerError (String.Format ("\"{0}\" not exists. Binaries folder path - \"{1}\". Configuration file path - \"{2}\"", property_name, real_natives_folder_path, configFilePath));
			}

			// The current DLL directory is saved before being replaced, so the process-wide search
			// setting can be restored once the shim is loaded or fails to load.
			StringBuilder buffer = new StringBuilder(1024);
			GetDllDirectory(buffer.Capacity, buffer);
			SetDllDirectory(real_natives_folder_path);
			try
			{
        		// Once the shim is loaded under this name, later DllImport lookups for the same
        		// file name reuse the loaded module instead of searching again.
        		if (IntPtr.Zero == LoadLibrary (SHIM_DLL_FILE_NAME))
		        {
			        int errorCode = Marshal.GetLastWin32Error ();
			        throw new QuotesManagerError(String.Format("Cannot load library \"ForexConnectShim.dll\". Win32 Error Code - {0}", errorCode));
		        }
			}
			finally
			{
				// An empty saved directory passes null, which returns Windows to its default DLL
				// search order.
				SetDllDirectory(buffer.Length > 0 ? buffer.ToString() : null);
			}
		}

		private static bool isX64Process ()
	    {
		    return (IntPtr.Size == 8);
	    }

	    /// <summary>
	    /// Linear search with a case-sensitive String.Compare; the first property with a matching
	    /// name wins, and a missing list or no match gives null.
	    /// </summary>
	    private static property getProperty (String sName, properties props)
	    {
		    if (null == props || null == props.property)
		    {
			    return null;
		    }

		    for (int i = 0; i < props.property.Length; i++)
		    {
			    property p = props.property[i];
			    if (String.Compare (sName, p.name) == 0)
			    {
				    return p;
			    }
		    }

		    return null;
	    }
	}
}
