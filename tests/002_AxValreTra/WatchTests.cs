/*
 * Drives a watch list wrapper linked to its control through AttachControl and Advise: it renames
 * the list, adds and removes symbols, and checks the events and the export data that result.
 */
using AxValreTra;
using MiroliaControls;
using Xunit;

namespace Tests.AxValreTra
{
    public class WatchTests
    {
        [Fact]
        public void WatchListKeepsItsSymbolsAndReportsThroughTheMulticaster()
        {
            var watch = new AxMiroliaWatch();
            var control = new MiroliaWatchControl();
            control.Advise(watch.AttachControl(control));
            string list = null, clicked = null;
            watch.OnWatchlistChanged += (s, e) => list = e.newList;
            // Only selections with bMouse set are recorded, and ClickSymbol is expected to set it.
            watch.OnSymbolItemChanged += (s, e) => { if (e.bMouse) clicked = e.symbol; };
            // FollowLink returns the handled flag set here, so it is true for an http: link and
            // false for news:.
            watch.OnBrowseTo += (s, e) => e.pbHandled = e.uRL.StartsWith("http:");

            watch.Watchlist = "Tech";
            watch.AddSymbol("MSFT");
            watch.AddSymbol("IBM");
            watch.RemoveSymbol("MSFT");
            watch.RenameWatchlist("Blue");
            control.ClickSymbol("IBM");

            Assert.Equal("Blue", list);
            Assert.Equal("Blue", watch.Watchlist);
            Assert.Equal("IBM", watch.GetExportData());
            Assert.Equal("IBM", clicked);
            Assert.True(control.FollowLink("http://quotes.example/IBM"));
            Assert.False(control.FollowLink("news:IBM"));
        }
    }
}
