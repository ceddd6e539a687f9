/*
 * Links three wrappers (quote line, balances and chart) to their controls through AttachControl
 * and Advise. Each test sets properties or acts on the control, then asserts the events raised and
 * the values read back.
 */
using AxLorbeFen;
using MiroliaControls;
using Xunit;

namespace Tests.AxLorbeFen
{
    public class ControlTests
    {
        [Fact]
        public void QuoteLineFollowsItsSymbolAndTheHostMayKeepTheFocus()
        {
            var qq = new AxMiroliaQQ();
            var control = new MiroliaQQControl();
            control.Advise(qq.AttachControl(control));
            string symbol = null;
            int height = 0;
            qq.OnSymbolChanged += (s, e) => symbol = e.symbol;
            qq.OnSuggestedClientHeightChanged += (s, e) => height = e.lHeight;
            // The tab-out is allowed only while Symbol is not empty: with IBM TabOut returns true,
            // and after Symbol is cleared it returns false.
            qq.OnTabbingOut += (s, e) => e.pbAllow = qq.Symbol != "";

            qq.Symbol = "IBM";
            qq.TabIn();
            // Showing the second row is expected to raise the suggested height to 48, both in the
            // event and in the property.
            control.ShowSecondRow();

            Assert.Equal("IBM", symbol);
            Assert.Equal(48, height);
            Assert.Equal(48, qq.SuggestedClientHeight);
            Assert.True(control.TabOut());
            qq.Symbol = "";
            qq.TabIn();
            Assert.False(control.TabOut());
        }

        [Fact]
        public void BalancesReportTheAccountChosen()
        {
            var balances = new AxMiroliaBalances();
            var control = new MiroliaBalancesControl();
            control.Advise(balances.AttachControl(control));
            object account = null;
            balances.OnAccountChanged += (s, e) => account = e.pNewAcct;

            balances.Account = "A-100";
            // Setting the semicolon list reads back unchanged; the account the event reported
            // stays A-100.
            balances.AccountSemiDelimited = "A-100;A-200";

            Assert.Equal("A-100", account);
            Assert.Equal("A-100;A-200", balances.AccountSemiDelimited);
        }

        [Fact]
        public void ChartReportsItsSymbolIntervalAndLayout()
        {
            var chart = new AxMiroliaChart();
            var control = new MiroliaChartControl();
            control.Advise(chart.AttachControl(control));
            string seen = "";
            chart.OnSymbolChanged += (s, e) => seen += e.symbol + ";";
            chart.OnIntervalChanged += (s, e) => seen += e.interval + ";";
            chart.OnLayoutChanged += (s, e) => seen += e.layout + ";";

            chart.Symbol = "IBM";
            chart.ChartLayout = "Two panes";
            // Setting the template raises none of the three events, so seen records only symbol,
            // layout and interval, in the order they were changed.
            chart.ChartTemplate = "Candles";
            control.ChooseInterval("5M");

            Assert.Equal("IBM;Two panes;5M;", seen);
            Assert.Equal("Candles", chart.ChartTemplate);
        }
    }
}
