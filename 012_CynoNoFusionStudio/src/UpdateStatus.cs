/*
 * Tracks outstanding UpdateStatus objects in a static counter: construction adds one, and Dispose
 * or the finalizer removes it once, so IsUpdating is true while any remain.
 */
using System;
using System.Threading;
using Microsoft.Win32;
using System.Web.Services;

namespace CynoNo.Fusion.Studio
{
    public class UpdateStatus : IDisposable
    {
        static private bool bUpdating;
        static private int nUpdates;
        private int released;

        public UpdateStatus()
        {
            Interlocked.Increment(ref nUpdates);
        }

        ~UpdateStatus()
        {
            Release();
        }

        public void Dispose()
        {
            Release();
            GC.SuppressFinalize(this);
        }

        private void Release()
        {
            // Only the first caller gets 0 back from Exchange, so the count drops once even if
            // Dispose and the finalizer both run.
            if (Interlocked.Exchange(ref released, 1) == 0)
                Interlocked.Decrement(ref nUpdates);
        }

        static public bool IsUpdating()
        {
            return Thread.VolatileRead(ref nUpdates) > 0;
        }
    }
}
