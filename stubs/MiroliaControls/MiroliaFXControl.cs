/*
 * Stand-in for the FX board ActiveX control behind AxLorbeFen.AxMiroliaFX (not the vendor's
 * control): named boards of currency pairs in memory; the control's events go to the sinks advised.
 */
using LorbeFen;

namespace MiroliaControls
{
    public class MiroliaFXControl : ControlBase<_DMiroliaFXEvents>, _DMiroliaFX
    {
        private readonly NamedLists lists = new NamedLists();
        private string symbol = "";
        private object account;
        private int template;

        public string DefaultFXBoard { get { return lists.Default; } }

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

        public string FXBoard
        {
            get { return lists.Current; }
            set
            {
                lists.Select(value);
                sinks.ForEach(s => s.OnFXBoardChanged(value));
            }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; sinks.ForEach(s => s.OnManualSymbolFocusChanged(value)); }
        }

        public void AddSymbol(string symbol) { lists.Add(symbol); }

        public void RemoveSymbol(string symbol) { lists.Items.Remove(symbol); }

        public void SetDefaultFXBoard() { lists.Default = lists.Current; }

        public void RenameFXBoard(string newName)
        {
            lists.Rename(newName);
            sinks.ForEach(s => s.OnFXBoardChanged(newName));
        }

        /// <summary>The board's pairs, separated by semicolons.</summary>
        public string GetLoadedSymbols() { return string.Join(";", lists.Items); }
    }
}
