/// <summary>
/// Sensor format codes: SENSOR_FORMAT_NULL is 0xFFFF, and the others take the values 6 and 8 to 12.
/// </summary>
public enum eSensorFormatTypes
{
    SENSOR_FORMAT_NULL = 0xFFFF,
    SENSOR_FORMAT_OLD = 6,
    SENSOR_FORMAT_PRT = 8,
    SENSOR_FORMAT_QBT = 9,
    SENSOR_FORMAT_PS = 10,
    SENSOR_FORMAT_RPT = 11,
    SENSOR_FORMAT_TERPS = 12
}
