namespace CAN.Protocol
{
    /// <summary>
    /// Error codes a CAN module returns in an ERRORS frame or as a DOWNLOAD_DATA status. The values
    /// match the codes ErrorMessage turns into text for the modules.
    /// </summary>
    public enum MESSAGE_ERROR : byte
    {
        NONE = 0,
        WRITE_WITHOUT_PASSWORD = 1,
        CHANNEL_OUT_OF_RANGE = 2,
        UNKNOWN_COMMAND = 3,
        CAL_POINT_OUT_OF_RANGE = 5,
        CAL_PERCENT_OUT_OF_RANGE = 6,
        NOT_IN_CAL_MODE = 7,
        RELAY_INDEX_OUT_OF_RANGE = 9
    }
}
