/*
 * A search box above a list. Every change to the typed text clears the list and asks
 * Core.Data.FindTable, on the server and database passed to Init, for tables matching that symbol.
 * Only tables with a name are listed. Init should run before typing, since the query uses whatever
 * server and database are set at that moment.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CynoNo.Core;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// Looks up the tables of a data source whose symbol matches the text typed; Selected is the
    /// table picked in the list.
    /// </summary>
    public class ControlSymbolSearch : XtraUserControl
    {
        private TextEdit textSymbol;
        private ListBoxControl listTables;
        private string sServer;
        private string sDB;

        public ControlSymbolSearch()
        {
            textSymbol = new TextEdit();
            textSymbol.Dock = DockStyle.Top;
            textSymbol.TextChanged += new EventHandler(textSymbol_TextChanged);
            listTables = new ListBoxControl();
            listTables.Dock = DockStyle.Fill;
            Controls.Add(listTables);
            Controls.Add(textSymbol);
        }

        public void Init(string server, string db)
        {
            sServer = server;
            sDB = db;
        }

        public string Selected
        {
            // Null when nothing is selected.
            get { return listTables.SelectedIndex >= 0 ? listTables.SelectedItem.ToString() : null; }
        }

        private void textSymbol_TextChanged(object sender, EventArgs e)
        {
            listTables.Items.Clear();
            // Blank or whitespace text leaves the list empty without running a query.
            if (string.IsNullOrWhiteSpace(textSymbol.Text)) return;

            TableInfo info = new TableInfo();
            info.Symbol = textSymbol.Text;
            TableInfo[] tables = Core.Data.FindTable(sServer, sDB, info);
            // A null result means no matches, so the list stays empty.
            if (tables == null) return;
            foreach (TableInfo table in tables)
            {
                if (!string.IsNullOrEmpty(table.Name))
                    listTables.Items.Add(table.Name);
            }
        }
    }
}
