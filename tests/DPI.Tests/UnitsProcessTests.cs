/*
 * Checks three process calculations: pressure factors must round-trip through mbar, Filter must
 * smooth small changes but pass large ones, and InLimits must report true only after the hold time
 * inside the band.
 */
using DPI.Process.Calculations;
using Maths.Units;
using Xunit;

namespace DPI.Tests
{
    public class UnitsProcessTests
    {
        [Fact]
        public void PressureUnitsConvertThroughMbarAndBack()
        {
            var units = new DPressureUnits();
            // 1 bar = 14.50377 psi: through the base unit mbar with the factors of unit 1 and 6.
            Assert.Equal(14.50377, 1.0 * units.getConversion(1) / units.getConversion(6), 5);
            // Every unit below USER_DEFINED1 must turn 1234.5 back to itself to nine decimals.
            for (int i = 0; i < (int)DPressureUnits.eUnits.USER_DEFINED1; i++)
            {
                double inUnit = 1234.5 / units.getConversion(i);
                Assert.Equal(1234.5, inUnit * units.getConversion(i), 9);
            }
        }

        [Fact]
        public void FilterSmoothsInsideTheBandAndPassesSteps()
        {
            var filter = new Filter();
            // A first sample has no history and returns unchanged.
            Assert.Equal(10.0, filter.Step(10.0, 1.0, 5.0, 0.0));
            // Half way after one time constant: 10 + (12 - 10) * 1 / (1 + 1).
            Assert.Equal(11.0, filter.Step(12.0, 1.0, 5.0, 1.0), 9);
            // A change larger than the band passes straight through.
            Assert.Equal(20.0, filter.Step(20.0, 1.0, 5.0, 1.0));
            filter.ResetFilter();
            // After ResetFilter, 21 returns unchanged although it lies within 5 of 20.
            Assert.Equal(21.0, filter.Step(21.0, 1.0, 5.0, 1.0));
        }

        [Fact]
        public void InLimitsNeedsTheHoldTimeInsideTheBand()
        {
            var inLimits = new InLimits(false);
            // Time is in milliseconds against a 2.0 s hold, so 0 and 1500 fall short and 2000
            // meets it; 1000.5 on the edge counts inside.
            Assert.False(inLimits.Check(1000.4, 1000.0, 0.5, 2.0, 0));
            Assert.False(inLimits.Check(999.6, 1000.0, 0.5, 2.0, 1500));
            Assert.True(inLimits.Check(1000.5, 1000.0, 0.5, 2.0, 2000));
            // Leaving the band restarts the time.
            Assert.False(inLimits.Check(1000.6, 1000.0, 0.5, 2.0, 2100));
            // Back inside, but the hold has restarted.
            Assert.False(inLimits.Check(1000.0, 1000.0, 0.5, 2.0, 3000));
            Assert.True(new InLimits(true).Check(999.5, 1000.0, 0.5, 0.0, 0));
        }
    }
}
