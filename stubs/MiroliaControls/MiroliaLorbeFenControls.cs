/*
 * Stand-ins for the quote line (QQ), balances and chart ActiveX controls behind the AxLorbeFen
 * wrappers (not the vendor's controls): their settings and user actions in memory; the controls'
 * events go to the sinks advised.
 */
using LorbeFen;

namespace MiroliaControls
{
    public class MiroliaQQControl : ControlBase<_DMiroliaQQEvents>, _DMiroliaQQ
    {
        private string symbol = "";

        public object Account { get; set; }
        public int SuggestedClientHeight { get; set; } = 24;
        public bool Focused { get; private set; }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; sinks.ForEach(s => s.OnSymbolChanged(value)); }
        }

        public void TabIn() { Focused = true; }

        /// <summary>The user tabs out of the quote line: it leaves unless the host refuses.</summary>
        public bool TabOut()
        {
            bool allow = true;
            foreach (var s in sinks) s.OnTabbingOut(ref allow);
            if (allow) Focused = false;
            return allow;
        }

        /// <summary>The quote line grows by a row (a second exchange shown): it asks for the height.</summary>
        public void ShowSecondRow()
        {
            SuggestedClientHeight *= 2;
            sinks.ForEach(s => s.OnSuggestedClientHeightChanged(SuggestedClientHeight));
        }
    }

    public class MiroliaBalancesControl : ControlBase<_DMiroliaBalancesEvents>, _DMiroliaBalances
    {
        private object account;

        public object Account
        {
            get { return account; }
            set { account = value; sinks.ForEach(s => s.OnAccountChanged(value)); }
        }
    }

    public class MiroliaChartControl : ControlBase<_DMiroliaChartEvents>, _DMiroliaChart
    {
        private string symbol = "", layout = "";

        public object Account { get; set; }
        public string ChartTemplate { get; set; } = "";
        public string Interval { get; private set; } = "1D";

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; sinks.ForEach(s => s.OnSymbolChanged(value)); }
        }

        public string ChartLayout
        {
            get { return layout; }
            set { layout = value; sinks.ForEach(s => s.OnLayoutChanged(value)); }
        }

        /// <summary>The user picks a bar interval on the chart's toolbar.</summary>
        public void ChooseInterval(string interval)
        {
            Interval = interval;
            sinks.ForEach(s => s.OnIntervalChanged(interval));
        }
    }
}
