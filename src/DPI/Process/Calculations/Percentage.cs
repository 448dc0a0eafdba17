/*
 * Converts a reading to a percentage and back, using the percentage setting of the currently
 * selected range. With percentage off the value passes through. Full-scale mode scales against the
 * sensor's positive full scale, and span mode maps the bottom-to-top span onto 0 to 100. Settings
 * are read again on every call, so Calculate and ReverseCalculate undo each other only while the
 * setting and spans stay the same.
 */
using DPI.View;

namespace DPI.Process.Calculations
{
    public class Percentage
    {
        /// <summary>
        /// Hold the spans read by the last call; each branch sets them before use.
        /// </summary>
        double dPercentageTopSpan;
        double dPercentageBottomSpan;

        public Percentage()
        {
        }

        public double Calculate(double dValue)
        {
            double dPercent = 0;
            //GetPercentage
            int iPercentage = Program.MyInstrument.GetPercentageCondition(Program.MyInstrument.GetRange());

            if (iPercentage == (int)Instrument.E_PERCENTAGE_ON_OFF.PERCENTAGE_OFF)
            {
                dPercent = dValue; // in Current units
            }
            else
            {
                // A setting that matches none of the three cases leaves the result at 0.
                if (iPercentage == (int)Instrument.E_PERCENTAGE_ON_OFF.FULL_SCALE_PERCENTAGE)
                {
                    dPercentageTopSpan = Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetRange());    
                    // With a full scale of 200, a value of 50 gives 25.
                    dPercent = (dValue / dPercentageTopSpan) * 100;
                }
                else if (iPercentage == (int)Instrument.E_PERCENTAGE_ON_OFF.SPAN_PERCENTAGE)
                {
                    dPercentageTopSpan = Program.MyInstrument.GetPercentageTopSpan(Program.MyInstrument.GetRange());
                    dPercentageBottomSpan = Program.MyInstrument.GetPercentageBottomSpan(Program.MyInstrument.GetRange());
                    // With bottom 10 and top 110, a value of 60 gives 50. Equal top and bottom
                    // spans divide by zero, giving an infinity or NaN rather than an exception.
                    dPercent = ((dValue - dPercentageBottomSpan) / (dPercentageTopSpan - dPercentageBottomSpan)) * 100; //as a percentage...
                }
            }
            return dPercent;
        }

        public double ReverseCalculate(double dValue)
        {
            double dUnPercent = 0;
            //GetPercentage
            int iPercentage = Program.MyInstrument.GetPercentageCondition(Program.MyInstrument.GetRange());

            if (iPercentage == (int)Instrument.E_PERCENTAGE_ON_OFF.PERCENTAGE_OFF)
            {
                dUnPercent = dValue; // in Current units
            }
            else
            {
                if (iPercentage == (int)Instrument.E_PERCENTAGE_ON_OFF.FULL_SCALE_PERCENTAGE)
                {
                    dPercentageTopSpan = Program.MyInstrument.GetSensorCurrentUnitsPosFS(Program.MyInstrument.GetRange());
                    dUnPercent = (dValue* dPercentageTopSpan) / 100;
                }
                else if (iPercentage == (int)Instrument.E_PERCENTAGE_ON_OFF.SPAN_PERCENTAGE)
                {
                    dPercentageTopSpan = Program.MyInstrument.GetPercentageTopSpan(Program.MyInstrument.GetRange());
                    dPercentageBottomSpan = Program.MyInstrument.GetPercentageBottomSpan(Program.MyInstrument.GetRange());
                    // Inverts the span formula: 50 with bottom 10 and top 110 gives 100 × 50 / 100
                    // + 10 = 60.
                    dUnPercent = (dPercentageTopSpan - dPercentageBottomSpan)*dValue/100  + dPercentageBottomSpan; //as a percentage...
                }
            }
            return dUnPercent;
        }
    }
}
