/*
 * Checksum setting with three values: OFF 0, ON 1, AUTO 2.
 */
namespace Instrument
{
    public enum E_CHECKSUM { OFF, ON, AUTO }
}
