/*
 * Stand-in for the watch list ActiveX control behind AxValreTra.AxMiroliaWatch (not the vendor's
 * control): named watch lists of symbols in memory; the control's events go to the sinks advised.
 */
using ValreTra;

namespace MiroliaControls
{
    public class MiroliaWatchControl : ControlBase<_DMiroliaWatchEvents>, _DMiroliaWatch
    {
        private readonly NamedLists lists = new NamedLists();
        private string symbol = "";
        private object account;
        private int template;

        public string DefaultWatchlist { get { return lists.Default; } }

        public object Account
        {
            get { return account; }
            set { account = value; sinks.ForEach(s => s.OnAccountChanged(value)); }
        }

        public int OETemplate
        {
            get { return template; }
            set { template = value; sinks.ForEach(s => s.OnOETemplateChanged(value)); }
        }

        public string Watchlist
        {
            get { return lists.Current; }
            set
            {
                lists.Select(value);
                sinks.ForEach(s => s.OnWatchlistChanged(value));
            }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; sinks.ForEach(s => s.OnManualSymbolFocusChanged(value)); }
        }

        public void AddSymbol(string symbol)
        {
            lists.Add(symbol);
            sinks.ForEach(s => s.OnSymbolItemChanged(symbol, false));
        }

        public void RemoveSymbol(string symbol) { lists.Items.Remove(symbol); }

        public void SetDefaultWatchlist() { lists.Default = lists.Current; }

        public void RenameWatchlist(string newName)
        {
            lists.Rename(newName);
            sinks.ForEach(s => s.OnWatchlistChanged(newName));
        }

        /// <summary>The list's rows: one symbol a line.</summary>
        public string GetExportData() { return string.Join("\n", lists.Items); }

        /// <summary>The user clicks a symbol's row: it becomes the focused item.</summary>
        public void ClickSymbol(string symbol) { sinks.ForEach(s => s.OnSymbolItemChanged(symbol, true)); }

        /// <summary>The user follows a link in the grid: true when the host handled it.</summary>
        public bool FollowLink(string url)
        {
            bool handled = false;
            foreach (var s in sinks) s.OnBrowseTo(url, ref handled);
            return handled;
        }
    }
}
