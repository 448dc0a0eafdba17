/*
 * Checks the altitude conversion: 1013.25 gives zero altitude, 10000, 50000 and 80000 ft convert
 * to pressure and back unchanged, and 120000 ft gives 1e+100.
 */
using DPI.Process.Calculations;
using Xunit;

namespace DPI.Tests
{
    public class AltitudeTests
    {
        [Fact]
        public void StandardSeaLevelPressureIsZeroAltitudeAndBandsRoundTrip()
        {
            var alt = new Altitude();
            Assert.Equal(0.0, alt.PsToAlt(1013.25), 6);
            foreach (double feet in new[] { 10000.0, 50000.0, 80000.0 })
                Assert.Equal(feet, alt.PsToAlt(alt.AltToPs(feet)), 0);
            Assert.Equal(1e+100, alt.AltToPs(120000.0));
        }
    }
}
