/*
 * Checks a two-way map: an entry added by Add or by the indexer can be found from its key or from
 * its value, and adding a new key with a value already present throws ArgumentException.
 */
using JalvaDor.OMS.Common;
using Xunit;

namespace Tests.JalvaDor
{
    public class CrossDictionaryTests
    {
        [Fact]
        public void MapsBothWaysAndRefusesARepeatedValue()
        {
            var map = new CrossDictionary<int, string>();
            map.Add(1, "Filled");
            map[2] = "Canceled";

            Assert.Equal("Canceled", map.Value(2));
            Assert.Equal(1, map.Key("Filled"));
            Assert.True(map.TryGetKey("Canceled", out int key) && key == 2);
            Assert.False(map.ContainsValue("Open"));
            Assert.Throws<System.ArgumentException>(() => map.Add(3, "Filled"));
        }
    }
}
