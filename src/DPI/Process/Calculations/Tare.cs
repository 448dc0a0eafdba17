/*
 * Applies the current range's tare offset to a reading and removes it again. When tare is on,
 * Calculate subtracts the tare value and ReverseCalculate adds it back; when tare is off, both
 * return the value unchanged.
 */
using DPI.View;

namespace DPI.Process.Calculations
{
    class Tare
    {
        int iTareState;
        double dTareValue;

        public Tare()
        {
        }

        public double Calculate(double dValue)
        {
            double dTaredValue = 0;

            iTareState = Program.MyInstrument.GetTareOffOn(Program.MyInstrument.GetRange());
            dTareValue = Program.MyInstrument.GetTareValue(Program.MyInstrument.GetRange(), true); //Desired unit is PSIa. TareValue is psia.

            if (iTareState == (int)Instrument.E_TARE_STATE.TARE_ON)
            {
                dTaredValue = dValue - dTareValue;
            }
            else
            {
                dTaredValue = dValue;
            }
            return dTaredValue;
        }


        public double ReverseCalculate(double dValue)
        {
            double dUnTared = 0;

            iTareState = Program.MyInstrument.GetTareOffOn(Program.MyInstrument.GetRange());
            dTareValue = Program.MyInstrument.GetTareValue(Program.MyInstrument.GetRange());
            // Here the tare is converted to base units in a separate step, where Calculate passes
            // true to GetTareValue instead. Both paths must give the same unit for the reverse to
            // undo Calculate, as in 15 - 14.7 = 0.3 and back to 15.
            dTareValue = Program.MyInstrument.ConvertToBaseUnits(dTareValue, true);

            if (iTareState == (int)Instrument.E_TARE_STATE.TARE_ON)
            {
                dUnTared = dValue + dTareValue;
            }
            else
            {
                dUnTared = dValue;
            }
            return dUnTared;
        }
    }
}
