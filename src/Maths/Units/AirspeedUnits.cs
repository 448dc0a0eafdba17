/*
 * Converts airspeed values between base units and the unit currently chosen on the instrument. The
 * factor is looked up on every call, so a change of unit takes effect at once.
 */
namespace Maths.Units
{
    //==============================================================================
    // CLASS AirspeedUnits
    //==============================================================================
    public class AirspeedUnits
    {
        #region Variables
        public enum eAirspeedUnits
        {
            UNITS_KNOTS,
            UNITS_MPH,
            UNITS_KMPH,
            MAX_AIRSPEED_UNITS

        }
        /// <summary>
        /// Factors are indexed by eAirspeedUnits, and knots has a factor of 1, so the base unit is
        /// knots. Example: 100 mph times 0.868976241 gives about 86.9 knots.
        /// </summary>
        private double[] units_conv = { 1.000, 0.868976241, 0.539956803 };
        public static string[] AirspeedUnitsTags = {
					     						  "ID_UNITS_KNOTS",
					     						  "ID_UNITS_MPH",
					     						  "ID_UNITS_KMPH"};
        #endregion

        #region Constructor, Init
        public AirspeedUnits()
        {
        }
        #endregion

        #region Private Methods
        private double getConversion()
        {
            int units = DPI.Program.MyInstrument.GetAirspeedUnit();
            double conv = 0;
            conv = units_conv[units];
            return conv;
        }
        #endregion

        #region Public Methods
        public double ConvertToBaseUnits(double Value)
        {
            return Value * getConversion();
        }
        public double ConvertFromBaseUnits(double Value)
        {
            return Value / getConversion();
        }
        public string GetUnitsString()
        {
            string str = null;
            int units = DPI.Program.MyInstrument.GetAirspeedUnit();
            // For a unit index at or above MAX_AIRSPEED_UNITS, the result stays null.
            if (units < (int)eAirspeedUnits.MAX_AIRSPEED_UNITS)
                str = (string)DPI.View.DView.CurrentLanguageTable[AirspeedUnitsTags[units]];

            return str;
        }
        #endregion
    }
}
