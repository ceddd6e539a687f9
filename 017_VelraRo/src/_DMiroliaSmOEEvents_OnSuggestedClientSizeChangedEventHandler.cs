/*
 * Handler shape for OnSuggestedClientSizeChanged, receiving the suggested width, then the height.
 */
namespace VelraRo {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DMiroliaSmOEEvents_OnSuggestedClientSizeChangedEventHandler(int lNewWidth, int lNewHeight);
}
