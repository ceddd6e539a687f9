/*
 * Stand-in for the real-time data stream of the TaiPan server behind 019 (DataStream; not the
 * vendor's server): the prices you publish to it go, as its events, to the symbols added to the
 * stream; bid and ask (Geld and Brief) only where the symbol was added with BidAsk.
 */
using System;
using System.Collections.Generic;
using TaiPanRTLib;

namespace MiroliaControls
{
    public class TaiPanDataStream : DataStream
    {
        private readonly Dictionary<int, int> symbols = new Dictionary<int, int>();

        public event _IDataStreamEvents_BezahltEventHandler Bezahlt;
        public event _IDataStreamEvents_BriefEventHandler Brief;
        public event _IDataStreamEvents_GeldEventHandler Geld;
        public event _IDataStreamEvents_BriefMTEventHandler BriefMT;
        public event _IDataStreamEvents_GeldMTEventHandler GeldMT;
        public event _IDataStreamEvents_StatusEventHandler Status;
        public event _IDataStreamEvents_AktuellMeldungEventHandler AktuellMeldung;
        public event _IDataStreamEvents_OpenInterestEventHandler OpenInterest;
        public event _IDataStreamEvents_KorrekturOpenEventHandler KorrekturOpen;
        public event _IDataStreamEvents_KorrekturHighEventHandler KorrekturHigh;
        public event _IDataStreamEvents_KorrekturLowEventHandler KorrekturLow;
        public event _IDataStreamEvents_KorrekturVolumeEventHandler KorrekturVolume;
        public event _IDataStreamEvents_IndiKursEventHandler IndiKurs;
        public event _IDataStreamEvents_NewsEventHandler News;
        public event _IDataStreamEvents_ReloadEventHandler Reload;

        public void Add(int SymbolNr, int BidAsk) { symbols[SymbolNr] = BidAsk; }

        public void Remove(int SymbolNr) { symbols.Remove(SymbolNr); }

        public void RemoveAll() { symbols.Clear(); }

        /// <summary>The feed sends a trade (Bezahlt) of the symbol.</summary>
        public void PublishTrade(int symbolNr, float price, float volume, DateTime time)
        {
            if (symbols.ContainsKey(symbolNr)) Bezahlt?.Invoke(symbolNr, price, volume, time);
        }

        /// <summary>The feed sends the symbol's bid (Geld) and ask (Brief).</summary>
        public void PublishBidAsk(int symbolNr, float bid, float bidSize, float ask, float askSize, DateTime time)
        {
            int bidAsk;
            if (!symbols.TryGetValue(symbolNr, out bidAsk) || bidAsk == 0) return;
            Geld?.Invoke(symbolNr, bid, bidSize, time);
            Brief?.Invoke(symbolNr, ask, askSize, time);
        }
    }
}
