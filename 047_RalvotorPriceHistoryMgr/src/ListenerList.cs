/*
 * A lock-guarded listener set. add skips null and any listener already present (by Equals), and
 * listeners() returns a copy, so callers notify outside the lock.
 */
using System.Collections.Generic;

namespace Ralvotor.PriceHistoryMgr
{
    /// <summary>
    /// The managed listeners a notifier tells, each once
    /// </summary>
    internal class ListenerList<T> where T : class
    {
        private readonly List<T> mListeners = new List<T>();

        protected void add(T listener)
        {
            lock (mListeners) if (null != listener && !mListeners.Contains(listener)) mListeners.Add(listener);
        }

        protected void remove(T listener)
        {
            lock (mListeners) mListeners.Remove(listener);
        }

        protected T[] listeners()
        {
            lock (mListeners) return mListeners.ToArray();
        }
    }
}
