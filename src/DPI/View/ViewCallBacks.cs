using System;

namespace DPI.View
{
    public enum AO_INPUT_E_RANGE
    {
        AO_RANGE_NULL,
        AO_TOP_RANGE,
        AO_MIDDLE_RANGE,
        AO_BOTTOM_RANGE,
        /// <summary>
        /// The count entry is last and holds the number of real ranges.
        /// </summary>
        NUMBER_OF_AO_INPUT_RANGES
    }

    public enum AO_INPUT_P1_P2_RANGE
    {
        AO_P1_P2_NULL_RANGE,
        AO_P1_P2_RANGE,
        AO_P2_P1_RANGE
    }

    /// <summary>
    /// The values skip 3. They are not a continuous index.
    /// </summary>
    internal enum DSensorInfo_eSensorTypes
    {
        SENSOR_NOT_PRESENT = 0,
        SENSOR_ABS = 1,
        SENSOR_GAUGE = 2,
        SENSOR_SEALED_GAUGE = 4,
        SENSOR_BAROMETRIC = 5,
        SENSOR_BAROMETRIC_1300 = 6,
        SENSOR_BAROMETRIC_2600 = 7
    }

    public enum E_AVAILABILITY { UNKNOWN, PRESENT, NOT_PRESENT }

    public enum E_CHANNEL
    {
        CHANNEL_ACTIVE,
        CHANNEL_BAROMETER,
        CHANNEL_PSEUDO,
        ALL_CHANNELS,
        PRESSURE = CHANNEL_ACTIVE
    }

    public enum E_CHANNEL_STATE
    {
        CHANNEL_INRANGE,
        CHANNEL_UNDERRANGE,
        CHANNEL_OVERRANGE,
        CHANNEL_NO_OUTPUT
    }

    public enum E_DISPLAY_AREA
    {
        NULL,
        MAIN,
        STATUS,
        FUNCTION,
        BAROGRAPH,
        MAX_NUMBER_OF_AREAS,
        INVALID_AREA
    }

    public enum E_RANGE
    {
        RANGE_NULL,
        RANGE_SPI1,
        RANGE_SPI2,
        RANGE_SPI3,
        RANGE_IDOS1,
        RANGE_IDOS2,
        RANGE_IDOS3,
        RANGE_PSEUDO_ABS_1,
        RANGE_PSEUDO_ABS_2,
        RANGE_PSEUDO_GAUGE_1,
        RANGE_PSEUDO_GAUGE_2,
        /// <summary>
        /// The count value is last, so new ranges go before NUMBER_OF_RANGES.
        /// </summary>
        NUMBER_OF_RANGES,

        // Other names the code uses for the values above.
        NULL = RANGE_NULL,
        RANGE_NONE = RANGE_NULL,
        RANGE_1 = RANGE_SPI1,
        RANGE3 = RANGE_SPI3,
        INTERNAL1 = RANGE_IDOS1,
        RANGE_SPI4 = RANGE_IDOS3,
        RANGE_SPI6 = RANGE_IDOS3,
        RANGE_USB3 = RANGE_IDOS3,
        RANGE_PSEUDO_GAU_3 = RANGE_PSEUDO_GAUGE_2,
        /// <summary>
        /// Bounds that end the sensor ranges (before the pseudo ranges) or all ranges.
        /// </summary>
        MAX = RANGE_PSEUDO_ABS_1,
        MR5 = RANGE_PSEUDO_ABS_1,
        RANGE_MODULE_COUNT = RANGE_PSEUDO_ABS_1,
        RANGE1P = RANGE_PSEUDO_ABS_1,
        RANGE_BAD = NUMBER_OF_RANGES,
        LAST_RANGE = NUMBER_OF_RANGES,
        /// <summary>
        /// Sensor positions of a pressure controller; Controller indexes its sensor arrays with
        /// them.
        /// </summary>
        CONTROL = 0,
        SOURCE = 1,
        VACUUM = 2,
        BAROMETRIC = 3,
        REFERENCE = 4,
        PSEUDO_ABS = 6,
        /// <summary>
        /// No range of this instrument has these values.
        /// </summary>
        RANGE_EXTERNAL = NUMBER_OF_RANGES + 1,
        R_7000_5000_MBAR
    }

    public enum E_RANGE_COMPARE
    {
        NOT_EQUAL,
        RANGE_1_EQUAL_RANGE_2,
        RANGE_1_EQUAL_RANGE_3,
        RANGE_2_EQUAL_RANGE_3,
        RANGE_1_2_EQUAL_RANGE_3,
        RANGE_1_3_EQUAL_RANGE_2,
        RANGE_1_EQUAL_RANGE_2_3,
        ALL_RANGES_EQUAL,
        ALL_RANGE_INCOMPATIBLE
    }

    /// <summary>
    /// These values skip 3 and do not line up with DSensorInfo_eSensorTypes from 6 on. Do not cast
    /// one enum to the other.
    /// </summary>
    public enum E_SENSOR_TYPE
    {
        NONE = 0,
        ABSOLUTE = 1,
        GAUGE = 2,
        SEALED_GAUGE = 4,
        BAROMETER = 5,
        PSEUDO_ABSOLUTE = 6,
        PSEUDO_GAUGE = 7,
        BAROMETER1300 = 8,
        BAROMETER2600 = 9,
        /// <summary>
        /// Sensor types of a pressure controller (Controller). They are kept apart from the values
        /// above because the sensor file stores BAROMETER by name.
        /// </summary>
        DIFFERENTIAL = 10,
        BAROMETRIC = 11,
        PSEUDO_ABS = 12
    }

    public struct TempFileData_Tag
    {
        public int SerialNumber;
        public int Index;
        public string Type;
    }
}
