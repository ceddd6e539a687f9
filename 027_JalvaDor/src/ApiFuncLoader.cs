/*
 * Finds a native library by searching a list of candidate paths. It loads the library lazily, on
 * the first call to GetFunc or IsOk, and wraps its exported functions as managed delegates.
 * LoadLibrary stores the module handle in _dllPtr and sets _loadLibraryCalled only once a
 * candidate file is found. Dispose or the finalizer releases the handle once. After that, lookups
 * return null because the load is not repeated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace JalvaDor
{
    /// <summary>
    /// Loads dll, checks is presence of needed function with needed signatures
    /// </summary>
    public class ApiFuncLoader : IDisposable
    {
        #region Private Fields
        /// <summary>
        /// Load dll flags
        /// </summary>
        private const uint LOAD_LIBRARY_AS_DATAFILE = 0x00000002;
        private const uint DONT_RESOLVE_DLL_REFERENCES = 0x00000001;
        /// <summary>
        /// This is the only flag passed to LoadLibraryEx. With a full path, it makes Windows
        /// resolve the library's own dependencies from that library's directory.
        /// </summary>
        private const uint LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008;
        private const uint LOAD_IGNORE_CODE_AUTHZ_LEVEL = 0x00000010;
        private const uint LOAD_LIBRARY_AS_DATAFILE_EXCLUSIVE = 0x00000040;

        private readonly string _dllPath;
        /// <summary>
        /// Module handle returned by LoadLibraryEx. IntPtr.Zero means not yet loaded, failed to
        /// load, or already disposed.
        /// </summary>
        private IntPtr _dllPtr;
        private bool _disposed;
        /// <summary>
        /// Set only when a candidate file existed, so a search that finds no file runs again on the
        /// next GetFunc or IsOk call.
        /// </summary>
        private bool _loadLibraryCalled;
        #endregion

        #region Constructor

        public ApiFuncLoader(string dllPath)
        {
            _dllPath = dllPath;
            _dllPtr = IntPtr.Zero;
        }
        #endregion

        #region Dll Imports

        [DllImport("kernel32.dll", SetLastError = false)]
        private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        #endregion

        #region Destructor
        ~ApiFuncLoader()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns null when the library cannot be loaded or has no export named funcName. The
        /// pointer is wrapped as given, so delegateType must describe the export's native
        /// signature.
        /// </summary>
        public Delegate GetFunc(string funcName, Type delegateType)
        {
            if (!_loadLibraryCalled) LoadLibrary();

            if (_dllPtr == IntPtr.Zero)
            {
                return null;
            }

            var ptr = GetProcAddress(_dllPtr, funcName);
            return ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer(ptr, delegateType);
        }


        public bool IsOk
        {
            get
            {
                if (!_loadLibraryCalled) LoadLibrary();
                return _dllPtr != IntPtr.Zero;
            }
        }

        private void LoadLibrary()
        {
            // Candidates are tried in order and the first existing file wins: the path as given,
            // its bare file name in the current directory, the system directory, then each PATH
            // entry. For x\a.dll that is x\a.dll, a.dll, SystemDirectory\a.dll, then each PATH
            // entry plus \a.dll.
            var candidates = new List<string> { _dllPath };
            var fileInfo = new FileInfo(_dllPath);
            candidates.Add(fileInfo.Name);//Current dir
            candidates.Add(Environment.SystemDirectory + "\\" + fileInfo.Name);

            var pathVar = Environment.GetEnvironmentVariable("path");
            if (!string.IsNullOrEmpty(pathVar))
            {
                foreach (var path in pathVar.Split(';'))
                {
                    candidates.Add(path + "\\" + fileInfo.Name);
                }
            }

            foreach (var candidate in candidates)
            {
                if (File.Exists(candidate))
                {
                    // If the file exists but LoadLibraryEx fails, _dllPtr stays zero while the
                    // flag is set. IsOk then stays false and no other candidate is tried.
                    _dllPtr = LoadLibraryEx(candidate, IntPtr.Zero, LOAD_WITH_ALTERED_SEARCH_PATH);
                    _loadLibraryCalled = true;
                    break;
                }
            }

        }
        #endregion

        #region Disposing

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            // Set before freeing, so a second Dispose or the finalizer cannot free the handle
            // twice.
            _disposed = true;

            if (_dllPtr != IntPtr.Zero)
            {
                FreeLibrary(_dllPtr);
            }
            _dllPtr = IntPtr.Zero;
        }
        #endregion 
    }
}
