using System;
using System.Collections.Generic;

namespace JalvaDor.OMS.TT.DS
{
    using JalvaDor.OMS.Interface;

    // The missing part of DsTT: the feed members its base requires. TT history and quotes were never written
    // (nothing creates a DsTT), so the feed says so.
    public partial class DsTT
    {
        public override void Start(string username, string password, params object[] args)
        {
            throw new NotSupportedException(Name + ": no history or quotes");
        }

        public override void Stop() { }

        public override void GetHistory(HistoryRequest historyRequest, Action<List<BarData>> onHistoryDataReady)
        {
            throw new NotSupportedException(Name + ": no history");
        }

        protected override void SubscribeToSymbol(string symbol)
        {
            throw new NotSupportedException(Name + ": no quotes");
        }

        protected override void UnSubscribeFromSymbol(string symbol) { }
    }
}
