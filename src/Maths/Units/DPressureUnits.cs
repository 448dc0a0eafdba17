namespace Maths.Units
{
    /// <summary>
    /// Pressure units of the display areas. Unit numbers 0 to 27 are the standard units and 28 to
    /// 31 the four user-defined units; the base unit is mbar. In Japan only units 0 to 5 and the
    /// user units are offered.
    /// </summary>
    public class DPressureUnits
    {
        public enum eUnits
        {
            USER_DEFINED1 = 28,
            USER_DEFINED2,
            USER_DEFINED3,
            USER_DEFINED4,
            MAX_PRESSURE_UNITS
        }

        public static string[] PressureUnitsTags =
        {
            "ID_UNITS_MBAR", "ID_UNITS_BAR", "ID_UNITS_PA", "ID_UNITS_HPA", "ID_UNITS_KPA", "ID_UNITS_MPA",
            "ID_UNITS_PSI", "ID_UNITS_LBFT2", "ID_UNITS_INHG", "ID_UNITS_INHG60", "ID_UNITS_MMHG", "ID_UNITS_CMHG",
            "ID_UNITS_MHG", "ID_UNITS_TORR", "ID_UNITS_MTORR", "ID_UNITS_INH2O4", "ID_UNITS_INH2O20", "ID_UNITS_INH2O60",
            "ID_UNITS_FTH2O4", "ID_UNITS_FTH2O20", "ID_UNITS_FTH2O60", "ID_UNITS_MMH2O", "ID_UNITS_CMH2O", "ID_UNITS_MH2O",
            "ID_UNITS_KGCM2", "ID_UNITS_KGM2", "ID_UNITS_GCM2", "ID_UNITS_ATM",
            "ID_UNITS_USER_1", "ID_UNITS_USER_2", "ID_UNITS_USER_3", "ID_UNITS_USER_4"
        };

        /// <summary>
        /// The unit names as written in the ranges file; compared without case.
        /// </summary>
        public static string[] PressureUnitsTagsEnglish =
        {
            "mbar", "bar", "Pa", "hPa", "kPa", "MPa",
            "psi", "lb/ft2", "inHg", "inHg60F", "mmHg", "cmHg",
            "mHg", "torr", "mtorr", "inH2O4C", "inH2O20C", "inH2O60F",
            "ftH2O4C", "ftH2O20C", "ftH2O60F", "mmH2O", "cmH2O", "mH2O",
            "kg/cm2", "kg/m2", "g/cm2", "atm",
            "user1", "user2", "user3", "user4"
        };

        /// <summary>
        /// mbar in one unit of each standard unit, in the order of PressureUnitsTags.
        /// </summary>
        static readonly double[] units_conv =
        {
            1.0, 1000.0, 0.01, 1.0, 10.0, 10000.0,
            68.9475729318, 0.478802589804, 33.8638866667, 33.7685, 1.33322387415, 13.3322387415,
            1333.22387415, 1.33322368421, 0.00133322368421, 2.49088908333, 2.48641, 2.48843,
            29.8906690, 29.83692, 29.86116, 0.0980665, 0.980665, 98.0665,
            980.665, 0.0980665, 0.980665, 1013.25
        };

        public DPressureUnits()
        { }

        /// <summary>
        /// mbar in one of the given unit; a user unit gives its stored factor. An unknown unit
        /// number gives 1, so values pass through as mbar.
        /// </summary>
        public double getConversion(int iUnit)
        {
            if (iUnit >= 0 && iUnit < units_conv.Length)
                return units_conv[iUnit];

            switch (iUnit)
            {
                case (int)eUnits.USER_DEFINED1: return DPI.Program.MyInstrument.GetUserDefUnitConv1();
                case (int)eUnits.USER_DEFINED2: return DPI.Program.MyInstrument.GetUserDefUnitConv2();
                case (int)eUnits.USER_DEFINED3: return DPI.Program.MyInstrument.GetUserDefUnitConv3();
                case (int)eUnits.USER_DEFINED4: return DPI.Program.MyInstrument.GetUserDefUnitConv4();
            }
            return 1.0;
        }

        /// <summary>
        /// Sets the unit of the main display area; out-of-range unit numbers are ignored.
        /// </summary>
        public void SetPressureUnits(int iUnit)
        {
            SetPressureUnits(0, iUnit);
        }

        /// <summary>
        /// Window 1 is the status area, 2 the function area and any other the main area.
        /// </summary>
        public void SetPressureUnits(int iWindow, int iUnit)
        {
            if (iUnit < 0 || iUnit >= (int)eUnits.MAX_PRESSURE_UNITS)
                return;

            switch (iWindow)
            {
                case 1: DPI.Program.MyInstrument.SetStatusPressureUnit(iUnit); break;
                case 2: DPI.Program.MyInstrument.SetFunctionPressureUnit(iUnit); break;
                default: DPI.Program.MyInstrument.SetMainPressureUnit(iUnit); break;
            }
        }

        public double ConvertToBaseUnits(double Value, DPI.View.E_DISPLAY_AREA eArea)
        {
            return Value * getConversion(GetUnit(eArea));
        }

        public double ConvertFromBaseUnits(double Value, DPI.View.E_DISPLAY_AREA eArea)
        {
            return Value / getConversion(GetUnit(eArea));
        }

        public double ConvertAeroFromBaseUnits(double Value)
        {
            return Value / getConversion(DPI.Program.MyInstrument.GetAeroPressureUnit());
        }

        /// <summary>
        /// Name of the unit of a display area.
        /// </summary>
        public string GetBaseUnitsString(DPI.View.E_DISPLAY_AREA eArea)
        {
            return GetUnitsString(GetUnit(eArea));
        }

        public string GetUnitsString()
        {
            return GetUnitsString(DPI.Program.MyInstrument.GetMainPressureUnit());
        }

        public string GetAeroUnitsString()
        {
            return GetUnitsString(DPI.Program.MyInstrument.GetAeroPressureUnit());
        }

        /// <summary>
        /// The text of a standard unit in the current language, or the name given to a user unit.
        /// </summary>
        public string GetUnitsString(int iUnit)
        {
            switch (iUnit)
            {
                case (int)eUnits.USER_DEFINED1: return DPI.Program.MyInstrument.GetUserDefUnitName1();
                case (int)eUnits.USER_DEFINED2: return DPI.Program.MyInstrument.GetUserDefUnitName2();
                case (int)eUnits.USER_DEFINED3: return DPI.Program.MyInstrument.GetUserDefUnitName3();
                case (int)eUnits.USER_DEFINED4: return DPI.Program.MyInstrument.GetUserDefUnitName4();
            }
            if (iUnit < 0 || iUnit >= units_conv.Length)
                return null;
            return (string)DPI.View.DView.CurrentLanguageTable[PressureUnitsTags[iUnit]];
        }

        /// <summary>
        /// The barograph shows the main area's unit.
        /// </summary>
        int GetUnit(DPI.View.E_DISPLAY_AREA eArea)
        {
            switch (eArea)
            {
                case DPI.View.E_DISPLAY_AREA.STATUS: return DPI.Program.MyInstrument.GetStatusPressureUnit();
                case DPI.View.E_DISPLAY_AREA.FUNCTION: return DPI.Program.MyInstrument.GetFunctionPressureUnit();
                default: return DPI.Program.MyInstrument.GetMainPressureUnit();
            }
        }
    }
}
