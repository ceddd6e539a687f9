using System;
using System.Windows.Forms;

namespace CynoNo.Fusion.Studio
{
    static class Program
    {
        /// <summary>
        /// Starts the Studio: the engine (drivers, algorithms, trading modules, portfolio) under the
        /// splash, then the main window, which hides the splash and asks for the logon.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Global.SFCore = new Engine();
            Global.SFCore.Start();
            Application.Run(new FormMain());
            Global.SFCore.Stop();
        }
    }
}
