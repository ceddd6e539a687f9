/* Stand-in for fxcore2's session, its timeframes and their native objects, as the price history manager (047) reads them. */
using System;
using System.Runtime.InteropServices;

namespace fxcore2
{
    /// <summary>An object with a native side, which the native shims are given.</summary>
    public interface INativeObject
    {
        IntPtr getNativePointer();
    }

    /// <summary>
    /// A trading session. Its native object, read by the price history shim stand-in, is { char *url; intptr_t
    /// connected; }: the price server's address (a quotes server folder) and whether the session is logged in.
    /// It lives as long as the process, as native communicators may hold it.
    /// </summary>
    public class O2GSession : INativeObject
    {
        private readonly IntPtr mNative = Marshal.AllocHGlobal(2 * IntPtr.Size);

        public O2GSession()
        {
            Marshal.WriteIntPtr(mNative, IntPtr.Zero);
            Marshal.WriteIntPtr(mNative, IntPtr.Size, IntPtr.Zero);
        }

        /// <summary>Logs in on the price server at url; a session is logged in as one user at a time.</summary>
        public void login(string user, string password, string url, string connection)
        {
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(url))
                throw new ArgumentException("user, password and url are required");
            logout();
            Marshal.FreeHGlobal(Marshal.ReadIntPtr(mNative));
            Marshal.WriteIntPtr(mNative, Marshal.StringToHGlobalAnsi(url));
            Marshal.WriteIntPtr(mNative, IntPtr.Size, new IntPtr(1));
        }

        public void logout()
        {
            Marshal.WriteIntPtr(mNative, IntPtr.Size, IntPtr.Zero);
        }

        IntPtr INativeObject.getNativePointer() { return mNative; }
    }

    /// <summary>A timeframe over its native object, made by a native timeframe factory.</summary>
    public class O2GTimeframe : INativeObject
    {
        private readonly IntPtr mNative;

        public O2GTimeframe(IntPtr nativeTimeframe) { mNative = nativeTimeframe; }

        IntPtr INativeObject.getNativePointer() { return mNative; }
    }
}
