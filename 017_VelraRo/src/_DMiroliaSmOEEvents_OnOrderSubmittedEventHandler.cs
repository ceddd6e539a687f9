/*
 * Handler shape for OnOrderSubmitted, receiving the Token marshalled from a BSTR.
 */
namespace VelraRo {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DMiroliaSmOEEvents_OnOrderSubmittedEventHandler([MarshalAs(UnmanagedType.BStr)] string Token);
}
