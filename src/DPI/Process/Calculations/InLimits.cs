using System;
using DPI.View;

namespace DPI.Process.Calculations
{
    /// <summary>
    /// The controlled pressure is in limits when it is within the in-limits band (percent of the
    /// range's full scale) of the setpoint and has stayed there for the in-limits time. The
    /// DPI520 check ignores the time and answers for the present reading only.
    /// </summary>
    public class InLimits
    {
        private readonly bool bDPI520;
        private bool bInside;
        private int iInsideSinceTick;

        public InLimits(bool bDPI520Check)
        {
            bDPI520 = bDPI520Check;
        }

        public bool DkInLimits
        {
            get
            {
                E_RANGE eRange = Program.MyInstrument.GetRange();
                double dBand = Math.Abs(Program.mMainView.mRange[(int)eRange].GetTruePosFS())
                    * Program.MyInstrument.GetInLimitsValue(eRange) / 100.0;
                double dHoldSeconds = bDPI520 ? 0 : Program.MyInstrument.ConvertTimeToUL(Program.MyInstrument.GetInLimitsTimer(eRange));
                return Check(Program.MyInstrument.mController.DkBaseControlPressure,
                             Program.MyInstrument.mController.DkBaseSetpoint,
                             dBand, dHoldSeconds, Environment.TickCount);
            }
        }

        /// <summary>
        /// Applies the rule to one reading taken at iNowTick (milliseconds); the time inside the
        /// band counts from the first reading found inside. A reading on the band edge is inside.
        /// </summary>
        public bool Check(double dPressure, double dSetpoint, double dBand, double dHoldSeconds, int iNowTick)
        {
            if (Math.Abs(dPressure - dSetpoint) > dBand)
            {
                bInside = false;
                return false;
            }
            if (!bInside)
            {
                bInside = true;
                iInsideSinceTick = iNowTick;
            }
            return unchecked(iNowTick - iInsideSinceTick) >= dHoldSeconds * 1000.0;
        }
    }
}
