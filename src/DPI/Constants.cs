namespace DPI
{
    public static class Constants
    {
        /// <summary>
        /// Maximum characters and decimal places passed to NumberEntry.Show.
        /// </summary>
        public const int ALLOW_MAXCHARS_8 = 8;
        public const int ALLOW_FIXEDPOINT_3 = 3;

        /// <summary>
        /// Conditions of a test program IF line. The value is stored in the program file and the
        /// names give the language keys (ID_IF_ + name), so the order must not change.
        /// </summary>
        public enum IfParam { COUNT_EQ, COUNT_2_EQ, SETPOINT_GT, SETPOINT_LT, PRESSURE_GT, PRESSURE_LT, ABS_PRESSURE_GT, ABS_PRESSURE_LT }

        /// <summary>
        /// Rows of the BT parameter page.
        /// </summary>
        public enum MainParameters { START_SETPOINT, START_SLEW_RATE, END_SETPOINT, END_SLEW_RATE, RETURN_SETPOINT, TOTAL_PARAMS }

        /// <summary>
        /// Relay numbers of a test program VFC RELAYS line (rows of VfcRelaysParameters).
        /// </summary>
        public enum VfcRelays { AUX_1, AUX_2, SPEAKER }

        /// <summary>
        /// VOLUME_ESTIMATE_STRUCT.estimated_fixed; also the row of VolumeOffOnParameters.
        /// </summary>
        public enum VolEstEnabled { FIXED, ESTIMATED }

        /// <summary>
        /// Rows of the volume estimate page; ONE and TOTAL are the row counts.
        /// </summary>
        public enum VolumeEstCon { ESTIMATE_FIXED, VOLUME, TOTAL, ONE = 1 }
    }
}
