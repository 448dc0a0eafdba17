/*
 * Tare state with two values: TARE_OFF is 0, TARE_ON is 1.
 */
namespace Instrument
{
    public enum E_TARE_STATE { TARE_OFF, TARE_ON }
}
