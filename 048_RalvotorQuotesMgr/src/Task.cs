/*
 * Abstract base for task objects: each reports its kind through Type and exposes its native handle
 * internally.
 */
using System;

namespace Ralvotor.QuotesMgr
{
    public abstract class Task
    {
        abstract public TaskType Type { get; }

        abstract internal IntPtr getNative();

        public enum TaskType
        {
            UpdateInstrumentsTask, UpdateQuotesCatalogTask, PrepareQuotesTask, ReceiveBarQuotesTask,
            RemoveQuotesTask
        }
    }
}
