/*
 * Stand-in for the history COM server behind BelbeLia (MiroliaHistMgr; not the vendor's server):
 * day bars that you pass it, in memory. A request selects a symbol's bars in the time range and
 * answers through the notify interface: a data event, or an error for an unknown symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelbeLia;

namespace MiroliaControls
{
    public class MiroliaHistServer : MiroliaHistMgr
    {
        internal readonly Dictionary<string, List<HistBar>> Bars = new Dictionary<string, List<HistBar>>();

        public event _IMiroliaHistEvents_OnDataEventEventHandler OnDataEvent;
        public event _IMiroliaHistEvents_OnErrorEventHandler OnError;

        public void AddBar(string symbol, DateTime time, double open, double high, double low, double close, long volume)
        {
            if (!Bars.ContainsKey(symbol)) Bars[symbol] = new List<HistBar>();
            Bars[symbol].Add(new HistBar { Time = time, Open = open, High = high, Low = low, Close = close, Volume = volume });
        }

        public MiroliaHistDayBar CreateHistDayBar() { return new MiroliaHistBars(this); }
        public MiroliaHistTick CreateHistTick() { throw new NotSupportedException("The stand-in serves day bars."); }
        public MiroliaHistMinBar CreateHistMinBar() { throw new NotSupportedException("The stand-in serves day bars."); }
        public MiroliaHistPVBar CreateHistPVBar() { throw new NotSupportedException("The stand-in serves day bars."); }

        internal void Notify(int id, object hist, enumHistEventType evt) { OnDataEvent?.Invoke(id, hist, evt); }
        internal void Fail(int id, object hist, enumHistErrorType err) { OnError?.Invoke(id, hist, err); }
    }

    public class HistBar
    {
        public DateTime Time;
        public double Open, High, Low, Close;
        public long Volume;
    }

    /// <summary>A day bar object: the records of its last request, with a cursor.</summary>
    public class MiroliaHistBars : MiroliaHistDayBar
    {
        private readonly MiroliaHistServer server;
        private IMiroliaHistNotify notify;
        private List<HistBar> records = new List<HistBar>();
        private int index = -1, locks;

        internal MiroliaHistBars(MiroliaHistServer server) { this.server = server; }

        /// <summary>The record under the cursor; null off either end.</summary>
        public HistBar Current { get { return index >= 0 && index < records.Count ? records[index] : null; } }
        public int Count { get { return records.Count; } }

        public void SetNotifyInterface(IMiroliaHistNotify pVal) { notify = pVal; }

        public void SendRequest(string bstrSymbol, int lRequestId, int lPeriod, DateTime timeStart, DateTime timeStop, int lMaxRecs, bool bUpdate)
        {
            List<HistBar> bars;
            if (!server.Bars.TryGetValue(bstrSymbol, out bars))
            {
                notify?.OnError(lRequestId, this, enumHistErrorType.errServerSideInvalidSymbol);
                server.Fail(lRequestId, this, enumHistErrorType.errServerSideInvalidSymbol);
                return;
            }
            records = bars.Where(b => b.Time >= timeStart && b.Time <= timeStop).OrderBy(b => b.Time).ToList();
            if (lMaxRecs > 0 && records.Count > lMaxRecs) records = records.Skip(records.Count - lMaxRecs).ToList();
            index = records.Count > 0 ? 0 : -1;
            notify?.OnDataEvent(lRequestId, this, enumHistEventType.hetInitial);
            server.Notify(lRequestId, this, enumHistEventType.hetInitial);
        }

        public void Next() { if (index < records.Count) index++; }
        public void Previous() { if (index >= 0) index--; }
        public void First() { index = records.Count > 0 ? 0 : -1; }
        public void Last() { index = records.Count - 1; }
        public void StopUpdates() { }
        public void Clear() { records.Clear(); index = -1; }
        public void LockObject() { locks++; }
        public void UnlockObject() { if (locks > 0) locks--; }
    }
}
