namespace Instrument
{
    /// <summary>
    /// Password codes
    /// </summary>
    public enum E_PIN
    {
        /// <summary>
        /// No code
        /// </summary>
        NULL,
        /// <summary>
        /// Protect calibration and move sensor
        /// </summary>
        CALIBRATION,
        /// <summary>
        /// Protect configuration
        /// </summary>
        CONFIGURATION,
        /// <summary>
        /// Protect supervision
        /// </summary>
        SUPERVISION,
        /// <summary>
        /// Protect change of 'new codes'
        /// </summary>
        SERVICE,
        /// <summary>
        /// ENGINEERING, NEW_SUP_PIN_FIRST, NEW_PIN_SECOND and SKELETON carry no description. Their
        /// order sets their values.
        /// </summary>
        ENGINEERING,
        /// <summary>
        /// Protect first NEWPIN
        /// </summary>
        NEW_CAL_PIN_FIRST,
        NEW_SUP_PIN_FIRST,
        NEW_PIN_SECOND,
        SKELETON
    }
}
