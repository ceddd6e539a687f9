/*
 * Stand-in for the quotes COM server behind BelleRia (MiroliaQuotes; not the vendor's server): the
 * quotes and level 2 rows you publish to it, in memory. Advised notify interfaces receive the
 * records of their symbols and services while connected; the cache keeps each symbol's last quote.
 */
using System.Collections.Generic;
using System.Linq;
using BelleRia;

namespace MiroliaControls
{
    public class MiroliaQuotesServer : MiroliaQuotes
    {
        private readonly Dictionary<string, QUOTERECORD> quotes = new Dictionary<string, QUOTERECORD>();
        private readonly List<LEVEL2RECORD> level2 = new List<LEVEL2RECORD>();
        private readonly List<Advice> advices = new List<Advice>();
        private bool connected;

        /// <summary>Connects: the state reached (enumConnectionState).</summary>
        public int Connect()
        {
            connected = true;
            return (int)enumConnectionState.csLoggedIn;
        }

        public void Disconnect() { connected = false; }

        public void AdviseSymbol(IMiroliaQuotesNotify pNotify, string bstrSymbol, int lServiceFlags)
        {
            advices.Add(new Advice { Notify = pNotify, Symbol = bstrSymbol, Flags = lServiceFlags });
            QUOTERECORD rec;
            if (connected && (lServiceFlags & (int)enumQuoteServiceFlags.qsfLevelOne) != 0 && quotes.TryGetValue(bstrSymbol, out rec))
                pNotify.OnQuoteData(ref rec);
        }

        public void UnadviseSymbol(IMiroliaQuotesNotify pNotify, string bstrSymbol, int lServiceFlags)
        {
            foreach (var a in advices.Where(a => a.Notify == pNotify && a.Symbol == bstrSymbol)) a.Flags &= ~lServiceFlags;
            advices.RemoveAll(a => a.Flags == 0);
        }

        public void UnadviseAll(IMiroliaQuotesNotify pNotify) { advices.RemoveAll(a => a.Notify == pNotify); }

        public QUOTERECORD GetCachedQuote(string bstrSymbol)
        {
            QUOTERECORD rec;
            return quotes.TryGetValue(bstrSymbol, out rec) ? rec : new QUOTERECORD { bstrSymbol = bstrSymbol };
        }

        public QUOTERECORD GetSingleQuote(string bstrSymbol, int lTimeout) { return GetCachedQuote(bstrSymbol); }

        /// <summary>The stand-in carries no options: an empty record.</summary>
        public OPTIONSRECORD GetCachedOptionsRecord(string bstrSymbol) { return new OPTIONSRECORD(); }

        /// <summary>The shares shown at the price on the side, over all open level 2 rows.</summary>
        public int GetCachedAggregateLevel2Size(string bstrSymbol, double dPrice, enumMarketSide side)
        {
            return level2.Where(r => r.bstrSymbol == bstrSymbol && r.dPrice == dPrice && r.side == side && r.bClosed == 0).Sum(r => r.lSize);
        }

        /// <summary>The feed sends a quote: cached, and passed to the symbol's level one notifies.</summary>
        public void PublishQuote(QUOTERECORD rec)
        {
            quotes[rec.bstrSymbol] = rec;
            foreach (var a in Advised(rec.bstrSymbol, enumQuoteServiceFlags.qsfLevelOne)) a.Notify.OnQuoteData(ref rec);
        }

        /// <summary>The feed sends a level 2 row: a closed row leaves the book.</summary>
        public void PublishLevel2(LEVEL2RECORD rec)
        {
            level2.RemoveAll(r => r.bstrSymbol == rec.bstrSymbol && r.bstrMMID == rec.bstrMMID && r.side == rec.side);
            if (rec.bClosed == 0) level2.Add(rec);
            foreach (var a in Advised(rec.bstrSymbol, enumQuoteServiceFlags.qsfLevelTwo)) a.Notify.OnLevel2Data(ref rec);
        }

        private List<Advice> Advised(string symbol, enumQuoteServiceFlags flag)
        {
            return connected ? advices.Where(a => a.Symbol == symbol && (a.Flags & (int)flag) != 0).ToList() : new List<Advice>();
        }

        private class Advice
        {
            public IMiroliaQuotesNotify Notify;
            public string Symbol;
            public int Flags;
        }
    }
}
