/*
 * Time base of a pressure rate: PER_SECOND 0, PER_MINUTE 1.
 */
namespace Instrument
{
    public enum E_PRESSURE_RATE { PER_SECOND, PER_MINUTE }
}
