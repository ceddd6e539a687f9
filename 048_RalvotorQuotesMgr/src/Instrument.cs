/*
 * Holds a read-only snapshot of one instrument's properties, filled from a native instrument
 * handle in the internal constructor; every getter returns a stored field, so nothing reads native
 * memory after construction. The two text properties are copied as ANSI strings, and the two quote
 * dates arrive as doubles and are turned into DateTime values through
 * TimeConverter.doubleToDateTime. The constructor neither keeps nor releases the handle, so the
 * caller still owns it and may free it once construction returns.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvotor.QuotesMgr
{
    public class Instrument
    {
        /// <summary>
        /// Never null: an empty string stands in when the native getter returns a null pointer, and
        /// the same holds for mContractCurrency.
        /// </summary>
        private readonly string mName;
        private readonly string mContractCurrency;
        private readonly int mPrecision;
        private readonly double mPointSize;
        private readonly int mInstrumentType;
        private readonly int mBaseUnitSize;
        private readonly int mContractMultiplier;
        private readonly DateTime mOldestQuoteDate;
        private readonly DateTime mLatestQuoteDate;
        
        /// <summary>
        /// Each import reads one property from the native handle in the shim library with the cdecl
        /// convention; the two string getters return pointers to native text, which the constructor
        /// copies rather than keeps.
        /// </summary>
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        
        private static extern IntPtr QuotesManagerInstrument_getName(IntPtr nativeInstrument);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr QuotesManagerInstrument_getContractCurrency(IntPtr nativeInstrument);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern int QuotesManagerInstrument_getPrecision(IntPtr nativeInstrument);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern double QuotesManagerInstrument_getPointSize(IntPtr nativeInstrument);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern int QuotesManagerInstrument_getInstrumentType(IntPtr nativeInstrument);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern int QuotesManagerInstrument_getBaseUnitSize(IntPtr nativeInstrument);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern int QuotesManagerInstrument_getContractMultiplier(IntPtr nativeInstrument);
        
        /// <summary>
        /// Both date getters return doubles; they become DateTime values only through
        /// TimeConverter.doubleToDateTime in the constructor.
        /// </summary>
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern double QuotesManagerInstrument_getOldestQuoteDate(IntPtr nativeInstrument);
        
        [DllImport("quotesmgr2_shim", CallingConvention = CallingConvention.Cdecl)]
        private static extern double QuotesManagerInstrument_getLatestQuoteDate(IntPtr nativeInstrument);
        

        public string getName()
        {
            return this.mName;
        }

        public string getContractCurrency()
        {
            return this.mContractCurrency;
        }

        public int getPrecision()
        {
            return this.mPrecision;
        }

        public double getPointSize()
        {
            return this.mPointSize;
        }

        /// <summary>
        /// Returns the raw integer code received from the native library; no mapping to an enum or
        /// name is applied here.
        /// </summary>
        public int getInstrumentType()
        {
            return this.mInstrumentType;
        }

        public int getBaseUnitSize()
        {
            return this.mBaseUnitSize;
        }

        public int getContractMultiplier()
        {
            return this.mContractMultiplier;
        }

        public DateTime getOldestQuoteDate()
        {
            return this.mOldestQuoteDate;
        }

        public DateTime getLatestQuoteDate()
        {
            return this.mLatestQuoteDate;
        }


        /// <summary>
        /// Reads every property once, in a fixed sequence, reusing itemPtr for both strings;
        /// because PtrToStringAnsi copies the text into a managed string, the pointer can be
        /// overwritten right after each copy without affecting mName.
        /// </summary>
        internal Instrument(IntPtr nativeInstrument)
        {
            IntPtr itemPtr;
            itemPtr = QuotesManagerInstrument_getName(nativeInstrument);
            this.mName = Marshal.PtrToStringAnsi(itemPtr) ?? string.Empty;
            
            itemPtr = QuotesManagerInstrument_getContractCurrency(nativeInstrument);
            this.mContractCurrency = Marshal.PtrToStringAnsi(itemPtr) ?? string.Empty;

            this.mPrecision = QuotesManagerInstrument_getPrecision(nativeInstrument);
            this.mPointSize = QuotesManagerInstrument_getPointSize(nativeInstrument);
            this.mInstrumentType = QuotesManagerInstrument_getInstrumentType(nativeInstrument);
            this.mBaseUnitSize = QuotesManagerInstrument_getBaseUnitSize(nativeInstrument);
            this.mContractMultiplier = QuotesManagerInstrument_getContractMultiplier(nativeInstrument);
            this.mOldestQuoteDate = TimeConverter.doubleToDateTime(QuotesManagerInstrument_getOldestQuoteDate(nativeInstrument));
            this.mLatestQuoteDate = TimeConverter.doubleToDateTime(QuotesManagerInstrument_getLatestQuoteDate(nativeInstrument));
        }
        
    }
}
