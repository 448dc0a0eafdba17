namespace Instrument
{
    /// <summary>
    /// RS232 settings as stored: the baud rate is kept as the index of these values.
    /// </summary>
    public static class RS232
    {
        public enum BaudRate { bps_2400, bps_4800, bps_9600, bps_19200, bps_38400, bps_57600, bps_115200 }
    }
}
