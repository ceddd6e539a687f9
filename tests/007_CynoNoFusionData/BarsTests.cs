/*
 * Checks the data layer's period names, which use lower-case long names, give empty strings for 0
 * seconds, and reach days and months: 2592000 seconds is MN1.
 */
using CynoNo.Fusion.Data;
using Xunit;

namespace Tests.FusionData
{
    public class BarsTests
    {
        [Theory]
        [InlineData(0, "", "")]
        [InlineData(45, "S45", "45 seconds")]
        [InlineData(60, "M1", "1 minute")]
        [InlineData(7200, "H2", "2 hours")]
        [InlineData(86400, "D1", "1 day")]
        [InlineData(1209600, "W2", "2 weeks")]
        [InlineData(2592000, "MN1", "1 month")]
        public void PeriodNamesPickTheLargestWholeUnit(int seconds, string shortName, string longName)
        {
            Assert.Equal(shortName, Bars.PeriodShortName(seconds));
            Assert.Equal(longName, Bars.PeriodLongName(seconds));
        }
    }
}
