/// <summary>
/// Command codes for the controller module. The block starts at 100 (0x64), like the other module
/// command sets, and every value must match the number the instrument expects.
/// </summary>
public enum CANControllerCommands
{
    RATE = 0x64,			/* 100 - corresponds to RATE command			 */
    OVERSHOOT = 0x65,		/* 101 - corresponds to OVERSHOOT command	 */
    SETPOINT = 0x66,		/* 102 - corresponds to SETPOINT command	 */
    CONTROLLER_ON_OFF = 0x67,	/* 103 - corresponds to CONTROLLER_ON_OFF command	 */
    ISOLATION_VALVE_STATE = 0x68,/* 104 - corresponds to ISOLATION_VALVE command	 */
    OUTPUT_LINE_STATE = 0x69,	/* 105 - corresponds to OUTPUT_LINE_STATE command */
    INPUT_LINE_STATE = 0x6A,	/* 106 - corresponds to INPUT_LINE_STATE command	 */
    FILTER_STATE = 0x6B,		/* 107 - corresponds to FILTER_STATE command		 */
    FILTER_PARAMETERS = 0x6C,	/* 108 - corresponds to FILTER_PARAMETERS command */
    EFFORT = 0x6D,			/* 109 - corresponds to EFFORT_IN_PERCENT command	 */
    CONTROLLER_PPM_FIGURE = 0x6E, /* 110 - corresponds to CONTROLLER_PPM_FIGURE command	 */
    UNITS_PARAMETER = 0x6F,		/* 111 - corresponds to UNITS_PARAMETERS command	 */
    TIME_HMS = 0x70,			/* 112 - corresponds to TIME_HMS command			 */
    DATE_DMY = 0x71,			/* 113 - corresponds to DATE_DMY command			 */
    DIAGNOSTIC_ADC_COUNTS = 0x72,	/* 114 - corresponds to SIGNED_ADC_COUNTS command  */
    DIAGNOSTIC_ADC_VALUE = 0x73,	/* 115 - corresponds to SIGNED_ADC_VALUE command	 */
    ENHANCED_MODE = 0x74,		/* 116 - corresponds to ENHANCED_MODE command		 */
    NEGATIVE_CAL = 0x75,		/* 117 - corresponds to NEGATIVE_CAL_ENABLED command */
    VALVE_BIAS = 0x76,		/* 118 - corresponds to VALVE_BIAS command		 */
    VALVE_BIAS_VALUES = 0x77,	/* 119 - corresponds to VALVE_BIAS_VALUES command	 */
    SELECT_CAL_CHANNEL = 0x78,	/* 120 - corresponds to SELECT_CAL_CHANNEL command	*/
    NUMBER_OF_CAL_POINTS_REQ = 0x79,	/* 121 - corresponds to SET_REQ_NUMBER_CAL_POINTS	 */
    /// <summary>
    /// The trailing comment repeats the one above. The code value 122 is what is actually sent.
    /// </summary>
    CAL_POINT_VALUE = 0x7A,		/* 122 - corresponds to SET_REQ_NUMBER_CAL_POINTS	 */
    ACCEPT_ABORT_CAL = 0x7B,	/* 123 - corresponds to ACCEPT_ABORT_CAL		 */
    SAMPLING_POINT = 0x7C,		/* 124 - corresponds to SAMPLING_POINT			 */
    ZERO_MODE = 0x7D,			/* 125 - corresponds to ZERO_MODE				 */
    TIME_FOR_TIMED_ZERO = 0x7E,	/* 126 - corresponds to TIME_FOR_TIMED_ZERO		 */
    VENT_VALVE_STATE = 0x7F,	/* 127 - corresponds to VENT_VALVE_STATE		 */
    VALVE_PWM = 0x80,			/* 128 - corresponds to VALVE_PWM				 */
    CONTROLLER_VARIABLE = 0x81,	/* 129 - corresponds to CONTROLLER_VARIABLE		 */
    DIAGNOSTIC_COUNT = 0x82,	/* 130 - corresponds to DIAGNOSTIC COUNT         */
    VALVE_CORRECTION = 0x83,  	/* 131 - corresponds to VALVE_CORRECTION         */
    PERFORM_ZERO = 0x84,		/* 132 - corresponds to PEROFRM ZERO             */
    PERFORM_VENT = 0x85,    	/* 133 - corresponds to PERFORM VENT             */
    MONITOR_MODE = 0x86,    	/* 134 - corresponds to MONITOR MODE             */
    SWITCH_TEST	 = 0x87,      /* 135 - corresponds to SWITCH_TEST              */
	SELF_TEST = 0x88,			/* 136 - corresponds to SELF_TEST                */
	OPERATION_TIME =0x89,		/* 137 - corresponds to OPERATION TIME           */
	STRING_TO_UART = 0x8A,		/* 138 - corresponds to STRING_TO_UART           */
	SWITCH_TEST_DELAY_TIME = 0x8B,/* 139 - corresponds to SWITCH_TEST_DELAY_TIME   */
	CONTROL_RANGE = 0x8C,		/* 140 - corresponds to CONTROL_RANGE            */
	CONTROL_MODE = 0x8D,		/* 141 - corresponds to CONTROL_MODE             */
	KEY_PRESSED = 0x8E,			/* 142 - corresponds to KEY_PRESSED              */
	ANALOGUE_OP = 0x8F,			/* 143 - corresponds to ANALOGUE_OP              */
	ERROR_LOG = 0x90,			/* 144 - corresponds to ERROR_LOG                */
	CAL_GAIN_AND_OFFSET = 0x91, /* 145 - corresponds to CAL_GAIN_AND_OFFSET      */
	CAL_HISTORY = 0x92,			/* 146 - corresponds to CAL_HISTORY              */
	ZERO_HISTORY = 0x93,		/* 147 - corresponds to ZERO_HISTORY             */
	SERVICE_HISTORY = 0x94,		/* 148 - corresponds to SERVICE_HISTORY          */
	CONTROLLER_PPM_OVERSHOOT = 0x95,/* 149 - corresponds to CONTROLLER_PPM_OVERSHOOT*/
	ADC_CALIBRATION = 0x96,		/* 150 - corresponds to ADC_CALIBRATION_COMMAND  */
	EEPROM_INITIALISE = 0x97,	/* 151 - corresponds to EEPROM_INITIALISE        */ 
	SENSOR_SERIAL_NUMBER = 0x98,/* 152 - corresponds to SENSOR_SERIAL_NUMBER_COMMAND */ 
	ATE_MODE = 0x99,			/* 153 - corresponds to ATE_MODE_COMMAND         */ 
	CONTROLLER_5PPM_STAB_TIME = 0x9A,/* 154 - corresponds to CONTROLLER_5PPM_STAB_TIME */ 
	/// <summary>
	/// The trailing comments stop here. The values continue one apart up to 0xAA (170).
	/// </summary>
	MEASURED_PRESSURE_RATE=0x9B,/*155 - corresponds to MEASURED_PRESSURE_RATE	*/
	/// <summary>
	/// Codes from this point on run on with no gaps, so a new command is safest added after
	/// VENT_SLEW_RATE.
	/// </summary>
	BIAS_HISTORY = 0x9C,
	SENSOR_GRADE = 0x9D,
	CURRENT_RAMP_PRESSURE_AIM = 0x9E,
	CONTROLLER_AUTO_TUNING = 0x9F,
	CONTROLLER_IDENTITY = 0xA0,
	HEAD_CORR_ENABLE = 0xA1,
	HEAD_CORR_HEIGHT = 0xA2,
	HEAD_CORR_GRAVITY = 0xA3,
	HEAD_CORR_BAROMETRIC = 0xA4,
	HEAD_CORR_HUMIDITY = 0xA5,
	HEAD_CORR_TEMPERATURE = 0xA6,
	MACH_NUMBER = 0xA7,
	BURST_MODE = 0xA8,
	BURST_PRESSURE = 0xA9,
	VENT_SLEW_RATE = 0xAA
} ;
