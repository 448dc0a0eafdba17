using System;
using DPI.View;

namespace DPI.Process.Calculations
{
    /// <summary>
    /// Band-limited first-order low-pass filter of one reading channel, in base units. While the
    /// reading stays within the band (percent of the range's full scale) of the filtered value it
    /// approaches the reading with the time constant; a larger change passes straight through and
    /// restarts the filter, so steps are not delayed.
    /// </summary>
    public class Filter
    {
        private double dFiltered;
        private bool bPrimed;
        private int iLastTick;
        private E_RANGE eLastRange = E_RANGE.RANGE_NULL;

        public double PressureFilter(double dValue)
        {
            E_RANGE eRange = Program.MyInstrument.GetRange();
            return Run(dValue, eRange,
                Program.MyInstrument.GetPressureFilterDisableEnable(eRange),
                Program.MyInstrument.GetPressureFilterTimeConstant(eRange),
                Program.MyInstrument.GetPressureFilterBand(eRange));
        }

        public double AltitudeFilter(double dValue)
        {
            E_RANGE eRange = Program.MyInstrument.GetAltitudeRange();
            return Run(dValue, eRange,
                Program.MyInstrument.GetAltitudeFilterDisableEnable(eRange),
                Program.MyInstrument.GetAltitudeFilterTimeConstant(eRange),
                Program.MyInstrument.GetAltitudeFilterBand(eRange));
        }

        public double AirspeedFilter(double dValue)
        {
            E_RANGE eRange = Program.MyInstrument.GetAirspeedRange();
            return Run(dValue, eRange,
                Program.MyInstrument.GetAirspeedFilterDisableEnable(eRange),
                Program.MyInstrument.GetAirspeedFilterTimeConstant(eRange),
                Program.MyInstrument.GetAirspeedFilterBand(eRange));
        }

        /// <summary>
        /// The next reading passes unfiltered and starts the filter again.
        /// </summary>
        public void ResetFilter()
        {
            bPrimed = false;
        }

        private double Run(double dValue, E_RANGE eRange, int iState, double dTimeConstant, double dBandPercent)
        {
            int iNow = Environment.TickCount;
            double dSeconds = unchecked(iNow - iLastTick) / 1000.0;
            iLastTick = iNow;

            if (eRange != eLastRange || iState != (int)MeasureSetup.Process.eES.ENABLE)
            {
                eLastRange = eRange;
                bPrimed = false;
            }
            if (iState != (int)MeasureSetup.Process.eES.ENABLE)
                return dValue;

            double dBand = Math.Abs(Program.mMainView.mRange[(int)eRange].GetTruePosFS()) * dBandPercent / 100.0;
            return Step(dValue, dTimeConstant, dBand, dSeconds);
        }

        /// <summary>
        /// One filter step for a reading taken dSeconds after the previous one; returns the
        /// filtered value. With time constant T the filtered value moves by dSeconds / (T +
        /// dSeconds) of the difference.
        /// </summary>
        public double Step(double dValue, double dTimeConstant, double dBand, double dSeconds)
        {
            if (!bPrimed || dTimeConstant <= 0 || dSeconds < 0 || Math.Abs(dValue - dFiltered) > dBand)
            {
                dFiltered = dValue;
                bPrimed = true;
            }
            else
            {
                dFiltered += (dValue - dFiltered) * dSeconds / (dTimeConstant + dSeconds);
            }
            return dFiltered;
        }
    }
}
