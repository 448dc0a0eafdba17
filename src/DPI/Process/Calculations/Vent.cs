/*
 * Both conversions return 0 for any input, and PerformVent only returns true.
 */
using Instrument;

namespace DPI.Process.Calculations
{
    class Vent
    {
        public Vent()
        {
        }

        public double Calculate(double dValue)
        {
            return 0;
        }

        public double ReverseCalculate(double dValue)
        {
            return 0;
        }

        private bool PerformVent()
        {
            return true;
        }
    }
}
