/*
 * Keeps the latest quote for each instrument id in one table and derives exchange rates between
 * currencies from the quotes' midpoints. Both update methods insert or replace quotes keyed by
 * instrument id and then wake every thread waiting on the table. getQuote reads under the same
 * lock and throws when the id is absent, and waitForQuote keeps retrying it with timed waits.
 * makeSnapshot copies the table into a separate instance. getRateFromQuotes uses a direct currency
 * pair in either direction, or else combines two quotes that each pair a currency with
 * Currency.MAJOR_CURRENCY.
 */
using com.velvator.enum11;
using com.talviren.util;
using solbenia.api.impl;
using IKVM.Attributes;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using System.Threading;

namespace solbenia.api {
    public class MarketState : Object {
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private Hashtable quotesTable;

        public const string CLSID = "$Id: MarketState.java 138 2006-10-04 09:53:01Z jdoe $";
        
        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 
            159, 170, 232, 59, 235, 70 })]
        public MarketState() {
            
            this.quotesTable = new Hashtable();
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 
            159, 178, 232, 51, 235, 78, 103 })]
        public MarketState(Quote[] quotes) {
            // The table must exist before updateMarketState runs, because that method locks on it.
            this.quotesTable = new Hashtable();
            this.updateMarketState(quotes);
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 
            159, 187, 232, 42, 235, 87, 103 })]
        public MarketState(Hashtable quotes) {

            this.quotesTable = new Hashtable();
            this.updateMarketState(quotes);
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 5, 109, 106, 63, 2, 166, 107, 127, 7 })]
        public virtual void updateMarketState(Quote[] quotes) {
            Hashtable hashtable;
            // If anything in the try block throws, the finally block releases the monitor; on the
            // normal path it is released first and the flag stops a second release.
            Monitor.Enter((object)(hashtable = this.quotesTable));
            bool flag = false;
            try {
                for (int i = 0; i < quotes.Length; i++) {
                    this.quotesTable.put((object)new Integer(quotes[i].getInstrumentId()), (object)quotes[i]);
                }
                // This runs while the monitor is still held, which wait and notify require; it
                // wakes callers blocked in waitForQuote so they can look again.
                Object.instancehelper_notifyAll((object)this.quotesTable);
                Monitor.Exit((object)hashtable);
                flag = true;
            }
            finally {
                if (!flag) {
                    Monitor.Exit((object)hashtable);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 19, 109, 114, 108, 125, 98, 107, 127, 9 })]
        public virtual void updateMarketState(Hashtable quotes) {
            Hashtable hashtable;
            Monitor.Enter((object)(hashtable = this.quotesTable));
            bool flag = false;
            try {
                // Only the values of the given table are read; its keys are ignored, and each
                // quote is re-keyed by its own instrument id.
                Enumeration enumeration = quotes.elements();
                while (enumeration.hasMoreElements()) {
                    Quote quote = (Quote)enumeration.nextElement();
                    this.quotesTable.put((object)new Integer(quote.getInstrumentId()), (object)quote);
                }
                Object.instancehelper_notifyAll((object)this.quotesTable);
                Monitor.Exit((object)hashtable);
                flag = true;
            }
            finally {
                if (!flag) {
                    Monitor.Exit((object)hashtable);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 
            74, 109, 102, 109, 102, 114 })]
        private Instrument2 getAnyDirectionCurrencyCross(Currency a, Currency b) {
            Instrument2 instrument2;
            // The pair is looked up as (a, b) first and then as (b, a), so callers get the
            // instrument whichever currency comes first in it.
            if ((instrument2 = InstrumentCache.getInstance().getFXInstrumentByCurrencyPair(a, b)) == null) {
                instrument2 = InstrumentCache.getInstance().getFXInstrumentByCurrencyPair(b, a);
            }
            if (instrument2 == null) {
                string symbol = Instrument.composeSymbol(a, b);
                throw new NoSuchInstrumentException(symbol);
            }
            return instrument2;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] {
            35, 109, 124, 102, 140, 125 })]
        public virtual Quote getQuote(int instrumentId) {
            Hashtable hashtable;
            Monitor.Enter((object)(hashtable = this.quotesTable));
            bool flag = false;
            Quote result;
            try {
                Quote quote;
                // An id with no stored quote throws NoSuchQuoteException rather than returning
                // null.
                if ((quote = (Quote)this.quotesTable.@get((object)new Integer(instrumentId))) == null) {
                    throw new NoSuchQuoteException(instrumentId);
                }
                Monitor.Exit((object)hashtable);
                result = quote;
                flag = true;
            }
            finally {
                if (!flag) {
                    Monitor.Exit((object)hashtable);
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] {
            52, 127, 6, 129, 109, 113, 191, 70, 5, 98 })]
        public virtual Quote waitForQuote(int instrumentId) {
            // Each pass tries getQuote, and if the quote is missing it waits up to 3000 ms on the
            // table. An update wakes it early, and the timeout makes it check again even without a
            // notify. The method never returns null and blocks for as long as the quote is absent.
            while (true) {
                try {
                    return this.getQuote(instrumentId);
                }
                catch (NoSuchQuoteException) {
                }
                try {
                    lock (this.quotesTable) {
                        Object.instancehelper_wait((object)this.quotesTable, 3000L);
                    }
                }
                catch (InterruptedException x) {
                    // An interrupted wait is rethrown wrapped in NestingRuntimeException, so the
                    // caller does not have to handle the checked exception.
                    throw new NestingRuntimeException(x);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] {
            68, 109, 127, 8 })]
        public virtual MarketState makeSnapshot() {
            Hashtable hashtable;
            Monitor.Enter((object)(hashtable = this.quotesTable));
            bool flag = false;
            MarketState result;
            try {
                // The copy is built while this table is locked, so it reflects one consistent
                // state. The new instance locks its own table, so no second lock is taken on this
                // one. The copy shares the same Quote objects but not the table, so later updates
                // here do not reach it.
                MarketState marketState = new MarketState(this.quotesTable);
                Monitor.Exit((object)hashtable);
                result = marketState;
                flag = true;
            }
            finally {
                if (!flag) {
                    Monitor.Exit((object)hashtable);
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] {
            91, 210, 190, 5, 97, 162, 102, 109, 113, 135, 237, 69, 191, 3, 5, 97,
            255, 73, 69, 191, 3, 5, 97, 177, 110, 142, 191, 11, 144, 191, 11,
            150, 191, 11, 144, 191, 11, 144 })]
        public virtual double getRateFromQuotes(Currency srcCurrency, Currency dstCurrency) {
            // When both currencies are the same, the rate is 1.0 and no instrument or quote is
            // needed.
            if (srcCurrency.equals((object)dstCurrency)) {
                return 1.0;
            }
            Instrument2 anyDirectionCurrencyCross;
            try {
                anyDirectionCurrencyCross = this.getAnyDirectionCurrencyCross(srcCurrency, dstCurrency);
            }
            catch (NoSuchInstrumentException) {
                anyDirectionCurrencyCross = null;
            }
            if (anyDirectionCurrencyCross != null) {
                // getQuote can throw NoSuchQuoteException here when the pair exists but has no
                // quote yet; it is not caught.
                Quote quote = this.getQuote(anyDirectionCurrencyCross.getInstrumentId());
                // Example: for a pair whose first currency is A, whose second is B and whose
                // midpoint is 1.25, A to B gives 1.25 and B to A gives 1 / 1.25 = 0.8.
                if (srcCurrency.equals((object)anyDirectionCurrencyCross.getFirstCurrency())) {
                    return quote.getMidpoint();
                }
                return 1.0 / quote.getMidpoint();
            }
            else {
                Instrument2 anyDirectionCurrencyCross2;
                try {
                    // With no direct pair, the rate goes through Currency.MAJOR_CURRENCY: one leg
                    // pairs the source currency with it, the other leg pairs the destination
                    // currency with it.
                    anyDirectionCurrencyCross2 = this.getAnyDirectionCurrencyCross(srcCurrency, Currency.MAJOR_CURRENCY);
                }
                catch (NoSuchInstrumentException) {
                    anyDirectionCurrencyCross2 = null;
                }
                Instrument2 anyDirectionCurrencyCross3;
                if (anyDirectionCurrencyCross2 == null) {
                    string text = new StringBuffer().append("Can not get instrument by two currencies: ").append((object)srcCurrency).append(", ").append((object)Currency.MAJOR_CURRENCY).append("[ ").append((object)srcCurrency).append("/").append((object)dstCurrency).append("]").toString();
                    throw new IllegalArgumentException(text);
                }
                try {
                    anyDirectionCurrencyCross3 = this.getAnyDirectionCurrencyCross(dstCurrency, Currency.MAJOR_CURRENCY);
                }
                catch (NoSuchInstrumentException) {
                    // When the destination leg is not found, the fallback uses the cache directly,
                    // which yields null instead of throwing, so the null check below reports the
                    // failure.
                    anyDirectionCurrencyCross3 = InstrumentCache.getInstance().getFXInstrumentByCurrencyPair(Currency.MAJOR_CURRENCY, dstCurrency);
                }
                if (anyDirectionCurrencyCross3 == null) {
                    string text2 = new StringBuffer().append("Can not get instrument by two currencies: ").append((object)dstCurrency).append(", ").append((object)Currency.MAJOR_CURRENCY).append("[ ").append((object)srcCurrency).append("/").append((object)dstCurrency).append("]").toString();
                    throw new IllegalArgumentException(text2);
                }
                Quote quote2 = this.getQuote(anyDirectionCurrencyCross2.getInstrumentId());
                Quote quote3 = this.getQuote(anyDirectionCurrencyCross3.getInstrumentId());
                // The four branches cover each orientation of the two legs. q2 is the source leg's
                // midpoint and q3 the destination leg's. Example: with the major currency first in
                // both legs, q2 = 2 and q3 = 3 give 3 / 2 = 1.5.
                if (Currency.MAJOR_CURRENCY.equals((object)anyDirectionCurrencyCross2.getFirstCurrency()) && Currency.MAJOR_CURRENCY.equals((object)anyDirectionCurrencyCross3.getFirstCurrency())) {
                    return quote3.getMidpoint() / quote2.getMidpoint();
                }
                if (Currency.MAJOR_CURRENCY.equals((object)anyDirectionCurrencyCross2.getFirstCurrency()) && Currency.MAJOR_CURRENCY.equals((object)anyDirectionCurrencyCross3.getSecondCurrency())) {
                    return 1.0 / (quote2.getMidpoint() * quote3.getMidpoint());
                }
                if (Currency.MAJOR_CURRENCY.equals((object)anyDirectionCurrencyCross2.getSecondCurrency()) && Currency.MAJOR_CURRENCY.equals((object)anyDirectionCurrencyCross3.getFirstCurrency())) {
                    // Example: with the source first in its leg and the major currency first in
                    // the destination leg, q2 = 0.5 and q3 = 4 give 0.5 * 4 = 2.
                    return quote2.getMidpoint() * quote3.getMidpoint();
                }
                if (Currency.MAJOR_CURRENCY.equals((object)anyDirectionCurrencyCross2.getSecondCurrency()) && Currency.MAJOR_CURRENCY.equals((object)anyDirectionCurrencyCross3.getSecondCurrency())) {
                    return quote2.getMidpoint() / quote3.getMidpoint();
                }
                // 0.0 is returned when none of the four orientation checks matches.
                return 0.0;
            }
        }
    }
}
