/*
 * Builds a managed list of Instrument snapshots from a native instruments collection, releasing
 * each native item right after it has been copied. Lookup is by position, returning null when out
 * of range, or by exact name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Ralvotor.QuotesMgr
{
    public class Instruments
    {
        private readonly List<Instrument> mItems;

        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        
        private static extern int QuotesManagerInstruments_size(IntPtr nativeInstruments);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr QuotesManagerInstruments_get(IntPtr nativeInstruments, int index);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern void QuotesManagerInstrument_release(IntPtr nativeInstrument);
        

        public virtual int size()
        {
            return this.mItems.Count;
        }

        public virtual Instrument get(int index)
        {
            if (index < 0 || index >= this.mItems.Count)
            {
                return null;
            }
            
            return this.mItems[index];
        }

        /// <summary>
        /// List.Find returns the first instrument whose name equals name under ordinal,
        /// case-sensitive comparison, or null when none matches.
        /// </summary>
        public virtual Instrument find(string name)
        {
            return this.mItems.Find(item => item.getName() == name);
        }

        internal Instruments(IntPtr nativeInstruments)
        {
            int count = QuotesManagerInstruments_size(nativeInstruments);
            this.mItems = new List<Instrument>(count);
            for (int i = 0; i < count; i++)
            {
                IntPtr itemPtr = QuotesManagerInstruments_get(nativeInstruments, i);
                this.mItems.Add(new Instrument(itemPtr));
                // The item can be released at once because the Instrument constructor has already
                // copied every value out of it.
                QuotesManagerInstrument_release(itemPtr);
            }
        }
        
    }
}
