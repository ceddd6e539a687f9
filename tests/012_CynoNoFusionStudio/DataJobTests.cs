/*
 * Exercises the Data jobs of the main window: choosing the provider, source and symbol, the
 * history form with update and export, the symbol search, and favourites with recent files. Each
 * test writes its own small table of closes into the Yahoo source folder. It then runs under
 * Licensed, which sets the licence flag, connects data, and clears the flag afterwards. Controls
 * and handlers are reached through their private field and method names, so those names must stay
 * in step with the forms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CynoNo.Fusion.Studio;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.Studio
{
    // The Data jobs of the main window, behind the logon, on daily tables written in the data stand-in's source.
    [Collection("Studio")]
    public class DataJobTests
    {
        /// <summary>
        /// Instance non-public members only, shared by all the reflection helpers below.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly string Source = Path.Combine(Path.GetDirectoryName(typeof(DataJobTests).Assembly.Location), "DataDrv", "Yahoo", "ASE, NYSE & Nasdaq");

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }
        static void Click(FormMain main, string item) { Field<BarItem>(main, item).PerformClick(); }
        /// <summary>
        /// Sender and arguments are both null, so it only suits handlers that use neither.
        /// </summary>
        static void Handler(object form, string name) { form.GetType().GetMethod(name, Private).Invoke(form, new object[] { null, null }); }

        // A table of bars a day, its symbol in its comment, as a provider keeps them.
        static void WriteTable(string name, int bars)
        {
            Directory.CreateDirectory(Source);
            // Only a Close column: row i has key 45300 + i and close 100 + i, so three bars give
            // 100, 101 and 102.
            File.WriteAllText(Path.Combine(Source, name + ".tbl"), "column\tClose\ncomment\tSymbol\t" + name + "\n" +
                string.Concat(Enumerable.Range(0, bars).Select(i => $"row\t{45300 + i}\t{100 + i}\n")));
        }

        // Behind the logon: the portfolio and the data of the last selection open, as after a logon.
        static void Licensed(Action<FormMain> test)
        {
            StudioStartTests.OnUiThread(main =>
            {
                Global.bLicensed = true;
                // ConnectData runs before test so the data is open when test starts; the flag is
                // cleared even if test throws.
                try { main.ConnectData(); test(main); }
                finally { Global.bLicensed = false; }
            });
        }

        [Fact]
        public void ProviderSourceAndSymbolSelectTheTableOfTheSymbolList()
        {
            WriteTable("DTA", 3);
            WriteTable("DTB", 3);
            Licensed(main =>
            {
                Click(main, "barButtonProvider");
                Assert.Equal(new[] { "Yahoo", "ASE, NYSE & Nasdaq" }, new[] { main.Server, main.Database });
                Assert.Contains("Source: ASE, NYSE & Nasdaq", Field<BarStaticItem>(main, "barStaticDB").Caption);
                SymbolsList symbols = Field<SymbolsList>(main, "mSymbolList");
                // Column 0 of the symbol list holds the symbol, so DTB being there shows that the
                // new table was picked up.
                Assert.Contains("DTB", symbols.Cast<object>().Select(row => symbols.GetRowValue(row, 0)));
                Click(main, "barButtonData");     // the symbol list of the source, in a grid
                FormData data = Assert.IsType<FormData>(main.ActiveMdiChild);
                // The data form's grid is bound to a SymbolsList the same size as the main
                // window's list.
                Assert.Equal(symbols.Count, ((SymbolsList)Field<DevExpress.XtraGrid.GridControl>(data, "gridData").DataSource).Count);

                Field<BarEditItem>(main, "barSelectSymbol").EditValue = "DTB";
                // The HiddenEditor handler commits the typed symbol, which sets both Table and the
                // Symbol box.
                Handler(main, "barSelectSymbol_HiddenEditor");
                Assert.Equal("DTB", main.Table);
                Assert.Equal("DTB", Field<BarEditItem>(main, "barEditSymbol").EditValue);
            });
        }

        [Fact]
        public void HistoryShowsTheBarsUpdatesAndExports()
        {
            WriteTable("DTH", 3);
            Licensed(main =>
            {
                main.SelectTable("DTH");
                Click(main, "barButtonTable");
                FormTable table = Assert.IsType<FormTable>(main.ActiveMdiChild);
                Assert.Equal("3", Field<LabelControl>(table, "labelPoints").Text);

                // A fourth row after the three written: key 45303, close 104.
                File.AppendAllText(Path.Combine(Source, "DTH.tbl"), "row\t45303\t104\n");
                Click(main, "barButtonUpdateDB");
                // Update re-reads the table, and the open history form's count goes from 3 to 4.
                Assert.Equal("4", Field<LabelControl>(table, "labelPoints").Text);

                string file = Path.GetTempFileName();
                ((IFusionForm)main.ActiveMdiChild).SaveAsText(file);
                // Five lines for the four bars, the last one holding 104.
                Assert.Equal(5, File.ReadAllLines(file).Length);
                Assert.Contains("104", File.ReadAllLines(file)[4]);
            });
        }

        // The search finds tables by symbol; a symbol added to the provider's index is then found (the search
        // form's FindTable results used to start with an empty row, whose null symbol failed the check).
        [Fact]
        public void SearchFindsASymbolAndAddsANewOneToTheIndex()
        {
            WriteTable("DTS", 3);
            Licensed(main =>
            {
                using (FormSymbolSearch search = new FormSymbolSearch())
                {
                    ControlSymbolSearch control = Field<ControlSymbolSearch>(search, "controlSymbolSearch");
                    TextEdit text = Field<TextEdit>(control, "textSymbol");
                    ListBoxControl list = Field<ListBoxControl>(control, "listTables");
                    text.Text = "DTS";
                    // Typing DTS filters the list, and picking its first entry sets Selected.
                    list.SelectedIndex = 0;
                    Assert.Equal("DTS", search.Selected);

                    // Built from the clock's ticks, so a rerun is unlikely to find the name
                    // already indexed.
                    string symbol = "N" + DateTime.Now.Ticks % 100000;
                    // Answers the FormInput prompt by filling in the name and setting DialogResult
                    // to OK; Stop keeps it from answering twice.
                    Timer answer = new Timer { Interval = 50, Enabled = true };
                    answer.Tick += delegate
                    {
                        FormInput input = Application.OpenForms.OfType<FormInput>().FirstOrDefault();
                        if (input == null) return;
                        answer.Stop();
                        Field<TextEdit>(input, "textInput").Text = symbol;
                        input.DialogResult = DialogResult.OK;
                    };
                    Handler(search, "buttonAddSymbol_Click");
                    // Disposed once the handler returns, whether or not the prompt appeared.
                    answer.Dispose();

                    text.Text = "";
                    text.Text = symbol;
                    // Searching for the new name lists exactly that one symbol.
                    Assert.Equal(new object[] { symbol }, list.Items.Cast<object>());
                }
            });
        }

        [Fact]
        public void FavoritesRecentFilesAndCloseKeepThePortfolio()
        {
            WriteTable("DTF", 3);
            Licensed(main =>
            {
                // A fresh temporary path, so Favorites holds only the symbol added here.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sfp");
                main.OpenRecentFile(file);
                Assert.Equal(file, Global.SFCore.Storage.Path);
                main.SelectTable("DTF");
                Click(main, "barButtonFavorite");
                Assert.Single(Global.SFCore.Storage.Portfolio.Favorites.Symbols());

                Click(main, "barButtonClose");
                Assert.NotEqual(file, Global.SFCore.Storage.Path);

                // the recent files menu lists the portfolio; its item opens it again, favourites kept
                Handler(main, "menuRecent_BeforePopup");
                // BeforePopup fills the menu; First throws if no item has the file's path as its
                // caption.
                BarItem recent = Field<PopupMenu>(main, "menuRecent").ItemLinks.Select(l => l.Item).First(i => i.Caption == file);
                recent.PerformClick();
                Assert.Equal(file, Global.SFCore.Storage.Path);
                Assert.Single(Global.SFCore.Storage.Portfolio.Favorites.Symbols());
            });
        }
    }
}
