/*
 * Checks the shared helpers with fixed inputs: an encryption round trip, series math, OLE date
 * conversion, DataTable columns and the string-based XML helpers. No test shares state with
 * another.
 */
using System;
using System.Data;
using CynoNo.Util;
using CynoNo.Util.Data;
using CynoNo.Util.Interop;
using Xunit;
using UMath = CynoNo.Util.Math;

namespace Tests.Util
{
    public class UtilTests
    {
        [Fact]
        public void BlowfishDecryptsWhatItEncryptedUnderTheSameKey()
        {
            string key = @"Software\CynoNo\StockFusion\Studio";
            string cipher = Crypt.Blowfish("pässword 123", key, true);
            Assert.NotEqual(cipher, Crypt.Blowfish("pässword 123", "another key", true));
            // Blowfish works on 8-byte blocks, so the base64 text decodes to two whole blocks for
            // this twelve-character password.
            Assert.Equal(16, Convert.FromBase64String(cipher).Length);
            Assert.Equal("pässword 123", Crypt.Blowfish(cipher, key, false));
        }

        [Fact]
        public void SeriesRules()
        {
            // 3, 5, 9 is 2x+1 of 1, 2, 4, so the correlation is 1 to 12 places; negating the
            // series gives -1.
            Assert.Equal(1, UMath.Correlation(new[] { 1.0, 2, 4 }, new[] { 3.0, 5, 9 }), 12);
            Assert.Equal(-1, UMath.Correlation(new[] { 1.0, 2, 4 }, new[] { -1.0, -2, -4 }), 12);
            // A constant series has no spread, and the result is exactly 0.
            Assert.Equal(0, UMath.Correlation(new[] { 1.0, 2, 4 }, new[] { 7.0, 7, 7 }));
            // A window of 3 over 1..5 gives (1+2+3)/3 = 2, then 3, then 4; a series shorter than
            // the window gives nothing.
            Assert.Equal(new[] { 2.0, 3, 4 }, UMath.MovingAverage(new[] { 1.0, 2, 3, 4, 5 }, 3));
            Assert.Empty(UMath.MovingAverage(new[] { 1.0, 2 }, 3));
            // Differences of neighbours: 4-1 = 3 and 9-4 = 5.
            Assert.Equal(new[] { 3.0, 5 }, UMath.Diff(new[] { 1.0, 4, 9 }));
            double[] s = { 2, 4, 6 };
            // Normalize rewrites the array in place. The mean is 4 and the population deviation is
            // sqrt(8/3) ≈ 1.633, so 2 becomes -2/1.633 ≈ -1.2247.
            UMath.Normalize(ref s);
            Assert.Equal(-1.224744871, s[0], 9);
            Assert.Equal(0, s[1], 12);
            Assert.Equal(1.224744871, s[2], 9);
            Assert.Equal(8, UMath.Pow2(3));
            // 1→0, 2→1, 5→3 and 8→3: the smallest exponent whose power of two reaches the
            // argument.
            Assert.Equal(new[] { 0, 1, 3, 3 }, new[] { UMath.MaxPow2(1), UMath.MaxPow2(2), UMath.MaxPow2(5), UMath.MaxPow2(8) });
        }

        [Fact]
        public void OleDatesOutOfRangeGiveTheZeroDate()
        {
            // The whole part counts days and the fraction is the time of day, .5 being noon.
            Assert.Equal(new DateTime(2020, 1, 1, 12, 0, 0), Date.FromOLE(43831.5));
            // 1e9 days is beyond what DateTime can hold; MinValue comes back instead of an
            // exception.
            Assert.Equal(DateTime.MinValue, Date.FromOLE(1e9));
        }

        [Fact]
        public void AddedColumnsAreCaptionedAndRewritable()
        {
            DataTable t = new DataTable();
            // The static and extension forms both add a column. The last argument decides whether
            // DBNull is allowed: false here, true for Name.
            Table.AddColumn(t, "Value", typeof(double), false);
            t.AddColumn("Name", typeof(string), true);
            Assert.Equal("Name", t.Columns[1].Caption);
            t.Rows.Add(1.5, "a");
            t.Rows[0][0] = 2.5;
            t.Rows[0][1] = DBNull.Value;
            // The Value column, added with false, refuses DBNull.
            Assert.Throws<NoNullAllowedException>(() => t.Rows[0][0] = DBNull.Value);
        }

        [Fact]
        public void XmlValuesAndElementsReadBackWhatXmlItemWrote()
        {
            string value = new string('x', 40);
            // Nests a Session element and two raw Item elements inside Fusion.
            string xml = Xml.XmlItem("Fusion", Xml.XmlItem("Session", value) + "<Item id=\"1\">a</Item><Item>b</Item>");
            Assert.Equal(value, Xml.GetValue(Xml.GetValue(xml, "Fusion"), "Session"));
            // Split returns each Item element whole, attributes included.
            Assert.Equal(new[] { "<Item id=\"1\">a</Item>", "<Item>b</Item>" }, Xml.Split(xml, "Item"));
            // A missing element reads as an empty string.
            Assert.Equal("", Xml.GetValue(xml, "Missing"));
        }
    }
}
