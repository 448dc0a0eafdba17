/*
 * Converts altitudes between the base unit and the unit selected on the instrument, and gives that
 * unit's display name. The factor is looked up in units_conv by the instrument's unit index on
 * every call, so a unit change applies at once.
 */
namespace Maths.Units
{
    public class DAltitudeUnits
    {
        public enum eAltitudeUnits
        {
            UNITS_FEET, UNITS_METRES, MAX_ALTITUDE_UNITS
        };

        public static string[] AltitudeUnitsTags = { "ID_UNITS_FEET", "ID_UNITS_METRES" };

        /// <summary>
        /// Index 0 (feet) has factor 1, so base units are feet; with metres selected, 100 converts
        /// to a base value of 328.08.
        /// </summary>
        protected double[] units_conv = { 1, 3.280839894, 0.3048 };

        public DAltitudeUnits()
        { }

        protected double getConversion()
        {
            int u = DPI.Program.MyInstrument.GetAltitudeUnit();
            double c = 0;

            c = units_conv[u];
            return (c);
        }

        public double ConvertToBaseUnits(double Value)
        {
            return (Value * getConversion());
        }

        public double ConvertFromBaseUnits(double Value)
        {
            return (Value / getConversion());
        }

        public void SetAltitudeUnits(int eNewUnits)
        {
            if (eNewUnits < (byte)eAltitudeUnits.MAX_ALTITUDE_UNITS)
            {
                DPI.Program.MyInstrument.SetAltitudeUnit(eNewUnits);
            }
        }

        /// <summary>
        /// Returns null when the unit index is not below MAX_ALTITUDE_UNITS.
        /// </summary>
        public string GetUnitsString()
        {
            string p = null;
            int u = DPI.Program.MyInstrument.GetAltitudeUnit();

            if (u < (byte)eAltitudeUnits.MAX_ALTITUDE_UNITS)
            {
                p = (string)DPI.View.DView.CurrentLanguageTable[AltitudeUnitsTags[u]];
            }

            return (p);
        }
    }
}
