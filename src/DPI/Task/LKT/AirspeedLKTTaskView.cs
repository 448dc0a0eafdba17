/*
 * Turns the status-area reading of the airspeed range into airspeed for the leak test, keeping the
 * main-area reading only as the static pressure in dPsRaw. The main reading has to arrive before
 * the status reading of the same update, or the subtraction uses an older static pressure; until a
 * main reading has come, dPsRaw is 0 and the status reading is used whole.
 */
using Instrument;
using DPI.View;

namespace DPI.Task.LKT
{
    /// <summary>
    /// Leak test in airspeed: the dynamic pressure of the airspeed range (less the static
    /// pressure of the altitude range when the airspeed sensor is absolute), as airspeed.
    /// </summary>
    public class AirspeedLKTTaskView : AeroLKTTaskView
    {
        /// <summary>
        /// Last main-area reading in base units, held between calls so that a later status reading
        /// can subtract it.
        /// </summary>
        private double dPsRaw;

        protected override E_INSTRUMENT_TASK LeakTestTask { get { return E_INSTRUMENT_TASK.AIRSPEED_LEAK_TEST; } }
        protected override E_AERONAUTICAL_MODE Mode { get { return E_AERONAUTICAL_MODE.CAS; } }
        protected override string TitleID { get { return "ID_AIRSPEED"; } }
        protected override SYSTEMTIME MeasureDwell() { return Program.MyInstrument.GetLKTAirspeedMeasureDwell(Program.MyInstrument.GetRange()); }

        protected override string UnitsString()
        {
            return Program.MyInstrument.mAirspeedUnits.GetUnitsString();
        }

        protected override bool Reading(E_DISPLAY_AREA eArea, double d, ref System.Drawing.Color cColor)
        {
            // A main reading only updates dPsRaw and returns false, so the display changes once
            // per status reading.
            if (eArea == E_DISPLAY_AREA.MAIN)
            {
                dPsRaw = d;
                return false;
            }
            if (eArea != E_DISPLAY_AREA.STATUS)
                return false;
            E_SENSOR_TYPE eType = Program.mMainView.mRange[(int)Program.MyInstrument.GetAirspeedRange()].GetSensorType();
            // Absolute and barometer sensors read static plus dynamic pressure, so the stored
            // static part is removed, e.g. 1100 less 1013 leaves 87 in base units; any other
            // sensor type is taken as dynamic pressure already.
            double dQc = (eType == E_SENSOR_TYPE.ABSOLUTE || eType == E_SENSOR_TYPE.BAROMETER1300 || eType == E_SENSOR_TYPE.BAROMETER2600)
                         ? d - dPsRaw : d;
            dQc = Program.MyInstrument.mProcess.CalculateQc(dQc);
            Program.MyInstrument.DkProcessedQcReading = Program.MyInstrument.ConvertFromBaseUnits(dQc, E_AERONAUTICAL_MODE.QC);
            // The colour is judged on calibrated airspeed from the same Qc, against the positive
            // and negative airspeed limits.
            cColor = Program.MyInstrument.mProcess.GetColor(Program.MyInstrument.mProcess.mAirspeed.QcToCAS(dQc),
                                                            Program.MyInstrument.DkAirspeedRange, Program.MyInstrument.DkNegAirspeedRange);
            dValue = Program.MyInstrument.mProcess.CalculateAirspeed(dQc);
            Program.MyInstrument.DkProcessedAirspeedReading = dValue;
            return true;
        }
    }
}
