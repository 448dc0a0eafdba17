/// <summary>
/// Command codes for the analogue output module, starting at 100 (0x64). Each value is sent on the
/// bus as-is, so renumbering or reordering breaks compatibility with the instrument.
/// </summary>
public enum CANAnalogueOutputCommands
{
    AN_OP_USER_CONFIGURED_RANGE = 0x64,			/* 100 - corresponds to RANGE command			 */
    AN_OP_USER_CONFIGURED_RANGE_ELEC = 0x65,		/* 101 - corresponds to CONFIGURABLE_RANGE command	 */
    AN_OP_SELECT_RANGE = 0x66,			/* 102 - corresponds to SELECT_DISABLE_RANGE command */
    AN_OP_SETPOINT = 0x67,				/* 103 - corresponds to SETPOINT command		 */
    AN_OP_OUTPUT_OFF_ON = 0x68,			/* 104 - corresponds to OUTPUT_ON_OFF command	 */
    AN_OP_OUTPUT_RELAY_STATE = 0x69,		/* 105 - corresponds to OPERATE_HOLD_COMMANDS	 */
    AN_OP_INPUT_LINE_STATE = 0x6A,		/* 106 - corresponds to INPUT_LINE_STATE command	 */
    AN_OP_SELECT_CAL_CHANNEL = 0x6B,		/* 107 - corresponds to SELECT_CAL_CHANNEL command	 */
    AN_OP_NUMBER_OF_CAL_POINTS_REQ = 0x6C,	/* 108 - corresponds to SET_REQ_NUMBER_CAL_POINTS	 */
    AN_OP_OUTPUT_CAL_POINT_VALUE	= 0x6D, 	/* 109 - corresponds to OUTPUT_CAL_POINT_VALUE	 */
    AN_OP_CAL_POINT_VALUE = 0x6E,			/* 110 - corresponds to GET_CAL_POINT_VALUE 	 */
    AN_OP_ACCEPT_ABORT_CAL = 0x6F,		/* 111 - corresponds to ACCEPT_ABORT_CAL	 */
    AN_OP_SAMPLING_POINT = 0x70,			/* 112 - corresponds to SAMPLING_POINT		 */
    AN_OP_DEBUG = 0x71,					/* 113 - corresponds to DEBUG				 */
    /// <summary>
    /// From 114 onwards the hex literals use an upper-case X. The values are still sequential.
    /// </summary>
    AN_OP_RESET_TO_DEFAULTS = 0X72,		/* 114 - corresponds to RESET_TO_DEFAULTS	 */
    AN_OP_SET_OUTPUT_CURRENT_VOLTAGE = 0X73,	/* 115 - corresponds to SET_OUTPUT_I_OR_V	 */
    AN_OP_SWITCH_DEBOUNCE_TIME = 0X74, 	/* 116 - corresponds to SWT_DELAY_TIME       */
    AN_OP_RESET_TO_PREVIOUS_CAL = 0X75,    	/* 117 - corresponds to RESET_TO_PREVIOUS_CAL*/

} ;
