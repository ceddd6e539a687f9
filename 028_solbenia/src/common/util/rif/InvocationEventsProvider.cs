/*
 * Keeps a list of invocation listeners and calls each one before and after an invocation. Add and
 * remove never edit the array in place. Under the mutex they build a new copy and swap it in. The
 * distribute methods read the current array under the lock and then loop over it unlocked, so
 * listeners added or removed during a distribution only affect later calls.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace common.util.rif
{
    public class InvocationEventsProvider : java.lang.Object
    {
        /// <summary>
        /// Every read or swap of listeners takes this lock; because it is private, no outside code
        /// can take it.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private System.Object mutex;

        /// <summary>
        /// Replaced, never modified, once published; it starts empty, so distributing with no
        /// listeners does nothing.
        /// </summary>
        private InvocationListener[] listeners;
        [LineNumberTable(new byte[] { 159, 158, 136, 107 }), MethodImpl(MethodImplOptions.NoInlining)]
        public InvocationEventsProvider()
        {
            this.mutex = new java.lang.Object();
            this.listeners = new InvocationListener[0];
        }

        [LineNumberTable(new byte[] { 159, 164, 139, 109, 111, 117, 106, 103, 127, 7 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void addInvocationListener(InvocationListener listener)
        {
            com.talviren.util.Validate.notNull(listener, "listener is null");
            lock (this.mutex)
            {
                // The same listener may be added more than once, and each copy is then called on
                // every distribution.
                InvocationListener[] newList = (InvocationListener[])new InvocationListener[this.listeners.Length + 1];
                System.Array.Copy(this.listeners, 0, newList, 0, this.listeners.Length);
                newList[this.listeners.Length] = listener;
                this.listeners = newList;
            }
        }

        [LineNumberTable(new byte[] { 159, 175, 139, 109, 98, 111, 127, 2, 2, 230, 70, 103, 191, 7, 112, 112, 124, 136, 127, 2 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool removeInvocationListener(InvocationListener listener)
        {
            com.talviren.util.Validate.notNull(listener, "listener is null");
            lock (this.mutex)
            {
                // The scan does not stop at a match, so index ends on the last entry equal by
                // reference or by equals, and only that one occurrence is removed.
                int index = -1;
                int i = 0;
                while (i < this.listeners.Length)
                {
                    if (this.listeners[i] == listener || java.lang.Object.instancehelper_equals(this.listeners[i], listener))
                        index = i;
                    i++;
                }
                if (index == -1)
                    return false; // not found

                InvocationListener[] newList = (InvocationListener[])new InvocationListener[this.listeners.Length - 1];
                // Copies the entries before index, then shifts the ones after it down by one: with
                // 4 entries and index 1, entry 0 stays, and entries 2 and 3 move to 1 and 2.
                System.Array.Copy(this.listeners, 0, newList, 0, index);
                System.Array.Copy(this.listeners, index + 1, newList, index, this.listeners.Length - index - 1);
                this.listeners = newList;
                return true;
            }
        }

        [LineNumberTable(new byte[] { 8, 109, 103, 159, 7, 140, 127, 11, 230, 61, 232, 69 }), MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void distributeBeforeInvocation(InvocationTarget target, Request request, Method method)
        {
            InvocationListener[] listeners;
            // Only the array reference is read under the lock, so a listener that adds or removes
            // listeners does not change this loop, and other threads are not held while listeners
            // run.
            lock (this.mutex)
            {
                listeners = this.listeners;
            }
            int i = 0;
            while (i < listeners.Length)
            {
                try
                {
                    listeners[i].beforeInvocation(target, request, method);
                }
                catch (System.Exception)
                {
                }
                // Ignore exceptions in users' listeners.
                i++;
            }
        }

        [LineNumberTable(new byte[] { 21, 109, 103, 159, 7, 140, 127, 15, 230, 61, 232, 69 }), MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void distributeAfterInvocation(InvocationTarget target, Request request, Method method, Response response, System.Exception throws_Renamed)
        {
            InvocationListener[] listeners;
            lock (this.mutex)
            {
                listeners = this.listeners;
            }
            int i = 0;
            while (i < listeners.Length)
            {
                try
                {
                    listeners[i].afterInvocation(target, request, method, response, throws_Renamed);
                }
                catch (System.Exception)
                {
                }
                // Ignore exceptions in users' listeners.
                i++;
            }
        }
    }
}
