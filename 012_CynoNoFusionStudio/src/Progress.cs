/*
 * Counts live Progress objects in one static counter shared by all instances; InProgress is true
 * while any instance has been neither disposed nor finalized.
 */
using System;
using System.Threading;

namespace CynoNo.Fusion.Studio
{
    public class Progress : IDisposable
    {
        static private int nProgress;
        private bool bDone;

        public Progress()
        {
            Interlocked.Increment(ref nProgress);
        }

        ~Progress()
        {
            Dispose();
        }

        public void Dispose()
        {
            // The flag keeps a repeated Dispose from decrementing the counter twice.
            if (!bDone)
                Interlocked.Decrement(ref nProgress);
            bDone = true;
            GC.SuppressFinalize(this);
        }

        static public bool InProgress()
        {
            return nProgress > 0;
        }
    }
}
