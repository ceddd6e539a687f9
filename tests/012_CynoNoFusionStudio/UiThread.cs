using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests.Studio
{
    // The Studio's one UI thread in the test run. Mono posts every WinForms completion (WebClient, BackgroundWorker)
    // to the first thread that made a control, so this thread makes one first, as the test assembly loads, and
    // lives as long as the run. It closes the message boxes a test opens (or gives them the Answer set) and keeps their captions.
    public static class UiThread
    {
        static Control marshal;
        static readonly ManualResetEvent ready = new ManualResetEvent(false);
        static readonly List<string> boxes = new List<string>();
        public static DialogResult Answer;      // the answer given to a box; None closes it
        public static List<string> Shown { get { return boxes; } }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            Thread ui = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
                closer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        boxes.Add(box.Text);
                        if (Answer != DialogResult.None) box.DialogResult = Answer; else box.Close();
                    }
                };
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
        }

        public static List<string> Run(Action test)
        {
            ready.WaitOne();    // Mono may run a test of another class while the thread is still starting
            Exception error = null;
            List<string> shown = null;
            marshal.Invoke((MethodInvoker)delegate
            {
                boxes.Clear();
                try { test(); }
                catch (Exception e) { error = e; }
                shown = boxes.ToList();
            });
            if (error != null) throw new Exception("On the UI thread", error);
            return shown;
        }

        // Lets the thread's messages run until done, for at most a minute (a loaded machine runs the solvers slowly).
        // Off the UI thread it only waits: the UI thread runs its messages, and Mono's X11 driver is not made for two pumps.
        public static void WaitFor(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(60); !done() && DateTime.Now < end; Thread.Sleep(20))
                if (!marshal.InvokeRequired) Application.DoEvents();
        }
    }
}
