/*
 * Altitude unit conversion whose current unit comes from the instrument's airfield aero unit
 * setting. Both directions use the factor units_conv holds for that unit: multiply to reach base
 * units, divide to leave them. The members are declared new, not override, so calls made through a
 * DAltitudeUnits reference run the base versions.
 */
using System;

namespace Maths.Units
{
    public class DAirfieldUnits : DAltitudeUnits
    {
        public enum eBarometricUnits
        {
            UNITS_QFE = 0,
            UNITS_QFF,
            UNITS_QNH,
            MAX_BAROMETRIC_UNITS
        }

        /// <summary>
        /// Tags in the order of eBarometricUnits; MAX_BAROMETRIC_UNITS only counts them and has no
        /// tag.
        /// </summary>
        public static String[] BarometricUnitsTags = { "ID_UNITS_QFE", "ID_UNITS_QFF", "ID_UNITS_QNH" };


        public DAirfieldUnits()
        {
        }

        new double getConversion()
        {
            int iCurUnit = DPI.Program.MyInstrument.GetAirfieldAeroUnit();
            Double conversion = 0;

            conversion = units_conv[iCurUnit];

            return conversion;
        }


        public new Double ConvertToBaseUnits(Double Value)
        {
            Double conversion = 0;
            conversion = getConversion();

            return ((Double)Value * conversion);
        }

        public new Double ConvertFromBaseUnits(Double Value)
        {
            Double conversion = 0;
            conversion = getConversion();

            // With a factor of 2, a value of 10 converts to base as 20 and back to 10.
            return ((Double)Value) / conversion;
        }

        public new String GetUnitsString()
        {
            String unit = null;

            int iCurUnit = DPI.Program.MyInstrument.GetAirfieldAeroUnit();

            // Looks the name up among the altitude unit tags; a unit index not below
            // MAX_ALTITUDE_UNITS returns null.
            if (iCurUnit < (int)eAltitudeUnits.MAX_ALTITUDE_UNITS)
            {
                unit = (String)DPI.View.DView.CurrentLanguageTable[DAltitudeUnits.AltitudeUnitsTags[iCurUnit]];
            }

            return unit;
        }
    }
}
