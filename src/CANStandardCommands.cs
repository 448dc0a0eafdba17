/// <summary>
/// Common command codes from 0x00 to 0x18. They sit below the module-specific blocks, which start
/// at 0x64, so the two sets do not overlap.
/// </summary>
public enum CANStandardCommands
{
    HIGH_PRIORITY_0 = 0x00,
    HIGH_PRIORITY_1 = 0x01,
    AUTO_ADDRESSING = 0x02,
    HEARTBEAT = 0x03,		/* 0x03 - corresponds to  HEARTBEAT command  */
    IDENTITY = 0x04,		/* 0x04 - corresponds to  INDENTITY command  */
    ERRORS = 0x05,			/* 0x05 - corresponds to  ERRORS  command  */
    PERIODIC_MSG_SETUP = 0x06,	/* 0x06 - corresponds to  PERIODIC_MSG_SETUP */
    CHANGE_MSG_SETUP = 0x07,	/* 0x07 - corresponds to  CHANGE_MSG_SETUP  */
    NUMBER_OF_RANGES = 0x08,	/* 0x08 - corresponds to NUMBER_OF_RANGES command */

    RANGE_TYPE_POS_FS = 0x09,	/* 0x09 - corresponds to RANGE_TYPE_POS_FS command */
    CONF_RANGE_TYPE_POS_FS = 0x0A,/* 0x0A - corresponds to CONF_RANGE_TYPE_POS_FS command */
    /// <summary>
    /// The comment says POS, but this is the negative full-scale code 0x0B.
    /// </summary>
    RANGE_TYPE_NEG_FS = 0x0B,	/* 0x0B - corresponds to RANGE_TYPE_POS_FS command */
    /// <summary>
    /// Again the comment names POS; the value 0x0C is the configurable negative full-scale code.
    /// </summary>
    CONF_RANGE_TYPE_NEG_FS = 0x0C,/* 0x0C - corresponds to CONF_RANGE_TYPE_POS_FS command */

    SERIAL_NUMBER = 0x0D,		/* 0x0D - corresponds to SERIAL_NUMBER command		*/
    UNITS = 0x0E,			/* 0x0E - corresponds to UNITS command 		*/
    UNITS_STRING = 0x0F,		/* 0x0F - corresponds to ASC_UNITS_STRING command 	*/
    CAL_DATE = 0x10,		/* 0x10 - corresponds to CAL_DATE command 		*/
    AREA_OF_USE = 0x11,		/* 0x11 - corresponds to AREA_OF_USE command 		*/
    PASSWORD_PROTECTION = 0x12,	/* 0x12 - corresponds to PASSWORD_PROTECTION command */ 
    DOWNLOAD_MODE = 0X13,		/* 0x13 - corresponds to DOWNLOAD_MODE command 	*/ 
    DOWNLOAD_STATUS = 0X14,		/* 0x14 - corresponds to DOWNLOAD_STATUS command 	*/
    DOWNLOAD_DATA = 0x15,		/* 0x15 - corresponds to DOWNLOAD_DATA command 	*/
	READ_PRESSURE_SENSOR = 0x16,	/* 0x16 - corresponds to READ_PRESSURE_SENSOR (177) */
    BOOT_IDENTITY = 0x17,           /* 0x17 = corresponds to BOOT_IDENTITY */
	START_REPORTING = 0x18		//0x18 - corresponds to START_REPORTING 
};
