namespace DPI.CommandParser
{
    /// <summary>
    /// Control bytes that a DPI 141 controller sends in computer mode.
    /// </summary>
    public enum ESENDCMDIEEE
    {
        SEND_READING = 0x01,
        SEND_FAULT_CODE = 0x02,
        SEND_FULLSCALE = 0x04,
        SEND_SELECTED_SV = 0x05,
        REMOTE_0 = 0x06,
        REMOTE_1 = 0x07,
        SEND_SELECTED_PV = 0x08
    }

    /// <summary>
    /// Index of the per-port DPI 141 mode setting.
    /// </summary>
    public enum eCommunicationsType
    {
        RS232 = 0,
        USB = 1
    }

    /// <summary>
    /// Device numbers of the serial-number queries; 0 is the instrument itself.
    /// </summary>
    public enum IDENTS
    {
        I_MYSN = 0,
        I_AO1SN,
        I_AO2SN,
        I_VFC1SN,
        I_VFC2SN
    }

    /// <summary>
    /// Device numbers of the version queries; 0 is the instrument software itself.
    /// </summary>
    public enum CanAddresses
    {
        CPU1 = 0,
        CPU2,
        CPU3,
        CPU4,
        CPU5,
        CPU6,
        CPU7,
        AO1,
        AO1_BOOT,
        AO2,
        AO2_BOOT,
        VFC1,
        VFC1_BOOT,
        VFC2,
        VFC2_BOOT
    }
}
