/*
 * Turns the main-area reading into altitude for the leak test: the static pressure is worked out
 * from the reading, published in the static-pressure display units, and then used both for the
 * colour, judged against the altitude limits, and for the altitude that AeroLKTTaskView shows and
 * logs.
 */
using Instrument;
using DPI.View;

namespace DPI.Task.LKT
{
    /// <summary>
    /// Leak test in altitude: the static pressure of the altitude range, as altitude.
    /// </summary>
    public class AltitudeLKTTaskView : AeroLKTTaskView
    {
        protected override E_INSTRUMENT_TASK LeakTestTask { get { return E_INSTRUMENT_TASK.ALTITUDE_LEAK_TEST; } }
        protected override E_AERONAUTICAL_MODE Mode { get { return E_AERONAUTICAL_MODE.ALT; } }
        protected override string TitleID { get { return "ID_ALTITUDE"; } }
        protected override SYSTEMTIME MeasureDwell() { return Program.MyInstrument.GetLKTAltitudeMeasureDwell(Program.MyInstrument.GetRange()); }

        protected override string UnitsString()
        {
            return Program.MyInstrument.mAltitudeUnits.GetUnitsString();
        }

        protected override bool Reading(E_DISPLAY_AREA eArea, double d, ref System.Drawing.Color cColor)
        {
            // Status and function readings are ignored, so only main readings update the display.
            if (eArea != E_DISPLAY_AREA.MAIN)
                return false;
            // Ps stays in base units here; the colour and the altitude are both derived from this
            // one value.
            double dPs = Program.MyInstrument.mProcess.CalculatePs(d);
            Program.MyInstrument.DkProcessedPsReading = Program.MyInstrument.ConvertFromBaseUnits(dPs, E_AERONAUTICAL_MODE.PS);
            cColor = Program.MyInstrument.mProcess.GetColor(Program.MyInstrument.mProcess.mAltitude.PsToAlt(dPs),
                                                            Program.MyInstrument.DkAltitudeRange, Program.MyInstrument.DkNegAltitudeRange);
            dValue = Program.MyInstrument.mProcess.CalculateAltitude(dPs);
            // Also published as the processed altitude reading, as well as being shown.
            Program.MyInstrument.DkProcessedAltitudeReading = dValue;
            return true;
        }
    }
}
