/*
 * Copies a native list of timeframe names into a managed list once, at construction, so size and
 * get afterwards read only managed data and never touch the native object. Out-of-range indices
 * yield null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Ralvotor.QuotesMgr
{
    public class BaseTimeframes
    {
        private readonly List<string> mItems;

        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        
        private static extern int QuotesManagerBaseTimeframes_size(IntPtr nativeBaseTimeframes);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr QuotesManagerBaseTimeframes_get(IntPtr nativeBaseTimeframes, int index);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern void QuotesManagerBaseTimeframes_release(IntPtr nativeBaseTimeframes);


        /// <summary>
        /// Reads the count first to presize the list, then copies each entry with PtrToStringAnsi;
        /// a null native pointer is stored as an empty string, so the list holds no nulls.
        /// </summary>
        internal BaseTimeframes(IntPtr nativeBaseTimeframes)
        {
            int count = QuotesManagerBaseTimeframes_size(nativeBaseTimeframes);
            this.mItems = new List<string>(count);
            for (int i = 0; i < count; i++)
            {
                IntPtr itemPtr = QuotesManagerBaseTimeframes_get(nativeBaseTimeframes, i);
                string item = Marshal.PtrToStringAnsi(itemPtr) ?? string.Empty;
                this.mItems.Add(item);
            }
        }

        public virtual int size()
        {
            return this.mItems.Count;
        }

        /// <summary>
        /// Returns null for a negative index or one at or past the count; with three items, get(3)
        /// and get(-1) are both null.
        /// </summary>
        public virtual string get(int index)
        {
            if (index < 0 || index >= this.mItems.Count)
            {
                return null;
            }
            
            return this.mItems[index];
        }
    }
}
