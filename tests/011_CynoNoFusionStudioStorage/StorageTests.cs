/*
 * Tests the Studio's portfolio storage, which is kept in SQLite files through XPO sessions:
 * portfolios, symbols and their parts, favourites, file versions, brokers and trade scripts. Each
 * test works in its own temporary folder, created by the constructor and deleted with its contents
 * by Dispose. Data is written through the storage classes and then checked by reopening the file
 * through a fresh object, or by counting rows of each persisted type directly with a new session.
 */
using System;
using System.IO;
using System.Linq;
using CynoNo.Fusion.Studio.Storage;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Xunit;

namespace Tests.Storage
{
    [Collection("Studio")]     // the recent files are the Studio's too, in the one registry
    public class StorageTests : IDisposable
    {
        /// <summary>
        /// A random folder name per test instance, so tests never share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "storage-" + Guid.NewGuid().ToString("N"));

        public StorageTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// Recursive delete removes every file a test created.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        private static Session Open(string file)
        {
            // Opens a session on the given SQLite file, creating the database and schema if they
            // are missing.
            return new Session(XpoDefault.GetDataLayer(SQLiteConnectionProvider.GetConnectionString(file), AutoCreateOption.DatabaseAndSchema));
        }

        private static int Rows<T>(string file) where T : XPObject
        {
            // Counts the stored objects of type T through a new session, independently of the
            // storage classes' own caches.
            return new XPCollection<T>(Open(file)).Count;
        }

        [Fact]
        public void PortfolioKeepsSymbolsChartsAlgorithmsAndFavouritesAcrossReopen()
        {
            string file = Path.Combine(dir, "Test.sfp");
            Manager manager = new Manager();
            // Opening a first file before Test.sfp puts Test.sfp last in the recent files list
            // checked after reopening.
            Assert.True(manager.OpenOrCreate(Path.Combine(dir, "Old.sfp")));
            Assert.True(manager.OpenOrCreate(file));
            // File reports the name without folder or extension.
            Assert.Equal("Test", manager.File);
            Symbol s = manager.Portfolio.Symbol("Yahoo", "NYSE", "IBM");
            s.Period = 5;
            s.Expert = "Prophet";
            s.Price = 123.25;
            s.LastSignalTime = new DateTime(2020, 1, 2, 3, 4, 5);
            s.Chart(2).ColorLine = 255;
            s.Strategy.Quantity = 100;
            Algorithm a = s.AddAlgorithm("MA");
            a.AddSetting("Length", "14");
            a.AddLine("Average", 65280, 2, 1);
            s.AddLineStudy("Bollinger");
            s.Save();
            Assert.True(manager.Portfolio.Favorites.Add(s));
            manager.Save();
            manager.Close();

            // The Studio reopens the last of the recent files at start
            Manager reopened = new Manager();
            // A new Manager reads the recent files list kept by the previous one.
            Assert.Equal(file, reopened.RecentFiles().Last());
            Assert.True(reopened.OpenOrSelect(file));
            Symbol r = reopened.Portfolio.Symbol("Yahoo", "NYSE", "IBM");
            Assert.Equal(s.Oid, r.Oid);
            Assert.Same(r, reopened.Portfolio.Symbol(s.Oid));
            Assert.Equal(new object[] { 5, "Prophet", 123.25, s.LastSignalTime }, new object[] { r.Period, r.Expert, r.Price, r.LastSignalTime });
            // Four charts come back although only chart 2 was edited.
            Assert.Equal(4, r.Charts.Count);
            Assert.Equal(255, r.Chart(2).ColorLine);
            Assert.Equal(100, r.Strategy.Quantity);
            Assert.Equal(14, r.Algorithm("MA").SettingInteger("Length"));
            Assert.Equal(65280, r.Algorithm("MA").LineColor("Average"));
            Assert.NotNull(r.LineStudy("Bollinger"));
            // Favourites hold symbols by Oid.
            Assert.Equal(new[] { s.Oid }, reopened.Portfolio.Favorites.Symbols());
        }

