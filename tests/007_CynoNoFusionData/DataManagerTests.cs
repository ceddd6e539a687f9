/*
 * Tests the data layer's object model and its Direct calls on a server folder with a random name
 * under the temp directory. The constructor creates the folder, starts an engine and opens the
 * folder as a module; Dispose stops the engine before deleting the folder. Each fact builds a
 * database and a table, writes dates and columns, and reads them back as values, records,
 * comments, aggregated bars or copies.
 */
using System;
using System.IO;
using CynoNo.Fusion.Data;
using Xunit;

namespace Tests.FusionData
{
    // 007's classes on the native data manager stand-in (stubs/EEData), on a server folder of their own.
    // In the Studio's collection: the Studio's close, as the engine's last Stop, closes every open server folder.
    [Collection("Studio")]
    public class DataManagerTests : IDisposable
    {
        const string S = "TestServer";
        static readonly DateTime T0 = new DateTime(2024, 1, 2, 10, 0, 0);
        /// <summary>
        /// A new Guid for each test instance gives every test its own folder.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "eedata-" + Guid.NewGuid().ToString("N"));
        readonly Engine engine = new Engine();

        public DataManagerTests()
        {
            Directory.CreateDirectory(Path.Combine(root, S));
            engine.Start();
            Direct.OpenModule(Path.Combine(root, S));
        }

        public void Dispose()
        {
            engine.Stop();
            Directory.Delete(root, true);
        }

        [Fact]
        public void ObjectModelWritesAndReadsColumnsRecordsAndComments()
        {
            Databases dbs = engine.Server[S].Database;
            Assert.True(dbs.Create("Stocks"));
            Database db = dbs["Stocks"];
            Assert.True(db.Open() && db.Table.Create("IBM"));
            Table t = db.Table["IBM"];
            // The three dates give the table three rows. The columns created next are addressed by
            // index in the order they were created: Close first, then Volume.
            t.Dates = new[] { T0, T0.AddDays(1), T0.AddDays(2) };
            Assert.True(t.Column.Create("Close") && t.Column.Create("Volume"));
            t.Column[0].Values = new[] { 10.0, 11, 12 };
            Assert.Equal(new[] { 10.0, 11, 12 }, t.Column[0].Values);

            // A record created at a later date becomes row 3, and its Values follow the column
            // order, Close then Volume.
            Assert.True(t.Record.Create(T0.AddDays(3)));
            t.Record[T0.AddDays(3)].Values = new[] { 13.0, 500 };
            Assert.Equal(4, t.Record.Count);
            Assert.Equal(T0.AddDays(3), t.Record[3].Date);
            Assert.Equal(new[] { 13.0, 500 }, t.Record[3].Values);

            Assert.True(t.Comment.Create("Symbol"));
            t.Comment["Symbol"] = "IBM";
            // A comment can be read by index as well as by name.
            Assert.Equal("IBM", t.Comment[0]);
            // The second assignment checks that a comment that has already been read can still be
            // changed.
            t.Comment["Symbol"] = "MSFT";     // read once, set again
            Assert.Equal("MSFT", t.Comment["Symbol"]);

            // Volume is the column asked for, and the row holds the date, then Volume (500), then
            // Close (13).
            var table = Series.Table(S, "Stocks", "IBM", "Volume", 0);
            Assert.Equal(new object[] { T0.AddDays(3), 500.0, 13.0 }, table.Rows[3].ItemArray);
        }

        [Fact]
        public void BarsOfAPeriodAggregateTheRecords()
        {
            Assert.Equal(1, Direct.CreateDatabase(S, "Fx"));
            Assert.Equal(1, Direct.CreateTable(S, "Fx", "EURUSD"));
            var dates = new DateTime[6];
            for (int i = 0; i < 6; i++)
                dates[i] = T0.AddMinutes(i);
            Direct.SetDates(S, "Fx", "EURUSD", dates);
            foreach (string c in Bars.Columns)
                Direct.CreateColumn(S, "Fx", "EURUSD", c);
            Direct.SetColumn(S, "Fx", "EURUSD", "Open", new[] { 1.0, 2, 3, 4, 5, 6 });
            Direct.SetColumn(S, "Fx", "EURUSD", "High", new[] { 1.5, 2.5, 9, 4.5, 5.5, 6.5 });
            Direct.SetColumn(S, "Fx", "EURUSD", "Low", new[] { 0.5, 1.5, 2.5, 0.1, 4.5, 5.5 });
            Direct.SetColumn(S, "Fx", "EURUSD", "Close", new[] { 1.2, 2.2, 3.2, 4.2, 5.2, 6.2 });
            Direct.SetColumn(S, "Fx", "EURUSD", "Volume", new[] { 10.0, 10, 10, 10, 10, 7 });

            // Records one minute apart give a smallest period of 60 seconds.
            Assert.Equal(60, Bars.MinPeriod(S, "Fx", "EURUSD"));
            // In five-minute bars, the first five records make one bar: the close of the fifth
            // (5.2), the highest high (9), the lowest low (0.1), the first open (1) and a volume
            // of 5 × 10 = 50. The sixth record forms the second bar on its own.
            var bars = Bars.Table(S, "Fx", "EURUSD", 5 * Bars.Minute, 0);
            Assert.Equal(2, bars.Rows.Count);
            Assert.Equal(new object[] { T0, 5.2, 9.0, 0.1, 1.0, 50.0 }, bars.Rows[0].ItemArray);
            Assert.Equal(new object[] { T0.AddMinutes(5), 6.2, 6.5, 5.5, 6.0, 7.0 }, bars.Rows[1].ItemArray);
        }

        [Fact]
        public void CopiedAndLinkedTablesCarryTheSourceData()
        {
            Direct.CreateDatabase(S, "A");
            Direct.CreateTable(S, "A", "Src");
            Direct.SetDates(S, "A", "Src", new[] { T0, T0.AddDays(1) });
            Direct.CreateColumn(S, "A", "Src", "Close");
            Direct.SetColumn(S, "A", "Src", "Close", new[] { 1.0, 2 });

            // Copy takes the data as it is now, while Linked is refreshed from Src by UpdateTable.
            // After Src changes, Copy still holds 1 and 2, and Linked holds 3 and 4.
            Assert.Equal(1, Direct.CopyTable(S, "A", "Src", S, "A", "Copy"));
            Assert.Equal(1, Direct.LinkTable(S, "A", "Linked", S, "A", "Src"));
            Direct.SetColumn(S, "A", "Src", "Close", new[] { 3.0, 4 });
            Assert.Equal(1, Direct.UpdateTable(S, "A", "Linked"));
            Assert.Equal(new[] { 1.0, 2 }, Direct.GetColumn(S, "A", "Copy", "Close"));
            Assert.Equal(new[] { 3.0, 4 }, Direct.GetColumn(S, "A", "Linked", "Close"));
        }
    }
}
