/*
 * Enumerates trade signals; each exit value is the negative of its matching entry, and zero means
 * no trade.
 */
using System.Windows.Forms;
using DevExpress.XtraCharts;
using CynoNo.Fusion.Studio.Storage;

using CynoNo.Fusion.Data;

using CynoNo.Forecast.Engine;
using DevExpress.XtraCharts.Native;
using DevExpress.Utils;

namespace CynoNo.Fusion.Studio
{
    enum TradeSignal
    {
        NoTrade = 0,
        LongEntry = 1,
        LongExit = -1,
        ShortEntry = 2,
        ShortExit = -2
    }
}
