/*
 * RS232 flow control choice: NONE 0, XON_XOFF 1, RTS_CTS 2.
 */
namespace Instrument
{
    public enum E_RS232_HW_FC { NONE, XON_XOFF, RTS_CTS }
}
