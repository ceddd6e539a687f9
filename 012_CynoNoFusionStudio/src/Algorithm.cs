/*
 * Exposes the native FFT entry point of EEAlgorithm.dll; the data array is marshalled in and back
 * out.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

using CynoNo.Fusion.Data;

namespace CynoNo.Fusion.Studio
{
    public class Algorithm
    {
        [DllImport("EEAlgorithm.dll", EntryPoint = "FFT")]
        public static extern int FFT(int n, [In][Out] double[] data);
    }
}