        [Fact]
        public void DeletingASymbolDeletesItsAggregatedParts()
        {
            string file = Path.Combine(dir, "Test.sfp");
            Portfolio p = new Portfolio(file);
            Assert.True(p.Open(file));
            // A second symbol is initialised so that its rows remain after the first is deleted.
            p.Symbol("Yahoo", "NYSE", "MSFT").Init();
            Symbol s = p.Symbol("Yahoo", "NYSE", "IBM");
            s.Init();
            Algorithm a = s.AddAlgorithm("MA");
            a.AddSetting("Length", "14");
            a.AddLine("Average", 1, 1, 1);
            s.AddAlgorithm("RSI");
            // Removing RSI leaves only MA among the symbol's algorithm names.
            s.RemoveAlgorithm("RSI");
            Assert.Equal(new[] { "MA" }, s.Algorithm());
            s.Delete();

            Portfolio reopened = new Portfolio(file);
            Assert.True(reopened.Open(file));
            Assert.Null(reopened.Symbol(s.Oid));
            // The four chart rows and the one strategy settings row left are the second symbol's,
            // so the deleted symbol's charts and settings went with it.
            Assert.Equal(4, Rows<Chart>(file));
            Assert.Equal(1, Rows<StrategySettings>(file));
            // The deleted symbol's algorithm, its setting and its line are all gone, and the
            // second symbol added none.
            Assert.Equal(0, Rows<Algorithm>(file) + Rows<Setting>(file) + Rows<Line>(file));
        }

        [Fact]
        public void OpeningAFileOfAnotherVersionFails()
        {
            string file = Path.Combine(dir, "Old.sfp");
            // Writes only a version record with number 1.0 into a new file.
            CynoNo.Fusion.Studio.Storage.Version version = new CynoNo.Fusion.Studio.Storage.Version(Open(file));
            version.Number = "1.0";
            version.Save();

            Manager manager = new Manager();
            // The manager refuses that file and stays closed.
            Assert.False(manager.Open(file));
            Assert.False(manager.IsOpen());
        }

        [Fact]
        public void BrokersAreAddedEditedAndRemoved()
        {
            string file = Path.Combine(dir, "Brokers.sfb");
            Brokers brokers = new Brokers(file);
            Broker b = brokers.NewItem();
            b.Name = "Paper";
            b.Login = "me";
            b.Save();
            // The broker is looked up again by name before being edited.
            b = brokers.Item("Paper");
            b.Login = "you";
            b.Save();

            Brokers reread = new Brokers(file);
            Assert.Equal(new[] { "Paper" }, reread.Items.Select(x => x.Name));
            Assert.Equal("you", reread.Item("Paper").Login);
            reread.Item("Paper").Delete();
            // The already loaded collection is reloaded so that it drops the deleted broker.
            reread.Items.Reload();
            Assert.Equal(0, reread.Items.Count);
            Assert.Null(new Brokers(file).Item("Paper"));
        }

        [Fact]
        public void TradeScriptsAreAddedRenamedSavedAndRemoved()
        {
            string file = Path.Combine(dir, "Strategies.sfs");
            TradeScripts scripts = new TradeScripts(file);
            TradeStrategy t = scripts.NewItem();
            t.Name = "Cross";
            t.Save();
            TradeStrategy r = scripts.Item("Cross");
            r.Name = "Crossing";
            r.Save();
            // After renaming, the script is found under its new name.
            r = scripts.Item("Crossing");
            r.BuyScript.Script = "BUY";
            r.ExitShortScript.Script = "COVER";
            r.Save();

            TradeScripts reread = new TradeScripts(file);
            Assert.Equal(new[] { "Crossing" }, reread.Names());
            Assert.Equal("BUY", reread.Item("Crossing").BuyScript.Script);
            Assert.Equal("COVER", reread.Item("Crossing").ExitShortScript.Script);
            reread.Item("Crossing").Delete();
            Assert.Empty(new TradeScripts(file).Names());
            // Deleting the strategy also removes its stored script rows.
            Assert.Equal(0, Rows<TradeScript>(file));
        }
    }
}
