/*
 * Loads a native analytics library whose file name depends on process bitness, binds each export
 * it needs to a Cdecl delegate, and exposes those exports as instance methods that all pass the
 * same native instance handle. The constructor must succeed first: it loads the library, binds all
 * exports, creates the native instance and prepares the callback delegates. Outgoing text is
 * mostly copied into NUL-terminated UTF-8 blocks. Incoming strings and integer arrays are read out
 * of native memory and then handed back to the library's own free export. Disposal destroys the
 * native instance and then unloads the library, in that order.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;

namespace RUISDK_5_3_0
{
	/// <summary>
	/// Owns one native instance and the loaded library module. Every public call forwards to a
	/// bound export with the handle held in sdk and casts the native int result to RUIResult or
	/// RUIState.
	/// </summary>
	public class RUISDK : IDisposable
	{
		/// <summary>
		/// Set only after the native instance has been destroyed and the module freed, so repeated
		/// Dispose calls do nothing.
		/// </summary>
		private bool disposed = false;
		/// <summary>
		/// Module handle from LoadLibrary. FreeLibrary in Dispose unloads it, after which every
		/// bound delegate points into unloaded code.
		/// </summary>
		private IntPtr dllHandle;
		/// <summary>
		/// Native instance handle returned by the create export. Zero means no instance exists, and
		/// Dispose resets it to zero after destroying it.
		/// </summary>
		private IntPtr sdk;

		/// <summary>
		/// Managed handler that the three callback adapters forward to. SetReachOutHandler sets it,
		/// and it must be non-null before native code invokes any adapter.
		/// </summary>
		private RUIReachOutHandler handler;
		/// <summary>
		/// The adapter delegates are kept in fields so the garbage collector keeps them alive while
		/// native code holds function pointers made from them. Native code calling a pointer to a
		/// collected delegate would jump into freed thunks.
		/// </summary>
		private RUIReachOutHandlerDelegate handlerDelegate;
		private RUIReachOutCloserDelegate closerDelegate;
		private RUIReachOutGetReadyForNextDelegate getReadyForNextDelegate;

		/// <summary>
		/// Each field below is bound once in loadDLLAndDelegates to the export of the matching name
		/// and is not reassigned afterwards.
		/// </summary>
		private ruiCreateInstanceDelegate ruiCreateInstanceI;
		private ruiDestroyInstanceDelegate ruiDestroyInstanceI;
		private ruiGetSDKVersionDelegate ruiGetSDKVersionI;
		private ruiGetStateDelegate ruiGetStateI;
		private ruiGetClientIDDelegate ruiGetClientIDI;
		private ruiCreateConfigDelegate ruiCreateConfigI;
		private ruiSetProxyDelegate ruiSetProxyI;
		private ruiSetProductDataDelegate ruiSetProductDataI;
		private ruiSetProductEditionDelegate ruiSetProductEditionI;
		private ruiSetProductLanguageDelegate ruiSetProductLanguageI;
		private ruiSetProductVersionDelegate ruiSetProductVersionI;
		private ruiSetProductBuildNumberDelegate ruiSetProductBuildNumberI;
		private ruiSetLicenseDataDelegate ruiSetLicenseDataI;
		private ruiSetCustomPropertyDelegate ruiSetCustomPropertyI;
		private ruiSetReachOutHandlerDelegate ruiSetReachOutHandlerI;
		private ruiStartSDKDelegate ruiStartSDKI;
		private ruiStopSDKDelegate ruiStopSDKI;
		private ruiSyncDelegate ruiSyncI;
		private ruiStartSessionDelegate ruiStartSessionI;
		private ruiStopSessionDelegate ruiStopSessionI;
		private ruiTrackExceptionDelegate ruiTrackExceptionI;
		private ruiTrackEventDelegate ruiTrackEventI;
		private ruiTrackEventNumericDelegate ruiTrackEventNumericI;
		private ruiTrackEventTextDelegate ruiTrackEventTextI;
		private ruiTrackEventCustomDelegate ruiTrackEventCustomI;
		private ruiTestConnectionDelegate ruiTestConnectionI;
		private ruiOptOutDelegate ruiOptOutI;
		private ruiCheckForReachOutDelegate ruiCheckForReachOutI;
		private ruiCheckForReachOutOfTypeDelegate ruiCheckForReachOutOfTypeI;
		private ruiCheckLicenseKeyDelegate ruiCheckLicenseKeyI;
		private ruiSetLicenseKeyDelegate ruiSetLicenseKeyI;
		/// <summary>
		/// Releases memory that the library hands out, such as strings and license arrays. Such
		/// blocks go back through this export rather than to a managed allocator.
		/// </summary>
		private ruiFreeDelegate ruiFreeI;

		/// <summary>
		/// These Win32 loader calls load the library at run time by full path, so the file name can
		/// depend on bitness instead of being fixed in a DllImport attribute.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern IntPtr LoadLibrary(string libraryName);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool FreeLibrary(IntPtr libraryHandle);

		/// <summary>
		/// GetProcAddress takes ANSI export names, hence the LPStr marshaling.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		private static extern IntPtr GetProcAddress(IntPtr libraryHandle,
			[MarshalAs(UnmanagedType.LPStr)]string procedureName);

		/// <summary>
		/// Throws RUISDKCreationException when the file cannot be loaded, an export is missing, or
		/// the create export returns zero. sdkDLLPath must be non-empty, because its last character
		/// is read.
		/// </summary>
		public RUISDK(bool registerDefaultGraphicalReachOutHandler, string sdkDLLPath, string sdkDLLName = "ruiSDK_5.3.0")
		{
			// Ensure sdkDLLPath ends in a slash.
			string dllFilename = sdkDLLPath;
			// A path that already ends in a backslash is used as is. Anything else, including a
			// trailing forward slash, gets a backslash appended.
			if (sdkDLLPath[sdkDLLPath.Length - 1] != '\\')
			{
				dllFilename += "\\";
			}
			dllFilename += sdkDLLName;
			// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one. For example, "C:\sdk"
			// with the default name in a 64-bit process gives "C:\sdk\ruiSDK_5.3.0.x64.dll".
			if (IntPtr.Size == 8)
			{
				dllFilename += ".x64.dll";
			}
			else
			{
				dllFilename += ".x86.dll";
			}

			// This imports ruiSDK.
			try
			{
				loadDLLAndDelegates(dllFilename);
			}
			catch (RUISDKCreationException)
			{
				if (dllHandle != System.IntPtr.Zero)
				{
					FreeLibrary(dllHandle);
					dllHandle = System.IntPtr.Zero;
				}
				throw;
			}

			// Create the instance.
			sdk = ruiCreateInstanceI(2, registerDefaultGraphicalReachOutHandler);
			// The create export (bound to ruiCreateInstanceShimToShim) signals failure by
			// returning a zero handle.
			if (sdk.ToInt64() == 0)
			{
				FreeLibrary(dllHandle);
				dllHandle = System.IntPtr.Zero;
				throw new RUISDKCreationException("Create instance failed.");
			}

			// Set up custom reachout handler.
			handlerDelegate = reachOutHandlerAdapterCS;
			// These method-group conversions create the three delegate objects once.
			// SetReachOutHandler later turns these same objects into function pointers.
			closerDelegate = reachOutCloserAdapterCS;
			getReadyForNextDelegate = reachOutGetReadyForNextAdapterCS;
		}


		/// <summary>
		/// The finalizer runs the same native cleanup as Dispose(true), since no managed resources
		/// are released separately.
		/// </summary>
		~RUISDK()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			// After explicit disposal the finalizer has nothing left to do, so it is suppressed.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Cleanup runs only while the instance handle is non-zero. The disposing and finalizing
		/// paths take the same steps.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposed)
			{
				return;
			}

			if (sdk.ToInt64() != 0)
			{
				// The destroy export lives inside the module, so it must run before FreeLibrary
				// unloads that module.
				ruiDestroyInstanceI(sdk);
				// Zeroing the handle makes any later call skip the native cleanup.
				sdk = System.IntPtr.Zero;
				FreeLibrary(dllHandle);
				disposed = true;
			}
		}

		/// <summary>
		/// Returns the version text, or an empty string when the export reports a non-zero status.
		/// </summary>
		public string GetSDKVersion()
		{
			IntPtr sdkVersionPtr = IntPtr.Zero;
			// The export writes a library-allocated string pointer and returns zero on success.
			if (ruiGetSDKVersionI(sdk, out sdkVersionPtr) != 0)
			{
				ruiFreeI(sdkVersionPtr);
				return "";
			}
			// Version text is decoded as ANSI, while message text elsewhere is decoded as UTF-8.
			// Decoding must finish before the next line frees the block.
			string sdkVersionString = Marshal.PtrToStringAnsi(sdkVersionPtr);
			ruiFreeI(sdkVersionPtr);

			return sdkVersionString;
		}

		/// <summary>
		/// Casts the raw native state integer to RUIState without a range check, so a value outside
		/// the enum comes back as that number.
		/// </summary>
		public RUIState GetState()
		{
			return (RUIState)ruiGetStateI(sdk);
		}

		/// <summary>
		/// Follows the same pattern as GetSDKVersion: an empty string on non-zero status, otherwise
		/// ANSI text copied out before the native block is released.
		/// </summary>
		public string GetClientID()
		{
			IntPtr clientIDPtr = IntPtr.Zero;
			if(ruiGetClientIDI(sdk, out clientIDPtr) != 0)
			{
				ruiFreeI(clientIDPtr);
				return "";
			}
			string clientIDString = Marshal.PtrToStringAnsi(clientIDPtr);
			ruiFreeI(clientIDPtr);

			return clientIDString;
		}
	
		/// <summary>
		/// Installs a managed handler for in-app messages by giving the library function pointers
		/// to the three adapters, with zero as the context argument. Calling it again replaces the
		/// handler that the adapters forward to.
		/// </summary>
		public RUIResult SetReachOutHandler(RUIReachOutHandler handler)
		{
			this.handler = handler;
			// GetFunctionPointerForDelegate does not keep the delegate alive by itself. The fields
			// assigned in the constructor do that.
			IntPtr handlerPtr = Marshal.GetFunctionPointerForDelegate(handlerDelegate);
			IntPtr closerPtr = Marshal.GetFunctionPointerForDelegate(closerDelegate);
			IntPtr getReadyForNextPtr = Marshal.GetFunctionPointerForDelegate(getReadyForNextDelegate);
			return (RUIResult)ruiSetReachOutHandlerI(sdk, handlerPtr, closerPtr, getReadyForNextPtr, IntPtr.Zero);
		}
		
		/// <summary>
		/// Text arguments are copied to UTF-8 blocks, except productID and aesKeyHex. Those two are
		/// passed as managed strings and converted by the runtime's default delegate marshaling.
		/// </summary>
		public RUIResult CreateConfig(string configFilePath, string productID, string appName, string serverURL, int protocol, string aesKeyHex, bool multiSessionEnabled, bool reachOutOnAutoSync)
		{
			return (RUIResult)ruiCreateConfigI(sdk, StringToPtrUtf8(configFilePath), productID, StringToPtrUtf8(appName), StringToPtrUtf8(serverURL), protocol, aesKeyHex, multiSessionEnabled, reachOutOnAutoSync);
		}

		/// <summary>
		/// Each text argument becomes its own UTF-8 block, and the port is passed as an unsigned
		/// 16-bit value.
		/// </summary>
		public RUIResult SetProxy(string address, ushort port, string username, string password)
		{
			return (RUIResult)ruiSetProxyI(sdk, StringToPtrUtf8(address), port, StringToPtrUtf8(username), StringToPtrUtf8(password));
		}

		/// <summary>
		/// Sets all four product fields in one native call, whereas the setters below each set one
		/// field.
		/// </summary>
		public RUIResult SetProductData(string productEdition, string productLanguage, string productVersion, string productBuildNum)
		{
			return (RUIResult)ruiSetProductDataI(sdk, StringToPtrUtf8(productEdition), StringToPtrUtf8(productLanguage), StringToPtrUtf8(productVersion), StringToPtrUtf8(productBuildNum));
		}

		public RUIResult SetProductEdition(string productEdition)
		{
			return (RUIResult)ruiSetProductEditionI(sdk, StringToPtrUtf8(productEdition));
		}

		public RUIResult SetProductLanguage(string productLanguage)
		{
			return (RUIResult)ruiSetProductLanguageI(sdk, StringToPtrUtf8(productLanguage));
		}

		public RUIResult SetProductVersion(string productVersion)
		{
			return (RUIResult)ruiSetProductVersionI(sdk, StringToPtrUtf8(productVersion));
		}
		
		public RUIResult SetProductBuildNumber(string productBuildNum)
		{
			return (RUIResult)ruiSetProductBuildNumberI(sdk, StringToPtrUtf8(productBuildNum));
		}

		/// <summary>
		/// The key flags pass through unchanged as ints. The default empty sessionID is still sent,
		/// as a one-byte block holding only the terminator.
		/// </summary>
		public RUIResult SetLicenseData(int keyType, int keyExpired, int keyActivated, int keyBlacklisted, int keyWhitelisted, string sessionID = "")
		{
			return (RUIResult)ruiSetLicenseDataI(sdk, keyType, keyExpired, keyActivated, keyBlacklisted, keyWhitelisted, StringToPtrUtf8(sessionID));
		}

		/// <summary>
		/// customPropertyID is passed as an unsigned int and customValue as a UTF-8 block.
		/// </summary>
		public RUIResult SetCustomProperty(uint customPropertyID, string customValue)
		{
			return (RUIResult)ruiSetCustomPropertyI(sdk, customPropertyID, StringToPtrUtf8(customValue));
		}

		/// <summary>
		/// StartSDK, StopSDK and Sync only cast the native status to RUIResult. doSync is an int,
		/// whereas getReachOut in Sync is a bool marshaled as a 4-byte Win32 BOOL.
		/// </summary>
		public RUIResult StartSDK()
		{
			return (RUIResult)ruiStartSDKI(sdk);

		}

		public RUIResult StopSDK(int doSync)
		{
			return (RUIResult)ruiStopSDKI(sdk, doSync);

		}

		public RUIResult Sync(bool getReachOut)
		{
			return (RUIResult)ruiSyncI(sdk, getReachOut);

		}

		/// <summary>
		/// StartSession and StopSession each send the session ID as a UTF-8 block.
		/// </summary>
		public RUIResult StartSession(string sessionID)
		{
			return (RUIResult)ruiStartSessionI(sdk, StringToPtrUtf8(sessionID));
		}

		public RUIResult StopSession(string sessionID)
		{
			return (RUIResult)ruiStopSessionI(sdk, StringToPtrUtf8(sessionID));
		}

		/// <summary>
		/// Copies the four text fields of the managed exception record into a sequential struct of
		/// UTF-8 pointers, which is passed to native code by value. A null field throws before the
		/// native call is made.
		/// </summary>
		public RUIResult TrackException(RUIExceptionEvent exceptionData, string sessionID = "")
		{
			RUIExceptionEventPrivate exceptionDataPrivate;
			exceptionDataPrivate.className = StringToPtrUtf8(exceptionData.className);
			exceptionDataPrivate.methodName = StringToPtrUtf8(exceptionData.methodName);
			exceptionDataPrivate.exceptionMessage = StringToPtrUtf8(exceptionData.exceptionMessage);
			exceptionDataPrivate.stackTrace = StringToPtrUtf8(exceptionData.stackTrace);
			return (RUIResult)ruiTrackExceptionI(sdk, exceptionDataPrivate, StringToPtrUtf8(sessionID));
		}

		/// <summary>
		/// The three TrackEvent variants differ only in the extra value: none, a double passed as
		/// is, or text sent as another UTF-8 block.
		/// </summary>
		public RUIResult TrackEvent(string eventCategory, string eventName, string sessionID = "")
		{
			return (RUIResult)ruiTrackEventI(sdk, StringToPtrUtf8(eventCategory), StringToPtrUtf8(eventName), StringToPtrUtf8(sessionID));
		}

		public RUIResult TrackEventNumeric(string eventCategory, string eventName, double customValue, string sessionID = "")
		{
			return (RUIResult)ruiTrackEventNumericI(sdk, StringToPtrUtf8(eventCategory), StringToPtrUtf8(eventName), customValue, StringToPtrUtf8(sessionID));
		}

		public RUIResult TrackEventText(string eventCategory, string eventName, string customValue, string sessionID = "")
		{
			return (RUIResult)ruiTrackEventTextI(sdk, StringToPtrUtf8(eventCategory), StringToPtrUtf8(eventName), StringToPtrUtf8(customValue), StringToPtrUtf8(sessionID));
		}

		/// <summary>
		/// Converts each managed pair into a pair of UTF-8 pointers in list order and passes the
		/// array with its length. For two pairs the array has two entries and numValues is 2. An
		/// empty list sends a zero-length array with numValues 0.
		/// </summary>
		public RUIResult TrackEventCustom(string eventCategory, string eventName, List<RUINameValuePair> customValues, string sessionID = "")
		{
			RUINameValuePairPrivate[] customValuesPrivate = new RUINameValuePairPrivate[customValues.Count];
			for (int i = 0; i < customValues.Count; i++)
			{
				RUINameValuePairPrivate tempNameValuePairPrivate;
				tempNameValuePairPrivate.name = StringToPtrUtf8(customValues[i].name);
				tempNameValuePairPrivate.value = StringToPtrUtf8(customValues[i].value);
				customValuesPrivate[i] = tempNameValuePairPrivate;
			}
			uint numValues = (uint)customValues.Count;
			// The struct array is marshaled as a pointer to its first element, so numValues is
			// what tells native code where the array ends.
			return (RUIResult)ruiTrackEventCustomI(sdk, StringToPtrUtf8(eventCategory), StringToPtrUtf8(eventName), customValuesPrivate, numValues, StringToPtrUtf8(sessionID));
		}

		/// <summary>
		/// TestConnection and OptOut forward only the instance handle.
		/// </summary>
		public RUIResult TestConnection()
		{
			return (RUIResult)ruiTestConnectionI(sdk);
		}
		
		public RUIResult OptOut()
		{
			return (RUIResult)ruiOptOutI(sdk);
		}

		/// <summary>
		/// On success, message holds the decoded UTF-8 text, and on any other result it is empty.
		/// On both paths, messageCount and messageType hold whatever the export wrote.
		/// </summary>
		public RUIResult CheckForReachOut(out string message, out int messageCount, out int messageType)
		{
			IntPtr messagePtr = IntPtr.Zero;
			RUIResult result = (RUIResult)ruiCheckForReachOutI(sdk, out messagePtr, out messageCount, out messageType);
			// Any status other than RUI_RESULT_OK skips decoding, but the pointer is still passed
			// to the free export.
			if (result != RUIResult.RUI_RESULT_OK)
			{
				ruiFreeI(messagePtr);
				message = "";
				return result;
			}
			// The text is copied into a managed string before the next line frees the native
			// block. Reversing the two steps would read freed memory.
			message = PtrToStringUtf8(messagePtr);
			ruiFreeI(messagePtr);
			return result;
		}
		
		/// <summary>
		/// Works like CheckForReachOut, except that the caller supplies the expected message type
		/// instead of receiving one.
		/// </summary>
		public RUIResult CheckForReachOutOfType(out string message, out int messageCount, int messageTypeExpected)
		{
			IntPtr messagePtr = IntPtr.Zero;
			RUIResult result = (RUIResult)ruiCheckForReachOutOfTypeI(sdk, out messagePtr, out messageCount, messageTypeExpected);
			if (result != RUIResult.RUI_RESULT_OK)
			{
				ruiFreeI(messagePtr);
				message = "";
				return result;
			}
			message = PtrToStringUtf8(messagePtr);
			ruiFreeI(messagePtr);
			return result;
		}

		/// <summary>
		/// On success, licenseArray holds five integers read from the array the export returns. On
		/// failure it stays empty.
		/// </summary>
		public RUIResult CheckLicenseKey(string licenseKey, out List<int> licenseArray)
		{
			licenseArray = new List<int>();

			// An IntPtr binds to an array of integers.
			IntPtr licenseArrayPtr = IntPtr.Zero;

			// Execute.
			RUIResult result = (RUIResult)ruiCheckLicenseKeyI(sdk, StringToPtrUtf8(licenseKey), out licenseArrayPtr);

			// Basic error handling:
			if (result != RUIResult.RUI_RESULT_OK)
			{
				ruiFreeI(licenseArrayPtr);
				return result;
			}

			// Get the license parameters from the respective memory addresses they are stored.
			int licenseArraySize = 5;
			// The native array is read as exactly five 32-bit ints, so the export must return at
			// least that many.
			int[] licenseArrayResults = new int[licenseArraySize];
			for (int i = 0; i < licenseArraySize; i++)
			{
				licenseArrayResults[i] = -1;
			}
			// Marshal.Copy moves the five ints from native memory into the managed array before
			// the block is freed.
			Marshal.Copy(licenseArrayPtr, licenseArrayResults, 0, licenseArraySize);

			// Free memory:
			ruiFreeI(licenseArrayPtr);


			// Copy the int[] values into the list.
			for (int i = 0; i < licenseArraySize; i++)
			{
				// List order matches the native array order, index 0 through 4.
				licenseArray.Add(licenseArrayResults[i]);
			}

			return result;
		}

		/// <summary>
		/// Follows the same flow as CheckLicenseKey. The new key and the session ID are sent as
		/// UTF-8 blocks, and five ints are read back on success.
		/// </summary>
		public RUIResult SetLicenseKey(string newKey, out List<int> licenseArray, string sessionID = "")
		{
			licenseArray = new List<int>();

			// An IntPtr binds to an array of integers.
			IntPtr licenseArrayPtr = IntPtr.Zero;

			// Execute.
			RUIResult result = (RUIResult)ruiSetLicenseKeyI(sdk, StringToPtrUtf8(newKey), out licenseArrayPtr, StringToPtrUtf8(sessionID));

			// Basic error handling:
			if (result != RUIResult.RUI_RESULT_OK)
			{
				ruiFreeI(licenseArrayPtr);
				return result;
			}

			// Get the license parameters from the respective memory addresses they are stored.
			int licenseArraySize = 5;
			int[] licenseArrayResults = new int[licenseArraySize];
			for (int i = 0; i < licenseArraySize; i++)
			{
				licenseArrayResults[i] = -1;
			}
			Marshal.Copy(licenseArrayPtr, licenseArrayResults, 0, licenseArraySize);

			// Free memory:
			ruiFreeI(licenseArrayPtr);


			// Copy the int[] values into the list.
			for (int i = 0; i < licenseArraySize; i++)
			{
				licenseArray.Add(licenseArrayResults[i]);
			}

			return result;
		}

		/// <summary>
		/// Native code calls this through the pointer registered in SetReachOutHandler. Width and
		/// height arrive as ANSI text and the message as UTF-8, and all four values are passed on
		/// to the managed handler.
		/// </summary>
		private void reachOutHandlerAdapterCS(IntPtr arg, IntPtr width, IntPtr height, int position, IntPtr message)
		{
			string widthStr = Marshal.PtrToStringAnsi(width);
			string heightStr = Marshal.PtrToStringAnsi(height);
			string messageStr = PtrToStringUtf8(message);
			handler.Handle(widthStr, heightStr, position, messageStr);
		}

		/// <summary>
		/// Native close callback, forwarded to the handler's Close.
		/// </summary>
		private void reachOutCloserAdapterCS(IntPtr arg)
		{
			handler.Close();
		}

		/// <summary>
		/// Native callback that returns the handler's GetReadyForNext value unchanged.
		/// </summary>
		private int reachOutGetReadyForNextAdapterCS(IntPtr arg)
		{
			return handler.GetReadyForNext();
		}

		/// <summary>
		/// Loads the module and binds every export up front, in a fixed order. The first missing
		/// export throws RUISDKCreationException, so a library lacking any export fails
		/// construction rather than failing at its first call.
		/// </summary>
		private void loadDLLAndDelegates(string dllName)
		{
			// LoadLibrary returns zero when the file cannot be found or loaded, and the exception
			// message then includes the full attempted path.
			dllHandle = LoadLibrary(dllName);
			if (dllHandle == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find SDK DLL: " + dllName);
			}

			// The create delegate binds to the export named ruiCreateInstanceShimToShim, not to
			// one named ruiCreateInstance.
			IntPtr funcPtr = GetProcAddress(dllHandle, "ruiCreateInstanceShimToShim");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiCreateInstanceShimToShim.");
			}
			// GetDelegateForFunctionPointer wraps the raw address in the Cdecl delegate type. The
			// delegate signature must match the native one exactly, or arguments will be read
			// wrongly.
			ruiCreateInstanceI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiCreateInstanceDelegate)) as RUISDK.ruiCreateInstanceDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiDestroyInstance");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiDestroyInstance.");
			}
			ruiDestroyInstanceI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiDestroyInstanceDelegate)) as RUISDK.ruiDestroyInstanceDelegate;
	
			funcPtr = GetProcAddress(dllHandle, "ruiGetSDKVersion");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiGetSDKVersion.");
			}
			ruiGetSDKVersionI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiGetSDKVersionDelegate)) as RUISDK.ruiGetSDKVersionDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiGetState");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiGetState.");
			}
			ruiGetStateI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiGetStateDelegate)) as RUISDK.ruiGetStateDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiGetClientID");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiGetClientID.");
			}
			ruiGetClientIDI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiGetClientIDDelegate)) as RUISDK.ruiGetClientIDDelegate;
	
			funcPtr = GetProcAddress(dllHandle, "ruiCreateConfig");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiCreateConfig.");
			}
			ruiCreateConfigI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiCreateConfigDelegate)) as RUISDK.ruiCreateConfigDelegate;
				
			funcPtr = GetProcAddress(dllHandle, "ruiSetProxy");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiSetProxy.");
			}
			ruiSetProxyI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSetProxyDelegate)) as RUISDK.ruiSetProxyDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiSetProductData");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiProductData.");
			}
			ruiSetProductDataI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSetProductDataDelegate)) as RUISDK.ruiSetProductDataDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiSetProductEdition");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiProductEdition.");
			}
			ruiSetProductEditionI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSetProductEditionDelegate)) as RUISDK.ruiSetProductEditionDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiSetProductLanguage");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiSetProductLanguage.");
			}
			ruiSetProductLanguageI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSetProductLanguageDelegate)) as RUISDK.ruiSetProductLanguageDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiSetProductVersion");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiSetProductVersion.");
			}
			ruiSetProductVersionI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSetProductVersionDelegate)) as RUISDK.ruiSetProductVersionDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiSetProductBuildNumber");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiSetBuildNumber.");
			}
			ruiSetProductBuildNumberI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSetProductBuildNumberDelegate)) as RUISDK.ruiSetProductBuildNumberDelegate;
	
			funcPtr = GetProcAddress(dllHandle, "ruiSetLicenseData");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiSetLicenseData.");
			}
			ruiSetLicenseDataI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSetLicenseDataDelegate)) as RUISDK.ruiSetLicenseDataDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiSetCustomProperty");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiSetCustomProperty.");
			}
			ruiSetCustomPropertyI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSetCustomPropertyDelegate)) as RUISDK.ruiSetCustomPropertyDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiSetReachOutHandler");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiSetReachOutHandler.");
			}
			ruiSetReachOutHandlerI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSetReachOutHandlerDelegate)) as RUISDK.ruiSetReachOutHandlerDelegate;
   
			funcPtr = GetProcAddress(dllHandle, "ruiStartSDK");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiStartSDK.");
			}
			ruiStartSDKI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiStartSDKDelegate)) as RUISDK.ruiStartSDKDelegate;
	
			funcPtr = GetProcAddress(dllHandle, "ruiStopSDK");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiStopSDK.");
			}
			ruiStopSDKI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiStopSDKDelegate)) as RUISDK.ruiStopSDKDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiSync");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiSync.");
			}
			ruiSyncI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSyncDelegate)) as RUISDK.ruiSyncDelegate;
   
			funcPtr = GetProcAddress(dllHandle, "ruiStartSession");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiStartSession.");
			}
			ruiStartSessionI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiStartSessionDelegate)) as RUISDK.ruiStartSessionDelegate;
	
			funcPtr = GetProcAddress(dllHandle, "ruiStopSession");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiStopSession.");
			}
			ruiStopSessionI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiStopSessionDelegate)) as RUISDK.ruiStopSessionDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiTrackException");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiTrackException.");
			}
			ruiTrackExceptionI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiTrackExceptionDelegate)) as RUISDK.ruiTrackExceptionDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiTrackEvent");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiTrackEvent.");
			}
			ruiTrackEventI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiTrackEventDelegate)) as RUISDK.ruiTrackEventDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiTrackEventNumeric");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiTrackEventNumeric.");
			}
			ruiTrackEventNumericI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiTrackEventNumericDelegate)) as RUISDK.ruiTrackEventNumericDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiTrackEventText");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiTrackEventText.");
			}
			ruiTrackEventTextI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiTrackEventTextDelegate)) as RUISDK.ruiTrackEventTextDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiTrackEventCustom");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiTrackEventCustom.");
			}
			ruiTrackEventCustomI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiTrackEventCustomDelegate)) as RUISDK.ruiTrackEventCustomDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiTestConnection");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiTestConnection.");
			}
			ruiTestConnectionI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiTestConnectionDelegate)) as RUISDK.ruiTestConnectionDelegate;
			
			funcPtr = GetProcAddress(dllHandle, "ruiOptOut");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiOptOut.");
			}
			ruiOptOutI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiOptOutDelegate)) as RUISDK.ruiOptOutDelegate;
			
			funcPtr = GetProcAddress(dllHandle, "ruiCheckForReachOut");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiCheckForReachOut.");
			}
			ruiCheckForReachOutI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiCheckForReachOutDelegate)) as RUISDK.ruiCheckForReachOutDelegate;
			
			funcPtr = GetProcAddress(dllHandle, "ruiCheckForReachOutOfType");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiCheckForReachOutOfType.");
			}
			ruiCheckForReachOutOfTypeI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiCheckForReachOutOfTypeDelegate)) as RUISDK.ruiCheckForReachOutOfTypeDelegate;
			
			funcPtr = GetProcAddress(dllHandle, "ruiCheckLicenseKey");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiCheckLicenseKey.");
			}
			ruiCheckLicenseKeyI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiCheckLicenseKeyDelegate)) as RUISDK.ruiCheckLicenseKeyDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiSetLicenseKey");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiSetLicenseKey.");
			}
			ruiSetLicenseKeyI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiSetLicenseKeyDelegate)) as RUISDK.ruiSetLicenseKeyDelegate;

			funcPtr = GetProcAddress(dllHandle, "ruiFree");
			if (funcPtr == System.IntPtr.Zero)
			{
				throw new RUISDKCreationException("Could not find function ruiFree.");
			}
			// ruiFree is bound last, and every method that receives native memory relies on it.
			ruiFreeI = Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(RUISDK.ruiFreeDelegate)) as RUISDK.ruiFreeDelegate;
		}
		
		/// <summary>
		/// Encodes the string as UTF-8 into a buffer one byte longer than the encoded length. The
		/// new array is zero-filled, so its last byte is the terminator. For "é" the count is 2 and
		/// the buffer is 3 bytes: C3 A9 00. A null string throws ArgumentNullException.
		/// </summary>
		private IntPtr StringToPtrUtf8(string managedStr)
		{
			byte[] managedStrBytes = new byte[Encoding.UTF8.GetByteCount(managedStr) + 1];
			Encoding.UTF8.GetBytes(managedStr, 0, managedStr.Length, managedStrBytes, 0);
			// The bytes are copied into unmanaged memory from AllocHGlobal, and that address is
			// returned.
			IntPtr unmanagedStrBytes = Marshal.AllocHGlobal(managedStrBytes.Length);
			Marshal.Copy(managedStrBytes, 0, unmanagedStrBytes, managedStrBytes.Length);
			return unmanagedStrBytes;
		}
				
		/// <summary>
		/// Reads a NUL-terminated UTF-8 string from native memory: it counts bytes up to the first
		/// zero, copies that many and decodes them. For bytes 48 69 00 the count is 2 and the
		/// result is "Hi". The pointer must be valid and terminated.
		/// </summary>
		public static string PtrToStringUtf8(IntPtr stringPtr)
		{
			int stringLength = 0;
			// The zero byte is not counted, so it is neither copied nor decoded.
			while (Marshal.ReadByte(stringPtr, stringLength) != 0)
			{
				stringLength++;
			}
			byte[] stringBytes = new byte[stringLength];
			Marshal.Copy(stringPtr, stringBytes, 0, stringBytes.Length);
			return Encoding.UTF8.GetString(stringBytes);
		}

		/// <summary>
		/// Sequential layout keeps the four pointers in declared order, so the struct matches the
		/// native record field for field.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct RUIExceptionEventPrivate
		{
			public IntPtr className;
			public IntPtr methodName;
			public IntPtr exceptionMessage;
			public IntPtr stackTrace;
		}

		/// <summary>
		/// Holds one name/value pair as two UTF-8 pointers, laid out sequentially for the array
		/// passed to the custom-event export.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RUINameValuePairPrivate
		{
			public IntPtr name;
			public IntPtr value;
		}

		/// <summary>
		/// Every export is declared Cdecl. On x86 a mismatch with the native convention would
		/// corrupt the stack, while x64 has a single convention.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiCheckForReachOutDelegate(IntPtr sdk, out IntPtr message, out int messageCount, out int messageType);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiCheckForReachOutOfTypeDelegate(IntPtr sdk, out IntPtr message, out int messageCount, int messageTypeExpected);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiCheckLicenseKeyDelegate(IntPtr sdk, IntPtr licenseKey, out IntPtr licenseArray);

		/// <summary>
		/// The two string parameters here use default ANSI marshaling for delegates, unlike the
		/// IntPtr parameters built by StringToPtrUtf8.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiCreateConfigDelegate(IntPtr sdk, IntPtr configFilePath, string productID, IntPtr appName, IntPtr serverURL, int protocol, string aesKeyHex, bool multiSessionEnabled, bool reachOutOnAutoSync);

		/// <summary>
		/// bool parameters in these delegates are marshaled as 4-byte Win32 BOOL values by default.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate IntPtr ruiCreateInstanceDelegate(uint shimTypeID, bool registerDefaultGraphicalReachOutHandler);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiDestroyInstanceDelegate(IntPtr sdk);

		/// <summary>
		/// Accepts any pointer the library handed out. Every caller ignores its int result.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiFreeDelegate(IntPtr arg);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiGetClientIDDelegate(IntPtr sdk, out IntPtr clientID);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiGetSDKVersionDelegate(IntPtr sdk, out IntPtr sdkVersion);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiGetStateDelegate(IntPtr sdk);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiOptOutDelegate(IntPtr sdk);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSetCustomPropertyDelegate(IntPtr sdk, uint customPropertyID, IntPtr customValue);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSetLicenseDataDelegate(IntPtr sdk, int keyType, int keyExpired, int keyActivated, int keyBlacklisted, int keyWhitelisted, IntPtr sessionID);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSetLicenseKeyDelegate(IntPtr sdk, IntPtr newKey, out IntPtr licenseArray, IntPtr sessionID);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSetProductBuildNumberDelegate(IntPtr sdk, IntPtr productBuildNum);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSetProductDataDelegate(IntPtr sdk, IntPtr productEdition, IntPtr productLanguage, IntPtr productVersion, IntPtr productBuildNum);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSetProductEditionDelegate(IntPtr sdk, IntPtr productEdition);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSetProductLanguageDelegate(IntPtr sdk, IntPtr productLanguage);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSetProductVersionDelegate(IntPtr sdk, IntPtr productVersion);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSetProxyDelegate(IntPtr sdk, IntPtr address, ushort port, IntPtr username, IntPtr password);

		/// <summary>
		/// The handler, closer and getReadyForNext pointers must stay callable for as long as the
		/// library may invoke them.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSetReachOutHandlerDelegate(IntPtr sdk, IntPtr handler, IntPtr closer, IntPtr getReadyForNext, IntPtr arg);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiStartSDKDelegate(IntPtr sdk);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiStartSessionDelegate(IntPtr sdk, IntPtr sessionID);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiStopSDKDelegate(IntPtr sdk, int doSync);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiStopSessionDelegate(IntPtr sdk, IntPtr sessionID);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiSyncDelegate(IntPtr sdk, bool getReachOut);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiTestConnectionDelegate(IntPtr sdk);

		/// <summary>
		/// customValues and numValues must agree, because the native side is given no other length.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiTrackEventCustomDelegate(IntPtr sdk, IntPtr eventCategory, IntPtr eventName, RUINameValuePairPrivate[] customValues, uint numValues, IntPtr sessionID);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiTrackEventDelegate(IntPtr sdk, IntPtr eventCategory, IntPtr eventName, IntPtr sessionID);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiTrackEventNumericDelegate(IntPtr sdk, IntPtr eventCategory, IntPtr eventName, double customValue, IntPtr sessionID);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiTrackEventTextDelegate(IntPtr sdk, IntPtr eventCategory, IntPtr eventName, IntPtr customValue, IntPtr sessionID);

		/// <summary>
		/// The exception struct is passed by value, so all four pointers are copied onto the call
		/// stack.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ruiTrackExceptionDelegate(IntPtr sdk, RUIExceptionEventPrivate exceptionData, IntPtr sessionID);

	}
}
